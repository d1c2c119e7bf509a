/*
 * Wraps a general linear least-squares calculation as a function series. The constructor creates
 * FPoly, installs it as the series' calculation with order 2 and three-element coefficient arrays,
 * and GetY evaluates the fitted function through it. The fit's statistics and coefficients are
 * read straight from FPoly, both through read-only properties and through getters registered in
 * the formula parser's global variable and array lists. Order is the one persisted setting. It is
 * written to and read from binary streams, XML nodes and INI sections, and each read assigns it
 * through SetOrder, which pushes undo, zeroes FLastCount and recomputes FMinCount.
 */
using RtLocalize.Units;
using RtParseFkt.Units;
using RtStringFunctions.Units;
namespace RtGeneralLinearLeastSquares {
    using System;
    using Borland.Delphi;
    using Borland.Vcl;
    using RtFunctionSeries;
    using System.ComponentModel;
    
    
    // Unit RtGeneralLinearLeastSquares
    [Borland.Delphi.TUnitNameAttribute("RtGeneralLinearLeastSquares")]
    public partial class TRtCustomGeneralLinearLeastSquares : RtFunctionSeries.TRtFunctionSeries {
        
        /// <summary>
        /// The least-squares calculation; the constructor also makes it the series' FCalculation.
        /// </summary>
        internal TRtGeneralLinearLeastSquaresCalculation FPoly;
        
        /// <summary>
        /// An unchanged order does nothing, so no undo entry is pushed. Otherwise the undo entry is
        /// pushed while FPoly still holds the old order. Then FLastCount is zeroed and FMinCount
        /// becomes Order + 1, the coefficient count: order 2 gives a minimum of 3, the same pair of
        /// values the constructor sets.
        /// </summary>
        internal void SetOrder(int Value) {
            if ((FPoly.Order != Value)) {
                if ((FUndoStack != null)) {
                    FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.@sPolynOrder, "Order");
                }
                FPoly.Order = Value;
                FLastCount = 0;
                FMinCount = (FPoly.Order + 1);
            }
        }
        
        internal int GetOrder() {
            int Result = 0;
            Result = FPoly.Order;
            return Result;
        }
        
        internal double GetAverageX() {
            double Result = 0;
            Result = FPoly.AverageX;
            return Result;
        }
        
        internal double GetAverageY() {
            double Result = 0;
            Result = FPoly.AverageY;
            return Result;
        }
        
        internal double GetVarianceX() {
            double Result = 0;
            Result = FPoly.VarianceX;
            return Result;
        }
        
        internal double GetVarianceY() {
            double Result = 0;
            Result = FPoly.VarianceY;
            return Result;
        }
        
        /// <summary>
        /// Returns FPoly.Probability; the Probability property and the parser variable named
        /// Probability both read through this getter.
        /// </summary>
        internal double Getr2() {
            double Result = 0;
            Result = FPoly.Probability;
            return Result;
        }
        
        internal double GetQRel() {
            double Result = 0;
            Result = FPoly.QRel;
            return Result;
        }
        
        internal double GetSumOfResiduals() {
            double Result = 0;
            Result = FPoly.SumOfResiduals;
            return Result;
        }
        
        /// <summary>
        /// Only the upper bound is checked. An index past Order yields 0 at design time and raises
        /// ERangeError at run time. With order 2, index 2 returns Coeffs[2], while index 3 returns
        /// 0 in the designer and throws otherwise. A negative index reaches the array and fails
        /// there.
        /// </summary>
        internal double GetCoeff(int Index) {
            double Result = 0;
            if ((Index > FPoly.Order)) {
                if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)) {
                    Result = 0;
                }
                else {
                    throw new ERangeError(RtLocalize.Units.RtLocalize.@sIdxPoly);
                }
            }
            else {
                Result = FPoly.Coeffs[Index];
            }
            return Result;
        }
        
        /// <summary>
        /// Same bounds rule as GetCoeff, applied to FPoly.DeltaCoeffs.
        /// </summary>
        internal double GetDeltaCoeff(int Index) {
            double Result = 0;
            if ((Index > FPoly.Order)) {
                if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)) {
                    Result = 0;
                }
                else {
                    throw new ERangeError(RtLocalize.Units.RtLocalize.@sIdxPoly);
                }
            }
            else {
                Result = FPoly.DeltaCoeffs[Index];
            }
            return Result;
        }
        
        /// <summary>
        /// The caption is built from fixed pieces for rich-label display and does not depend on
        /// Order or on the coefficients.
        /// </summary>
        [return: RtRichLabel.TRtRichCaption()]
        protected internal override string GetFormula() {
            string Result = default(string);
            string xs = "Y=";
            string ys = "\\-i\\-a\\-i\\-Xf\\-i\\-(X)";
            Result = (xs + ("Σ" + ys));
            return Result;
        }
        
        /// <summary>
        /// FSender is pointed at this series before the base calculation runs, so the calculation
        /// object holds a reference to the series during that run.
        /// </summary>
        protected internal override void CalculateFunction() {
            FPoly.FSender = this;
            base.CalculateFunction();
        }
        
        /// <summary>
        /// The child element is named Polynomial for TRtPolynomial instances and
        /// GeneralLinearLeastSquares for all others. ReadFrom(IXMLNode) applies the same test, so
        /// both must keep the same rule. Only Order is stored on the child.
        /// </summary>
        protected internal override void WriteToInner(IXMLNode Node) {
            IXMLNode t = default(IXMLNode);
            base.WriteToInner(Node);
            if ((this is RtPolynomial.TRtPolynomial)) {
                t = Node.AddChild("Polynomial");
            }
            else {
                t = Node.AddChild("GeneralLinearLeastSquares");
            }
            t.SetAttribute("Order", OleVariantHelper.op_Implicit(Order));
        }
        
        /// <summary>
        /// Order is assigned to FPoly directly rather than through SetOrder, so no undo entry is
        /// made, and FMinCount is set by hand to 3 to match order 2. FCalculation and FPoly name
        /// the same object.
        /// </summary>
        public TRtCustomGeneralLinearLeastSquares(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            FPoly = new TRtGeneralLinearLeastSquaresCalculation();
            FCalculation = FPoly;
            FPoly.Order = 2;
            FMinCount = 3;
            {
                TRtGeneralLinearLeastSquaresCalculation w = FPoly;
                double[] a = w.Coeffs;
                double[] h = (new double [3]);
                double[] b = h;
                if (a != null) {
                    int k = 0;
                    k = a.Length;
                    if ((k > 3)) {
                        k = 3;
                    }
                    if ((k > 0)) {
                        Array.Copy(a, b, k);
                    }
                }
                w.Coeffs = h;
            }
            {
                TRtGeneralLinearLeastSquaresCalculation w = FPoly;
                double[] a = w.DeltaCoeffs;
                double[] h = (new double [3]);
                double[] b = h;
                if (a != null) {
                    int k = 0;
                    k = a.Length;
                    if ((k > 3)) {
                        k = 3;
                    }
                    if ((k > 0)) {
                        Array.Copy(a, b, k);
                    }
                }
                w.DeltaCoeffs = h;
            }
        }
        
        /// <summary>
        /// Disposed_ makes a second call a no-op; FPoly is freed before the base class disposes.
        /// </summary>
        public override void Dispose() {
            if (!(Disposed_)) {
                Borland.Delphi.TObjectHelper.Free(FPoly);
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Evaluates the fitted function at AtX with the coefficients FPoly currently holds.
        /// </summary>
        public override double GetY(double AtX) {
            double Result = 0;
            Result = FPoly.GetFnWithCoeffs(AtX);
            return Result;
        }
        
        /// <summary>
        /// Registers delegates rather than values, so the parser gets live results through these
        /// getters instead of a snapshot taken here. The two array entries go through GetCoeff and
        /// GetDeltaCoeff and keep their bounds rules.
        /// </summary>
        public override void RegisterVariables() {
            base.RegisterVariables();
            RtParseFkt.Units.RtParseFkt.AddVariableToList("AverageX", RtLocalize.Units.RtLocalize.@sAverageX, this, new RtParseFkt.TRtDoubleGetter(this.GetAverageX), ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
            RtParseFkt.Units.RtParseFkt.AddVariableToList("AverageY", RtLocalize.Units.RtLocalize.@sAverageY, this, new RtParseFkt.TRtDoubleGetter(this.GetAverageY), ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
            RtParseFkt.Units.RtParseFkt.AddVariableToList("VarianceX", RtLocalize.Units.RtLocalize.@sVarianceX, this, new RtParseFkt.TRtDoubleGetter(this.GetVarianceX), ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
            RtParseFkt.Units.RtParseFkt.AddVariableToList("VarianceY", RtLocalize.Units.RtLocalize.@sVarianceY, this, new RtParseFkt.TRtDoubleGetter(this.GetVarianceY), ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
            RtParseFkt.Units.RtParseFkt.AddVariableToList("Probability", RtLocalize.Units.RtLocalize.@sr2, this, new RtParseFkt.TRtDoubleGetter(this.Getr2), ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
            RtParseFkt.Units.RtParseFkt.AddVariableToList("QRel", RtLocalize.Units.RtLocalize.@sQRel, this, new RtParseFkt.TRtDoubleGetter(this.GetQRel), ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
            RtParseFkt.Units.RtParseFkt.AddVariableToList("SumOfResiduals", RtLocalize.Units.RtLocalize.@sSumOfResiduals, this, new RtParseFkt.TRtDoubleGetter(this.GetSumOfResiduals), ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
            RtParseFkt.Units.RtParseFkt.AddArrayToList("Coefficients", RtLocalize.Units.RtLocalize.@sCoefficient, this, new RtParseFkt.TRtArrayValGetter(this.GetCoeff), ref RtParseFkt.Units.RtParseFkt.GlobalArrayList);
            RtParseFkt.Units.RtParseFkt.AddArrayToList("DEltaCoefficients", RtLocalize.Units.RtLocalize.@sDeltaCoefficient, this, new RtParseFkt.TRtArrayValGetter(this.GetDeltaCoeff), ref RtParseFkt.Units.RtParseFkt.GlobalArrayList);
        }
        
        /// <summary>
        /// Stream layout after the base data is Order as 4 bytes, then one byte written as false.
        /// ReadFrom(TStream) must consume the same 5 bytes in the same order.
        /// </summary>
        public override void WriteTo(Borland.Vcl.TStream Stream) {
            base.WriteTo(Stream);
            int Order = this.Order;
            Stream.@Write(Order, 4);
            bool DISD = false;
            Stream.@Write(DISD, 1);
        }
        
        /// <summary>
        /// The 4-byte Order is assigned through the Order property, so SetOrder's undo push and
        /// count resets apply. The following byte is read only to keep the stream position in step
        /// with WriteTo, and its value is dropped.
        /// </summary>
        public override void ReadFrom(Borland.Vcl.TStream Stream) {
            base.ReadFrom(Stream);
            {
                int Order = 0;
                Stream.@Read(ref Order, 4);
                this.Order = Order;
            }
            {
                bool DISD = false;
                Stream.@Read(ref DISD, 1);
            }
        }
        
        /// <summary>
        /// Finds the child by the same Polynomial-or-GeneralLinearLeastSquares test as
        /// WriteToInner, then converts the Order attribute from a variant to an integer and assigns
        /// it through SetOrder.
        /// </summary>
        public override void ReadFrom(IXMLNode Node) {
            IXMLNode t = default(IXMLNode);
            base.ReadFrom(Node);
            if ((this is RtPolynomial.TRtPolynomial)) {
                t = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Polynomial"));
            }
            else {
                t = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("GeneralLinearLeastSquares"));
            }
            Order = OleVariantHelper.op_Implicit(t.GetAttribute("Order"));
        }
        
        public override void WriteTo(Borland.Vcl.TCustomIniFile Ini, string Section) {
            base.WriteTo(Ini, Section);
            Ini.WriteInteger(Section, "Order", Order);
        }
        
        /// <summary>
        /// The current order is the default, so a missing key keeps it; being unchanged, it causes
        /// no undo entry and no reset.
        /// </summary>
        public override void ReadFrom(Borland.Vcl.TCustomIniFile Ini, string Section) {
            base.ReadFrom(Ini, Section);
            Order = Ini.ReadInteger(Section, "Order", Order);
        }
        
        /// <summary>
        /// Instances carry TRtCustomGeneralLinearLeastSquares' type handle and build a new series
        /// of that type for a given owner.
        /// </summary>
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class ed : RtFunctionSeries.TRtFunctionSeries.bw {
            
            public static TRtCustomGeneralLinearLeastSquares.ed pf;
            
            public ed() {
                FInstanceTypeHandle = typeof(TRtCustomGeneralLinearLeastSquares).TypeHandle;
                FClassParent = RtFunctionSeries.TRtFunctionSeries.bw.na;
            }
            
            /// <summary>
            /// Creates the single shared pf instance and forces the outer class's static
            /// constructor to run, which in turn runs the RtGeneralLinearLeastSquares unit class's
            /// static constructor.
            /// </summary>
            static ed() {
                TRtCustomGeneralLinearLeastSquares.ed.pf = new TRtCustomGeneralLinearLeastSquares.ed();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtCustomGeneralLinearLeastSquares).TypeHandle);
            }
            
            /// <summary>
            /// Creates a new series with the given owner and returns it as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object Result = default(object);
                Result = new TRtCustomGeneralLinearLeastSquares(AOwner);
                return Result;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public double AverageX {
            get {
                double Result = 0;
                Result = GetAverageX();
                return Result;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public double AverageY {
            get {
                double Result = 0;
                Result = GetAverageY();
                return Result;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public double VarianceX {
            get {
                double Result = 0;
                Result = GetVarianceX();
                return Result;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public double VarianceY {
            get {
                double Result = 0;
                Result = GetVarianceY();
                return Result;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public double Probability {
            get {
                double Result = 0;
                Result = Getr2();
                return Result;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public double QRel {
            get {
                double Result = 0;
                Result = GetQRel();
                return Result;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public double SumOfResiduals {
            get {
                double Result = 0;
                Result = GetSumOfResiduals();
                return Result;
            }
        }
        
        /// <summary>
        /// Exposed as an indexer named Coefficients. It goes through GetCoeff, so an index past
        /// Order throws outside the designer.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Coefficients")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public double this[int Index] {
            get {
                double Result = 0;
                Result = GetCoeff(Index);
                return Result;
            }
        }
        
        /// <summary>
        /// Method form of the delta-coefficient lookup, with GetDeltaCoeff's bounds rule.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public double get_DeltaCoefficient(int Index) {
            double Result = 0;
            Result = GetDeltaCoeff(Index);
            return Result;
        }
        
        /// <summary>
        /// Assignments go through SetOrder, so a change also pushes undo and resets FLastCount and
        /// FMinCount.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public int Order {
            get {
                int Result = 0;
                Result = GetOrder();
                return Result;
            }
            set {
                SetOrder(value);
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
        /// Runs the RtGeneralLinearLeastSquares unit class's static constructor before this type is
        /// used.
        /// </summary>
        static TRtCustomGeneralLinearLeastSquares() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtGeneralLinearLeastSquares.Units.RtGeneralLinearLeastSquares).TypeHandle);
        }
    }
}
