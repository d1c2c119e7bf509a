/*
 * Wraps an interpolation calculation as a function series. The constructor creates FInterpolation,
 * installs it as the series' calculation and sets a minimum count of three, and GetY returns the
 * calculation's interpolated value. Four settings (the method, SmoothPoints, SmoothingRange and
 * ElasticityFactor) pass through setters that push undo entries. The method setter always zeroes
 * FLastCount; the other three do so only under conditions tied to the current method. All four are
 * persisted to binary streams, XML nodes and INI sections, and each read assigns them through the
 * properties in the order method, smoothing flag, range, elasticity. Minima and maxima are exposed
 * as point arrays and, split into X and Y, as parser arrays.
 */
using RtLocalize.Units;
using RtParseFkt.Units;
using RtStringFunctions.Units;
namespace RtInterpolation {
    using RtInterpolationCalculations;
    using System;
    using Borland.Delphi;
    using Borland.Vcl;
    using RtFunctionSeries;
    using System.ComponentModel;
    
    
    // Unit RtInterpolation
    [Borland.Delphi.TUnitNameAttribute("RtInterpolation")]
    public partial class TRtInterpolation : RtFunctionSeries.TRtFunctionSeries {
        
        /// <summary>
        /// The interpolation; the constructor also makes it the series' FCalculation.
        /// </summary>
        internal RtInterpolationCalculations.TRtInterpolationCalculation FInterpolation;
        
        /// <summary>
        /// The four getters index the arrays returned by the virtual GetMinima and GetMaxima, so an
        /// override of those changes what the parser sees. No bounds check is made here; an index
        /// outside the array fails with the array's own exception.
        /// </summary>
        internal double GetXMinima(int Idx) {
            double Result = 0;
            Result = Minima[Idx].X;
            return Result;
        }
        
        internal double GetXMaxima(int Idx) {
            double Result = 0;
            Result = Maxima[Idx].X;
            return Result;
        }
        
        internal double GetYMinima(int Idx) {
            double Result = 0;
            Result = Minima[Idx].Y;
            return Result;
        }
        
        internal double GetYMaxima(int Idx) {
            double Result = 0;
            Result = Maxima[Idx].Y;
            return Result;
        }
        
        /// <summary>
        /// Virtual so a subclass can supply another point set; the base version returns what
        /// FInterpolation.Minima yields.
        /// </summary>
        protected internal virtual TRtDoublePoint[] GetMinima() {
            TRtDoublePoint[] Result = default(TRtDoublePoint[]);
            Result = FInterpolation.Minima;
            return Result;
        }
        
        protected internal virtual TRtDoublePoint[] GetMaxima() {
            TRtDoublePoint[] Result = default(TRtDoublePoint[]);
            Result = FInterpolation.Maxima;
            return Result;
        }
        
        /// <summary>
        /// Maps the method to a localized caption. A method value outside the three listed cases
        /// leaves the result null.
        /// </summary>
        [return: RtRichLabel.TRtRichCaption()]
        protected internal override string GetFormula() {
            string Result = default(string);
            switch (FInterpolation.InterpolationMethod) {
                case RtInterpolationCalculations.TRtInterpolationMethod.Akima:
                    Result = RtLocalize.Units.RtLocalize.@sAkimaInt;
                    break;
                case RtInterpolationCalculations.TRtInterpolationMethod.CubicSpline:
                    Result = RtLocalize.Units.RtLocalize.@sNormalSplineInt;
                    break;
                case RtInterpolationCalculations.TRtInterpolationMethod.ApproximativeSpline:
                    Result = RtLocalize.Units.RtLocalize.@sApproxSplineInt;
                    break;
            }
            return Result;
        }
        
        protected internal RtInterpolationCalculations.TRtInterpolationMethod GetInterpolationMethod() {
            RtInterpolationCalculations.TRtInterpolationMethod Result = default(RtInterpolationCalculations.TRtInterpolationMethod);
            Result = FInterpolation.InterpolationMethod;
            return Result;
        }
        
        /// <summary>
        /// An unchanged method does nothing. Otherwise the undo entry is pushed while the old
        /// method is still set. FMinCount then becomes 3 for ApproximativeSpline and 6 for Akima,
        /// CubicSpline or any other value, and FLastCount is zeroed in every case.
        /// </summary>
        protected internal void SetInterpolationMethod(RtInterpolationCalculations.TRtInterpolationMethod Value) {
            if ((FInterpolation.InterpolationMethod != Value)) {
                if ((FUndoStack != null)) {
                    FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.@sInterpolationMethod, "InterpolationMethod");
                }
                FInterpolation.InterpolationMethod = Value;
                if ((FInterpolation.InterpolationMethod == RtInterpolationCalculations.TRtInterpolationMethod.ApproximativeSpline)) {
                    FMinCount = 3;
                }
                else {
                    FMinCount = 6;
                }
                FLastCount = 0;
            }
        }
        
        protected internal bool GetDoSmoothing() {
            bool Result = false;
            Result = FInterpolation.SmoothPoints;
            return Result;
        }
        
        /// <summary>
        /// FLastCount is zeroed only when the method is not ApproximativeSpline and SmoothingRange
        /// is nonzero. With range 0, or under ApproximativeSpline, toggling the flag records undo
        /// but leaves FLastCount as it is.
        /// </summary>
        protected internal void SetDoSmoothing(bool Value) {
            if ((FInterpolation.SmoothPoints != Value)) {
                if ((FUndoStack != null)) {
                    FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.@sFnSmoothPoints, "SmoothPoints");
                }
                FInterpolation.SmoothPoints = Value;
                if (((FInterpolation.InterpolationMethod != RtInterpolationCalculations.TRtInterpolationMethod.ApproximativeSpline) 
                            && (FInterpolation.SmoothingRange != 0))) {
                    FLastCount = 0;
                }
            }
        }
        
        protected internal double GetSmoothM() {
            double Result = 0;
            Result = FInterpolation.SmoothingRange;
            return Result;
        }
        
        /// <summary>
        /// The range is compared exactly as a double. FLastCount is zeroed only for a method other
        /// than ApproximativeSpline with SmoothPoints on; for example, Akima with smoothing off
        /// records undo but keeps FLastCount.
        /// </summary>
        protected internal void SetSmoothM(double Value) {
            if ((FInterpolation.SmoothingRange != Value)) {
                if ((FUndoStack != null)) {
                    FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.@sFnSmoothingRange, "SmoothingRange");
                }
                FInterpolation.SmoothingRange = Value;
                if (((FInterpolation.InterpolationMethod != RtInterpolationCalculations.TRtInterpolationMethod.ApproximativeSpline) 
                            && FInterpolation.SmoothPoints)) {
                    FLastCount = 0;
                }
            }
        }
        
        protected internal double GetElasticityFactor() {
            double Result = 0;
            Result = FInterpolation.ElasticityFactor;
            return Result;
        }
        
        /// <summary>
        /// Mirror image of the smoothing rules: FLastCount is zeroed only while the method is
        /// ApproximativeSpline. Changing the factor under CubicSpline therefore records undo but
        /// keeps FLastCount.
        /// </summary>
        protected internal void SetElasticityFactor(double Value) {
            if ((FInterpolation.ElasticityFactor != Value)) {
                if ((FUndoStack != null)) {
                    FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.@sFnElasticityFactor, "ElasticityFactor");
                }
                FInterpolation.ElasticityFactor = Value;
                if ((FInterpolation.InterpolationMethod == RtInterpolationCalculations.TRtInterpolationMethod.ApproximativeSpline)) {
                    FLastCount = 0;
                }
            }
        }
        
        /// <summary>
        /// The method is stored as its byte value and the two doubles as text through DoubleToStr.
        /// ReadFrom(IXMLNode) parses them back with DoubleFromStr, so the two must stay paired.
        /// </summary>
        protected internal override void WriteToInner(IXMLNode Node) {
            IXMLNode Value = default(IXMLNode);
            base.WriteToInner(Node);
            Value = Node.AddChild("Interpolation");
            Value.SetAttribute("Method", OleVariantHelper.op_Implicit(((byte)(InterpolationMethod))));
            Value.SetAttribute("SmoothPoints", OleVariantHelper.op_Implicit(SmoothPoints));
            Value.SetAttribute("SmoothingRange", OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(SmoothingRange)));
            Value.SetAttribute("ElasticityFactor", OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(ElasticityFactor)));
        }
        
        /// <summary>
        /// FMinCount is set directly to 3 rather than through SetInterpolationMethod, so no undo
        /// entry is made.
        /// </summary>
        public TRtInterpolation(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            FInterpolation = new RtInterpolationCalculations.TRtInterpolationCalculation();
            FCalculation = FInterpolation;
            FMinCount = 3;
        }
        
        /// <summary>
        /// Disposed_ makes repeated calls no-ops; FInterpolation is freed before the base class
        /// disposes.
        /// </summary>
        public override void Dispose() {
            if (!(Disposed_)) {
                Borland.Delphi.TObjectHelper.Free(FInterpolation);
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Delegates to the calculation's Interpolate at AtX.
        /// </summary>
        public override double GetY(double AtX) {
            double Result = 0;
            Result = FInterpolation.Interpolate(AtX);
            return Result;
        }
        
        /// <summary>
        /// Registers getter delegates, so the parser reads current values. There are two scalars
        /// and four arrays giving the X and Y of each maximum and minimum by index, and those
        /// getters apply no bounds check of their own.
        /// </summary>
        public override void RegisterVariables() {
            base.RegisterVariables();
            RtParseFkt.Units.RtParseFkt.AddVariableToList("SmoothingRange", RtLocalize.Units.RtLocalize.@sSmoothingRange, this, new RtParseFkt.TRtDoubleGetter(this.GetSmoothM), ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
            RtParseFkt.Units.RtParseFkt.AddVariableToList("ElasticityFactor", RtLocalize.Units.RtLocalize.@sElasticityFactor, this, new RtParseFkt.TRtDoubleGetter(this.GetElasticityFactor), ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
            RtParseFkt.Units.RtParseFkt.AddArrayToList("Maxima.X", RtLocalize.Units.RtLocalize.@sMaxima, this, new RtParseFkt.TRtArrayValGetter(this.GetXMaxima), ref RtParseFkt.Units.RtParseFkt.GlobalArrayList);
            RtParseFkt.Units.RtParseFkt.AddArrayToList("Maxima.Y", RtLocalize.Units.RtLocalize.@sMaxima, this, new RtParseFkt.TRtArrayValGetter(this.GetYMaxima), ref RtParseFkt.Units.RtParseFkt.GlobalArrayList);
            RtParseFkt.Units.RtParseFkt.AddArrayToList("Minima.X", RtLocalize.Units.RtLocalize.@sMaxima, this, new RtParseFkt.TRtArrayValGetter(this.GetXMinima), ref RtParseFkt.Units.RtParseFkt.GlobalArrayList);
            RtParseFkt.Units.RtParseFkt.AddArrayToList("Minima.Y", RtLocalize.Units.RtLocalize.@sMaxima, this, new RtParseFkt.TRtArrayValGetter(this.GetYMinima), ref RtParseFkt.Units.RtParseFkt.GlobalArrayList);
        }
        
        /// <summary>
        /// Stream layout after the base data is the method as 1 byte, SmoothPoints as 1 byte,
        /// SmoothingRange and ElasticityFactor as 8 bytes each, then one byte written as false: 19
        /// bytes in all. ReadFrom(TStream) must read the same fields in the same order.
        /// </summary>
        public override void WriteTo(Borland.Vcl.TStream Stream) {
            base.WriteTo(Stream);
            Stream.@Write(((byte)(FInterpolation.InterpolationMethod)), 1);
            Stream.@Write(FInterpolation.SmoothPoints, 1);
            Stream.@Write(FInterpolation.SmoothingRange, 8);
            Stream.@Write(FInterpolation.ElasticityFactor, 8);
            bool DISD = false;
            Stream.@Write(DISD, 1);
        }
        
        /// <summary>
        /// Each field is assigned through its property, so undo entries and FLastCount resets
        /// apply. The method is set first, so the smoothing and elasticity setters test their
        /// conditions against the newly read method. PercentageToCalculate is the buffer for both
        /// doubles. Value is reused for the trailing byte, whose content is dropped after
        /// SmoothPoints has been set.
        /// </summary>
        public override void ReadFrom(Borland.Vcl.TStream Stream) {
            byte Actual = 0;
            double PercentageToCalculate = 0;
            base.ReadFrom(Stream);
            Stream.@Read(ref Actual, 1);
            InterpolationMethod = ((RtInterpolationCalculations.TRtInterpolationMethod)(Actual));
            bool Value = false;
            Stream.@Read(ref Value, 1);
            SmoothPoints = Value;
            Stream.@Read(ref PercentageToCalculate, 8);
            SmoothingRange = PercentageToCalculate;
            Stream.@Read(ref PercentageToCalculate, 8);
            ElasticityFactor = PercentageToCalculate;
            Stream.@Read(ref Value, 1);
        }
        
        /// <summary>
        /// The method attribute is converted with Convert.ToByte before the enum cast. The doubles
        /// are parsed with DoubleFromStr to match the DoubleToStr text written by WriteToInner.
        /// </summary>
        public override void ReadFrom(Borland.Vcl.IXMLNode Node) {
            Borland.Vcl.IXMLNode Value = default(Borland.Vcl.IXMLNode);
            base.ReadFrom(Node);
            Value = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Interpolation"));
            InterpolationMethod = ((RtInterpolationCalculations.TRtInterpolationMethod)(System.Convert.ToByte(Value.GetAttribute("Method"))));
            SmoothPoints = OleVariantHelper.op_Implicit(Value.GetAttribute("SmoothPoints"));
            SmoothingRange = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(Value.GetAttribute("SmoothingRange")));
            ElasticityFactor = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(Value.GetAttribute("ElasticityFactor")));
        }
        
        /// <summary>
        /// The method is written as an integer taken from its byte value, and the doubles as text
        /// through DoubleToStr.
        /// </summary>
        public override void WriteTo(Borland.Vcl.TCustomIniFile Ini, string Section) {
            base.WriteTo(Ini, Section);
            Ini.WriteInteger(Section, "Method", ((int)(((byte)(InterpolationMethod)))));
            Ini.WriteBool(Section, "SmoothPoints", SmoothPoints);
            Ini.WriteString(Section, "SmoothingRange", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(SmoothingRange));
            Ini.WriteString(Section, "ElasticityFactor", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(ElasticityFactor));
        }
        
        /// <summary>
        /// Each key defaults to the current value, so a missing key leaves that setting unchanged
        /// and its setter does nothing. Because the method is set first, the later setters evaluate
        /// their conditions against the method read here.
        /// </summary>
        public override void ReadFrom(Borland.Vcl.TCustomIniFile Ini, string Section) {
            base.ReadFrom(Ini, Section);
            InterpolationMethod = ((RtInterpolationCalculations.TRtInterpolationMethod)(((byte)(Ini.ReadInteger(Section, "Method", ((int)(((byte)(InterpolationMethod)))))))));
            SmoothPoints = Ini.ReadBool(Section, "SmoothPoints", SmoothPoints);
            SmoothingRange = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "SmoothingRange", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(SmoothingRange)));
            ElasticityFactor = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "ElasticityFactor", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(ElasticityFactor)));
        }
        
        /// <summary>
        /// Instances carry TRtInterpolation's type handle and build a new TRtInterpolation for a
        /// given owner.
        /// </summary>
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class eg : RtFunctionSeries.TRtFunctionSeries.bw {
            
            public static TRtInterpolation.eg pi;
            
            public eg() {
                FInstanceTypeHandle = typeof(TRtInterpolation).TypeHandle;
                FClassParent = RtFunctionSeries.TRtFunctionSeries.bw.na;
            }
            
            /// <summary>
            /// Creates the single shared pi instance and runs TRtInterpolation's static
            /// constructor, which in turn runs the RtInterpolation unit class's static constructor.
            /// </summary>
            static eg() {
                TRtInterpolation.eg.pi = new TRtInterpolation.eg();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtInterpolation).TypeHandle);
            }
            
            /// <summary>
            /// Creates a new interpolation series with the given owner and returns it as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object Result = default(object);
                Result = new TRtInterpolation(AOwner);
                return Result;
            }
        }
        
        /// <summary>
        /// Read-only and hidden from the property browser; it goes through the virtual GetMinima,
        /// as Maxima goes through GetMaxima.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public RtInterpolationCalculations.TRtDoublePoint[] Minima {
            get {
                RtInterpolationCalculations.TRtDoublePoint[] Result = default(RtInterpolationCalculations.TRtDoublePoint[]);
                Result = GetMinima();
                return Result;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public RtInterpolationCalculations.TRtDoublePoint[] Maxima {
            get {
                RtInterpolationCalculations.TRtDoublePoint[] Result = default(RtInterpolationCalculations.TRtDoublePoint[]);
                Result = GetMaxima();
                return Result;
            }
        }
        
        /// <summary>
        /// Assignments go through SetInterpolationMethod, which also recomputes FMinCount and
        /// zeroes FLastCount.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public RtInterpolationCalculations.TRtInterpolationMethod InterpolationMethod {
            get {
                RtInterpolationCalculations.TRtInterpolationMethod Result = default(RtInterpolationCalculations.TRtInterpolationMethod);
                Result = GetInterpolationMethod();
                return Result;
            }
            set {
                SetInterpolationMethod(value);
            }
        }
        
        /// <summary>
        /// Routed through SetDoSmoothing, with its conditional FLastCount reset.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool SmoothPoints {
            get {
                bool Result = false;
                Result = GetDoSmoothing();
                return Result;
            }
            set {
                SetDoSmoothing(value);
            }
        }
        
        /// <summary>
        /// Routed through SetSmoothM; the parser reads the same value as SmoothingRange.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public double SmoothingRange {
            get {
                double Result = 0;
                Result = GetSmoothM();
                return Result;
            }
            set {
                SetSmoothM(value);
            }
        }
        
        /// <summary>
        /// Routed through SetElasticityFactor, which resets FLastCount only under
        /// ApproximativeSpline.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public double ElasticityFactor {
            get {
                double Result = 0;
                Result = GetElasticityFactor();
                return Result;
            }
            set {
                SetElasticityFactor(value);
            }
        }
        
        /// <summary>
        /// These display and coupling properties only forward to the base class and mark the
        /// members browsable.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool DisplayAutoStart {
            get {
                bool Result = false;
                Result = base.DisplayAutoStart;
                return Result;
            }
            set {
                base.DisplayAutoStart = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool DisplayAutoStop {
            get {
                bool Result = false;
                Result = base.DisplayAutoStop;
                return Result;
            }
            set {
                base.DisplayAutoStop = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public double DisplayStart {
            get {
                double Result = 0;
                Result = base.DisplayStart;
                return Result;
            }
            set {
                base.DisplayStart = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public double DisplayStop {
            get {
                double Result = 0;
                Result = base.DisplayStop;
                return Result;
            }
            set {
                base.DisplayStop = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool CoupleCalculationAndDisplay {
            get {
                bool Result = false;
                Result = base.CoupleCalculationAndDisplay;
                return Result;
            }
            set {
                base.CoupleCalculationAndDisplay = value;
            }
        }
        
        /// <summary>
        /// Runs the RtInterpolation unit class's static constructor before this type is used.
        /// </summary>
        static TRtInterpolation() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtInterpolation.Units.RtInterpolation).TypeHandle);
        }
    }
}
