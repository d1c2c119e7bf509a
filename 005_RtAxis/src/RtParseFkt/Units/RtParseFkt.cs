/*
 * Unit RtParseFkt: the global lists of variables, texts and arrays that series and graphs register
 * for formulas and rich captions, the routines that fill and empty those and the parsers' own
 * lists, the caption expansion of <%Name%> codes, and the parser's constants and functions. Their
 * names are the texts of the keys sAbs ... sE, so a translation renames them; with no text for a
 * key, its name is the key itself.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RtParseFkt.Units
{
	public sealed class RtParseFkt
	{
		public static TRtVariableRec[] GlobalVariableList;
		public static TRtStringRec[] GlobalStringList;
		public static TRtArrayRec[] GlobalArrayList;
		/// <summary>Pi and e, as variables whose getters return the constant.</summary>
		internal static TRtVariableRec[] ConstantList;
		internal static TRtFunctionRec[] FunctionList;

		static RtParseFkt()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtLocalize.Units.RtLocalize).TypeHandle);
			ConstantList = new TRtVariableRec[]
			{
				new TRtVariableRec { Id = Res(RtLocalize.Units.RtLocalize.sPi), Getter = () => System.Math.PI },
				new TRtVariableRec { Id = Res(RtLocalize.Units.RtLocalize.sE), Getter = () => System.Math.E },
			};
			FunctionList = new TRtFunctionRec[]
			{
				Fn(RtLocalize.Units.RtLocalize.sAbs, System.Math.Abs),
				Fn(RtLocalize.Units.RtLocalize.sArcCos, System.Math.Acos),
				Fn(RtLocalize.Units.RtLocalize.sArcCosh, X => System.Math.Log(X + System.Math.Sqrt(X * X - 1))),
				Fn(RtLocalize.Units.RtLocalize.sArcSin, System.Math.Asin),
				Fn(RtLocalize.Units.RtLocalize.sArcSinh, X => System.Math.Log(X + System.Math.Sqrt(X * X + 1))),
				Fn(RtLocalize.Units.RtLocalize.sArcTan, System.Math.Atan),
				Fn(RtLocalize.Units.RtLocalize.sArcTanh, X => 0.5 * System.Math.Log((1 + X) / (1 - X))),
				Fn(RtLocalize.Units.RtLocalize.sCeil, System.Math.Ceiling),
				Fn(RtLocalize.Units.RtLocalize.sCos, System.Math.Cos),
				Fn(RtLocalize.Units.RtLocalize.sCosh, System.Math.Cosh),
				Fn(RtLocalize.Units.RtLocalize.sCotan, X => 1 / System.Math.Tan(X)),
				Fn(RtLocalize.Units.RtLocalize.sDegToRad, Borland.Vcl.Units.Math.DegToRad),
				Fn(RtLocalize.Units.RtLocalize.sExp, System.Math.Exp),
				Fn(RtLocalize.Units.RtLocalize.sFloor, System.Math.Floor),
				Fn(RtLocalize.Units.RtLocalize.sFrac, Borland.Delphi.Units.System.Frac),
				Fn(RtLocalize.Units.RtLocalize.sInt, Borland.Delphi.Units.System.Int),
				Fn(RtLocalize.Units.RtLocalize.sLn, System.Math.Log),
				Fn(RtLocalize.Units.RtLocalize.sLg10, System.Math.Log10),
				Fn(RtLocalize.Units.RtLocalize.sLg2, X => System.Math.Log(X, 2)),
				Fn(RtLocalize.Units.RtLocalize.sRadToDeg, Borland.Vcl.Units.Math.RadToDeg),
				Fn(RtLocalize.Units.RtLocalize.sRound, X => Borland.Delphi.Units.System.Round(X)),
				// Random(X) is uniform in [0, X), drawn anew at every read of Result.
				Fn(RtLocalize.Units.RtLocalize.sRandom, X => X * Borland.Delphi.Units.System.Random()),
				Fn(RtLocalize.Units.RtLocalize.sSin, System.Math.Sin),
				Fn(RtLocalize.Units.RtLocalize.sSinh, System.Math.Sinh),
				Fn(RtLocalize.Units.RtLocalize.sSqrt, System.Math.Sqrt),
				Fn(RtLocalize.Units.RtLocalize.sSqr, Borland.Delphi.Units.System.Sqr),
				Fn(RtLocalize.Units.RtLocalize.sTan, System.Math.Tan),
				Fn(RtLocalize.Units.RtLocalize.sTanh, System.Math.Tanh),
			};
		}

		private static string Res(string Key)
		{
			return Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), Key);
		}

		private static TRtFunctionRec Fn(string Key, TRtOnePrmFunction AFunction)
		{
			return new TRtFunctionRec { Id = Res(Key), AFunction = AFunction };
		}

		/// <summary>
		/// The name of a variable in formulas and captions: Owner.Id for an owner with a name,
		/// otherwise Id alone.
		/// </summary>
		internal static string VarName(object Owner, string Id)
		{
			string OwnerName = Owner is System.ComponentModel.Component ? TComponentHelper.get_Name((System.ComponentModel.Component)Owner) : "";
			return OwnerName.Length > 0 ? OwnerName + "." + Id : Id;
		}

		private static bool SameText(string A, string B)
		{
			return string.Equals(A, B, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Replaces the record of the same owner and Id, or appends Rec.</summary>
		private static void Put<T>(ref T[] List, T Rec, Predicate<T> Same)
		{
			int I = List == null ? -1 : Array.FindIndex(List, Same);
			if (I < 0)
			{
				I = List == null ? 0 : List.Length;
				Array.Resize(ref List, I + 1);
			}
			List[I] = Rec;
		}

		private static void Drop<T>(ref T[] List, Predicate<T> Match)
		{
			if (List != null)
				List = Array.FindAll(List, R => !Match(R));
		}

		public static void AddVariableToList(string Id, string Comment, object Owner, TRtDoubleGetter Getter, ref TRtVariableRec[] List)
		{
			Put(ref List, new TRtVariableRec { Id = Id, Comment = Comment, Owner = Owner, Getter = Getter }, R => R.Owner == Owner && SameText(R.Id, Id));
		}

		public static void AddStringToList(string Id, string Comment, object Owner, TRtStringGetter Getter, ref TRtStringRec[] List)
		{
			Put(ref List, new TRtStringRec { Id = Id, Comment = Comment, Owner = Owner, Getter = Getter }, R => R.Owner == Owner && SameText(R.Id, Id));
		}

		public static void AddArrayToList(string Id, string Comment, object Owner, TRtArrayValGetter Getter, ref TRtArrayRec[] List)
		{
			Put(ref List, new TRtArrayRec { Id = Id, Comment = Comment, Owner = Owner, Getter = Getter }, R => R.Owner == Owner && SameText(R.Id, Id));
		}

		/// <summary>Removes every record of Owner, as a series does when it is destroyed.</summary>
		public static void RemoveFromVariablesList(object Owner, ref TRtVariableRec[] List)
		{
			Drop(ref List, R => R.Owner == Owner);
		}

		public static void RemoveFromStringList(object Owner, ref TRtStringRec[] List)
		{
			Drop(ref List, R => R.Owner == Owner);
		}

		public static void RemoveFromArrayList(object Owner, ref TRtArrayRec[] List)
		{
			Drop(ref List, R => R.Owner == Owner);
		}

		/// <summary>
		/// Repaints the objects that show variables of an owner whose values changed; the owners
		/// keep those objects in their FObjectsToUpdate list, which FindTheVar fills.
		/// </summary>
		public static void UpdateVariablesObjects(TList Objects)
		{
			if (Objects == null)
				return;
			for (int I = 0; I <= Objects.Count - 1; I++)
			{
				System.Windows.Forms.Control Control = Objects.get_Items(I) as System.Windows.Forms.Control;
				if (Control != null)
					Control.Invalidate();
			}
		}

		/// <summary>
		/// Puts Sender into Owner's FObjectsToUpdate list, so that Owner's changes repaint it, and
		/// asks for a free notification, on which the owner's Notification takes Sender out again.
		/// </summary>
		private static void Watch(object Owner, object Sender)
		{
			TList Objects = Owner == null || Sender == null ? null : TObjectHelper.FieldAddress(Owner, "FObjectsToUpdate") as TList;
			if (Objects == null || Objects.IndexOf(Sender) >= 0)
				return;
			Objects.Add(Sender);
			if (Owner is System.ComponentModel.Component && Sender is System.ComponentModel.Component)
				TComponentHelper.FreeNotification((System.ComponentModel.Component)Owner, (System.ComponentModel.Component)Sender);
		}

		/// <summary>
		/// The text of the global variable AName for a caption: a text variable as it is, a number
		/// variable or an array element (Name[3]) through FloatToStr. An unknown name comes back
		/// unchanged. Sender is the object showing the caption (may be null).
		/// </summary>
		public static string FindTheVar(string AName, object Sender)
		{
			string Name = (AName ?? "").Trim();
			foreach (TRtStringRec R in GlobalStringList ?? Array.Empty<TRtStringRec>())
				if (SameText(VarName(R.Owner, R.Id), Name))
				{
					Watch(R.Owner, Sender);
					return R.Getter();
				}
			foreach (TRtVariableRec R in GlobalVariableList ?? Array.Empty<TRtVariableRec>())
				if (SameText(VarName(R.Owner, R.Id), Name))
				{
					Watch(R.Owner, Sender);
					return Borland.Vcl.Units.SysUtils.FloatToStr(R.Getter());
				}
			int Open = Name.IndexOf('[');
			int Index;
			if (Open > 0 && Name.EndsWith("]") && int.TryParse(Name.Substring(Open + 1, Name.Length - Open - 2).Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out Index))
				foreach (TRtArrayRec R in GlobalArrayList ?? Array.Empty<TRtArrayRec>())
					if (SameText(VarName(R.Owner, R.Id), Name.Substring(0, Open).TrimEnd()))
					{
						Watch(R.Owner, Sender);
						return Borland.Vcl.Units.SysUtils.FloatToStr(R.Getter(Index));
					}
			return AName;
		}

		/// <summary>
		/// Replaces each &lt;%Name%&gt; in Source by FindTheVar(Name, Owner). "&lt;%&lt;%" and
		/// "%&gt;%&gt;" stand for a literal "&lt;%" and "%&gt;", as TRtCaptionEdit writes them.
		/// </summary>
		[return: RtRichLabel.TRtRichCaption]
		public static string ParseVariables([RtRichLabel.TRtRichCaption] string Source, object Owner)
		{
			string S = Source ?? "";
			System.Text.StringBuilder Result = new System.Text.StringBuilder();
			int I = 0;
			while (I < S.Length)
			{
				if (string.CompareOrdinal(S, I, "<%<%", 0, 4) == 0 || string.CompareOrdinal(S, I, "%>%>", 0, 4) == 0)
				{
					Result.Append(S, I, 2);
					I += 4;
					continue;
				}
				int Close = string.CompareOrdinal(S, I, "<%", 0, 2) == 0 ? S.IndexOf("%>", I + 2, StringComparison.Ordinal) : -1;
				if (Close >= 0)
				{
					Result.Append(FindTheVar(S.Substring(I + 2, Close - I - 2), Owner));
					I = Close + 2;
					continue;
				}
				Result.Append(S[I]);
				I++;
			}
			return Result.ToString();
		}
	}
}
