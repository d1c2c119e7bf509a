/*
 * Holds one double in FValue and shows it in Text as a plain number, a date-time or a time span,
 * depending on which mode flag is set. While the user types, Change accepts text only when it
 * parses and lies within the range, so FValue and FLastValid always keep the last accepted entry.
 * On leaving the control, ValidateText clamps and reformats the text. DisplayOrHash then shortens
 * the text, or masks it with hashes, when it is wider than the box, and entering the control
 * restores FLastValid. SetValue and DisplayOrHash set FSetting while they write Text, so Change
 * skips those writes. Each accepted value goes to the value-changed handler and to FLink.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
namespace RtFloatEdit {
[Borland.Delphi.TUnitNameAttribute("RtFloatEdit")]
public partial class TRtCustomDoubleEdit : Borland.Vcl.TCustomEdit {
  /// <summary>
  /// The range applies only when FMaxValue &gt; FMinValue, so the constructor's 0 and 0 leave the
  /// value unbounded.
  /// </summary>
  internal double FMinValue ;
  internal double FMaxValue ;
  internal double FValue ;
  /// <summary>
  /// Caret position and selection length are saved in CMExit and put back in CMEnter.
  /// </summary>
  internal int FLastCursorPos ;
  internal int FLastSelLength ;
  /// <summary>
  /// A value below zero selects FloatToStr in DoubleStr. SetDigits clamps to 0..18, so -1 comes
  /// only from the constructor.
  /// </summary>
  internal int FDigits ;
  internal bool FSetting ;
  /// <summary>
  /// Set when SetValue changes the value while the control has no focus, so the next entry selects
  /// all the text.
  /// </summary>
  internal bool FNeedSelectAll ;
  internal bool FAsDateTime ;
  internal bool FAsTimeSpan ;
  internal bool FDoHashes ;
  /// <summary>
  /// The last text that parsed and passed the range. CMEnter puts it back, so a shortened or hashed
  /// display is never what the user edits.
  /// </summary>
  internal string FLastValid ;
  internal string FFormat ;
  internal Borland.Vcl.TNotifyEvent mValueChanged ;
  /// <summary>
  /// Created on first use to measure text width against WinWidth, and freed in Destroy.
  /// </summary>
  internal Borland.Vcl.TCanvas FCanvas ;
  internal RtPropertyLink.TRtPropertyLinks FLink ;
  /// <summary>
  /// A non-empty FFormat goes to FormatFloat. Otherwise a negative FDigits gives FloatToStr, and
  /// any other value gives fixed-point with FDigits decimals at precision 18, e.g. FDigits 2 and
  /// 3.14159 give 3.14.
  /// </summary>
  internal string DoubleStr(double Value) {
    string Result;
    if(Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FFormat,"") == 0)
    {
      if(FDigits < 0)
      {
        Result = Borland.Vcl.Units.SysUtils.FloatToStr(Value);
      }
      else
      {
        Result = Borland.Vcl.Units.SysUtils.FloatToStrF(Value,TFloatFormat.ffFixed,18,FDigits);
      }
    }
    else
    {
      Result = Borland.Vcl.Units.SysUtils.FormatFloat(FFormat,Value);
    }
    return Result;
  }

  /// <summary>
  /// Parses Text in the current mode and clamps the result through Check. It rewrites Text, beeps
  /// and fires the handler only when the result differs from FValue. Example: range 0..10 and
  /// FValue 4; Change rejected a typed 15, so 15 clamps to 10, Text becomes 10 and the control
  /// beeps. A parse error is swallowed and leaves everything as it was.
  /// </summary>
  internal void ValidateText() {
    double NewVal;
    if(FAsDateTime)
    {
      try
      {
        NewVal = Borland.Vcl.Units.SysUtils.StrToDateTime(Text);
        NewVal = Check(NewVal);
        if(NewVal != FValue)
        {
          Text = Borland.Vcl.Units.SysUtils.DateTimeToStr(NewVal);
          FLastValid = Text;
          FValue = NewVal;
          Borland.Vcl.Units.SysUtils.Beep();
          if(mValueChanged != null)
          {
            mValueChanged(this);
          }
        }
      }
      catch(Exception)
      {
      }
    }
    else
     if(FAsTimeSpan)
    {
      try
      {
        NewVal = RtDateTime.Units.RtDateTime.DoubleFomTimeSpanStr(Text);
        NewVal = Check(NewVal);
        if(NewVal != FValue)
        {
          Text = RtDateTime.Units.RtDateTime.DoubleToTimeSpanStr(NewVal);
          FLastValid = Text;
          FValue = NewVal;
          Borland.Vcl.Units.SysUtils.Beep();
          if(mValueChanged != null)
          {
            mValueChanged(this);
          }
        }
      }
      catch(Exception)
      {
      }
    }
    else
    {
      try
      {
        NewVal = Borland.Vcl.Units.SysUtils.StrToFloat(Text);
        NewVal = Check(NewVal);
        if(NewVal != FValue)
        {
          Text = DoubleStr(NewVal);
          FLastValid = Text;
          FValue = NewVal;
          Borland.Vcl.Units.SysUtils.Beep();
          if(mValueChanged != null)
          {
            mValueChanged(this);
          }
        }
      }
      catch(Exception)
      {
      }
    }
  }

  /// <summary>
  /// Clamps to the range only when it is non-empty. Example: min 0, max 0 and value -5 stays -5. In
  /// date-time mode the value is also held between the fixed limits -693593 and 2958465.99998843.
  /// </summary>
  internal double Check(double Value) {
    double Result;
    Result = Value;
    if(FMaxValue > FMinValue)
    {
      if(Result < FMinValue)
      {
        Result = FMinValue;
      }
      else
       if(Result > FMaxValue)
      {
        Result = FMaxValue;
      }
    }
    if(FAsDateTime)
    {
      if(Result < (double) (-693593))
      {
        Result = -693593;
      }
      if(Result > (double) (double) +2.95846599998843E+6)
      {
        Result = (double) +2.95846599998843E+6;
      }
    }
    return Result;
  }

  /// <summary>
  /// Does nothing while Parent is null. The date-time and time-span modes only mask with hashes,
  /// and only when DoHashes is set.
  /// </summary>
  internal void DisplayOrHash() {
    if(Parent != null)
    {
      FSetting = true;
      if(FAsDateTime)
      {
        Text = Borland.Vcl.Units.SysUtils.DateTimeToStr(FValue);
        if(FDoHashes)
        {
          if(FCanvas == null)
          {
            FCanvas = new Borland.Vcl.TControlCanvas();
            ((TControlCanvas) FCanvas).Control = this;
          }
          FCanvas.Font = Font;
          if(FCanvas.TextWidth(Text) > WinWidth())
          {
            Text = "#############################################";
          }
        }
      }
      else
       if(FAsTimeSpan)
      {
        Text = RtDateTime.Units.RtDateTime.DoubleToTimeSpanStr(FValue);
        if(FDoHashes)
        {
          if(FCanvas == null)
          {
            FCanvas = new Borland.Vcl.TControlCanvas();
            ((TControlCanvas) FCanvas).Control = this;
          }
          FCanvas.Font = Font;
          if(FCanvas.TextWidth(Text) > WinWidth())
          {
            Text = "#############################################";
          }
        }
      }
      else
      {
        // Number mode always measures the text and shortens it even when DoHashes is off. Hashes
        // appear only when even 2 digits do not fit.
        Text = DoubleStr(FValue);
        if(FCanvas == null)
        {
          FCanvas = new Borland.Vcl.TControlCanvas();
          ((TControlCanvas) FCanvas).Control = this;
        }
        FCanvas.Font = Font;
        int W;
        int D;
        W = FCanvas.TextWidth(Text);
        // D starts at 19, so the first shortened attempt uses 18 digits. Example: if 18 digits are
        // too wide but 9 fit within WinWidth()+2, the loop stops at 9.
        D = 19;
        if(W > WinWidth() + 2)
        {
          while(D > 2 && W > WinWidth() + 2)
          {
            --D;
            Text = RtStringFunctions.Units.RtStringFunctions.RealToStrDigits(FValue,D);
            W = FCanvas.TextWidth(Text);
          }
          if(FDoHashes && W > WinWidth() + 2)
          {
            Text = "#############################################";
          }
        }
      }
      FSetting = false;
    }
  }

  /// <summary>
  /// Fires the handler and updates the link on every call, even when the clamped value equals the
  /// old one. When the control has no focus, the display is also refitted.
  /// </summary>
  internal void SetValue(double Value) {
    try
    {
      FValue = Check(Value);
      FSetting = true;
      if(FAsDateTime)
      {
        Text = Borland.Vcl.Units.SysUtils.DateTimeToStr(FValue);
      }
      else
       if(FAsTimeSpan)
      {
        Text = RtDateTime.Units.RtDateTime.DoubleToTimeSpanStr(FValue);
      }
      else
      {
        Text = DoubleStr(FValue);
      }
      FLastValid = Text;
      if(!Focused())
      {
        DisplayOrHash();
        FNeedSelectAll = true;
      }
      FSetting = false;
      if(mValueChanged != null)
      {
        mValueChanged(this);
      }
      FLink.SetLink(FValue);
    }
    catch(Exception)
    {
      // Any exception leaves FValue as clamped and shows the string obtained for RtLocalize:sErr.
      Text = Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sErr");
    }
  }

  internal void SetMinValue(double Value) {
    if(Value != FMinValue)
    {
      FMinValue = Value;
      CheckDateTimeMinMax();
      // Runs the current value through SetValue again, so it is clamped to the new bound and
      // listeners are told.
      SetValue(FValue);
    }
  }

  internal void SetMaxValue(double Value) {
    if(Value != FMaxValue)
    {
      FMaxValue = Value;
      CheckDateTimeMinMax();
      SetValue(FValue);
    }
  }

  /// <summary>
  /// Date-time mode only. Keeps both bounds inside the same fixed limits that Check applies to the
  /// value.
  /// </summary>
  internal void CheckDateTimeMinMax() {
    if(FAsDateTime)
    {
      if(FMinValue < (double) (-693593))
      {
        FMinValue = -693593;
      }
      if(FMinValue > (double) (double) +2.95846599998843E+6)
      {
        FMinValue = (double) +2.95846599998843E+6;
      }
      if(FMaxValue < (double) (-693593))
      {
        FMaxValue = -693593;
      }
      if(FMaxValue > (double) (double) +2.95846599998843E+6)
      {
        FMaxValue = (double) +2.95846599998843E+6;
      }
    }
  }

  internal void SetAsDateTime(bool Value) {
    if(Value != FAsDateTime)
    {
      FAsDateTime = Value;
      if(FAsDateTime)
      {
        // Turning date-time on turns time span off. Turning it off leaves AsTimeSpan as it is, so
        // the control falls back to number mode.
        FAsTimeSpan = false;
      }
      if(FAsDateTime)
      {
        CheckDateTimeMinMax();
      }
      SetValue(FValue);
      if(!Focused())
      {
        DisplayOrHash();
      }
    }
  }

  internal void SetAsTimeSpan(bool Value) {
    if(Value != FAsTimeSpan)
    {
      FAsTimeSpan = Value;
      if(FAsTimeSpan)
      {
        FAsDateTime = false;
      }
      SetValue(FValue);
      if(!Focused())
      {
        DisplayOrHash();
      }
    }
  }

  internal void SetDoHashes(bool Value) {
    if(FDoHashes != Value)
    {
      FDoHashes = Value;
      if(!Focused())
      {
        DisplayOrHash();
      }
    }
  }

  internal void SetFormat(string Value) {
    if(Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value,FFormat) != 0)
    {
      FFormat = Value;
      if(!Focused())
      {
        DisplayOrHash();
      }
    }
  }

  /// <summary>
  /// The comparison runs before clamping, e.g. 25 is stored as 18, the same precision limit used in
  /// DoubleStr.
  /// </summary>
  internal void SetDigits(int Value) {
    if(Value != FDigits)
    {
      FDigits = Value;
      if(FDigits < 0)
      {
        FDigits = 0;
      }
      if(FDigits > 18)
      {
        FDigits = 18;
      }
      if(!Focused())
      {
        DisplayOrHash();
      }
    }
  }

  [Borland.Delphi.MessageMethodAttribute(45082)]
  public virtual void CMEnter(ref Borland.Vcl.TWMNoParams Msg) {
    // Replaces any shortened or hashed display with the full last valid text before editing
    // starts.
    Text = FLastValid;
    if(FLastCursorPos > 0)
    {
      SelStart = FLastCursorPos;
    }
    if(FLastSelLength > 0)
    {
      SelLength = FLastSelLength;
    }
    // Select-all runs after the saved selection is restored, so it wins when the value changed
    // while the control had no focus.
    if(FNeedSelectAll)
    {
      SelectAll();
      FNeedSelectAll = false;
    }
    base.CMEnter(ref Msg);
  }

  [Borland.Delphi.MessageMethodAttribute(45083)]
  public virtual void CMExit(ref Borland.Vcl.TWMNoParams Msg) {
    // The selection is saved before ValidateText and DisplayOrHash rewrite Text.
    FLastCursorPos = SelStart;
    FLastSelLength = SelLength;
    ValidateText();
    DisplayOrHash();
    // Scrolls back to the start so the beginning of the fitted text is visible.
    SelStart = 0;
    base.CMExit(ref Msg);
  }

  /// <summary>
  /// Client width minus 5; number mode in DisplayOrHash allows 2 pixels more.
  /// </summary>
  internal virtual int WinWidth() {
    int Result;
    Result = ClientWidth - 5;
    return Result;
  }

  /// <summary>
  /// Ignores empty text and writes made under FSetting. Text is accepted as typed, without
  /// reformatting. Example: with range 1..100, typing 0 is rejected, while 5 and then 50 are both
  /// accepted.
  /// </summary>
  protected internal override void Change() {
    if(!FSetting &&
    Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Text,"") != 0)
    {
      try
      {
        double NewVal;
        if(FAsDateTime)
        {
          NewVal = Borland.Vcl.Units.SysUtils.StrToDateTime(Text);
        }
        else
         if(FAsTimeSpan)
        {
          NewVal = RtDateTime.Units.RtDateTime.DoubleFomTimeSpanStr(Text);
        }
        else
        {
          NewVal = Borland.Vcl.Units.SysUtils.StrToFloat(Text);
        }
        // Out-of-range text leaves FValue and FLastValid unchanged; ValidateText clamps it on
        // exit.
        if(FMaxValue <= FMinValue || NewVal >= FMinValue && NewVal <= FMaxValue)
        {
          FLastValid = Text;
          FValue = NewVal;
          if(mValueChanged != null)
          {
            mValueChanged(this);
          }
          FLink.SetLink(FValue);
        }
      }
      catch(Exception)
      {
      }
    }
  }

  protected internal override void Resize() {
    base.Resize();
    if(Parent != null &&
    !Focused())
    {
      DisplayOrHash();
    }
  }

  protected internal override void Loaded() {
    base.Loaded();
    // After loading, the link is marked modified and then checked.
    FLink.Modified();
    FLink.CheckLink();
  }

  protected internal double Value {
    get {
      double Result;
      Result = FValue;
      return Result;
    }
    set {
      SetValue(value);
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal Borland.Vcl.TNotifyEvent get_OnValueChanged() {
    Borland.Vcl.TNotifyEvent Result;
    Result = mValueChanged;
    return Result;
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal void set_OnValueChanged(Borland.Vcl.TNotifyEvent Value) {
    mValueChanged = Value;
  }

  /// <summary>
  /// Only one handler is kept: add replaces it, and remove clears it only when the same handler is
  /// stored.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  protected internal event Borland.Vcl.TNotifyEvent OnValueChanged {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { set_OnValueChanged(value); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { if(get_OnValueChanged() == value) set_OnValueChanged(null); }
  }
  protected internal bool AsDateTime {
    get {
      bool Result;
      Result = FAsDateTime;
      return Result;
    }
    set {
      SetAsDateTime(value);
    }
  }

  protected internal bool AsTimeSpan {
    get {
      bool Result;
      Result = FAsTimeSpan;
      return Result;
    }
    set {
      SetAsTimeSpan(value);
    }
  }

  protected internal bool DoHashes {
    get {
      bool Result;
      Result = FDoHashes;
      return Result;
    }
    set {
      SetDoHashes(value);
    }
  }

  protected internal string Format {
    get {
      string Result;
      Result = FFormat;
      return Result;
    }
    set {
      SetFormat(value);
    }
  }

  protected internal int DecimalPlaces {
    get {
      int Result;
      Result = FDigits;
      return Result;
    }
    set {
      SetDigits(value);
    }
  }

  protected internal double MinValue {
    get {
      double Result;
      Result = FMinValue;
      return Result;
    }
    set {
      SetMinValue(value);
    }
  }

  protected internal double MaxValue {
    get {
      double Result;
      Result = FMaxValue;
      return Result;
    }
    set {
      SetMaxValue(value);
    }
  }
  public TRtCustomDoubleEdit(System.ComponentModel.Component AOwner) : base(AOwner) {
    // Change and SetValue both call FLink, so it is created first.
    FLink = new RtPropertyLink.TRtPropertyLinks(this,"Value");
    Text = "0";
    FLastValid = "0";
    FMinValue = 0;
    FMaxValue = 0;
    FLastCursorPos = 0;
    FDigits = -1;
    FDoHashes = true;
  }

  public override void Destroy() {
    // Disposed_ makes repeated calls do nothing.
    if(!Disposed_)
    {
      {
        object __o = FCanvas;
        Borland.Vcl.Units.SysUtils.FreeAndNil(ref __o);
        FCanvas = (Borland.Vcl.TCanvas) __o;
      }
      FLink.Free();
      base.Destroy();
      Disposed_ = true;
    }
  }
  [System.ComponentModel.Browsable(false)]
  public RtPropertyLink.TRtPropertyLinks PropertyLinks {
    get {
      RtPropertyLink.TRtPropertyLinks Result;
      Result = FLink;
      return Result;
    }
    set {
      if (value != null) FLink.Items = value.Items;
    }
  }
  static TRtCustomDoubleEdit() {
    // Forces the class constructor of RtFloatEdit.Units.RtFloatEdit to run before this class is
    // used.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtFloatEdit.Units.RtFloatEdit).TypeHandle);
  }
}
}
