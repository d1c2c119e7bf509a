/*
 * Declares a line series chart component with no drawing logic of its own: every property and hook
 * it publishes forwards straight to the inherited series. The Browsable(true) re-declarations show
 * axes, data vectors, line and area styles and the outlier and auto-update flags in the property
 * browser. Each value transformation, pen and brush hook is exposed as a get/set pair plus an
 * event that forwards to the base event, all locked on the instance. A nested metaclass builds new
 * instances for a given owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using RtDataConverter.Units;
using RtGDI.Units;
using RtLocalizeClasses.Units;
using RtStyles.Units;
using RtVectors.Units;
using RtAxis.Units;
using RtSeries.Units;


namespace RtSeries
{
	/// <summary>
	/// This component draws a 2-dimensional line chart. It is derived from <see cref="TRtSeries"/>.
	/// </summary>
	[TUnitName("RtSeries")]
	public partial class TRtLineSeries : TRtSeries
	{
		/// <summary>
		/// Forces the RtSeries unit's type initializer to run before this class is first used;
		/// RunClassConstructor does nothing if it has already run.
		/// </summary>
		static TRtLineSeries()
		{
			RuntimeHelpers.RunClassConstructor(typeof (RtSeries.Units.RtSeries).TypeHandle);
		}

		/// <summary>
		/// All construction is done by the base series, and the owner is passed through unchanged.
		/// </summary>
		public TRtLineSeries(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Each property from here to Area only reads and writes the inherited member, so any
		/// validation or redraw comes from the base class.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public  bool AutoUpdate
		{
			get
			{
				bool result = base.AutoUpdate; 
				return result;
			}
			set
			{
base.AutoUpdate = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public  bool OutliersVisible
		{
			get
			{
				bool result = base.OutliersVisible; 
				return result;
			}
			set
			{
base.OutliersVisible = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public  RtAxis.TRtAxis XAxis
		{
			get
			{
				RtAxis.TRtAxis result = base.XAxis; 
				return result;
			}
			set
			{
base.XAxis = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public  RtAxis.TRtAxis YAxis
		{
			get
			{
				RtAxis.TRtAxis result = base.YAxis; 
				return result;
			}
			set
			{
base.YAxis = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public  RtVectors.TRtCustomDoubleVector XData
		{
			get
			{
				RtVectors.TRtCustomDoubleVector result = base.XData; 
				return result;
			}
			set
			{
base.XData = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public  RtVectors.TRtCustomDoubleVector YData
		{
			get
			{
				RtVectors.TRtCustomDoubleVector result = base.YData; 
				return result;
			}
			set
			{
base.YData = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public  RtStyles.TRtLineSettings Line
		{
			get
			{
				RtStyles.TRtLineSettings result = base.Line; 
				return result;
			}
			set
			{
base.Line = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public  RtStyles.TRtAreaSettings Area
		{
			get
			{
				RtStyles.TRtAreaSettings result = base.Area; 
				return result;
			}
			set
			{
base.Area = value;
			}
		}

		/// <summary>
		/// Narrows the inherited band partner to a line series: reading throws InvalidCastException
		/// if the base holds a series of another type, and a null partner comes back as null.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new  TRtLineSeries DrawBandTo
		{
			get
			{
				TRtLineSeries result = (TRtLineSeries) base.DrawBandTo;
				return result;
			}
			set
			{
base.DrawBandTo = value;
			}
		}

		/// <summary>
		/// Delegate.Combine with a null first argument returns the second delegate itself, so this
		/// yields the handler the base holds, or null, typed as TRtValueTransformation;
		/// Synchronized locks on this instance for the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TRtValueTransformation get_XValueTransformation ()
		{
			TRtValueTransformation result = (TRtValueTransformation) Delegate.Combine(null, base.get_XValueTransformation ());
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_XValueTransformation (TRtValueTransformation Value)
		{
base.set_XValueTransformation (Value);
		}

		/// <summary>
		/// Handlers added or removed here go to the base event and are stored by the base series,
		/// not by this class.
		/// </summary>
		public event TRtValueTransformation XValueTransformation
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
				{
base.XValueTransformation += value;
				}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
				{
base.XValueTransformation -= value;
				}
		}

		/// <summary>
		/// Same forwarding as the X transformation members, for the Y values.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TRtValueTransformation get_YValueTransformation ()
		{
			TRtValueTransformation result = (TRtValueTransformation) Delegate.Combine(null, base.get_YValueTransformation ());
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_YValueTransformation (TRtValueTransformation Value)
		{
base.set_YValueTransformation (Value);
		}

		public event TRtValueTransformation YValueTransformation
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
				{
base.YValueTransformation += value;
				}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
				{
base.YValueTransformation -= value;
				}
		}

		/// <summary>
		/// Returns the pen hook held by the base series, passed through Delegate.Combine with null
		/// as in the transformation getters.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TRtPenEventHandler get_OnGetPen ()
		{
			TRtPenEventHandler result = (TRtPenEventHandler) Delegate.Combine(null, base.get_OnGetPen ());
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnGetPen (TRtPenEventHandler Value)
		{
base.set_OnGetPen (Value);
		}

		public event TRtPenEventHandler OnGetPen
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
				{
base.OnGetPen += value;
				}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
				{
base.OnGetPen -= value;
				}
		}

		/// <summary>
		/// Brush counterpart of the pen hook: getter, setter and event all forward to the base
		/// series under the instance lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TRtBrushEventHandler get_OnGetBrush ()
		{
			TRtBrushEventHandler result = (TRtBrushEventHandler) Delegate.Combine(null, base.get_OnGetBrush ());
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnGetBrush (TRtBrushEventHandler Value)
		{
base.set_OnGetBrush (Value);
		}

		public event TRtBrushEventHandler OnGetBrush
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
				{
base.OnGetBrush += value;
				}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
				{
base.OnGetBrush -= value;
				}
		}

		/// <summary>
		/// Metaclass for TRtLineSeries, derived from the base series metaclass.
		/// </summary>
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class MetaTRtLineSeries : TRtSeries.ay
		{
			public static TRtLineSeries.MetaTRtLineSeries nb;

			public MetaTRtLineSeries()
			{
				// Records the TRtLineSeries type handle and sets FClassParent from the base
				// metaclass.
				FInstanceTypeHandle = typeof (TRtLineSeries).TypeHandle;
				FClassParent = TRtSeries.ay.mc;
			}

			/// <summary>
			/// Creates the metaclass instance, then runs the TRtLineSeries static constructor,
			/// which in turn runs the RtSeries unit initializer.
			/// </summary>
			static MetaTRtLineSeries()
			{
				nb = new TRtLineSeries.MetaTRtLineSeries();
				RuntimeHelpers.RunClassConstructor(typeof (TRtLineSeries).TypeHandle);
			}

			/// <summary>
			/// Builds a new line series for the given owner and returns it as object.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object result = new TRtLineSeries(AOwner);
				return result;
			}
		}
	} /* TRtLineSeries */
} /* RtSeries */
