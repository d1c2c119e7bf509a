/*
 * Integer-only text box that keeps a clamped integer in FValue and mirrors it to its text, to an
 * OnValueChanged handler and to the property links held in FLink. WMCHAR filters keystrokes,
 * Change parses each text edit and accepts it only when it lies within the bounds, and on leaving
 * the box ValidateText clamps whatever was typed. Programmatic writes go through SetValue, which
 * clamps with Check and then redraws through DisplayOrHash. When the box is unfocused and the
 * digits are wider than the client area, DisplayOrHash shows a row of hash characters, and CMEnter
 * restores the digits from FLastValid. The FSetting flag marks text the control writes itself, so
 * Change ignores it.
 */
namespace RtIntegerEdit
{
	using Borland.Delphi;
	using System;
	using System.Drawing;
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using RtLocalize.Units;
	using RtPropertyLink;
	/// <summary>
	/// TRtIntegerEdit = class(TCustomEdit)
	/// private
	///   mValueChanged: TNotifyEvent;
	/// public
	///   function get_OnValueChanged(): TNotifyEvent;
	///   procedure set_OnValueChanged(Value: TNotifyEvent);
	///   function get_Anchors(): TAnchors;
	///   procedure set_Anchors(Value: TAnchors);
	///   function get_Color(): TColor;
	///   function get_Ctl3D(): Boolean;
	///   function get_Enabled(): Boolean;
	///   function get_Font(): TFont;
	///   function get_ShowHint(): Boolean;
	///   function get_Visible(): Boolean;
	///   function get_OnClick(): TNotifyEvent;
	///   procedure set_OnClick(Value: TNotifyEvent);
	///   function get_OnDblClick(): TNotifyEvent;
	///   procedure set_OnDblClick(Value: TNotifyEvent);
	///   function get_OnDragDrop(): TDragDropEvent;
	///   procedure set_OnDragDrop(Value: TDragDropEvent);
	///   function get_OnDragOver(): TDragOverEvent;
	///   procedure set_OnDragOver(Value: TDragOverEvent);
	///   function get_OnEndDrag(): TEndDragEvent;
	///   procedure set_OnEndDrag(Value: TEndDragEvent);
	///   function get_OnEnter(): TNotifyEvent;
	///   procedure set_OnEnter(Value: TNotifyEvent);
	///   function get_OnExit(): TNotifyEvent;
	///   procedure set_OnExit(Value: TNotifyEvent);
	///   function get_OnKeyDown(): TKeyEvent;
	///   procedure set_OnKeyDown(Value: TKeyEvent);
	///   function get_OnKeyPress(): TKeyPressEvent;
	///   procedure set_OnKeyPress(Value: TKeyPressEvent);
	///   function get_OnKeyUp(): TKeyEvent;
	///   procedure set_OnKeyUp(Value: TKeyEvent);
	///   function get_OnMouseDown(): TMouseEvent;
	///   procedure set_OnMouseDown(Value: TMouseEvent);
	///   function get_OnMouseMove(): TMouseMoveEvent;
	///   procedure set_OnMouseMove(Value: TMouseMoveEvent);
	///   function get_OnMouseUp(): TMouseEvent;
	///   procedure set_OnMouseUp(Value: TMouseEvent);
	///   function get_OnStartDrag(): TStartDragEvent;
	///   procedure set_OnStartDrag(Value: TStartDragEvent);
	/// strict protected
	///   procedure Change; override;
	///   procedure Loaded; override;
	///   procedure Resize; override;
	/// public
	///   constructor Create(AOwner: TComponent); override;
	///   destructor Destroy; override;
	/// private
	///   FMinValue: Integer;
	///   FMaxValue: Integer;
	///   FValue: Integer;
	///   FLastCursorPos: Integer;
	///   FLastSelLength: Integer;
	///   FSetting: Boolean;
	///   FNeedSelectAll: Boolean;
	///   FLastValid: string;
	///   FCanvas: TCanvas;
	///   function WinWidth(): Integer; virtual;
	///   procedure ValidateText();
	///   function Check(Value: Integer): Integer;
	///   procedure DisplayOrHash();
	///   procedure SetValue(Value: Integer);
	///   procedure SetMinValue(Value: Integer);
	///   procedure SetMaxValue(Value: Integer);
	/// public
	///   procedure CMEnter(var Msg: TWMNoParams); override;
	///   procedure CMExit(var Msg: TWMNoParams); override;
	///   procedure WMCHAR(var Msg: TWMKey); override;
	///  published
	///    property Align: TAlign read get_Align write set_Align stored False default 0;
	///    property Anchors: TAnchors read get_Anchors write set_Anchors;
	///    property AutoSelect: Boolean read get_AutoSelect write set_AutoSelect stored False default True;
	///    property AutoSize: Boolean read get_AutoSize write set_AutoSize stored False default True;
	///    property BorderStyle: TBorderStyle read get_BorderStyle write set_BorderStyle default bsSingle;
	///    property Color: TColor read get_Color write set_Color;
	///    property Ctl3D: Boolean read get_Ctl3D write set_Ctl3D;
	///    property DragCursor: TCursor read get_DragCursor write set_DragCursor stored False default crDrag;
	///    property DragMode: TDragMode read get_DragMode write set_DragMode stored False default dmManual;
	///    property Enabled: Boolean read get_Enabled write set_Enabled;
	///    property Font: TFont read get_Font write set_Font;
	///    property HideSelection: Boolean read get_HideSelection write set_HideSelection stored False default True;
	///    property MaxLength: Integer read get_MaxLength write set_MaxLength stored False default 0;
	///    property MinValue: Integer read FMinValue write SetMinValue;
	///    property MaxValue: Integer read FMaxValue write SetMaxValue;
	///    property ParentColor: Boolean read get_ParentColor write set_ParentColor stored False default False;
	///    property ParentCtl3D: Boolean read get_ParentCtl3D write set_ParentCtl3D stored False default True;
	///    property ParentFont: Boolean read get_ParentFont write set_ParentFont stored False default True;
	///    property ParentShowHint: Boolean read get_ParentShowHint write set_ParentShowHint stored False default True;
	///    property PropertyLinks: TRtPropertyLinks read FLink write FLink;
	///    property PopupMenu: TPopupMenu read get_PopupMenu write set_PopupMenu;
	///    property ReadOnly: Boolean read get_ReadOnly write set_ReadOnly stored False default False;
	///    property ShowHint: Boolean read get_ShowHint write set_ShowHint;
	///    property TabOrder: TTabOrder read get_TabOrder write set_TabOrder stored False default -1;
	///    property TabStop: Boolean read get_TabStop write set_TabStop stored False default True;
	///    property Value: Integer read FValue write SetValue;
	///    property Visible: Boolean read get_Visible write set_Visible;
	///    property OnValueChanged: TNotifyEvent read get_OnValueChanged write set_OnValueChanged;
	///    property OnClick: TNotifyEvent read get_OnClick write set_OnClick;
	///    property OnDblClick: TNotifyEvent read get_OnDblClick write set_OnDblClick;
	///    property OnDragDrop: TDragDropEvent read get_OnDragDrop write set_OnDragDrop;
	///    property OnDragOver: TDragOverEvent read get_OnDragOver write set_OnDragOver;
	///    property OnEndDrag: TEndDragEvent read get_OnEndDrag write set_OnEndDrag;
	///    property OnEnter: TNotifyEvent read get_OnEnter write set_OnEnter;
	///    property OnExit: TNotifyEvent read get_OnExit write set_OnExit;
	///    property OnKeyDown: TKeyEvent read get_OnKeyDown write set_OnKeyDown;
	///    property OnKeyPress: TKeyPressEvent read get_OnKeyPress write set_OnKeyPress;
	///    property OnKeyUp: TKeyEvent read get_OnKeyUp write set_OnKeyUp;
	///    property OnMouseDown: TMouseEvent read get_OnMouseDown write set_OnMouseDown;
	///    property OnMouseMove: TMouseMoveEvent read get_OnMouseMove write set_OnMouseMove;
	///    property OnMouseUp: TMouseEvent read get_OnMouseUp write set_OnMouseUp;
	///    property OnStartDrag: TStartDragEvent read get_OnStartDrag write set_OnStartDrag;
	/// end;
	/// </summary>
	[TUnitName("RtIntegerEdit")]
	public partial class TRtIntegerEdit: TCustomEdit
	{
		/// <summary>
		/// Lower bound. Bounds apply only while FMaxValue is strictly greater than this, so the
		/// default pair 0 and 0 means no limit at all.
		/// </summary>
		internal int FMinValue;
		/// <summary>
		/// Upper bound. Setting it at or below FMinValue switches clamping off rather than raising
		/// an error.
		/// </summary>
		internal int FMaxValue;
		/// <summary>
		/// The current accepted value returned by Value. It is written only after parsing and
		/// either clamping or a range check.
		/// </summary>
		internal int FValue;
		/// <summary>
		/// Caret position saved on exit and before each accepted keystroke. CMEnter restores it
		/// only when it is greater than zero.
		/// </summary>
		internal int FLastCursorPos;
		/// <summary>
		/// Selection length saved on exit and restored on the next enter when it is greater than
		/// zero.
		/// </summary>
		internal int FLastSelLength;
		/// <summary>
		/// True while the control writes its own Text, so that Change does not parse that text back
		/// and fire notifications again.
		/// </summary>
		internal Boolean FSetting;
		/// <summary>
		/// Set when SetValue runs while the box is focused. The next CMEnter selects all the text
		/// and clears the flag.
		/// </summary>
		internal Boolean FNeedSelectAll;
		/// <summary>
		/// Text of the last accepted value. CMEnter puts it back, which replaces any hash filler
		/// shown while unfocused.
		/// </summary>
		internal string FLastValid;
		/// <summary>
		/// The single handler behind OnValueChanged; null means no handler is called.
		/// </summary>
		internal TNotifyEvent mValueChanged;
		/// <summary>
		/// Measuring canvas that DisplayOrHash creates on first need and Destroy frees.
		/// </summary>
		internal TCanvas FCanvas;
		internal TRtPropertyLinks FLink;

		///
		/// <summary>
		/// begin
		///   result: Integer := ClientWidth;
		/// end;
		/// </summary>
		/// <returns>
		/// Integer
		/// </returns>
		internal virtual int WinWidth()
		{
			
			// Width available for the digits. It is virtual, so a descendant can report less room,
			// which makes the hash filler appear sooner.
			int Result = ClientWidth;
			return Result;
		} /* TRtIntegerEdit.WinWidth */

		///
		/// <summary>
		/// var Val: Integer;
		/// begin
		///   try
		///     Val := StrToInt(Text);
		///     Val := Check(Val);
		///     if Val <> FValue then
		///     begin
		///       FValue := Val;
		///       FLastValid := IntToStr(Val);
		///       Text := FLastValid;
		///       Beep();
		///       if Assigned(mValueChanged) then
		///         mValueChanged(self);
		///     end;
		///   except
		///   end;
		/// end;
		/// </summary>
		internal void ValidateText()
		{
			
			// Any parse failure, such as empty text, a lone minus sign or digits beyond the
			// integer range, is swallowed and leaves FValue and the text as they were.
			try
			{
				int Val = SysUtils.StrToInt(Text);
				Val = Check(Val);
				// Change already stores in-range values, so this branch mainly runs for typed text
				// that was out of range. For example, with bounds 1..10 and 15 typed, Val becomes
				// 10, which differs from the stored value.
				if (Val != FValue)
				{
					FValue = Val;
					FLastValid = SysUtils.IntToStr(Val);
					// Writing the clamped digits back makes the shown text agree with FValue and
					// FLastValid.
					FSetting = true;
					Text = FLastValid;
					FSetting = false;
					// The beep marks that the typed number was replaced by a different one.
					SysUtils.Beep();
					if (mValueChanged != null)
						mValueChanged(this);
					FLink.SetLink(FValue);
				}
			}
			catch (Exception)
			{
			}
		} /* TRtIntegerEdit.ValidateText */

		///
		/// <summary>
		/// begin
		///   result: Integer := Value;
		///   if FMaxValue > FMinValue then
		///   begin
		///     if Value < FMinValue then
		///       result := FMinValue
		///     else if Value > FMaxValue then
		///       result := FMaxValue;
		///   end;
		/// end;
		/// </summary>
		/// <param name="Value">
		/// {in} Integer
		/// </param>
		/// <returns>
		/// Integer
		/// </returns>
		internal int Check(int Value)
		{
			
			// Without active bounds the input passes through unchanged, negative numbers included.
			int Result = Value;
			// Bounds count only when Max is above Min. Min 5 with Max 5 leaves every value
			// untouched, while Min 1 with Max 10 turns 15 into 10 and -3 into 1.
			if (FMaxValue > FMinValue)
			{
				if (Value < FMinValue)
					Result = FMinValue;
				else
					if (Value > FMaxValue)
				Result = FMaxValue;
			}
			return Result;
		} /* TRtIntegerEdit.Check */

		///
		/// <summary>
		/// begin
		///   if Parent <> nil then
		///   begin
		///     FSetting := true;
		///     Text := IntToStr(FValue);
		///     if not Focused then
		///     begin
		///       if FCanvas = nil then
		///       begin
		///         FCanvas := TControlCanvas.Create();
		///         (FCanvas as TControlCanvas).Control := self;
		///       end;
		///       FCanvas.Font := Font;
		///       if FCanvas.TextWidth(Text) > WinWidth() then
		///         Text := '#############################################';
		///     end;
		///     FSetting := false;
		///   end;
		/// end;
		/// </summary>
		internal void DisplayOrHash()
		{
			
			// Without a parent there is no window to show or measure text in, so the call does
			// nothing.
			if (Parent != null)
			{
				// Marks the following Text writes as the control's own so that Change skips them.
				FSetting = true;
				Text = SysUtils.IntToStr(FValue);
				// Only an unfocused box may show the filler; while the user is editing, the real
				// digits stay visible.
				if (!Focused())
				{
					// The canvas is created once and bound to this control, so its text metrics
					// match the control's window.
					if (FCanvas == null)
					{
						FCanvas = new TControlCanvas();
						(FCanvas as TControlCanvas).Control = this;
					}
					// Copying the current font before each measurement keeps the widths correct
					// after a font change.
					FCanvas.Font = Font;
					// With WinWidth at 40 pixels and digits measuring 52, the text becomes the
					// hash filler while FValue and FLastValid keep the number.
					if (FCanvas.TextWidth(Text) > WinWidth())
						Text = "#############################################";
				}
				FSetting = false;
			}
		} /* TRtIntegerEdit.DisplayOrHash */

		///
		/// <summary>
		/// begin
		///   try
		///     FValue := Check(Value);
		///     FSetting := true;
		///     Text := IntToStr(FValue);
		///     FLastValid := Text;
		///     DisplayOrHash();
		///     if Focused then
		///       FNeedSelectAll := true;
		///     FSetting := false;
		///     if Assigned(mValueChanged) then
		///       mValueChanged(self);
		///     FLink.SetLink(FValue);
		///   except
		///     Text := sErr;
		///   end;
		/// end;
		/// </summary>
		/// <param name="Value">
		/// {in} Integer
		/// </param>
		internal void SetValue(int Value)
		{
			
			// An exception anywhere below, including one from the handler or the link, ends with
			// the localized error text being shown instead.
			try
			{
				// Clamping comes first so the stored value always respects the active bounds.
				FValue = Check(Value);
				FSetting = true;
				Text = SysUtils.IntToStr(FValue);
				// FLastValid is set before DisplayOrHash may replace Text with the filler, so it
				// holds the digits and not the hashes.
				FLastValid = Text;
				DisplayOrHash();
				// When the box is focused, FNeedSelectAll makes the next enter select all of the
				// new text.
				if (Focused())
					FNeedSelectAll = true;
				FSetting = false;
				// The handler and the link are informed on every call, even when the clamped value
				// equals the old one. SetMinValue and SetMaxValue also reach this point.
				if (mValueChanged != null)
					mValueChanged(this);
				// Pushes the value to the properties that the links target.
				FLink.SetLink(FValue);
			}
			catch (Exception)
			{
				Text = Borland.Delphi.Units.System.GetResString(typeof (global::RtLocalize.Units.RtLocalize), "RtLocalize:sErr");
			}
		} /* TRtIntegerEdit.SetValue */

		///
		/// <summary>
		/// begin
		///   if Value <> FMinValue then
		///   begin
		///     FMinValue := Value;
		///     SetValue(FValue);
		///   end;
		/// end;
		/// </summary>
		/// <param name="Value">
		/// {in} Integer
		/// </param>
		internal void SetMinValue(int Value)
		{
			
			// A bound equal to the current one is ignored, so no redisplay or notification occurs.
			if (Value != FMinValue)
			{
				FMinValue = Value;
				// Reapplies the current value so it is clamped against the new bounds. Order
				// matters: with value 2 and bounds 0..0, setting MinValue 5 leaves the bounds
				// inactive and 2 stays; setting MaxValue 10 then activates 5..10, and SetValue
				// turns 2 into 5.
				SetValue(FValue);
			}
		} /* TRtIntegerEdit.SetMinValue */

		///
		/// <summary>
		/// begin
		///   if Value <> FMaxValue then
		///   begin
		///     FMaxValue := Value;
		///     SetValue(FValue);
		///   end;
		/// end;
		/// </summary>
		/// <param name="Value">
		/// {in} Integer
		/// </param>
		internal void SetMaxValue(int Value)
		{
			
			if (Value != FMaxValue)
			{
				FMaxValue = Value;
				// Reclamps the same way as SetMinValue. Lowering MaxValue to or below MinValue
				// turns the bounds off instead of clamping.
				SetValue(FValue);
			}
		} /* TRtIntegerEdit.SetMaxValue */

		/// <summary>
		/// begin
		///   Text := FLastValid;
		///   if FLastCursorPos > 0 then
		///     SelStart := FLastCursorPos;
		///   if FLastSelLength > 0 then
		///     SelLength := FLastSelLength;
		///   if FNeedSelectAll then
		///   begin
		///     SelectAll;
		///     FNeedSelectAll := false;
		///   end;
		///   inherited;
		/// end;
		/// </summary>
		/// <param name="Msg">
		/// {in out} TWMNoParams
		/// </param>
		[MessageMethod((int) 45082)]
		public virtual void CMEnter(ref TWMNoParams Msg)
		{
			
			// Puts back the last accepted digits, replacing the filler or any rejected
			// out-of-range text.
			Text = FLastValid;
			// Zero puts the caret at the start, so only positive saved positions are restored.
			if (FLastCursorPos > 0)
				SelStart = FLastCursorPos;
			if (FLastSelLength > 0)
				SelLength = FLastSelLength;
			// SelectAll runs after the caret and selection are restored, so it overrides them when
			// SetValue changed the value during focus.
			if (FNeedSelectAll)
			{
				SelectAll();
				FNeedSelectAll = false;
			}
			// The base handler runs last, after the text and the selection are in place.
			base.CMEnter(ref Msg);
		} /* TRtIntegerEdit.CMEnter */

		/// <summary>
		/// begin
		///   FLastCursorPos := SelStart;
		///   FLastSelLength := SelLength;
		///   ValidateText();
		///   DisplayOrHash();
		///   SelStart := 0;
		///   inherited;
		/// end;
		/// </summary>
		/// <param name="Msg">
		/// {in out} TWMNoParams
		/// </param>
		[MessageMethod((int) 45083)]
		public virtual void CMExit(ref TWMNoParams Msg)
		{
			
			// Caret and selection are captured before ValidateText may rewrite the text.
			FLastCursorPos = SelStart;
			FLastSelLength = SelLength;
			// Clamps typed out-of-range text into the bounds and notifies the handler if the value
			// changed.
			ValidateText();
			// Redisplays the value, which may now show the filler if the digits are too wide.
			DisplayOrHash();
			// Moves the caret to the start so the leading digits are visible.
			SelStart = 0;
			base.CMExit(ref Msg);
		} /* TRtIntegerEdit.CMExit */

		///
		/// <summary>
		/// var Key: Char;
		/// begin
		///   Key := Chr(Msg.CharCode);
		///   if not CharInSet(Key, [#48 .. #57, '-', #8, #3, #1, #24, #22, #26]) then
		///   begin
		///     if Key = #13 then
		///     begin
		///       ValidateText();
		///       if Assigned(OnDblClick) then
		///         OnDblClick(self);
		///     end;
		///     Msg.Result := 0;
		///     Beep();
		///   end
		///   else
		///   begin
		///     FLastCursorPos := SelStart;
		///     inherited;
		///   end
		/// end;
		/// </summary>
		/// <param name="Msg">
		/// {in out} TWMKey
		/// </param>
		[MessageMethod((int) 258)]
		public virtual void WMCHAR(ref TWMKey Msg)
		{
			
			// Only digits, the minus sign, backspace and a few control characters pass on. The
			// minus sign is accepted at any position, so text such as 1-2 is accepted here and
			// later rejected when Change fails to parse it.
			char Key = (char)Msg.CharCode;
			if ((Key < (char)48 || Key > (char)57) && "-\b\u0003\u0001\u0018\u0016\u001a".IndexOf(Key) < 0)
			{
				// A carriage return commits the text through ValidateText and then calls the
				// OnDblClick handler, so that handler also acts on this key.
				if (Key == (char)13)
				{
					ValidateText();
					if (get_OnDblClick() != null)
						get_OnDblClick()(this);
				}
				// Setting Result to 0 and skipping the base handler drops the character. Every
				// rejected key beeps, the carriage return included.
				Msg.Result = 0;
				SysUtils.Beep();
			}
			else
			{
				// Remembers the caret position before the base handler inserts the character.
				FLastCursorPos = SelStart;
				base.WMChar(ref Msg);
			}
		} /* TRtIntegerEdit.WMCHAR */

		/// <summary>
		/// var Val: Integer;
		/// begin
		///   if not FSetting then
		///   begin
		///     try
		///       Val := StrToInt(Text);
		///       if (FMaxValue <= FMinValue) or
		///         ((Val >= FMinValue) and (Val <= FMaxValue)) then
		///       begin
		///         FLastValid := Text;
		///         FValue := Val;
		///         if Assigned(mValueChanged) then
		///           mValueChanged(self);
		///         FLink.SetLink(FValue);
		///       end;
		///     except
		///     end;
		///   end;
		/// end;
		/// </summary>
		protected internal override void Change()
		{
			
			// Text written by SetValue or DisplayOrHash is skipped here because they set FSetting
			// first.
			if (!FSetting)
			{
				try
				{
					// Partial input such as an empty box or a lone minus sign throws and is
					// ignored, so FValue keeps its last accepted value.
					int Val = SysUtils.StrToInt(Text);
					// With active bounds 1..10, typing 1 then 5 accepts 1, rejects 15 and leaves
					// FValue at 1 until exit clamps the text.
					if (FMaxValue <= FMinValue || Val >= FMinValue && Val <= FMaxValue)
					{
						// Stores the text as typed, for example 007, rather than reformatted
						// digits.
						FLastValid = Text;
						FValue = Val;
						if (mValueChanged != null)
							mValueChanged(this);
						FLink.SetLink(FValue);
					}
				}
				catch (Exception)
				{
				}
			}
		} /* TRtIntegerEdit.Change */

		/// <summary>
		/// begin
		///   inherited;
		///   if Parent <> nil then
		///     DisplayOrHash();
		/// end;
		/// </summary>
		protected internal override void Resize()
		{
			
			// A resize changes WinWidth, so the filler decision is made again after the base
			// resize.
			base.Resize();
			if (Parent != null)
				DisplayOrHash();
		} /* TRtIntegerEdit.Resize */

		/// <summary>
		/// begin
		///   inherited;
		///   FLink.Modified();
		///   FLink.CheckLink();
		/// end;
		/// </summary>
		protected internal override void Loaded()
		{
			
			// Once the streamed properties are loaded, the links are told of the change and asked
			// to check their targets.
			base.Loaded();
			FLink.Modified();
			FLink.CheckLink();
		} /* TRtIntegerEdit.Loaded */

		/// <summary>
		/// begin
		///   inherited;
		///   FLink := TRtPropertyLinks.Create(self, 'Value');
		///   Text := '0';
		///   FLastValid := '0';
		///   FMinValue := 0;
		///   FMaxValue := 0;
		///   FLastCursorPos := 0;
		/// end;
		/// </summary>
		/// <param name="AOwner">
		/// {in} TComponent
		/// </param>
		public TRtIntegerEdit(System.ComponentModel.Component AOwner): base(AOwner)
		{
			
			// The links are keyed to the name Value, the property this control publishes for its
			// number.
			FLink = new TRtPropertyLinks(this, "Value");
			// Text and FLastValid start as 0 to match the zero FValue, so the first enter has
			// digits to restore.
			Text = "0";
			FLastValid = "0";
			// Equal bounds mean no clamping until MaxValue is raised above MinValue.
			FMinValue = 0;
			FMaxValue = 0;
			FLastCursorPos = 0;
		} /* TRtIntegerEdit.Create */

		/// <summary>
		/// begin
		///   if not Disposed_ then
		///   begin
		///     FreeAndNil(FCanvas);
		///     FLink.Free();
		///     inherited;
		///     Disposed_ := true;
		///   end;
		/// end;
		/// </summary>
		public override void Destroy()
		{
			
			// Disposed_ lets Destroy be called more than once while resources are freed only the
			// first time.
			if (!Disposed_)
			{
				// FreeAndNil takes its argument by reference, so the canvas goes through a
				// temporary and the nil result is copied back.
				object tempRefParam0 = FCanvas;
				SysUtils.FreeAndNil(ref tempRefParam0);
				FCanvas = tempRefParam0 as TCanvas;
				FLink.Free();
				// The base is destroyed after the canvas and the links that this class owns.
				base.Destroy();
				Disposed_ = true;
			}
		} /* TRtIntegerEdit.Destroy */
		/// <summary>
		/// The properties below republish base members for the designer. Their DefaultValue
		/// attributes follow the declared defaults, with -1 standing for True.
		/// </summary>
		[System.ComponentModel.DefaultValue((short) 0)]
		[System.ComponentModel.Browsable(true)]
		public TAlign Align
		{
			get
			{
				
				TAlign Result = base.Align;
				return Result;
			}
			
			set
			{
				
				base.Align = value;
			}
		} /* TRtIntegerEdit.Align */

		/// <returns>
		/// TAnchors
		/// </returns>
		public TAnchors get_Anchors()
		{
			
			TAnchors Result = base.Anchors;
			return Result;
		} /* TRtIntegerEdit.get_Anchors */

		/// <param name="Value">
		/// {in} TAnchors
		/// </param>
		public void set_Anchors(TAnchors Value)
		{
			
			base.Anchors = Value;

		} /* TRtIntegerEdit.set_Anchors */

		/// <returns>
		/// bool
		/// </returns>
		public bool stored_Anchors()
		{
			
			// Stored checks defer to the base class, so the ancestor decides whether these
			// properties are streamed.
			bool Result = base.stored_Anchors();
			return Result;
		} /* TRtIntegerEdit.stored_Anchors */
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short) (-1))]
		public bool AutoSelect
		{
			get
			{
				
				bool Result = base.AutoSelect;
				return Result;
			}
			
			set
			{
				
				base.AutoSelect = value;
			}
		} /* TRtIntegerEdit.AutoSelect */
		[System.ComponentModel.DefaultValue((short) (-1))]
		[System.ComponentModel.Browsable(true)]
		public bool AutoSize
		{
			get
			{
				
				bool Result = base.AutoSize;
				return Result;
			}
			
			set
			{
				
				base.AutoSize = value;
			}
		} /* TRtIntegerEdit.AutoSize */
		[System.ComponentModel.DefaultValue((short) 1)]
		[System.ComponentModel.Browsable(true)]
		public TBorderStyle BorderStyle
		{
			get
			{
				
				TBorderStyle Result = base.BorderStyle;
				return Result;
			}
			
			set
			{
				
				base.BorderStyle = value;
			}
		} /* TRtIntegerEdit.BorderStyle */

		/// <returns>
		/// TColor
		/// </returns>
		public TColor get_Color()
		{
			
			TColor Result = base.Color;
			return Result;
		} /* TRtIntegerEdit.get_Color */

		/// <param name="Value">
		/// {in} TColor
		/// </param>
		public void set_Color(TColor Value)
		{
			
			base.Color = Value;
		} /* TRtIntegerEdit.set_Color */

		/// <returns>
		/// bool
		/// </returns>
		public bool stored_Color()
		{
			
			bool Result = base.stored_Color();
			return Result;
		} /* TRtIntegerEdit.stored_Color */

		/// <returns>
		/// bool
		/// </returns>
		public bool get_Ctl3D()
		{
			
			bool Result = base.Ctl3D;
			return Result;
		} /* TRtIntegerEdit.get_Ctl3D */

		/// <param name="Value">
		/// {in} bool
		/// </param>
		public void set_Ctl3D(bool Value)
		{
			
			base.Ctl3D = Value;
		} /* TRtIntegerEdit.set_Ctl3D */

		/// <returns>
		/// bool
		/// </returns>
		public bool stored_Ctl3D()
		{
			
			bool Result = base.stored_Ctl3D();
			return Result;
		} /* TRtIntegerEdit.stored_Ctl3D */
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short) (-12))]
		public TCursor DragCursor
		{
			get
			{
				
				TCursor Result = base.DragCursor;
				return Result;
			}
			
			set
			{
				
				base.DragCursor = value;
			}
		} /* TRtIntegerEdit.DragCursor */
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short) 0)]
		public TDragMode DragMode
		{
			get
			{
				
				TDragMode Result = base.DragMode;
				return Result;
			}
			
			set
			{
				
				base.DragMode = value;
			}
		} /* TRtIntegerEdit.DragMode */

		/// <returns>
		/// bool
		/// </returns>
		public bool get_Enabled()
		{
			
			bool Result = base.Enabled;
			return Result;
		} /* TRtIntegerEdit.get_Enabled */

		/// <param name="Value">
		/// {in} bool
		/// </param>
		public void set_Enabled(bool Value)
		{
			
			base.Enabled = Value;
		} /* TRtIntegerEdit.set_Enabled */

		/// <returns>
		/// bool
		/// </returns>
		public bool stored_Enabled()
		{
			
			bool Result = base.stored_Enabled();
			return Result;
		} /* TRtIntegerEdit.stored_Enabled */

		/// <returns>
		/// TFont
		/// </returns>
		public TFont get_Font()
		{
			
			TFont Result = base.Font;
			return Result;
		} /* TRtIntegerEdit.get_Font */

		/// <param name="Value">
		/// {in} TFont
		/// </param>
		public void set_Font(TFont Value)
		{
			
			base.Font = Value;
		} /* TRtIntegerEdit.set_Font */

		/// <returns>
		/// bool
		/// </returns>
		public bool stored_Font()
		{
			
			bool Result = base.stored_Font();
			return Result;
		} /* TRtIntegerEdit.stored_Font */
		[System.ComponentModel.DefaultValue((short) (-1))]
		[System.ComponentModel.Browsable(true)]
		public bool HideSelection
		{
			get
			{
				
				bool Result = base.HideSelection;
				return Result;
			}
			
			set
			{
				
				base.HideSelection = value;
			}
		} /* TRtIntegerEdit.HideSelection */
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((int) 0)]
		public int MaxLength
		{
			get
			{
				
				int Result = base.MaxLength;
				return Result;
			}
			
			set
			{
				
				base.MaxLength = value;
			}
		} /* TRtIntegerEdit.MaxLength */
		/// <summary>
		/// The setter goes through SetMinValue, so a change reclamps the value and notifies the
		/// handler and the links.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int MinValue
		{
			get
			{
				
				int Result = FMinValue;
				return Result;
			}
			
			set
			{
				
				SetMinValue(value);
			}
		} /* TRtIntegerEdit.MinValue */
		/// <summary>
		/// The setter goes through SetMaxValue, with the same reclamping and notification.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int MaxValue
		{
			get
			{
				
				int Result = FMaxValue;
				return Result;
			}
			
			set
			{
				
				SetMaxValue(value);
			}
		} /* TRtIntegerEdit.MaxValue */
		[System.ComponentModel.DefaultValue((short) 0)]
		[System.ComponentModel.Browsable(true)]
		public bool ParentColor
		{
			get
			{
				
				bool Result = base.ParentColor;
				return Result;
			}
			
			set
			{
				
				base.ParentColor = value;
			}
		} /* TRtIntegerEdit.ParentColor */
		[System.ComponentModel.DefaultValue((short) (-1))]
		[System.ComponentModel.Browsable(true)]
		public bool ParentCtl3D
		{
			get
			{
				
				bool Result = base.ParentCtl3D;
				return Result;
			}
			
			set
			{
				
				base.ParentCtl3D = value;
			}
		} /* TRtIntegerEdit.ParentCtl3D */
		[System.ComponentModel.DefaultValue((short) (-1))]
		[System.ComponentModel.Browsable(true)]
		public bool ParentFont
		{
			get
			{
				
				bool Result = base.ParentFont;
				return Result;
			}
			
			set
			{
				
				base.ParentFont = value;
			}
		} /* TRtIntegerEdit.ParentFont */
		[System.ComponentModel.DefaultValue((short) (-1))]
		[System.ComponentModel.Browsable(true)]
		public bool ParentShowHint
		{
			get
			{
				
				bool Result = base.ParentShowHint;
				return Result;
			}
			
			set
			{
				
				base.ParentShowHint = value;
			}
		} /* TRtIntegerEdit.ParentShowHint */
		/// <summary>
		/// The links object is exposed directly. Assigning one copies its links into the object
		/// that SetValue, Change, Loaded and Destroy work with.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TRtPropertyLinks PropertyLinks
		{
			get
			{
				
				TRtPropertyLinks Result = FLink;
				return Result;
			}
			
			set
			{
				
				if (value != null) FLink.Items = value.Items;
			}
		} /* TRtIntegerEdit.PropertyLinks */
		[System.ComponentModel.Browsable(true)]
		public TPopupMenu PopupMenu
		{
			get
			{
				
				TPopupMenu Result = base.PopupMenu;
				return Result;
			}
			
			set
			{
				
				base.PopupMenu = value;
			}
		} /* TRtIntegerEdit.PopupMenu */
		[System.ComponentModel.DefaultValue((short) 0)]
		[System.ComponentModel.Browsable(true)]
		public bool ReadOnly
		{
			get
			{
				
				bool Result = base.ReadOnly;
				return Result;
			}
			
			set
			{
				
				base.ReadOnly = value;
			}
		} /* TRtIntegerEdit.ReadOnly */

		/// <returns>
		/// bool
		/// </returns>
		public bool get_ShowHint()
		{
			
			bool Result = base.ShowHint;
			return Result;
		} /* TRtIntegerEdit.get_ShowHint */

		/// <param name="Value">
		/// {in} bool
		/// </param>
		public void set_ShowHint(bool Value)
		{
			
			base.ShowHint = Value;
		} /* TRtIntegerEdit.set_ShowHint */

		/// <returns>
		/// bool
		/// </returns>
		public bool stored_ShowHint()
		{
			
			bool Result = base.stored_ShowHint();
			return Result;
		} /* TRtIntegerEdit.stored_ShowHint */
		[System.ComponentModel.DefaultValue((short) (-1))]
		[System.ComponentModel.Browsable(true)]
		public TTabOrder TabOrder
		{
			get
			{
				
				TTabOrder Result = base.TabOrder;
				return Result;
			}
			
			set
			{
				
				base.TabOrder = value;
			}
		} /* TRtIntegerEdit.TabOrder */
		[System.ComponentModel.DefaultValue((short) (-1))]
		[System.ComponentModel.Browsable(true)]
		public bool TabStop
		{
			get
			{
				
				bool Result = base.TabStop;
				return Result;
			}
			
			set
			{
				
				base.TabStop = value;
			}
		} /* TRtIntegerEdit.TabStop */
		/// <summary>
		/// Reading gives the last accepted number and not typed out-of-range text, which waits
		/// until exit. Writing goes through SetValue.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int Value
		{
			get
			{
				
				int Result = FValue;
				return Result;
			}
			
			set
			{
				
				SetValue(value);
			}
		} /* TRtIntegerEdit.Value */

		/// <returns>
		/// bool
		/// </returns>
		public bool get_Visible()
		{
			
			bool Result = base.Visible;
			return Result;
		} /* TRtIntegerEdit.get_Visible */

		/// <param name="Value">
		/// {in} bool
		/// </param>
		public void set_Visible(bool Value)
		{
			
			base.Visible = Value;
		} /* TRtIntegerEdit.set_Visible */

		/// <returns>
		/// bool
		/// </returns>
		public bool stored_Visible()
		{
			
			bool Result = base.stored_Visible();
			return Result;
		} /* TRtIntegerEdit.stored_Visible */

		/// <returns>
		/// TNotifyEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnValueChanged()
		{
			
			// The Synchronized attribute locks the instance around this access, as it does on the
			// other event accessors.
			TNotifyEvent Result = mValueChanged;
			return Result;
		} /* TRtIntegerEdit.get_OnValueChanged */

		/// <param name="Value">
		/// {in} TNotifyEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnValueChanged(TNotifyEvent Value)
		{
			
			mValueChanged = Value;
		} /* TRtIntegerEdit.set_OnValueChanged */
		/// <summary>
		/// Holds only one handler. Adding replaces the current handler, and removing clears it only
		/// when the same delegate is passed.
		/// </summary>
		public event TNotifyEvent OnValueChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnValueChanged(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnValueChanged() == value)
					this.set_OnValueChanged(null);
			}
		}

		/// <returns>
		/// TNotifyEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			
			TNotifyEvent Result = base.OnClick;
			return Result;
		} /* TRtIntegerEdit.get_OnClick */

		/// <param name="Value">
		/// {in} TNotifyEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			
			base.OnClick = Value;
		} /* TRtIntegerEdit.set_OnClick */

		/// <returns>
		/// bool
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			
			bool Result = base.stored_OnClick();
			return Result;
		} /* TRtIntegerEdit.stored_OnClick */

		/// <returns>
		/// TNotifyEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			
			// WMCHAR also invokes this handler when a carriage return is typed.
			TNotifyEvent Result = base.OnDblClick;
			return Result;
		} /* TRtIntegerEdit.get_OnDblClick */

		/// <param name="Value">
		/// {in} TNotifyEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			
			base.OnDblClick = Value;
		} /* TRtIntegerEdit.set_OnDblClick */

		/// <returns>
		/// TDragDropEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			
			TDragDropEvent Result = base.OnDragDrop;
			return Result;
		} /* TRtIntegerEdit.get_OnDragDrop */

		/// <param name="Value">
		/// {in} TDragDropEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			
			base.OnDragDrop = Value;
		} /* TRtIntegerEdit.set_OnDragDrop */

		/// <returns>
		/// TDragOverEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			
			TDragOverEvent Result = base.OnDragOver;
			return Result;
		} /* TRtIntegerEdit.get_OnDragOver */

		/// <param name="Value">
		/// {in} TDragOverEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			
			base.OnDragOver = Value;
		} /* TRtIntegerEdit.set_OnDragOver */

		/// <returns>
		/// TEndDragEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			
			TEndDragEvent Result = base.OnEndDrag;
			return Result;
		} /* TRtIntegerEdit.get_OnEndDrag */

		/// <param name="Value">
		/// {in} TEndDragEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			
			base.OnEndDrag = Value;
		} /* TRtIntegerEdit.set_OnEndDrag */

		/// <returns>
		/// TNotifyEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter()
		{
			
			TNotifyEvent Result = base.OnEnter;
			return Result;
		} /* TRtIntegerEdit.get_OnEnter */

		/// <param name="Value">
		/// {in} TNotifyEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEnter(TNotifyEvent Value)
		{
			
			base.OnEnter = Value;
		} /* TRtIntegerEdit.set_OnEnter */

		/// <returns>
		/// TNotifyEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit()
		{
			
			TNotifyEvent Result = base.OnExit;
			return Result;
		} /* TRtIntegerEdit.get_OnExit */

		/// <param name="Value">
		/// {in} TNotifyEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnExit(TNotifyEvent Value)
		{
			
			base.OnExit = Value;
		} /* TRtIntegerEdit.set_OnExit */

		/// <returns>
		/// TKeyEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyDown()
		{
			
			TKeyEvent Result = base.OnKeyDown;
			return Result;
		} /* TRtIntegerEdit.get_OnKeyDown */

		/// <param name="Value">
		/// {in} TKeyEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(TKeyEvent Value)
		{
			
			base.OnKeyDown = Value;
		} /* TRtIntegerEdit.set_OnKeyDown */

		/// <returns>
		/// TKeyPressEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TKeyPressEvent get_OnKeyPress()
		{
			
			TKeyPressEvent Result = base.OnKeyPress;
			return Result;
		} /* TRtIntegerEdit.get_OnKeyPress */

		/// <param name="Value">
		/// {in} TKeyPressEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(TKeyPressEvent Value)
		{
			
			base.OnKeyPress = Value;
		} /* TRtIntegerEdit.set_OnKeyPress */

		/// <returns>
		/// TKeyEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyUp()
		{
			
			TKeyEvent Result = base.OnKeyUp;
			return Result;
		} /* TRtIntegerEdit.get_OnKeyUp */

		/// <param name="Value">
		/// {in} TKeyEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(TKeyEvent Value)
		{
			
			base.OnKeyUp = Value;
		} /* TRtIntegerEdit.set_OnKeyUp */

		/// <returns>
		/// TMouseEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			
			TMouseEvent Result = base.OnMouseDown;
			return Result;
		} /* TRtIntegerEdit.get_OnMouseDown */

		/// <param name="Value">
		/// {in} TMouseEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			
			base.OnMouseDown = Value;
		} /* TRtIntegerEdit.set_OnMouseDown */

		/// <returns>
		/// TMouseMoveEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			
			TMouseMoveEvent Result = base.OnMouseMove;
			return Result;
		} /* TRtIntegerEdit.get_OnMouseMove */

		/// <param name="Value">
		/// {in} TMouseMoveEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			
			base.OnMouseMove = Value;
		} /* TRtIntegerEdit.set_OnMouseMove */

		/// <returns>
		/// TMouseEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			
			TMouseEvent Result = base.OnMouseUp;
			return Result;
		} /* TRtIntegerEdit.get_OnMouseUp */

		/// <param name="Value">
		/// {in} TMouseEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			
			base.OnMouseUp = Value;
		} /* TRtIntegerEdit.set_OnMouseUp */

		/// <returns>
		/// TStartDragEvent
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			
			TStartDragEvent Result = base.OnStartDrag;
			return Result;
		} /* TRtIntegerEdit.get_OnStartDrag */

		/// <param name="Value">
		/// {in} TStartDragEvent
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value)
		{
			
			base.OnStartDrag = Value;
		} /* TRtIntegerEdit.set_OnStartDrag */
		
		/// <summary>
		/// Forces the unit's class constructor to run before this type is first used.
		/// </summary>
		static TRtIntegerEdit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (global::RtIntegerEdit.Units.RtIntegerEdit).TypeHandle);
		}
	} /* TRtIntegerEdit */
} /* RtIntegerEdit */
