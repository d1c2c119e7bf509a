/*
 * The function parser of unit RtParseFkt. Expression in, Result out: setting Expression parses the
 * text into a tree of TRtNode objects, and every read of Result evaluates that tree again, so
 * variables are read through their getters at that moment (the fit and the vector editor change
 * the values behind the getters between reads). The variable records the lists hold are declared
 * here as well.
 *
 * Grammar, from the lowest precedence up:
 *   sum     = product { ("+" | "-") product }
 *   product = signed { ("*" | "/") signed }
 *   signed  = ("-" | "+") signed | operand [ "^" signed ]      -2^2 = -(2^2), 2^3^2 = 2^(3^2)
 *   operand = number | "(" sum ")" | function "(" sum ")" | array "[" sum "]" | constant | variable
 * Numbers use '.' as the decimal mark and may carry an exponent (1.5e3). Names are matched without
 * regard to case; where several fit, the longest wins, and among equally long ones this parser's
 * VariablesList comes before the global variables and arrays, which come before the constants and
 * functions. Global variables and arrays of a named owner are written Owner.Id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace RtParseFkt
{
	/// <summary>
	/// A number read through Getter. Owner may be null; a named owner qualifies the name in
	/// formulas and captions (Series1.AverageX), and it is the key for RemoveFromVariablesList.
	/// </summary>
	[TUnitName("RtParseFkt")]
	[StructLayout(LayoutKind.Auto)]
	public struct TRtVariableRec
	{
		public string Id;
		public string Comment;
		public object Owner;
		public TRtDoubleGetter Getter;
	}

	/// <summary>A text read through Getter, for captions only. Owner as in TRtVariableRec.</summary>
	[TUnitName("RtParseFkt")]
	[StructLayout(LayoutKind.Auto)]
	public struct TRtStringRec
	{
		public string Id;
		public string Comment;
		public object Owner;
		public TRtStringGetter Getter;
	}

	/// <summary>An indexed number, written Id[Index]; Getter receives the index. Owner as in TRtVariableRec.</summary>
	[TUnitName("RtParseFkt")]
	[StructLayout(LayoutKind.Auto)]
	public struct TRtArrayRec
	{
		public string Id;
		public string Comment;
		public object Owner;
		public TRtArrayValGetter Getter;
	}

	/// <summary>
	/// One node of a parsed expression. FArg says which fields count: FValue for a Constant,
	/// FGetter for a Getter, FArrayGetter with the index tree FLeft for a DoubleArray, FOnePrm with
	/// its argument FLeft, and FTwoPrm with FLeft and FRight.
	/// </summary>
	public partial class TRtNode : System.IDisposable
	{
		internal TRtArg FArg;
		internal double FValue;
		internal TRtDoubleGetter FGetter;
		internal TRtArrayValGetter FArrayGetter;
		internal TRtOnePrmFunction FOnePrm;
		internal TRtTwoPrmFunction FTwoPrm;
		internal TRtNode FLeft;
		internal TRtNode FRight;

		public TRtNode()
		{
		}

		/// <summary>
		/// Evaluates the subtree. An array index is rounded to the nearest integer, as Delphi's
		/// Round does it (2.5 gives 2).
		/// </summary>
		public double Calc()
		{
			switch (FArg)
			{
				case TRtArg.Getter:
					return FGetter();
				case TRtArg.DoubleArray:
					return FArrayGetter((int)Borland.Delphi.Units.System.Round(FLeft.Calc()));
				case TRtArg.OnePrm:
					return FOnePrm(FLeft.Calc());
				case TRtArg.TwoPrm:
					return FTwoPrm(FLeft.Calc(), FRight.Calc());
				default:
					return FValue;
			}
		}

		public void Dispose()
		{
			if (FLeft != null)
				FLeft.Dispose();
			if (FRight != null)
				FRight.Dispose();
			FLeft = null;
			FRight = null;
		}
	}

	public partial class TRtFunctionParser : System.IDisposable
	{
		/// <summary>
		/// A name the parser can read at the current position, with what it stands for: a
		/// TRtDoubleGetter (Getter), a TRtArrayValGetter (DoubleArray) or a TRtOnePrmFunction
		/// (OnePrm).
		/// </summary>
		private struct TRtName
		{
			public string Id;
			public TRtArg Kind;
			public Delegate Item;
		}

		static readonly TRtTwoPrmFunction OpAdd = (A, B) => A + B;
		static readonly TRtTwoPrmFunction OpSubtract = (A, B) => A - B;
		static readonly TRtTwoPrmFunction OpMultiply = (A, B) => A * B;
		static readonly TRtTwoPrmFunction OpDivide = (A, B) => A / B;
		static readonly TRtTwoPrmFunction OpPower = System.Math.Pow;
		static readonly TRtOnePrmFunction OpNegate = A => -A;

		/// <summary>
		/// The variables of this parser only. A field, because callers fill it through
		/// AddVariableToList(..., ref VariablesList).
		/// </summary>
		public TRtVariableRec[] VariablesList;
		internal string FExpression = "";
		internal TRtNode FRoot;
		internal int FPos;
		private List<TRtName> FNames;

		public TRtFunctionParser()
		{
		}

		public string Expression
		{
			get
			{
				return FExpression;
			}
			set
			{
				SetExpression(value);
			}
		}

		/// <summary>
		/// The value of the expression with the variables as they are now. Raises sNoExpression
		/// while no expression has been parsed successfully.
		/// </summary>
		public double Result
		{
			get
			{
				if (FRoot == null)
					Fail(RtLocalize.Units.RtLocalize.sNoExpression);
				return FRoot.Calc();
			}
		}

		/// <summary>
		/// Parses Value. The names are collected now, so variables added later need the expression
		/// set again. A malformed text raises System.ArithmeticException (the error class the fit
		/// uses for its expression errors) with the text of sNoExpression, sMissingOpenBracket,
		/// sMissingCloseBracket or, for anything else, sParserError; the parser then has no
		/// expression.
		/// </summary>
		internal void SetExpression(string Value)
		{
			Dispose();
			FExpression = Value ?? "";
			FPos = 0;
			FNames = CollectNames();
			if (FExpression.Trim().Length == 0)
				Fail(RtLocalize.Units.RtLocalize.sNoExpression);
			TRtNode Node = ParseSum();
			SkipBlanks();
			if (FPos < FExpression.Length)
				Fail(FExpression[FPos] == ')' ? RtLocalize.Units.RtLocalize.sMissingOpenBracket : RtLocalize.Units.RtLocalize.sParserError);
			FRoot = Node;
		}

		public void Dispose()
		{
			if (FRoot != null)
				FRoot.Dispose();
			FRoot = null;
		}

		internal static void Fail(string Key)
		{
			throw new System.ArithmeticException(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), Key));
		}

		private List<TRtName> CollectNames()
		{
			List<TRtName> Names = new List<TRtName>();
			foreach (TRtVariableRec R in VariablesList ?? Array.Empty<TRtVariableRec>())
				Names.Add(new TRtName { Id = R.Id, Kind = TRtArg.Getter, Item = R.Getter });
			foreach (TRtVariableRec R in RtParseFkt.Units.RtParseFkt.GlobalVariableList ?? Array.Empty<TRtVariableRec>())
				Names.Add(new TRtName { Id = RtParseFkt.Units.RtParseFkt.VarName(R.Owner, R.Id), Kind = TRtArg.Getter, Item = R.Getter });
			foreach (TRtArrayRec R in RtParseFkt.Units.RtParseFkt.GlobalArrayList ?? Array.Empty<TRtArrayRec>())
				Names.Add(new TRtName { Id = RtParseFkt.Units.RtParseFkt.VarName(R.Owner, R.Id), Kind = TRtArg.DoubleArray, Item = R.Getter });
			foreach (TRtVariableRec R in RtParseFkt.Units.RtParseFkt.ConstantList)
				Names.Add(new TRtName { Id = R.Id, Kind = TRtArg.Getter, Item = R.Getter });
			foreach (TRtFunctionRec R in RtParseFkt.Units.RtParseFkt.FunctionList)
				Names.Add(new TRtName { Id = R.Id, Kind = TRtArg.OnePrm, Item = R.AFunction });
			return Names;
		}

		private void SkipBlanks()
		{
			while (FPos < FExpression.Length && char.IsWhiteSpace(FExpression[FPos]))
				FPos++;
		}

		/// <summary>Takes the next character if it is one of Ops and returns it; otherwise '\0'.</summary>
		private char NextOp(string Ops)
		{
			SkipBlanks();
			if (FPos < FExpression.Length && Ops.IndexOf(FExpression[FPos]) >= 0)
				return FExpression[FPos++];
			return '\0';
		}

		private TRtNode ParseSum()
		{
			TRtNode Node = ParseProduct();
			for (char Op = NextOp("+-"); Op != '\0'; Op = NextOp("+-"))
				Node = new TRtNode { FArg = TRtArg.TwoPrm, FTwoPrm = Op == '+' ? OpAdd : OpSubtract, FLeft = Node, FRight = ParseProduct() };
			return Node;
		}

		private TRtNode ParseProduct()
		{
			TRtNode Node = ParseSigned();
			for (char Op = NextOp("*/"); Op != '\0'; Op = NextOp("*/"))
				Node = new TRtNode { FArg = TRtArg.TwoPrm, FTwoPrm = Op == '*' ? OpMultiply : OpDivide, FLeft = Node, FRight = ParseSigned() };
			return Node;
		}

		private TRtNode ParseSigned()
		{
			char Sign = NextOp("+-");
			if (Sign == '-')
				return new TRtNode { FArg = TRtArg.OnePrm, FOnePrm = OpNegate, FLeft = ParseSigned() };
			if (Sign == '+')
				return ParseSigned();
			TRtNode Node = ParseOperand();
			if (NextOp("^") != '\0')
				Node = new TRtNode { FArg = TRtArg.TwoPrm, FTwoPrm = OpPower, FLeft = Node, FRight = ParseSigned() };
			return Node;
		}

		private TRtNode ParseOperand()
		{
			SkipBlanks();
			if (FPos >= FExpression.Length)
				Fail(RtLocalize.Units.RtLocalize.sParserError);
			char C = FExpression[FPos];
			if (C == '(')
				return Enclosed('(', ')');
			if ((C >= '0' && C <= '9') || C == '.')
				return new TRtNode { FArg = TRtArg.Constant, FValue = ParseNumber() };
			TRtName Name = MatchName();
			FPos += Name.Id.Length;
			switch (Name.Kind)
			{
				case TRtArg.OnePrm:
					return new TRtNode { FArg = TRtArg.OnePrm, FOnePrm = (TRtOnePrmFunction)Name.Item, FLeft = Enclosed('(', ')') };
				case TRtArg.DoubleArray:
					return new TRtNode { FArg = TRtArg.DoubleArray, FArrayGetter = (TRtArrayValGetter)Name.Item, FLeft = Enclosed('[', ']') };
				default:
					return new TRtNode { FArg = TRtArg.Getter, FGetter = (TRtDoubleGetter)Name.Item };
			}
		}

		/// <summary>Reads Open, a sum and Close; a missing Open or Close raises its own key.</summary>
		private TRtNode Enclosed(char Open, char Close)
		{
			if (NextOp(Open.ToString()) == '\0')
				Fail(RtLocalize.Units.RtLocalize.sMissingOpenBracket);
			TRtNode Node = ParseSum();
			SkipBlanks();
			if (FPos >= FExpression.Length)
				Fail(RtLocalize.Units.RtLocalize.sMissingCloseBracket);
			if (NextOp(Close.ToString()) == '\0')
				Fail(RtLocalize.Units.RtLocalize.sParserError);
			return Node;
		}

		private double ParseNumber()
		{
			int Start = FPos;
			while (FPos < FExpression.Length && ((FExpression[FPos] >= '0' && FExpression[FPos] <= '9') || FExpression[FPos] == '.'))
				FPos++;
			// An 'e' belongs to the number only with digits after it, so "2*e" keeps a name e.
			if (FPos < FExpression.Length && (FExpression[FPos] == 'e' || FExpression[FPos] == 'E'))
			{
				int P = FPos + 1;
				if (P < FExpression.Length && (FExpression[P] == '+' || FExpression[P] == '-'))
					P++;
				if (P < FExpression.Length && FExpression[P] >= '0' && FExpression[P] <= '9')
				{
					FPos = P;
					while (FPos < FExpression.Length && FExpression[FPos] >= '0' && FExpression[FPos] <= '9')
						FPos++;
				}
			}
			double Value;
			if (!double.TryParse(FExpression.Substring(Start, FPos - Start), NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out Value))
				Fail(RtLocalize.Units.RtLocalize.sParserError);
			return Value;
		}

		private static bool IsIdentChar(char C)
		{
			return char.IsLetterOrDigit(C) || C == '_';
		}

		/// <summary>
		/// The longest name that the text continues with at FPos. A name ending in a letter, digit
		/// or '_' must not run on into another one, so with variables A and X, "AX" is no name.
		/// </summary>
		private TRtName MatchName()
		{
			TRtName Best = default(TRtName);
			foreach (TRtName N in FNames)
			{
				int L = string.IsNullOrEmpty(N.Id) ? 0 : N.Id.Length;
				if (L == 0 || FPos + L > FExpression.Length || (Best.Id != null && L <= Best.Id.Length))
					continue;
				if (string.Compare(FExpression, FPos, N.Id, 0, L, StringComparison.OrdinalIgnoreCase) != 0)
					continue;
				if (IsIdentChar(N.Id[L - 1]) && FPos + L < FExpression.Length && IsIdentChar(FExpression[FPos + L]))
					continue;
				Best = N;
			}
			if (Best.Id == null)
				Fail(RtLocalize.Units.RtLocalize.sParserError);
			return Best;
		}
	}
}
