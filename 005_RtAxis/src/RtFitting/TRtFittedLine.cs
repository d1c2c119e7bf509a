/*
 * Draws a curve fitted to the series' data, using a simplex fitter object (FFit) that it owns and
 * also installs as the base class's FCalculation. Most properties and handlers forward straight to
 * FFit; the setters first push an undo entry when FUndoStack exists. CalculateFunction copies the
 * data, weights and calculation range into the fitter and runs it outside the designer. It then
 * samples GetY across the display range to set the Y extent and raises mCalculated. Settings
 * persist through component streaming ("Coeffs"), a binary stream, XML and INI, each with its own
 * layout that its matching reader must follow. The fit statistics and the coefficients are also
 * registered as parser variables.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RtFitting
{
	//----TRtFittedLine-----
	[Borland.Delphi.TUnitNameAttribute("RtFitting")]
	public partial class TRtFittedLine : RtFunctionSeries.TRtFunctionSeries
	{
		/// <summary>
		/// The simplex fitter; the constructor also makes it the series' FCalculation.
		/// </summary>
		internal TRtSimplexFit FFit;

		/// <summary>
		/// Records the undo entry under the "Coefficients" name. Unlike SetIterations it makes no
		/// equality check, so an entry is pushed even when Value equals the current order.
		/// </summary>
		internal void SetOrder(int Value)
		{
			if (FUndoStack != null)
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sFitCoeffs, "Coefficients");
			FFit.Order = Value;
		}

		internal int GetOrder()
		{
			int Result = FFit.Order;
			return Result;
		}

		internal double GetAverageX()
		{
			double Result = FFit.AverageX;
			return Result;
		}

		internal double GetAverageY()
		{
			double Result = FFit.AverageY;
			return Result;
		}

		internal double GetVarianceX()
		{
			double Result = FFit.VarianceX;
			return Result;
		}

		internal double GetVarianceY()
		{
			double Result = FFit.VarianceY;
			return Result;
		}

		/// <summary>
		/// Backs the parser variable "Probability" and the Probability property, both of which read
		/// FFit.Probability.
		/// </summary>
		internal double Getr2()
		{
			double Result = FFit.Probability;
			return Result;
		}

		internal double GetSumOfResiduals()
		{
			double Result = FFit.SumOfResiduals;
			return Result;
		}

		internal int GetIterations()
		{
			int Result = FFit.Iterations;
			return Result;
		}

		/// <summary>
		/// Compares against the Iterations property, which reads FFit.Iterations, so an undo entry
		/// is pushed only on a real change.
		/// </summary>
		internal void SetIterations(int Value)
		{
			if (Iterations != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sFitIterations, "Iterations");
				FFit.Iterations = Value;
			}
		}

		internal string GetExpression()
		{
			string Result = FFit.Expression;
			return Result;
		}

		/// <summary>
		/// string.Compare is case-sensitive here, so assigning text that differs only in case still
		/// counts as a change. An equal value skips the undo entry and both follow-up branches.
		/// </summary>
		internal void SetExpression(string Value)
		{
			if (string.Compare(Value, Expression) != 0)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sFitExpression, "Expression");
				FFit.Expression = Value;
				if (FFit.FromExpression())
					FLastCount = 0;
				else
					RtParseFkt.Units.RtParseFkt.UpdateVariablesObjects(FObjectsToUpdate);
			}
		}

		/// <summary>
		/// The fitting-function, iteration and new-corner handlers live only on FFit; these getters
		/// and setters forward to it and keep no copy.
		/// </summary>
		internal TRtFittingFunctionHandler GetFittingFunction()
		{
			TRtFittingFunctionHandler Result = FFit.get_FittingFunction();
			return Result;
		}

		internal void SetFittingFunction(TRtFittingFunctionHandler Value)
		{
			FFit.set_FittingFunction(Value);
		}

		internal Borland.Vcl.TNotifyEvent GetOnIteration()
		{
			Borland.Vcl.TNotifyEvent Result = FFit.get_OnIteration();
			return Result;
		}

		internal void SetOnIteration(Borland.Vcl.TNotifyEvent Value)
		{
			FFit.set_OnIteration(Value);
		}

		internal TRtFittingCornerHandler GetOnNewCorner()
		{
			TRtFittingCornerHandler Result = FFit.get_OnNewCorner();
			return Result;
		}

		internal void SetOnNewCorner(TRtFittingCornerHandler Value)
		{
			FFit.set_OnNewCorner(Value);
		}

		/// <summary>
		/// This is the accessor for the "Coefficients" parser array registered in
		/// RegisterVariables. The bound it checks is Order, not the length of the coefficient
		/// array.
		/// </summary>
		internal double GetCoeff(int Index)
		{
			double Result;
			// An index of Order or above raises ERangeError at run time. In the designer 0 is returned
			// instead, so formulas using Coefficients still evaluate there.
			if (Index >= FFit.Order)
			{
				if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csDesigning) != 0)
				{
					Result = 0;
				}
				else
				{
					throw new Borland.Delphi.ERangeError(RtLocalize.Units.RtLocalize.sIdxFit);
				}
			}
			else
				Result = FFit.Coefficients[Index];
			return Result;
		}

		internal double[] GetCoefficients()
		{
			double[] Result = FFit.Coefficients;
			return Result;
		}

		/// <summary>
		/// Pushes an undo entry on every assignment, even when the same array is assigned again.
		/// </summary>
		internal void SetCoefficients(double[] Value)
		{
			if (FUndoStack != null)
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sFitCoeffs, "Coefficients");
			FFit.Coefficients = Value;
		}

		internal bool GetDoCovariance()
		{
			bool Result = FFit.DoCovariance;
			return Result;
		}

		internal void SetDoCovariance(bool Value)
		{
			if (FUndoStack != null)
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sFitDoCovariance, "DoCovariance");
			FFit.DoCovariance = Value;
		}

		/// <summary>
		/// Grows the array by one slot per float read, so a list of 3 values yields a length-3
		/// array. An empty list leaves Result null and assigns null to the fitter. Order is only
		/// ever raised to the count: with Order 2 and 4 stored values it becomes 4, but with Order
		/// 5 and 3 values it stays 5.
		/// </summary>
		internal void LoadCoefficients(Borland.Vcl.TReader Reader)
		{
			Reader.ReadListBegin();
			int Count = 0;
			double[] Result = null;
			try
			{
				while (!Reader.EndOfList())
				{
					Count++;
					System.Array.Resize(ref Result, Count);
					Result[Count - 1] = Reader.ReadFloat();
				}
			}
			finally
			{
			}

			// Assigned to FFit directly rather than through the Coefficients property, so loading
			// pushes no undo entry for the values.
			FFit.Coefficients = Result;
			Reader.ReadListEnd();
			if (Count > Order)
				Order = Count;
		}

		/// <summary>
		/// Writes exactly Order values (indices 0 to Order-1). It therefore relies on
		/// FFit.Coefficients holding at least Order entries.
		/// </summary>
		internal void StoreCoefficients(Borland.Vcl.TWriter Writer)
		{
			Writer.WriteListBegin();
			for (int i = 0, stop_ = Order - 1; i <= stop_; i++)
				Writer.WriteFloat(FFit.Coefficients[i]);
			Writer.WriteListEnd();
		}

		// virtual
		// Called to return the display formula string
		[return: RtRichLabel.TRtRichCaption]
		protected internal override string GetFormula()
		{
			string Result = FFit.Expression;
			return Result;
		}

		//virtual
		// the main function to override in derivatives. Here, it
		// can be the calculation of a fit, of a histogram, etc
		protected internal override void CalculateFunction()
		{
			// FMinCount is set to 0 in the constructor, so unless it is changed elsewhere the
			// first test passes for any non-negative FCount. Iterations == 0 forces the pass
			// regardless of the count.
			if (FCount >= FMinCount || FFit.Iterations == 0)
			{
				// Runs before the range fields FCalcStart, FCalcStop, FDisplayStart and
				// FDisplayStop are read below.
				SetLimits();

				FCalculation.OutliersVisible = OutliersVisible;
				FCalculation.XData = XData;
				FCalculation.YData = YData;
				FCalculation.Weight = FWeight;
				FCalculation.Start = FCalcStart;
				FCalculation.Stop = FCalcStop;
				FFit.FSender = this;

				// The fit is only computed outside the designer. In design mode GetY returns a
				// synthetic curve, so no data or expression is needed there.
				if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csDesigning) == 0)
				{
					// A fitter that works from an expression cannot run without one, so an empty
					// Expression aborts the calculation with ArithmeticException.
					if (FFit.FromExpression() && string.IsNullOrEmpty(Expression))
						throw new System.ArithmeticException(RtLocalize.Units.RtLocalize.sNoFittingFktDefined);
					FCalculation.mXValueTransformation = get_XValueTransformation();
					FCalculation.mYValueTransformation = get_YValueTransformation();
					FCalculation.Calculate();
				}


				// Takes one sample step per pixel of axis width. For example, a display range of 0
				// to 10 on a width of 100 gives d = 0.1, or about 101 samples. If FDisplayStart
				// exceeds FDisplayStop, nothing is sampled and Miny and Maxy keep their sentinel
				// values.
				double d = (FDisplayStop - FDisplayStart) / XAxis.Width;
				double x = FDisplayStart;

				double y;

				double Miny = Borland.Vcl.Units.Math.MaxDouble;
				double Maxy = -Borland.Vcl.Units.Math.MaxDouble;
				while (x <= FDisplayStop)
				{
					y = GetY(x);
					if (y < Miny)
						Miny = y;
					if (y > Maxy)
						Maxy = y;
					x = x + d;
				}

				// With other series present and FClipYValues set, this series reports an inverted
				// Y range (start MaxDouble, stop -MaxDouble) instead of the sampled minimum and
				// maximum.
				if (!(AnyOtherSeries() && FClipYValues))
				{
					FYStart = Miny;
					FYStop = Maxy;
				}
				else
				{
					FYStart = Borland.Vcl.Units.Math.MaxDouble;
					FYStop = -Borland.Vcl.Units.Math.MaxDouble;
				}

				// Raised only on the branch that calculated, after FYStart and FYStop have been
				// updated.
				if (mCalculated != null)
					mCalculated(this);
			}
		}

		/// <summary>
		/// The "Coeffs" entry is written only when IsCoeffsStored reports Order &gt; 0; on load it
		/// goes through LoadCoefficients.
		/// </summary>
		protected internal override void DefineProperties(Borland.Vcl.TFiler Filer)
		{
			base.DefineProperties(Filer);
			Filer.DefineProperty("Coeffs", LoadCoefficients, StoreCoefficients, IsCoeffsStored(this));
		}

		/// <summary>
		/// Writes a "Fit" element holding the attributes and a "Coefficients" child with a Count
		/// attribute and one "Item" per value. Unlike StoreCoefficients and the INI writer, it
		/// writes the full array length, not Order values.
		/// </summary>
		protected internal override void WriteToInner(Borland.Vcl.IXMLNode Node)
		{
			int count, k, stop_;
			Borland.Vcl.IXMLNode xfit;
			Borland.Vcl.IXMLNode xCoeffs;
			Borland.Vcl.IXMLNode xItem;
			base.WriteToInner(Node);
			xfit = Node.AddChild("Fit", -1);
			xfit.SetAttribute("DoCovariance", DoCovariance);
			xfit.SetAttribute("Iterations", Iterations);
			xfit.SetAttribute("Expression", Expression);
			xCoeffs = xfit.AddChild("Coefficients", -1);
			if (FFit.Coefficients != null)
				count = FFit.Coefficients.Length;
			else
				count = 0;
			xCoeffs.SetAttribute("Count", count);
			if (count > 0)
			{
				for (k = 0, stop_ = count - 1; k <= stop_; k++)
				{
					xItem = xCoeffs.AddChild("Item", -1);
					xItem.SetText(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FFit.Coefficients[k]));
				}
			}
		}

		/// <summary>
		/// Iterations defaults to 300. Because FCalculation and FFit refer to the same object, the
		/// base class's calculation and this class's fitter share state.
		/// </summary>
		public TRtFittedLine(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FFit = new TRtSimplexFit();
			FFit.Iterations = 300;
			FCalculation = FFit;
			FMinCount = 0;
		}

		/// <summary>
		/// The Disposed_ guard makes repeated calls free FFit only once. FFit is freed before
		/// base.Dispose runs.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				Borland.Delphi.TObjectHelper.Free(FFit);
				base.Dispose();
				Disposed_ = true;
			}
		}

		public void StopIterations()
		{
			FFit.StopIterations();
		}

		public bool FromExpression()
		{
			bool Result = FFit.FromExpression();
			return Result;
		}

		/// <summary>
		/// Design-mode curve: (sin + 1) lies between 0 and 2, so scaling by half the axis span and
		/// adding Start keeps it between YAxis.Start and YAxis.Stop. The related-series count
		/// shifts the phase. Example: Start 0, Stop 10, AtX 0 and a count of 0 gives (0 + 1) * 5 +
		/// 0 = 5.
		/// </summary>
		public override double GetY(double AtX)
		{
			double Result;
			if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csDesigning) != 0)
			{
				double d = (System.Math.Sin(AtX + FGraph.FRelatedSeries.Count) + 1) * ((YAxis.Stop - YAxis.Start) / 2) + YAxis.Start;
				Result = d;
			}
			else
				Result = FFit.GetY(AtX);
			return Result;
		}

		/// <summary>
		/// Adds six scalar variables and one indexed array to the global parser lists, each bound
		/// to this series' getter.
		/// </summary>
		public override void RegisterVariables()
		{
			base.RegisterVariables();
			RtParseFkt.Units.RtParseFkt.AddVariableToList("AverageX", RtLocalize.Units.RtLocalize.sAverageX, this, GetAverageX, ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
			RtParseFkt.Units.RtParseFkt.AddVariableToList("AverageY", RtLocalize.Units.RtLocalize.sAverageY, this, GetAverageY, ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
			RtParseFkt.Units.RtParseFkt.AddVariableToList("VarianceX", RtLocalize.Units.RtLocalize.sVarianceX, this, GetVarianceX, ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
			RtParseFkt.Units.RtParseFkt.AddVariableToList("VarianceY", RtLocalize.Units.RtLocalize.sVarianceY, this, GetVarianceY, ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
			RtParseFkt.Units.RtParseFkt.AddVariableToList("Probability", RtLocalize.Units.RtLocalize.sr2, this, Getr2, ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
			RtParseFkt.Units.RtParseFkt.AddVariableToList("SumOfResiduals", RtLocalize.Units.RtLocalize.sSumOfResiduals, this, GetSumOfResiduals, ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
			RtParseFkt.Units.RtParseFkt.AddArrayToList("Coefficients", RtLocalize.Units.RtLocalize.sCoefficient, this, GetCoeff, ref RtParseFkt.Units.RtParseFkt.GlobalArrayList);
		}

		/// <summary>
		/// Binary layout: 1 byte DoCovariance, 4 bytes Iterations, 4 bytes coefficient count, then
		/// count doubles of 8 bytes, the expression string, and a final byte that is always false.
		/// ReadFrom(TStream) must read in this same order.
		/// </summary>
		public override void WriteTo(Borland.Vcl.TStream Stream)
		{
			base.WriteTo(Stream);
			Stream.Write(FFit.DoCovariance, 1);
			Stream.Write(FFit.Iterations, 4);
			int count = (FFit.Coefficients != null ? FFit.Coefficients.Length : 0);
			Stream.Write(count, 4);
			for (int i = 0; i <= count - 1; i++)
				Stream.Write(Coefficients[i], 8);

			RtIO.Units.RtIO.StringToStream(Stream, Expression);
			bool LinesThroughBTSegments = false;
			Stream.Write(LinesThroughBTSegments, 1);
		}

		/// <summary>
		/// Values go through the property setters, so each can push an undo entry when FUndoStack
		/// exists. Expression is assigned last, after the coefficients.
		/// </summary>
		public override void ReadFrom(Borland.Vcl.TStream Stream)
		{
			base.ReadFrom(Stream);
			bool DoCovariance = default(bool);
			Stream.Read(ref DoCovariance, 1);
			this.DoCovariance = DoCovariance;
			int Iterations = default(int);
			Stream.Read(ref Iterations, 4);
			this.Iterations = Iterations;
			// The local Iterations is reused: after its value has been applied to the property, it
			// receives the coefficient count.
			Stream.Read(ref Iterations, 4);
			double d = default(double);
			// A negative count yields an empty array, and the read loop then does not run.
			double[] Coefficients0 = new double[Iterations > 0 ? Iterations : 0];
			for (int i = 0; i <= Iterations - 1; i++)
			{
				Stream.Read(ref d, 8);
				Coefficients0[i] = d;
			}

			Coefficients = Coefficients0;
			Expression = RtIO.Units.RtIO.StringFromStream(Stream);
			// Consumes the trailing byte written by WriteTo. The value goes into the local only,
			// after the property was already set, so it has no effect.
			Stream.Read(ref DoCovariance, 1);
		}

		/// <summary>
		/// Reads the "Item" children by position (GetNode(i)) rather than by name, so their order
		/// and position under "Coefficients" matter. A Count of zero or less gives an empty array.
		/// </summary>
		public override void ReadFrom(Borland.Vcl.IXMLNode Node)
		{
			base.ReadFrom(Node);
			int i;
			int count;
			Borland.Vcl.IXMLNode iFit = Node.GetChildNodes().GetNode("Fit");
			DoCovariance = System.Convert.ToBoolean(iFit.GetAttribute("DoCovariance"));
			Iterations = System.Convert.ToInt32(iFit.GetAttribute("Iterations"));
			Expression = System.Convert.ToString(iFit.GetAttribute("Expression"));
			iFit = iFit.GetChildNodes().GetNode("Coefficients");
			count = System.Convert.ToInt32(iFit.GetAttribute("Count"));
			double[] Coefficients0 = new double[count > 0 ? count : 0];
			for (i = 0; i <= count - 1; i++)
				Coefficients0[i] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(iFit.GetChildNodes().GetNode(i).GetText());
			Coefficients = Coefficients0;
		}

		/// <summary>
		/// Coefficients are joined by single spaces and limited to Order values; for example, Order
		/// 3 gives "a b c". Order 0 writes "None".
		/// </summary>
		public override void WriteTo(Borland.Vcl.TCustomIniFile Ini, string Section)
		{
			int i, stop_;
			string S;
			base.WriteTo(Ini, Section);
			Ini.WriteBool(Section, "DoCovariance", DoCovariance);
			Ini.WriteInteger(Section, "Iterations", Iterations);
			Ini.WriteString(Section, "Expression", Expression);
			Ini.WriteInteger(Section, "Order", Order);
			if (Order > 0)
			{
				S = RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FFit.Coefficients[0]);
				for (i = 1, stop_ = Order - 1; i <= stop_; i++)
					S = S + " " + RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FFit.Coefficients[i]);
			}
			else
				S = "None";
			Ini.WriteString(Section, "Coefficients", S);
		}

		/// <summary>
		/// The current values serve as defaults, so missing keys keep the present settings. The
		/// stored Order only sizes the array and is not assigned to the Order property. With
		/// "None", the array stays at o zeros; for example, Order 2 with "1.5 2.5" yields [1.5,
		/// 2.5].
		/// </summary>
		public override void ReadFrom(Borland.Vcl.TCustomIniFile Ini, string Section)
		{
			base.ReadFrom(Ini, Section);
			DoCovariance = Ini.ReadBool(Section, "DoCovariance", DoCovariance);
			Iterations = Ini.ReadInteger(Section, "Iterations", Iterations);
			Expression = Ini.ReadString(Section, "Expression", Expression);
			int i, stop_;
			int o = Ini.ReadInteger(Section, "Order", 0);
			double[] Coefficients0 = new double[o > 0 ? o : 0];
			string S;
			S = Ini.ReadString(Section, "Coefficients", "None");
			if (string.Compare(S, "None") != 0)
			{
				for (i = 0, stop_ = o - 1; i <= stop_; i++)
					Coefficients0[i] = RtStringFunctions.Units.RtStringFunctions.ExtractOneDouble(ref S);
			}
			Coefficients = Coefficients0;
		}

		[System.ComponentModel.Browsable(false)]
		public double AverageX => GetAverageX();

		[System.ComponentModel.Browsable(false)]
		public double AverageY => GetAverageY();

		[System.ComponentModel.Browsable(false)]
		public double VarianceX => GetVarianceX();

		[System.ComponentModel.Browsable(false)]
		public double VarianceY => GetVarianceY();

		[System.ComponentModel.Browsable(false)]
		public double Probability => Getr2();

		[System.ComponentModel.Browsable(false)]
		public double SumOfResiduals => GetSumOfResiduals();

		[System.ComponentModel.Browsable(true)]
		public int Order
		{
			get
			{
				int Result = GetOrder();
				return Result;
			}

			set
			{
				SetOrder(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int Iterations
		{
			get
			{
				int Result = GetIterations();
				return Result;
			}

			set
			{
				SetIterations(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public string Expression
		{
			get
			{
				string Result = GetExpression();
				return Result;
			}

			set
			{
				SetExpression(value);
			}
		}

		public double[] Coefficients
		{
			get
			{
				double[] Result = GetCoefficients();
				return Result;
			}

			set
			{
				SetCoefficients(value);
			}
		}

		public bool stored_Coefficients()
		{
			bool Result = false;
			return Result;
		}

		[System.ComponentModel.Browsable(true)]
		public bool DoCovariance
		{
			get
			{
				bool Result = GetDoCovariance();
				return Result;
			}

			set
			{
				SetDoCovariance(value);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRtFittingFunctionHandler get_FittingFunction()
		{
			TRtFittingFunctionHandler Result = GetFittingFunction();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_FittingFunction(TRtFittingFunctionHandler Value)
		{
			SetFittingFunction(Value);
		}

		/// <summary>
		/// Only one handler is held. Add replaces any existing handler, and remove clears it only
		/// when the same handler is current. OnIteration and OnNewCorner below follow the same
		/// rule.
		/// </summary>
		public event TRtFittingFunctionHandler FittingFunction
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_FittingFunction(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_FittingFunction() == value) set_FittingFunction(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnIteration()
		{
			Borland.Vcl.TNotifyEvent Result = GetOnIteration();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnIteration(Borland.Vcl.TNotifyEvent Value)
		{
			SetOnIteration(Value);
		}

		public event Borland.Vcl.TNotifyEvent OnIteration
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnIteration(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnIteration() == value) set_OnIteration(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRtFittingCornerHandler get_OnNewCorner()
		{
			TRtFittingCornerHandler Result = GetOnNewCorner();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnNewCorner(TRtFittingCornerHandler Value)
		{
			SetOnNewCorner(Value);
		}

		public event TRtFittingCornerHandler OnNewCorner
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnNewCorner(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnNewCorner() == value) set_OnNewCorner(null);
			}
		}

		/// <summary>
		/// These redeclarations only make the inherited display settings browsable; each one
		/// forwards to the base member.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new bool DisplayAutoStart
		{
			get
			{
				bool Result = base.DisplayAutoStart;return Result;
			}

			set
			{
				base.DisplayAutoStart = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public new bool DisplayAutoStop
		{
			get
			{
				bool Result = base.DisplayAutoStop;return Result;
			}

			set
			{
				base.DisplayAutoStop = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public new double DisplayStart
		{
			get
			{
				double Result = base.DisplayStart;return Result;
			}

			set
			{
				base.DisplayStart = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public new double DisplayStop
		{
			get
			{
				double Result = base.DisplayStop;return Result;
			}

			set
			{
				base.DisplayStop = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public new bool CoupleCalculationAndDisplay
		{
			get
			{
				bool Result = base.CoupleCalculationAndDisplay;return Result;
			}

			set
			{
				base.CoupleCalculationAndDisplay = value;
			}
		}
		/// <summary>
		/// Gives the stored flag for "Coeffs" in DefineProperties: coefficients are streamed only
		/// when Order is positive.
		/// </summary>
		private static bool IsCoeffsStored([In] TRtFittedLine Self)
		{
			bool Result = Self.Order > 0;
			return Result;
		}


		/// <summary>
		/// Forces the RtFitting unit's class constructor to run before this type is first used.
		/// </summary>
		static TRtFittedLine()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtFitting.Units.RtFitting).TypeHandle);
		}
		/// <summary>
		/// Class reference for TRtFittedLine. The static constructor creates the single pl instance
		/// returned by Instance, and the override below builds a new TRtFittedLine for the given
		/// owner.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class MetaClass : RtFunctionSeries.TRtFunctionSeries.bw
		{
			public static TRtFittedLine.MetaClass pl;
			public static Borland.Delphi.TClass Instance => pl;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TRtFittedLine).TypeHandle;
				FClassParent = RtFunctionSeries.TRtFunctionSeries.bw.na;

			}

			static MetaClass()
			{
				pl = new TRtFittedLine.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtFittedLine).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object Result = new TRtFittedLine(AOwner);
				return Result;
			}

		}

	} //class TRtFittedLine
}
