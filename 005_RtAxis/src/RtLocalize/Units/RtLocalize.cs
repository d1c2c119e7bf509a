/*
 * Holds a flat table of string keys and nothing else: each public const field carries
 * Borland.Delphi.TResourceKeyStringAttribute, and its value is RtLocalize: followed by that
 * field's own identifier, spelled and cased exactly the same. The identifiers cover math
 * functions, parser, matrix and fitting errors, and display settings of series, axes, legends,
 * markers, zoom, pies, gradients and callouts. Reading a key needs no instance and no
 * initialization, because the compiler copies a const literal into the code that reads it. The
 * static constructor forces Borland.Delphi.Units.System to initialize and then calls rg.
 */
namespace RtLocalize.Units {
    /// <summary>
    /// The class is sealed and has no instance state. Const members are static by definition, so
    /// each key is read as RtLocalize.sName. No instance constructor is declared, so C# supplies a
    /// public parameterless one. Creating an instance and calling rg are therefore the only ways to
    /// trigger the static constructor at the end of the class.
    /// </summary>
    public sealed class RtLocalize {
        /// <summary>
        /// Every value below keeps one rule: the 11-character prefix RtLocalize: followed by the
        /// identifier exactly as written. Here that gives RtLocalize:sRubricsDB, which is 11 + 10 =
        /// 21 characters. Because of the rule, a value can be rebuilt as the prefix plus
        /// nameof(sRubricsDB), and a value found anywhere names the field that holds it.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sRubricsDB = "RtLocalize:sRubricsDB";
        /// <summary>
        /// Each value embeds its own identifier, and C# forbids two members with one name in a
        /// class, so no two keys here can share a value. sCaptionsDB, sBarsCaptionsList and
        /// sPieCaptionsList contain the same word but are three different strings.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptionsDB = "RtLocalize:sCaptionsDB";
        /// <summary>
        /// Changing a value here reaches other compiled assemblies only when they are rebuilt. A
        /// const is copied into each referencing assembly at compile time and is not read from this
        /// class at run time, so an assembly left unrebuilt keeps the old text.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNotASlave = "RtLocalize:sNotASlave";
        /// <summary>
        /// From sAbs down to sE, the identifiers match names of math functions and constants. They
        /// are only key strings, and this class evaluates none of them. sAbs yields
        /// RtLocalize:sAbs, which is 15 characters.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAbs = "RtLocalize:sAbs";
        /// <summary>
        /// RtLocalize:sArcCos is a leading part of RtLocalize:sArcCosh, so these keys must be
        /// compared as whole strings. A match on a leading part would take one for the other. The
        /// same holds for sArcSin and sArcSinh, sArcTan and sArcTanh, sCos and sCosh, sSin and
        /// sSinh, and sTan and sTanh.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sArcCos = "RtLocalize:sArcCos";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sArcCosh = "RtLocalize:sArcCosh";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sArcSin = "RtLocalize:sArcSin";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sArcSinh = "RtLocalize:sArcSinh";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sArcTan = "RtLocalize:sArcTan";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sArcTanh = "RtLocalize:sArcTanh";
        /// <summary>
        /// sCeil, sFloor, sFrac, sInt and sRound follow the same pattern. RtLocalize:sInt is also a
        /// leading part of RtLocalize:sInterpolationMethod further down, so only a whole-string
        /// comparison keeps those two apart.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCeil = "RtLocalize:sCeil";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCos = "RtLocalize:sCos";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCosh = "RtLocalize:sCosh";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCotan = "RtLocalize:sCotan";
        /// <summary>
        /// sDegToRad and sRadToDeg are two separate keys. Each contains the other's words in
        /// reverse order, but neither value contains the other.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sDegToRad = "RtLocalize:sDegToRad";
        /// <summary>
        /// RtLocalize:sExp is a leading part of RtLocalize:sExpression,
        /// RtLocalize:sExponentiallyWeighted and RtLocalize:sExponentialFactorForN, so sExp is one
        /// more key that only exact matching separates from longer ones.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sExp = "RtLocalize:sExp";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFloor = "RtLocalize:sFloor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFrac = "RtLocalize:sFrac";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sInt = "RtLocalize:sInt";
        /// <summary>
        /// sLn, sLg10 and sLg2 give values of 14, 16 and 15 characters. sLg10 and sLg2 share the
        /// leading text RtLocalize:sLg. Neither is a leading part of the other, because the next
        /// characters are 1 and 2.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLn = "RtLocalize:sLn";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLg10 = "RtLocalize:sLg10";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLg2 = "RtLocalize:sLg2";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sRadToDeg = "RtLocalize:sRadToDeg";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sRound = "RtLocalize:sRound";
        /// <summary>
        /// sRandom is declared between sRound and sSin, so this run is not in alphabetical order.
        /// Declaration order affects no value, since each const is fixed by its own initializer and
        /// not by its position.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sRandom = "RtLocalize:sRandom";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSin = "RtLocalize:sSin";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSinh = "RtLocalize:sSinh";
        /// <summary>
        /// RtLocalize:sSqr, declared just below, is a leading part of RtLocalize:sSqrt. The two are
        /// told apart only by comparing the whole strings.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSqrt = "RtLocalize:sSqrt";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSqr = "RtLocalize:sSqr";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sTan = "RtLocalize:sTan";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sTanh = "RtLocalize:sTanh";
        /// <summary>
        /// RtLocalize:sPi has 14 characters and is a leading part of every value whose identifier
        /// starts with sPie, such as RtLocalize:sPie3D and RtLocalize:sPieStartAngle. Lookups must
        /// therefore match the full key.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPi = "RtLocalize:sPi";
        /// <summary>
        /// sE and sR, later, both give 13-character values, the fewest of any key here, because
        /// their identifiers are two characters long. RtLocalize:sE is a leading part of
        /// RtLocalize:sErr, RtLocalize:sExp, RtLocalize:sEmpty and RtLocalize:sElasticityFactor,
        /// among others.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sE = "RtLocalize:sE";
        /// <summary>
        /// From here the identifiers turn to error conditions of vectors, indexers, the expression
        /// parser and formulas. This class only supplies the keys and checks none of the conditions
        /// they name.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sVectorIdxOutOfRange = "RtLocalize:sVectorIdxOutOfRange";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sErr = "RtLocalize:sErr";
        /// <summary>
        /// Worked length: sSetIndexerValueNotSupported has 4 + 7 + 5 + 3 + 9 = 28 characters, so
        /// its value RtLocalize:sSetIndexerValueNotSupported has 39.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSetIndexerValueNotSupported = "RtLocalize:sSetIndexerValueNotSupported";
        /// <summary>
        /// sMissingCloseBracket and sMissingOpenBracket differ only in the middle word. Neither is
        /// a leading part of the other, so the pair is safe even under prefix matching.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMissingCloseBracket = "RtLocalize:sMissingCloseBracket";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMissingOpenBracket = "RtLocalize:sMissingOpenBracket";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNoExpression = "RtLocalize:sNoExpression";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sParserError = "RtLocalize:sParserError";
        /// <summary>
        /// The lowercase b in Mustbe appears in both the identifier and the value. Since the text
        /// after the colon must equal the identifier exactly, changing the case in only one place
        /// breaks the rule for this key.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFormulaMustbeOverridden = "RtLocalize:sFormulaMustbeOverridden";
        /// <summary>
        /// RtLocalize:sNotEnoughData is a leading part of RtLocalize:sNotEnoughDataCovar, declared
        /// further down. Compare these as whole strings.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNotEnoughData = "RtLocalize:sNotEnoughData";
        /// <summary>
        /// sHouseWrongMat, sHouseWrongRight, sHouseWrongSolution, sHouseRank0 and sHouseSmallRank
        /// share the leading text RtLocalize:sHouse. Each is still an independent constant with no
        /// shared state.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sHouseWrongMat = "RtLocalize:sHouseWrongMat";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sHouseWrongRight = "RtLocalize:sHouseWrongRight";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sHouseWrongSolution = "RtLocalize:sHouseWrongSolution";
        /// <summary>
        /// The digit 0 belongs to the identifier and so to the value, RtLocalize:sHouseRank0.
        /// Likewise sUndoStatus0, sRedoStatus0, sCholeskyDefinite00, sCholeskyStart00 and
        /// sCholeskyDataStart0 end their values with the same digits as their names.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sHouseRank0 = "RtLocalize:sHouseRank0";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sHouseSmallRank = "RtLocalize:sHouseSmallRank";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNotEnoughDataCovar = "RtLocalize:sNotEnoughDataCovar";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNoZoomPanEqual = "RtLocalize:sNoZoomPanEqual";
        /// <summary>
        /// From sSeriesInternalName onward, most identifiers name settings of graphs, series and
        /// functions rather than error conditions.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesInternalName = "RtLocalize:sSeriesInternalName";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphName = "RtLocalize:sGraphName";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphCaption = "RtLocalize:sGraphCaption";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesLegendCaption = "RtLocalize:sSeriesLegendCaption";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesFormula = "RtLocalize:sSeriesFormula";
        /// <summary>
        /// sCalcStart, sCalcStop, sDisplayStart and sDisplayStop are separate from
        /// sFunctionsCalculationStart, sFunctionsCalculationStop, sFunctionsDisplayStart and
        /// sFunctionsDisplayStop further down. The words overlap but the values differ, so swapping
        /// one for another in calling code selects a different key.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCalcStart = "RtLocalize:sCalcStart";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCalcStop = "RtLocalize:sCalcStop";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sDisplayStart = "RtLocalize:sDisplayStart";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sDisplayStop = "RtLocalize:sDisplayStop";
        /// <summary>
        /// RtLocalize:sOffset is a leading part of RtLocalize:sOffset1. sFixedOffset, sDeltaOffset,
        /// sLinRegOffset and sAxisSlaveOffset all end in the same word, and only the full value
        /// tells them apart.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFixedOffset = "RtLocalize:sFixedOffset";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sOffset = "RtLocalize:sOffset";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sOffset1 = "RtLocalize:sOffset1";
        /// <summary>
        /// sSlope and sDeltaSlope differ by the Delta prefix, as do sOffset and sDeltaOffset.
        /// Neither shorter value is a leading part of its longer partner, because Delta comes
        /// first.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSlope = "RtLocalize:sSlope";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sDeltaSlope = "RtLocalize:sDeltaSlope";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sDeltaOffset = "RtLocalize:sDeltaOffset";
        /// <summary>
        /// sAverageX, sAverageY, sVarianceX and sVarianceY differ only in their final letter, so
        /// each X and Y pair shares every character except the last.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAverageX = "RtLocalize:sAverageX";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAverageY = "RtLocalize:sAverageY";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sVarianceX = "RtLocalize:sVarianceX";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sVarianceY = "RtLocalize:sVarianceY";
        /// <summary>
        /// sr2 and sR are separate identifiers in case-sensitive C#. They give RtLocalize:sr2 (14
        /// characters) and RtLocalize:sR (13 characters). Their lengths differ as well as their
        /// case, so even a comparison that ignores case keeps them apart.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sr2 = "RtLocalize:sr2";
        /// <summary>
        /// RtLocalize:sR is a leading part of many values, including RtLocalize:sRubricsDB,
        /// RtLocalize:sRound, RtLocalize:sRandom, RtLocalize:sRecIndef and RtLocalize:sRedo. Like
        /// sE, it relies on whole-string matching.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sR = "RtLocalize:sR";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSumOfResiduals = "RtLocalize:sSumOfResiduals";
        /// <summary>
        /// sPolyOrder, sPolynOrder (declared later) and sFitOrder are three distinct keys ending in
        /// Order. RtLocalize:sPolyOrder and RtLocalize:sPolynOrder differ only by the letter n
        /// after sPoly.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPolyOrder = "RtLocalize:sPolyOrder";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sQRel = "RtLocalize:sQRel";
        /// <summary>
        /// RtLocalize:sCoefficient is not a leading part of RtLocalize:sDeltaCoefficient, because
        /// the Delta prefix comes first. Both also differ from sFitCoeffs, which uses a shortened
        /// word.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCoefficient = "RtLocalize:sCoefficient";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sDeltaCoefficient = "RtLocalize:sDeltaCoefficient";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFitOrder = "RtLocalize:sFitOrder";
        /// <summary>
        /// sExpression, sIterations, sVariables, sDoCovariance, sFittingFunction, sOnIteration and
        /// sOnNewCorner have later counterparts with an sFit prefix: sFitExpression, sFitIterations
        /// and sFitDoCovariance. Those are different values.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sExpression = "RtLocalize:sExpression";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sIterations = "RtLocalize:sIterations";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sVariables = "RtLocalize:sVariables";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sDoCovariance = "RtLocalize:sDoCovariance";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFittingFunction = "RtLocalize:sFittingFunction";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sOnIteration = "RtLocalize:sOnIteration";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sOnNewCorner = "RtLocalize:sOnNewCorner";
        /// <summary>
        /// The shortenings Fkt and Fn in sNoFittingFktDefined and sNoBasisFnDefined appear
        /// unchanged in their values, as the rule requires.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNoFittingFktDefined = "RtLocalize:sNoFittingFktDefined";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNoBasisFnDefined = "RtLocalize:sNoBasisFnDefined";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sOnlySetIfFixed = "RtLocalize:sOnlySetIfFixed";
        /// <summary>
        /// sMatrixDimensionPositive begins a run of matrix and Cholesky keys. Like every key here,
        /// its value is fixed text and does not depend on any matrix.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMatrixDimensionPositive = "RtLocalize:sMatrixDimensionPositive";
        /// <summary>
        /// The five sCholesky keys all begin with the same 20 characters, RtLocalize:sCholesky, and
        /// differ only after that point.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCholeskySquare = "RtLocalize:sCholeskySquare";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCholeskyDefinite00 = "RtLocalize:sCholeskyDefinite00";
        /// <summary>
        /// sCholeskyDefinite00 and sCholeskyDefiniteii differ only in their last two characters, 00
        /// against ii. Since these are digits against letters, even a case-folding comparison keeps
        /// the two apart.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCholeskyDefiniteii = "RtLocalize:sCholeskyDefiniteii";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCholeskyStart00 = "RtLocalize:sCholeskyStart00";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCholeskyDataStart0 = "RtLocalize:sCholeskyDataStart0";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNoSmoothingWithApproxSpline = "RtLocalize:sNoSmoothingWithApproxSpline";
        /// <summary>
        /// RtLocalize:sAkimaInt is a leading part of RtLocalize:sAkimaIntegral. The same holds for
        /// sNormalSplineInt with sNormalSplineIntegral and sApproxSplineInt with
        /// sApproxSplineIntegral, so these three pairs depend on whole-string matching.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAkimaInt = "RtLocalize:sAkimaInt";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNormalSplineInt = "RtLocalize:sNormalSplineInt";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sApproxSplineInt = "RtLocalize:sApproxSplineInt";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAkimaDiff = "RtLocalize:sAkimaDiff";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNormalSplineDiff = "RtLocalize:sNormalSplineDiff";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sApproxSplineDiff = "RtLocalize:sApproxSplineDiff";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAkimaIntegral = "RtLocalize:sAkimaIntegral";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNormalSplineIntegral = "RtLocalize:sNormalSplineIntegral";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sApproxSplineIntegral = "RtLocalize:sApproxSplineIntegral";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sInterpolationMethod = "RtLocalize:sInterpolationMethod";
        /// <summary>
        /// sSmoothPoints, sSmoothingRange and sElasticityFactor have later counterparts
        /// sFnSmoothPoints, sFnSmoothingRange and sFnElasticityFactor. Each of the six has its own
        /// value.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSmoothPoints = "RtLocalize:sSmoothPoints";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSmoothingRange = "RtLocalize:sSmoothingRange";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sElasticityFactor = "RtLocalize:sElasticityFactor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMaxima = "RtLocalize:sMaxima";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMinima = "RtLocalize:sMinima";
        /// <summary>
        /// The spelling ToSmall is part of both the identifier and the value. Any text built from
        /// the name must use it exactly as written.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMatrixToSmall = "RtLocalize:sMatrixToSmall";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMatrixNotTridiag = "RtLocalize:sMatrixNotTridiag";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNoSecondaryAxis = "RtLocalize:sNoSecondaryAxis";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sRecIndef = "RtLocalize:sRecIndef";
        /// <summary>
        /// sSimplexNoOrder and sSimplexNoIter share RtLocalize:sSimplexNo and differ only after it.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSimplexNoOrder = "RtLocalize:sSimplexNoOrder";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSimplexNoIter = "RtLocalize:sSimplexNoIter";
        /// <summary>
        /// sNoX gives RtLocalize:sNoX (15 characters) and sNoAP gives 16. Neither is a leading part
        /// of sNoCalculationX or sNoCalculationY.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNoCalculationX = "RtLocalize:sNoCalculationX";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNoCalculationY = "RtLocalize:sNoCalculationY";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNoX = "RtLocalize:sNoX";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNoAP = "RtLocalize:sNoAP";
        /// <summary>
        /// sSimple, sLinearWeighted and sExponentiallyWeighted sit next to the sAveraging keys.
        /// Later keys with an sMvgAvg prefix repeat the setting words as different values.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSimple = "RtLocalize:sSimple";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLinearWeighted = "RtLocalize:sLinearWeighted";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sExponentiallyWeighted = "RtLocalize:sExponentiallyWeighted";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAveragingMethod = "RtLocalize:sAveragingMethod";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAveragingDirection = "RtLocalize:sAveragingDirection";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAveragingRangeMethod = "RtLocalize:sAveragingRangeMethod";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAveragingN = "RtLocalize:sAveragingN";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sExponentialFactorForN = "RtLocalize:sExponentialFactorForN";
        /// <summary>
        /// sIdxPoly and sIdxFit, then sExtrInt and sExtrDouble, are pairs that share a leading part
        /// and differ only in their last word.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sIdxPoly = "RtLocalize:sIdxPoly";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sIdxFit = "RtLocalize:sIdxFit";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sExtrInt = "RtLocalize:sExtrInt";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sExtrDouble = "RtLocalize:sExtrDouble";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNegTimeSpan = "RtLocalize:sNegTimeSpan";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sNoNode = "RtLocalize:sNoNode";
        /// <summary>
        /// The double n in sShiftPann is kept in the value, RtLocalize:sShiftPann.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sShiftPann = "RtLocalize:sShiftPann";
        /// <summary>
        /// sLogXandRegr and sLogYandRegr differ in one letter, X against Y, at the same position.
        /// The lowercase and is part of both values.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLogXandRegr = "RtLocalize:sLogXandRegr";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLogYandRegr = "RtLocalize:sLogYandRegr";
        /// <summary>
        /// The undo keys come in matched pairs: sUndo with sRedo, sUndoStatus0 with sRedoStatus0,
        /// and sUndoStatus with sRedoStatus. RtLocalize:sUndo is a leading part of the other three
        /// undo values, and RtLocalize:sUndoStatus is a leading part of RtLocalize:sUndoStatus0.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sUndoTooManyStopGroups = "RtLocalize:sUndoTooManyStopGroups";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sUndo = "RtLocalize:sUndo";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sRedo = "RtLocalize:sRedo";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sUndoStatus0 = "RtLocalize:sUndoStatus0";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sRedoStatus0 = "RtLocalize:sRedoStatus0";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sUndoStatus = "RtLocalize:sUndoStatus";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sRedoStatus = "RtLocalize:sRedoStatus";
        /// <summary>
        /// sPropNotFound and sComponentNotNamed end the error-style keys of this stretch. The
        /// property keys that follow name visual settings.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPropNotFound = "RtLocalize:sPropNotFound";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sComponentNotNamed = "RtLocalize:sComponentNotNamed";
        /// <summary>
        /// The line, area and point-symbol keys follow. Each value names one setting by its
        /// identifier, and none depends on another.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLineWidth = "RtLocalize:sLineWidth";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sDashStyle = "RtLocalize:sDashStyle";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLineColor = "RtLocalize:sLineColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLineVisible = "RtLocalize:sLineVisible";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAreaVisible = "RtLocalize:sAreaVisible";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAreaStyle = "RtLocalize:sAreaStyle";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAreaForeColor = "RtLocalize:sAreaForeColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAreaBackColor = "RtLocalize:sAreaBackColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPointSymbolVisible = "RtLocalize:sPointSymbolVisible";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPointSymbolBorderLineWidth = "RtLocalize:sPointSymbolBorderLineWidth";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPointSymbolSize = "RtLocalize:sPointSymbolSize";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPointSymbolBorderColor = "RtLocalize:sPointSymbolBorderColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPointSymbolFillColor = "RtLocalize:sPointSymbolFillColor";
        /// <summary>
        /// The words PointSymbol appear twice in the identifier, so the value repeats them too:
        /// RtLocalize:sPointSymbolPointSymbol is 11 + 23 = 34 characters.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPointSymbolPointSymbol = "RtLocalize:sPointSymbolPointSymbol";
        /// <summary>
        /// sArrowPointLength, sArrowInnerLength and sArrowPointHeight differ from the sAxisArrow
        /// keys below, which use the same words after an sAxis prefix.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sArrowPointLength = "RtLocalize:sArrowPointLength";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sArrowInnerLength = "RtLocalize:sArrowInnerLength";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sArrowPointHeight = "RtLocalize:sArrowPointHeight";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisArrowPointLength = "RtLocalize:sAxisArrowPointLength";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisArrowInnerLength = "RtLocalize:sAxisArrowInnerLength";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisArrowPointHeight = "RtLocalize:sAxisArrowPointHeight";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisArrowVisible = "RtLocalize:sAxisArrowVisible";
        /// <summary>
        /// The sSeries keys share RtLocalize:sSeries (18 characters). The earlier
        /// sSeriesInternalName, sSeriesLegendCaption and sSeriesFormula share it as well.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesVisible = "RtLocalize:sSeriesVisible";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesLayering = "RtLocalize:sSeriesLayering";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesOutliersVisible = "RtLocalize:sSeriesOutliersVisible";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesCaption = "RtLocalize:sSeriesCaption";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesIncludeInLegend = "RtLocalize:sSeriesIncludeInLegend";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesXAxis = "RtLocalize:sSeriesXAxis";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesYAxis = "RtLocalize:sSeriesYAxis";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesXData = "RtLocalize:sSeriesXData";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesYData = "RtLocalize:sSeriesYData";
        /// <summary>
        /// The four delta keys vary in two places, X or Y and Plus or Minus, giving four distinct
        /// values. sArrowsDeltaX and sArrowsDeltaY use an Arrows prefix and are separate again.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesDeltaXPlus = "RtLocalize:sSeriesDeltaXPlus";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesDeltaYPlus = "RtLocalize:sSeriesDeltaYPlus";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesDeltaXMinus = "RtLocalize:sSeriesDeltaXMinus";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesDeltaYMinus = "RtLocalize:sSeriesDeltaYMinus";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sArrowsDeltaX = "RtLocalize:sArrowsDeltaX";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sArrowsDeltaY = "RtLocalize:sArrowsDeltaY";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBubblesRadius = "RtLocalize:sBubblesRadius";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBubblesElliptical = "RtLocalize:sBubblesElliptical";
        /// <summary>
        /// The sBars keys share RtLocalize:sBars. sPieCaptionsList sits among them and shares only
        /// the word CaptionsList with sBarsCaptionsList.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBarsStyle = "RtLocalize:sBarsStyle";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBarsHorizontal = "RtLocalize:sBarsHorizontal";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBarsDepth3D = "RtLocalize:sBarsDepth3D";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBarsClassesDistance = "RtLocalize:sBarsClassesDistance";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBarsOverlayStyle = "RtLocalize:sBarsOverlayStyle";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBarsCaptionsList = "RtLocalize:sBarsCaptionsList";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPieCaptionsList = "RtLocalize:sPieCaptionsList";
        /// <summary>
        /// Seven keys, from sBarsLabelColor to sBarsLabelDrawEffect, share RtLocalize:sBarsLabel.
        /// sBarsLabelFrom and sBarsLabelFormat look alike, but neither is a leading part of the
        /// other.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBarsFont = "RtLocalize:sBarsFont";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBarsLabelColor = "RtLocalize:sBarsLabelColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBarsLabelFormat = "RtLocalize:sBarsLabelFormat";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBarsLabelFrom = "RtLocalize:sBarsLabelFrom";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBarsLabelPosition = "RtLocalize:sBarsLabelPosition";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBarsLabelVertical = "RtLocalize:sBarsLabelVertical";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBarsLabelSize = "RtLocalize:sBarsLabelSize";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sBarsLabelDrawEffect = "RtLocalize:sBarsLabelDrawEffect";
        /// <summary>
        /// The sFunctions keys share the 21-character leading text RtLocalize:sFunctions.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFunctionsWeight = "RtLocalize:sFunctionsWeight";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFunctionsAutoStart = "RtLocalize:sFunctionsAutoStart";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFunctionsAutoStop = "RtLocalize:sFunctionsAutoStop";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFunctionsDisplayAutoStart = "RtLocalize:sFunctionsDisplayAutoStart";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFunctionsDisplayAutoStop = "RtLocalize:sFunctionsDisplayAutoStop";
        /// <summary>
        /// Worked length: sFunctionsCoupleCalculationAndDisplay has 10 + 6 + 11 + 3 + 7 = 37
        /// characters, so its value has 48.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFunctionsCoupleCalculationAndDisplay = "RtLocalize:sFunctionsCoupleCalculationAndDisplay";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFunctionsClipYValues = "RtLocalize:sFunctionsClipYValues";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFunctionsCalculationRange = "RtLocalize:sFunctionsCalculationRange";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFunctionsDisplayRange = "RtLocalize:sFunctionsDisplayRange";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFunctionsCalculationStart = "RtLocalize:sFunctionsCalculationStart";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFunctionsCalculationStop = "RtLocalize:sFunctionsCalculationStop";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFunctionsDisplayStart = "RtLocalize:sFunctionsDisplayStart";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFunctionsDisplayStop = "RtLocalize:sFunctionsDisplayStop";
        /// <summary>
        /// sLinRegOffset and sLinRegFixOffset differ by the inserted word Fix.
        /// RtLocalize:sLinRegOffset is not a leading part of the longer value.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLinRegOffset = "RtLocalize:sLinRegOffset";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLinRegFixOffset = "RtLocalize:sLinRegFixOffset";
        /// <summary>
        /// This is sPolynOrder, with an n, and not sPolyOrder declared earlier. Their values differ
        /// in the same single letter.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPolynOrder = "RtLocalize:sPolynOrder";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFitExpression = "RtLocalize:sFitExpression";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFitIterations = "RtLocalize:sFitIterations";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFitDoCovariance = "RtLocalize:sFitDoCovariance";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFitCoeffs = "RtLocalize:sFitCoeffs";
        /// <summary>
        /// The sMvgAvg keys match sAveragingMethod, sAveragingDirection, sAveragingRangeMethod,
        /// sAveragingN and sExponentialFactorForN from earlier, but with a different prefix. Each
        /// has its own value.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMvgAvgAveragingMethod = "RtLocalize:sMvgAvgAveragingMethod";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMvgAvgAveragingDirection = "RtLocalize:sMvgAvgAveragingDirection";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMvgAvgAveragingRangeMethod = "RtLocalize:sMvgAvgAveragingRangeMethod";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMvgAvgN = "RtLocalize:sMvgAvgN";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMvgAvgExponentialFactorForN = "RtLocalize:sMvgAvgExponentialFactorForN";
        /// <summary>
        /// The five sCustomOHLC keys share the 22-character leading text RtLocalize:sCustomOHLC.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCustomOHLCBarWidth = "RtLocalize:sCustomOHLCBarWidth";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCustomOHLCLowData = "RtLocalize:sCustomOHLCLowData";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCustomOHLCOpenData = "RtLocalize:sCustomOHLCOpenData";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCustomOHLCCloseData = "RtLocalize:sCustomOHLCCloseData";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCustomOHLCHighData = "RtLocalize:sCustomOHLCHighData";
        /// <summary>
        /// sOHLCIndicatorLength and sMarkersIndicatorLength share the trailing words
        /// IndicatorLength but no leading part beyond RtLocalize:s.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sOHLCIndicatorLength = "RtLocalize:sOHLCIndicatorLength";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkersIndicatorLength = "RtLocalize:sMarkersIndicatorLength";
        /// <summary>
        /// sCandlesBullColor, sCandlesBearColor and sCandlesShadowsSameColorAsFill share
        /// RtLocalize:sCandles.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCandlesBullColor = "RtLocalize:sCandlesBullColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCandlesBearColor = "RtLocalize:sCandlesBearColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCandlesShadowsSameColorAsFill = "RtLocalize:sCandlesShadowsSameColorAsFill";
        /// <summary>
        /// The sLegend keys share RtLocalize:sLegend. sLegendCreate and sLegendPieChart, declared
        /// much later, carry the same prefix.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendVisible = "RtLocalize:sLegendVisible";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendItemHeight = "RtLocalize:sLegendItemHeight";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendItemWidth = "RtLocalize:sLegendItemWidth";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendDistanceItemCaption = "RtLocalize:sLegendDistanceItemCaption";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendDistanceBetweenLines = "RtLocalize:sLegendDistanceBetweenLines";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendDistanceBetweenColumns = "RtLocalize:sLegendDistanceBetweenColumns";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendDistanceToBorder = "RtLocalize:sLegendDistanceToBorder";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendCornerRounding = "RtLocalize:sLegendCornerRounding";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendColumns = "RtLocalize:sLegendColumns";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendRows = "RtLocalize:sLegendRows";
        /// <summary>
        /// RtLocalize:sLegendItemsOrder is a leading part of RtLocalize:sLegendItemsOrderList,
        /// declared two keys below it.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendItemsOrder = "RtLocalize:sLegendItemsOrder";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendGraph = "RtLocalize:sLegendGraph";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendItemsOrderList = "RtLocalize:sLegendItemsOrderList";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendPosition = "RtLocalize:sLegendPosition";
        /// <summary>
        /// RtLocalize:sLegendCaption is a leading part of seven other legend values, from
        /// sLegendCaptionAlignment to sLegendCaptionDrawEffect. Lookups must compare the full
        /// string.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendCaption = "RtLocalize:sLegendCaption";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendCaptionAlignment = "RtLocalize:sLegendCaptionAlignment";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendBackColor = "RtLocalize:sLegendBackColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendForeColor = "RtLocalize:sLegendForeColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendCaptionColor = "RtLocalize:sLegendCaptionColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendCaptionDistanceAfter = "RtLocalize:sLegendCaptionDistanceAfter";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendCaptionDistanceBefore = "RtLocalize:sLegendCaptionDistanceBefore";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendCaptionFont = "RtLocalize:sLegendCaptionFont";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendCaptionVisible = "RtLocalize:sLegendCaptionVisible";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendCaptionDrawEffect = "RtLocalize:sLegendCaptionDrawEffect";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendItemsDrawEffect = "RtLocalize:sLegendItemsDrawEffect";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendFont = "RtLocalize:sLegendFont";
        /// <summary>
        /// sLegendDropShadow and sPieDropShadow share only the trailing words DropShadow, and each
        /// is its own key.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendDropShadow = "RtLocalize:sLegendDropShadow";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPieDropShadow = "RtLocalize:sPieDropShadow";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCalloutArrowVisibleMode = "RtLocalize:sCalloutArrowVisibleMode";
        /// <summary>
        /// sLegendBorderRaised and sLegendBorderLowered have a similar pattern later:
        /// sCalloutRaised and sCalloutLowered, then sCaptionBackRaised and sCaptionBackLowered.
        /// Each has a distinct value.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendBorderRaised = "RtLocalize:sLegendBorderRaised";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendBorderLowered = "RtLocalize:sLegendBorderLowered";
        /// <summary>
        /// RtLocalize:sMarkerCaption, declared further down, is a leading part of this value and of
        /// sMarkerCaptionVisible, sMarkerCaptionVertical, sMarkerCaptionDeltaX and
        /// sMarkerCaptionDeltaY.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerCaptionDrawEffect = "RtLocalize:sMarkerCaptionDrawEffect";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerMoved = "RtLocalize:sMarkerMoved";
        /// <summary>
        /// RtLocalize:sMarkerX is a leading part of RtLocalize:sMarkerXAxis, and
        /// RtLocalize:sMarkerY is a leading part of RtLocalize:sMarkerYAxis.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerX = "RtLocalize:sMarkerX";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerY = "RtLocalize:sMarkerY";
        /// <summary>
        /// sStopMarkerX, sStopMarkerY and sStopMarkerSnappedSeries begin with sStop. They do not
        /// share the leading text RtLocalize:sMarker with the other marker keys.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sStopMarkerX = "RtLocalize:sStopMarkerX";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sStopMarkerY = "RtLocalize:sStopMarkerY";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerXAxis = "RtLocalize:sMarkerXAxis";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerYAxis = "RtLocalize:sMarkerYAxis";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerClipToData = "RtLocalize:sMarkerClipToData";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerSnappedSeries = "RtLocalize:sMarkerSnappedSeries";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sStopMarkerSnappedSeries = "RtLocalize:sStopMarkerSnappedSeries";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerForeColor = "RtLocalize:sMarkerForeColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerCaption = "RtLocalize:sMarkerCaption";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerCaptionVisible = "RtLocalize:sMarkerCaptionVisible";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerCaptionVertical = "RtLocalize:sMarkerCaptionVertical";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerSnapToFunctions = "RtLocalize:sMarkerSnapToFunctions";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerCaptionDeltaX = "RtLocalize:sMarkerCaptionDeltaX";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerCaptionDeltaY = "RtLocalize:sMarkerCaptionDeltaY";
        /// <summary>
        /// sMarkersCaptionPosition has an s after Marker, like sMarkersIndicatorLength above.
        /// RtLocalize:sMarker is still a leading part of both values.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sXHairCaptionPosition = "RtLocalize:sXHairCaptionPosition";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkersCaptionPosition = "RtLocalize:sMarkersCaptionPosition";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerFont = "RtLocalize:sMarkerFont";
        /// <summary>
        /// The sMarkerArrow keys share RtLocalize:sMarkerArrow. sMarkerArrowDeltaX and
        /// sMarkerArrowDeltaY differ only in their last letter.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerArrowLength = "RtLocalize:sMarkerArrowLength";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerArrowAngle = "RtLocalize:sMarkerArrowAngle";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerArrowDeltaX = "RtLocalize:sMarkerArrowDeltaX";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerArrowDeltaY = "RtLocalize:sMarkerArrowDeltaY";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerArrowBentLength = "RtLocalize:sMarkerArrowBentLength";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMarkerPartsChanging = "RtLocalize:sMarkerPartsChanging";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisLabelDistanceFactor = "RtLocalize:sAxisLabelDistanceFactor";
        /// <summary>
        /// The spelling Visibe is part of both the identifier and the value,
        /// RtLocalize:sAxisVisibe.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisVisibe = "RtLocalize:sAxisVisibe";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisCaption = "RtLocalize:sAxisCaption";
        /// <summary>
        /// The lowercase on is kept. The identifier has 36 characters, so the value has 47.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisHorizontalCaptiononVerticalAxis = "RtLocalize:sAxisHorizontalCaptiononVerticalAxis";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisExtraDigits = "RtLocalize:sAxisExtraDigits";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisForeColor = "RtLocalize:sAxisForeColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisNumbersColor = "RtLocalize:sAxisNumbersColor";
        /// <summary>
        /// RtLocalize:sAxisMajorTickColor and RtLocalize:sAxisTickColor differ by the word Major,
        /// and neither is a leading part of the other.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisMajorTickColor = "RtLocalize:sAxisMajorTickColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisTickColor = "RtLocalize:sAxisTickColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisRubricsAngle = "RtLocalize:sAxisRubricsAngle";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisScaling = "RtLocalize:sAxisScaling";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisRubricsEffect = "RtLocalize:sAxisRubricsEffect";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisCaptionEffect = "RtLocalize:sAxisCaptionEffect";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisLogToNormalScalingLevel = "RtLocalize:sAxisLogToNormalScalingLevel";
        /// <summary>
        /// RtLocalize:sAxisRubrics is a leading part of RtLocalize:sAxisRubricsAngle and
        /// RtLocalize:sAxisRubricsEffect, which are declared above it. Declaration order has no
        /// bearing on this.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisRubrics = "RtLocalize:sAxisRubrics";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisPosition = "RtLocalize:sAxisPosition";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisAutoTickParts = "RtLocalize:sAxisAutoTickParts";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisLabelPart = "RtLocalize:sAxisLabelPart";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisMajorTickPart = "RtLocalize:sAxisMajorTickPart";
        /// <summary>
        /// sMajorGridMode is declared among the axis keys but lacks the sAxis prefix. Its value is
        /// RtLocalize:sMajorGridMode.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sMajorGridMode = "RtLocalize:sMajorGridMode";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisTickPart = "RtLocalize:sAxisTickPart";
        /// <summary>
        /// The spelling Thicknes is kept in sAxisThicknes, sAxisMajorTickThicknes and
        /// sAxisTickThicknes, and in their values.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisThicknes = "RtLocalize:sAxisThicknes";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisMajorTickThicknes = "RtLocalize:sAxisMajorTickThicknes";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisTickThicknes = "RtLocalize:sAxisTickThicknes";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisTickLength = "RtLocalize:sAxisTickLength";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisMajorTickLength = "RtLocalize:sAxisMajorTickLength";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisTicksPointToData = "RtLocalize:sAxisTicksPointToData";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisNumbersVisible = "RtLocalize:sAxisNumbersVisible";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisTwisted = "RtLocalize:sAxisTwisted";
        /// <summary>
        /// sAxisMasterAxis, sAxisIsSlaveAxis, sAxisSlaveSlope and sAxisSlaveOffset share
        /// RtLocalize:sAxis. The three with Slave share nothing further, because Is comes before
        /// Slave in sAxisIsSlaveAxis.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisMasterAxis = "RtLocalize:sAxisMasterAxis";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisIsSlaveAxis = "RtLocalize:sAxisIsSlaveAxis";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisSlaveSlope = "RtLocalize:sAxisSlaveSlope";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisSlaveOffset = "RtLocalize:sAxisSlaveOffset";
        /// <summary>
        /// RtLocalize:sAxisStart is a leading part of RtLocalize:sAxisStartEnd, and
        /// RtLocalize:sAxisStop is a leading part of RtLocalize:sAxisStopEnd.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisStart = "RtLocalize:sAxisStart";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisStop = "RtLocalize:sAxisStop";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisAutoRange = "RtLocalize:sAxisAutoRange";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisStartEnd = "RtLocalize:sAxisStartEnd";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisStopEnd = "RtLocalize:sAxisStopEnd";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisEndRounding = "RtLocalize:sAxisEndRounding";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisMaxForExtraExponent = "RtLocalize:sAxisMaxForExtraExponent";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisMinForExtraExponent = "RtLocalize:sAxisMinForExtraExponent";
        /// <summary>
        /// The sAxisDistance keys share RtLocalize:sAxisDistance and differ only in the words after
        /// it.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisDistanceValuesAxis = "RtLocalize:sAxisDistanceValuesAxis";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisDistanceAxisLabels = "RtLocalize:sAxisDistanceAxisLabels";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisDistanceAxisExtraExponent = "RtLocalize:sAxisDistanceAxisExtraExponent";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisDistanceNumbersCaption = "RtLocalize:sAxisDistanceNumbersCaption";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisDistanceToBorder = "RtLocalize:sAxisDistanceToBorder";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisMovingSlitWidth = "RtLocalize:sAxisMovingSlitWidth";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisMovingSlitIncrement = "RtLocalize:sAxisMovingSlitIncrement";
        /// <summary>
        /// RtLocalize:sAxisCaption, declared earlier, is a leading part of this value, of the
        /// caption values down to sAxisCaptionDrawEffect, and of sAxisCaptionEffect.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisCaptionAlignment = "RtLocalize:sAxisCaptionAlignment";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisCaptionColor = "RtLocalize:sAxisCaptionColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisCaptionDistanceAfter = "RtLocalize:sAxisCaptionDistanceAfter";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisCaptionDistanceBefore = "RtLocalize:sAxisCaptionDistanceBefore";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisCaptionFont = "RtLocalize:sAxisCaptionFont";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisFont = "RtLocalize:sAxisFont";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisCaptionVisible = "RtLocalize:sAxisCaptionVisible";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisCaptionDrawEffect = "RtLocalize:sAxisCaptionDrawEffect";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisNumbersDrawEffect = "RtLocalize:sAxisNumbersDrawEffect";
        /// <summary>
        /// The sZoom keys share the 16-character leading text RtLocalize:sZoom.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sZoomAuto = "RtLocalize:sZoomAuto";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sZoomStartZoom = "RtLocalize:sZoomStartZoom";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sZoomStartPanning = "RtLocalize:sZoomStartPanning";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sZoomOptimizeSeries = "RtLocalize:sZoomOptimizeSeries";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sZoomBackOnClickBeside = "RtLocalize:sZoomBackOnClickBeside";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sZoomResetOnDoubleClickBeside = "RtLocalize:sZoomResetOnDoubleClickBeside";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sZoomResetOnRightBottomLeftTopFrame = "RtLocalize:sZoomResetOnRightBottomLeftTopFrame";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sZoomHScrollbarVisible = "RtLocalize:sZoomHScrollbarVisible";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sZoomVScrollbarVisible = "RtLocalize:sZoomVScrollbarVisible";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sZoomScrollSmallIncrement = "RtLocalize:sZoomScrollSmallIncrement";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sZoomScrollLargeIncrement = "RtLocalize:sZoomScrollLargeIncrement";
        /// <summary>
        /// RtLocalize:sGraphCaption, declared earlier, is a leading part of this value and of the
        /// other sGraphCaption values down to sGraphCaptionDrawEffect.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphCaptionAlignment = "RtLocalize:sGraphCaptionAlignment";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphBackColor = "RtLocalize:sGraphBackColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphCaptionColor = "RtLocalize:sGraphCaptionColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphCaptionDistanceAfter = "RtLocalize:sGraphCaptionDistanceAfter";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphCaptionDistanceBefore = "RtLocalize:sGraphCaptionDistanceBefore";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphFont = "RtLocalize:sGraphFont";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphCaptionVisible = "RtLocalize:sGraphCaptionVisible";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphCaptionDrawEffect = "RtLocalize:sGraphCaptionDrawEffect";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphDataAreaColor = "RtLocalize:sGraphDataAreaColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphZeroOrigin = "RtLocalize:sGraphZeroOrigin";
        /// <summary>
        /// The four sGraphDistanceBorderAxis keys differ only in their last word: Top, Bottom, Left
        /// or Right.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphDistanceBorderAxisTop = "RtLocalize:sGraphDistanceBorderAxisTop";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphDistanceBorderAxisBottom = "RtLocalize:sGraphDistanceBorderAxisBottom";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphDistanceBorderAxisLeft = "RtLocalize:sGraphDistanceBorderAxisLeft";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphDistanceBorderAxisRight = "RtLocalize:sGraphDistanceBorderAxisRight";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphPrimaryXAxis = "RtLocalize:sGraphPrimaryXAxis";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphPrimaryYAxis = "RtLocalize:sGraphPrimaryYAxis";
        /// <summary>
        /// RtLocalize:sPie3D is a leading part of RtLocalize:sPie3DElevation. sThreeDPieHeight
        /// shares no leading text with either beyond RtLocalize:s.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPie3D = "RtLocalize:sPie3D";
        /// <summary>
        /// The value of sEmpty is the 17-character text RtLocalize:sEmpty, following the same rule
        /// as every other key.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sEmpty = "RtLocalize:sEmpty";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPieStartAngle = "RtLocalize:sPieStartAngle";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPieTotalAngle = "RtLocalize:sPieTotalAngle";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPieValues = "RtLocalize:sPieValues";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPie3DElevation = "RtLocalize:sPie3DElevation";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sDonutHolePercent = "RtLocalize:sDonutHolePercent";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPieExplodePercent = "RtLocalize:sPieExplodePercent";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sThreeDPieHeight = "RtLocalize:sThreeDPieHeight";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPieOrderAscending = "RtLocalize:sPieOrderAscending";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGraphData = "RtLocalize:sGraphData";
        /// <summary>
        /// The sCaptEdit keys share the 20-character leading text RtLocalize:sCaptEdit and differ
        /// only after it.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditSetCaption = "RtLocalize:sCaptEditSetCaption";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditInsVar = "RtLocalize:sCaptEditInsVar";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditPaste = "RtLocalize:sCaptEditPaste";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditMoved = "RtLocalize:sCaptEditMoved";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditClear = "RtLocalize:sCaptEditClear";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditEnter = "RtLocalize:sCaptEditEnter";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditParagraph = "RtLocalize:sCaptEditParagraph";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditBold = "RtLocalize:sCaptEditBold";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditItalic = "RtLocalize:sCaptEditItalic";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditUnderline = "RtLocalize:sCaptEditUnderline";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditStrikeout = "RtLocalize:sCaptEditStrikeout";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditSubscript = "RtLocalize:sCaptEditSubscript";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditSuperscript = "RtLocalize:sCaptEditSuperscript";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditFontName = "RtLocalize:sCaptEditFontName";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditColor = "RtLocalize:sCaptEditColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptEditAlignment = "RtLocalize:sCaptEditAlignment";
        /// <summary>
        /// sFnSmoothPoints, sFnSmoothingRange and sFnElasticityFactor are separate from
        /// sSmoothPoints, sSmoothingRange and sElasticityFactor declared earlier.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFnSmoothPoints = "RtLocalize:sFnSmoothPoints";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFnSmoothingRange = "RtLocalize:sFnSmoothingRange";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sFnElasticityFactor = "RtLocalize:sFnElasticityFactor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sOnlyOneDimensional = "RtLocalize:sOnlyOneDimensional";
        /// <summary>
        /// sVecCreate, sLegendCreate, sAxisCreate and sSeriesCreate share only the trailing word
        /// Create, and each has its own value.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sVecCreate = "RtLocalize:sVecCreate";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendCreate = "RtLocalize:sLegendCreate";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sAxisCreate = "RtLocalize:sAxisCreate";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sSeriesCreate = "RtLocalize:sSeriesCreate";
        /// <summary>
        /// RtLocalize:sGradientRadialCenter, declared further down, is a leading part of
        /// RtLocalize:sGradientRadialCenterX and RtLocalize:sGradientRadialCenterY.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGradientVisible = "RtLocalize:sGradientVisible";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGradientStyle = "RtLocalize:sGradientStyle";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGradientFirstColor = "RtLocalize:sGradientFirstColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGradientMiddleColor = "RtLocalize:sGradientMiddleColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGradientLastColor = "RtLocalize:sGradientLastColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGradientLinearAngle = "RtLocalize:sGradientLinearAngle";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGradientLinearCenter = "RtLocalize:sGradientLinearCenter";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGradientRadialCenterX = "RtLocalize:sGradientRadialCenterX";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGradientRadialCenterY = "RtLocalize:sGradientRadialCenterY";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sGradientRadialCenter = "RtLocalize:sGradientRadialCenter";
        /// <summary>
        /// The sCallout keys share RtLocalize:sCallout. sCalloutArrowVisibleMode, declared earlier
        /// among the legend keys, shares it too.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCalloutBackColor = "RtLocalize:sCalloutBackColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCalloutRaised = "RtLocalize:sCalloutRaised";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCalloutLowered = "RtLocalize:sCalloutLowered";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCalloutShadow = "RtLocalize:sCalloutShadow";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCalloutDistance = "RtLocalize:sCalloutDistance";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCalloutRounding = "RtLocalize:sCalloutRounding";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCalloutSpaceToBorder = "RtLocalize:sCalloutSpaceToBorder";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sLegendPieChart = "RtLocalize:sLegendPieChart";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPieLegendLabelsFrom = "RtLocalize:sPieLegendLabelsFrom";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPieLegendDistanceToPie = "RtLocalize:sPieLegendDistanceToPie";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sPieCaptions = "RtLocalize:sPieCaptions";
        /// <summary>
        /// sDecWrongMat, sDecWrongOutVec and sDecWrongOutMat share RtLocalize:sDecWrong. The last
        /// two also share RtLocalize:sDecWrongOut.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sDecWrongMat = "RtLocalize:sDecWrongMat";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sDecWrongOutVec = "RtLocalize:sDecWrongOutVec";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sDecWrongOutMat = "RtLocalize:sDecWrongOutMat";
        /// <summary>
        /// sCaptionBackColor differs from sCalloutBackColor and sLegendBackColor in its prefix, so
        /// all three are separate values.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptionBackColor = "RtLocalize:sCaptionBackColor";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptionBackRaised = "RtLocalize:sCaptionBackRaised";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptionBackLowered = "RtLocalize:sCaptionBackLowered";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptionBackShadow = "RtLocalize:sCaptionBackShadow";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptionBackRounding = "RtLocalize:sCaptionBackRounding";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string sCaptionBackSpaceToBorder = "RtLocalize:sCaptionBackSpaceToBorder";
        /// <summary>
        /// Because the class declares a static constructor, the runtime runs it once, just before
        /// the first call to rg or the first instance creation. Reading a const does not trigger
        /// it. If it throws, later calls to rg or new RtLocalize() throw
        /// TypeInitializationException.
        /// </summary>
        static RtLocalize() {
            // RunClassConstructor makes sure the type initializer of Borland.Delphi.Units.System
            // has run before rg is called, and it returns at once if that initializer already ran.
            // A failure there surfaces here as TypeInitializationException and fails this static
            // constructor too.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            // Because rg is called second, anything it does can rely on
            // Borland.Delphi.Units.System already being initialized.
            RtLocalize.rg();
        }
        /// <summary>
        /// rg has an empty body. The first call runs the static constructor; later calls do
        /// nothing.
        /// </summary>
        public static void rg() {
        }
    }
}
