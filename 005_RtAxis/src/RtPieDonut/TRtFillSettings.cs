/*
 * Holds an area fill made of a style and two ARGB colours, and draws it as a legend swatch. Each
 * setter returns early when the value is unchanged. Otherwise it pushes an undo entry while
 * FUndoStack is set, stores the value and calls Modified, which forwards to the callback given to
 * the constructor. GetBrush builds a brush from the three values, and DrawListItem fills and
 * outlines a legend rectangle with it. Assign copies from another fill or from a TRtAreaSettings
 * and hands any other source to TPersistentHelper. The remaining members forward persistence and
 * class-information calls to TPersistentHelper and TObjectHelper.
 */
namespace RtPieDonut {
using System;
using System.Drawing;
using Borland.Delphi;
using Borland.Vcl;
using RtGraph2D;
using RtDataSource;
using RtGDI;
using RtStyles;
using RtUndoStack;
using RtRangeProperty;
using RtLegend;

[TUnitNameAttribute("RtPieDonut")]
public partial class TRtFillSettings : System.MarshalByRefObject, IPersistent {

  /// <summary>
  /// Starts as Total, the only style that Solid reports as solid.
  /// </summary>
  internal TRtAreaStyle FAreaStyle;
  [TRtColor]
  internal int FForeColor;
  [TRtColor]
  internal int FBackColor;
  /// <summary>
  /// Set by UndoStack and by the owning palette; null records no undo entries.
  /// </summary>
  internal TRtUndoStack FUndoStack;
  /// <summary>
  /// Called by Modified after every real property change. When it is null, changes notify no one.
  /// </summary>
  internal RtStyles.ModifiedCallback mModifiedCallBack;

  internal void SetAreaStyle( TRtAreaStyle Value ) {
    // An equal value returns early, so no undo entry is pushed and Modified is not called.
    if ( FAreaStyle != Value ) {
      if ( FUndoStack != null ) {
        // The entry is pushed before the field changes, so the stack receives this object while it
        // still holds the old value.
        FUndoStack.PushProperty( this, RtLocalize.Units.RtLocalize.sAreaStyle, "AreaStyle" );
      }
      FAreaStyle = Value;
      Modified();
    }
  }

  internal void SetForeColor( [TRtColor] int Value ) {
    // This follows the same order as SetAreaStyle: compare, then undo entry, then store, then
    // notify.
    if ( FForeColor != Value ) {
      if ( FUndoStack != null ) {
        FUndoStack.PushProperty( this, RtLocalize.Units.RtLocalize.sAreaForeColor, "ForeColor" );
      }
      FForeColor = Value;
      Modified();
    }
  }

  internal void SetBackColor( [TRtColor] int Value ) {
    if ( FBackColor != Value ) {
      if ( FUndoStack != null ) {
        FUndoStack.PushProperty( this, RtLocalize.Units.RtLocalize.sAreaBackColor, "BackColor" );
      }
      FBackColor = Value;
      Modified();
    }
  }

  /// <summary>
  /// The three fields decide the brush. DrawListItem frees the brush right after filling.
  /// </summary>
  internal Brush GetBrush() {
    Brush result;

    result = RtGDI.Units.RtGDI.GetAreaBrush( FAreaStyle, FForeColor, FBackColor );
    return result;
  }

  internal void Modified() {
    if ( mModifiedCallBack != null ) {
      mModifiedCallBack();
    }
  }

  public bool Solid() {
    bool result;

    // Only the Total style counts as solid; every other TRtAreaStyle returns false.
    result = ( FAreaStyle == TRtAreaStyle.Total );
    return result;
  }

  public void DrawListItem( TRtLegendItemDrawArgs e ) {
    Brush lBrush;
    Pen lPen;
    RectangleF lRect = default;

    checked {
      // The legend rectangle is copied field by field into a RectangleF. For example, a Rect of
      // (4,2,16,10) gives X 4, Y 2, Width 16, Height 10.
      lRect.X = (float)e.Rect.X;
      lRect.Y = (float)e.Rect.Y;
      lRect.Width = (float)e.Rect.Width;
      lRect.Height = (float)e.Rect.Height;
      lBrush = GetBrush();
      e.Graphics.FillRectangle( lBrush, lRect );
      // The brush is freed right after filling so it does not outlive the draw.
      TObjectHelper.Free( lBrush );
      // The outline is always black, whatever the fill colours are.
      lPen = new Pen( Color.Black );
      e.Graphics.DrawRectangle( lPen, lRect.X, lRect.Y, lRect.Width, lRect.Height );
      TObjectHelper.Free( lPen );
    }
  }

  public TRtFillSettings( RtStyles.ModifiedCallback WhenModified ) : base() {
    // Persistent setup runs before the fields get their defaults.
    TPersistentHelper.Create( this );
    mModifiedCallBack = WhenModified;
    // The defaults are a solid style with a light gray fore colour and a dark gray back colour.
    FAreaStyle = TRtAreaStyle.Total;
    FForeColor = RtGDI.Units.RtGDI.ColorToARGB("LightGray");
    FBackColor = RtGDI.Units.RtGDI.ColorToARGB("DarkGray");
  }

  /// <summary>
  /// This writes the fields directly instead of going through the setters, so Assign pushes no undo
  /// entry and does not call Modified.
  /// </summary>
  public virtual void Assign( System.MarshalByRefObject Source ) {
    if ( Source is TRtFillSettings ) {
      TRtFillSettings lSrc;
      lSrc = (TRtFillSettings)Source;
      FAreaStyle = lSrc.AreaStyle;
      FForeColor = lSrc.ForeColor;
      FBackColor = lSrc.BackColor;
    }
    else if ( Source is TRtAreaSettings ) {
      TRtAreaSettings lSrc;
      lSrc = (TRtAreaSettings)Source;
      FAreaStyle = lSrc.AreaStyle;
      FForeColor = lSrc.ForeColor;
      FBackColor = lSrc.BackColor;
    }
    else {
      // Any other source, null included, is passed to TPersistentHelper.Assign.
      TPersistentHelper.Assign( this, Source );
    }
  }

  /// <summary>
  /// Hidden from the property browser, and settable at any time. A null value turns off undo
  /// recording for later changes.
  /// </summary>
  [System.ComponentModel.Browsable( false )]
  public TRtUndoStack UndoStack {
    get {
      TRtUndoStack result;

      result = FUndoStack;
      return result;
    }
    set {
      FUndoStack = value;
    }
  }

  [TRtColor]
  [System.ComponentModel.Browsable( true )]
  public int ForeColor {
    [return: TRtColor]
    get {
      int result;

      result = FForeColor;
      return result;
    }
    [param: TRtColor]
    set {
      SetForeColor( value );
    }
  }

  [TRtColor]
  [System.ComponentModel.Browsable( true )]
  public int BackColor {
    [return: TRtColor]
    get {
      int result;

      result = FBackColor;
      return result;
    }
    [param: TRtColor]
    set {
      SetBackColor( value );
    }
  }

  [System.ComponentModel.Browsable( true )]
  public TRtAreaStyle AreaStyle {
    get {
      TRtAreaStyle result;

      result = FAreaStyle;
      return result;
    }
    set {
      SetAreaStyle( value );
    }
  }

  /// <summary>
  /// Each explicit IPersistent member forwards to a protected virtual method, so subclasses can
  /// override the behaviour behind the interface.
  /// </summary>
  protected internal virtual void AssignTo( System.MarshalByRefObject Dest ) {
    TPersistentHelper.AssignTo( this, Dest );
  }
  void IPersistent.AssignTo( System.MarshalByRefObject Dest ) {
    this.AssignTo( Dest );
  }

  protected internal virtual void DefineProperties( TFiler Filer ) {
    TPersistentHelper.DefineProperties( this, Filer );
  }
  void IPersistent.DefineProperties( TFiler Filer ) {
    this.DefineProperties( Filer );
  }

  protected internal virtual System.MarshalByRefObject GetOwner() {
    return TPersistentHelper.GetOwner( this );
  }
  System.MarshalByRefObject IPersistent.GetOwner() {
    return this.GetOwner();
  }

  public virtual string GetNamePath() {
    return TPersistentHelper.GetNamePath( this );
  }

  public virtual IDesignerNotify GetRootDesigner() {
    return TPersistentHelper.GetRootDesigner( this );
  }

  public void Free() {
    TObjectHelper.Free( this );
  }

  [return: TAliasTypeAttribute( typeof(Borland.Delphi.TClass) )]
  public Borland.Delphi.TClass ClassType() {
    return TObjectHelper.ClassType( this );
  }

  /// <summary>
  /// These class-level methods take the class reference as Self and forward it to TObjectHelper.
  /// </summary>
  [TMethodAttribute(4u)]
  public static string ClassName( MetaTRtFillSettings Self ) {
    return TObjectHelper.ClassName( Self );
  }

  [TMethodAttribute(4u)]
  public static bool ClassNameIs( MetaTRtFillSettings Self, [System.Runtime.InteropServices.In] string Name ) {
    return TObjectHelper.ClassNameIs( Self, Name );
  }

  [TMethodAttribute(4u)]
  [return: TAliasTypeAttribute( typeof(Borland.Delphi.TClass) )]
  public static Borland.Delphi.TClass ClassParent( MetaTRtFillSettings Self ) {
    return TObjectHelper.ClassParent( Self );
  }

  [TMethodAttribute(4u)]
  public static System.Type ClassInfo( MetaTRtFillSettings Self ) {
    return TObjectHelper.ClassInfo( Self );
  }

  [TMethodAttribute(4u)]
  public static bool InheritsFrom( MetaTRtFillSettings Self, Borland.Delphi.TClass AClass ) {
    return TObjectHelper.InheritsFrom( Self, AClass );
  }

  [TMethodAttribute(4u)]
  public static System.Reflection.MemberInfo MethodAddress( MetaTRtFillSettings Self, [System.Runtime.InteropServices.In] string AName ) {
    return TObjectHelper.MethodAddress( Self, AName );
  }

  [TMethodAttribute(4u)]
  public static string MethodName( MetaTRtFillSettings Self, System.Reflection.MemberInfo ACode ) {
    return TObjectHelper.MethodName( Self, ACode );
  }

  public object FieldAddress( [System.Runtime.InteropServices.In] string AName ) {
    return TObjectHelper.FieldAddress( this, AName );
  }

  public void Dispatch( ref object Message ) {
    TObjectHelper.Dispatch( this, ref Message );
  }

  /// <summary>
  /// Forces the RtPieDonut unit class's class constructor to run before TRtFillSettings is used.
  /// </summary>
  static TRtFillSettings() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof(RtPieDonut.Units.RtPieDonut).TypeHandle );
  }

  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class MetaTRtFillSettings : Borland.Delphi.TClass {
    public static RtPieDonut.TRtFillSettings.MetaTRtFillSettings Instance;
    public MetaTRtFillSettings() : base() {
      // This reference sets no FClassParent; only the instance type handle is recorded.
      FInstanceTypeHandle = typeof(RtPieDonut.TRtFillSettings).TypeHandle;
    }
    static MetaTRtFillSettings() {
      Instance = new RtPieDonut.TRtFillSettings.MetaTRtFillSettings();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof(RtPieDonut.TRtFillSettings).TypeHandle );
    }
    /// <summary>
    /// Create takes the modified callback instead of an owner, matching the only constructor.
    /// </summary>
    public virtual object Create( RtStyles.ModifiedCallback WhenModified ) {
      object result;

      result = new RtPieDonut.TRtFillSettings( WhenModified );
      return result;
    }
  }
}
}
