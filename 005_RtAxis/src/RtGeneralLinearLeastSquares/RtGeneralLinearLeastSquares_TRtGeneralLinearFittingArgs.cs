/*
 * Defines the callback signature a general linear fit uses to evaluate one basis function, and the
 * argument struct carrying the x value and the basis index.
 */
using System;
using RtGeneralLinearLeastSquares;
namespace RtGeneralLinearLeastSquares
{
    public delegate double TRtGeneralLinearFittingHandler (System.Object Sender, TRtGeneralLinearFittingArgs Args);
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct TRtGeneralLinearFittingArgs
    {
        public double X;
        public int Index;
        /// <summary>
        /// Runs the RtGeneralLinearLeastSquares unit class's static constructor before this struct
        /// is first used.
        /// </summary>
        static TRtGeneralLinearFittingArgs()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtGeneralLinearLeastSquares.Units.RtGeneralLinearLeastSquares).TypeHandle);
        }
        
    }
}
