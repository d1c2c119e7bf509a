/*
 * Publishes a concrete line series on top of TRtSeries, adding no behaviour of its own. Every
 * property, accessor and event forwards straight to the base class, and the properties are marked
 * Browsable so the designer shows the axes, data vectors, line and area settings, band target and
 * update options. The value transformations and the pen and brush callbacks are exposed both as
 * get_/set_ methods and as events. A nested class reference lets the framework create instances
 * from an owner component.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RtDrawing;
using Borland.Delphi.Classes;
using RtVectors;
using RtStyles;
using RtAxis;
using Borland.Delphi;

namespace RtSeries
{
  [TUnitName("RtSeries")]
  public class TRtLineSeries : RtSeries.TRtSeries
  {
    // properties
    [Browsable(true)]
    public bool AutoUpdate
    {
      get
      {
        return base.AutoUpdate;
      }
      set
      {
        base.AutoUpdate = value;
      }
    }
    [Browsable(true)]
    public bool OutliersVisible
    {
      get
      {
        return base.OutliersVisible;
      }
      set
      {
        base.OutliersVisible = value;
      }
    }

    /// <summary>
    /// Synchronized locks on this series for each call, so concurrent getters, setters and event
    /// add or remove calls on the same series run one at a time.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TRtValueTransformation get_XValueTransformation()
    {
      return base.get_XValueTransformation();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_XValueTransformation(TRtValueTransformation Value)
    {
      base.set_XValueTransformation(Value);
    }
    /// <summary>
    /// Adding or removing a handler goes straight to the base event, under the same per-instance
    /// lock as the accessors.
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
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TRtValueTransformation get_YValueTransformation()
    {
      return base.get_YValueTransformation();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_YValueTransformation(TRtValueTransformation Value)
    {
      base.set_YValueTransformation(Value);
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
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TRtPenEventHandler get_OnGetPen()
    {
      return base.get_OnGetPen();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetPen(TRtPenEventHandler Value)
    {
      base.set_OnGetPen(Value);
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
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TRtBrushEventHandler get_OnGetBrush()
    {
      return base.get_OnGetBrush();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetBrush(TRtBrushEventHandler Value)
    {
      base.set_OnGetBrush(Value);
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
    /// The axes and data vectors are held by the base class, and setting them here has exactly the
    /// base setter's effect.
    /// </summary>
    [Browsable(true)]
    public TRtAxis XAxis
    {
      get
      {
        return base.XAxis;
      }
      set
      {
        base.XAxis = value;
      }
    }
    [Browsable(true)]
    public TRtAxis YAxis
    {
      get
      {
        return base.YAxis;
      }
      set
      {
        base.YAxis = value;
      }
    }
    [Browsable(true)]
    public TRtCustomDoubleVector XData
    {
      get
      {
        return base.XData;
      }
      set
      {
        base.XData = value;
      }
    }
    [Browsable(true)]
    public TRtCustomDoubleVector YData
    {
      get
      {
        return base.YData;
      }
      set
      {
        base.YData = value;
      }
    }
    [Browsable(true)]
    public TRtLineSettings Line
    {
      get
      {
        return base.Line;
      }
      set
      {
        base.Line = value;
      }
    }
    [Browsable(true)]
    public TRtAreaSettings Area
    {
      get
      {
        return base.Area;
      }
      set
      {
        base.Area = value;
      }
    }
    /// <summary>
    /// Takes another series of this same type; the base property holds it.
    /// </summary>
    [Browsable(true)]
    public RtSeries.TRtLineSeries DrawBandTo
    {
      get
      {
        return base.DrawBandTo;
      }
      set
      {
        base.DrawBandTo = value;
      }
    }
    /// <summary>
    /// Runs the RtSeries unit's class constructor before this class is first used.
    /// </summary>
    static TRtLineSeries()
    {
      RuntimeHelpers.RunClassConstructor(typeof(RtSeries.Units.RtSeries).TypeHandle);
    }
    /// <summary>
    /// Class reference for TRtLineSeries. Its constructor records the instance type handle and sets
    /// its parent to TRtSeries.bg.mm. The static constructor stores one instance in nf and runs
    /// TRtLineSeries's static constructor. The override builds a TRtLineSeries for the given owner.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class ca : TRtSeries.bg
    {
      public ca()
      {
        FInstanceTypeHandle = typeof(TRtLineSeries).TypeHandle;
        FClassParent = TRtSeries.bg.mm;
      }
      static ca()
      {
        nf = new TRtLineSeries.ca();
        RuntimeHelpers.RunClassConstructor(typeof(TRtLineSeries).TypeHandle);
      }
      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TRtLineSeries(AOwner);
      }
    }
    /// <summary>
    /// All initialization comes from the TRtSeries constructor with the same owner.
    /// </summary>
    public TRtLineSeries(Component AOwner) : base(AOwner)
    {
    }
  }
}
