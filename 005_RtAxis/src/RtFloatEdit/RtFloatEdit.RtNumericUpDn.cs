/*
 * Extends the double edit base with a spin button child. The constructor creates a TUpDown that is
 * parented to and associated with this control, and routes its clicks to UpDnClick, which steps
 * Value by FIncrement. KeyDown does the same stepping for two key codes, and both paths throw
 * before Value is written when the result is NaN or infinite. Resizing moves the button to the
 * right edge, and SetEditRect then narrows the text rectangle to leave room for it; CreateWnd does
 * the same once the window exists. The remaining members republish inherited properties and events
 * for the designer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using RtFloatEdit.Units;

namespace RtFloatEdit;

/// <summary>
/// Button and key steps both write through the Value property, so whatever the base setter does
/// with a new value also happens on each step.
/// </summary>
[TUnitName("RtFloatEdit")]
public partial class TRtNumericUpDn : TRtCustomDoubleEdit
{
    /// <summary>
    /// Spin button child, created in the constructor and never reassigned in this class;
    /// SetEditRect, SetBtnWidth and SetEnabled use it without a null check.
    /// </summary>
    internal TUpDown FUpDn = null;

    /// <summary>
    /// Step size for both the buttons and the keys. The constructor sets 1.0 and the Increment
    /// property writes it with no check, so a zero step makes stepping do nothing and a negative
    /// one reverses the direction.
    /// </summary>
    internal double FIncrement = 0;

    /// <summary>
    /// Width reserved for the button when WinWidth measures text space; SetBtnWidth keeps it equal
    /// to FUpDn.Width, which SetEditRect reads instead.
    /// </summary>
    internal int FBtnWidth = 0;

    /// <summary>
    /// Text width left after the button and a 5-pixel margin: ClientWidth 100 with FBtnWidth 15
    /// gives 80, and ClientWidth 10 gives -10.
    /// </summary>
    internal override int WinWidth()
    {
        int result = base.ClientWidth - FBtnWidth - 5;
        return result;
    }

    /// <summary>
    /// Runs the base size handling first so Width and Height are current, then places the button.
    /// The null check skips the placement while FUpDn is unassigned, and SetEditRect stays inside
    /// that check because it dereferences FUpDn.
    /// </summary>
    [MessageMethod(5)]
    public virtual void WMSize(ref TWMSize Message)
    {
        base.WMSize(ref Message);
        if (FUpDn != null)
        {
            // Example with Width 120, Height 25 and a 15-wide button: this branch gives bounds
            // (100, 0, 15, 20), leaving 5 pixels at the right and bottom, and the other branch
            // gives (105, 1, 15, 22).
            if (Borland.Vcl.Units.Controls.NewStyleControls && Ctl3D)
            {
                FUpDn.SetBounds(base.Width - FUpDn.Width - 5, 0, FUpDn.Width, base.Height - 5);
            }
            else
            {
                FUpDn.SetBounds(base.Width - FUpDn.Width, 1, FUpDn.Width, base.Height - 3);
            }

            // Runs after the button has moved so the text rectangle follows the new size.
            SetEditRect();
        }
    }

    /// <summary>
    /// The rectangle reaches the window through unmanaged memory allocated here and freed at the
    /// end. Message 178 is sent with the buffer, but R is rebuilt from the client size before
    /// message 180 sends it, so the result depends only on ClientHeight, ClientWidth and
    /// FUpDn.Width.
    /// </summary>
    internal void SetEditRect()
    {
        TRect R = default;
        IntPtr Rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TRect)));
        Marshal.StructureToPtr((object)R, Rptr, false);
        Windows.SendMessage(Handle, 178u, 0, (int)Rptr);
        // Example: ClientWidth 100 and a 15-wide button give the rectangle left 0, top 0, right
        // 83, bottom ClientHeight.
        R.Bottom = ClientHeight;
        R.Right = base.ClientWidth - FUpDn.Width - 2;
        R.Top = 0;
        R.Left = 0;
        // Copied into the buffer again because setting R's fields changes only the managed copy.
        Marshal.StructureToPtr((object)R, Rptr, false);
        Windows.SendMessage(Handle, 180u, 0, (int)Rptr);
        Windows.SendMessage(Handle, 178u, 0, (int)Rptr);
        // Freed only after the last send; SendMessage returns only after the window has handled
        // the message, so the buffer is no longer in use.
        Marshal.FreeHGlobal(Rptr);
    }

    /// <summary>
    /// Wired to the button's OnClick in the constructor. btNext adds FIncrement, btPrev subtracts
    /// it, and any other button value does nothing. Example: Value 2.5 with FIncrement 0.5 becomes
    /// 3.0 on btNext and 2.0 on btPrev.
    /// </summary>
    internal void UpDnClick(object Sender, TUDBtnType Button)
    {
        unchecked
        {
            if (Button == TUDBtnType.btNext)
            {
                {
                    double D = Value + FIncrement;
                    // A sum that overflows to infinity, or a NaN or infinite operand, throws
                    // OverflowException before the assignment, so Value keeps its old number.
                    if (double.IsNaN(D) || double.IsInfinity(D))
                    {
                        throw new OverflowException();
                    }

                    Value = D;
                }
            }

            if (Button == TUDBtnType.btPrev)
            {
                {
                    double D = Value - FIncrement;
                    if (double.IsNaN(D) || double.IsInfinity(D))
                    {
                        throw new OverflowException();
                    }

                    Value = D;
                }
            }
        }
    }

    /// <summary>
    /// Keeps FBtnWidth and the button's width equal, because WinWidth reads the first and
    /// SetEditRect the second, then calls DisplayOrHash.
    /// </summary>
    internal void SetBtnWidth(int Value)
    {
        FBtnWidth = Value;
        FUpDn.Width = Value;
        DisplayOrHash();
    }

    /// <summary>
    /// Hidden from the designer; it is a rounded integer view of Value.
    /// </summary>
    [global::System.ComponentModel.Browsable(false)]
    public int AsInteger
    {
        get
        {
            return GetAsInteger();
        }

        set
        {
            SetAsInteger(value);
        }
    }

    /// <summary>
    /// Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4. The conversion to long is
    /// checked and throws OverflowException outside the long range. The narrowing to int is
    /// unchecked and keeps only the low 32 bits, so 4294967301 reads back as 5.
    /// </summary>
    internal int GetAsInteger()
    {
        unchecked
        {
            return (int)checked((long)System.Math.Round(Value));
        }
    }

    /// <summary>
    /// Every int converts to double exactly, so no precision is lost on the way in.
    /// </summary>
    internal void SetAsInteger(int Int)
    {
        Value = Int;
    }

    /// <summary>
    /// Enables or disables the button together with the edit; it relies on FUpDn existing, which
    /// the constructor provides.
    /// </summary>
    protected internal override void SetEnabled(bool Value)
    {
        FUpDn.Enabled = Value;
        base.SetEnabled(Value);
    }

    /// <summary>
    /// Adds two window style bits to the ones the base requests, before the window is created.
    /// </summary>
    protected internal override void CreateParams(ref TCreateParams Params)
    {
        base.CreateParams(ref Params);
        Params.Style = Params.Style | 4u | 33554432u;
    }

    /// <summary>
    /// Sets the text rectangle once the handle exists, since SetEditRect sends messages to Handle;
    /// later resizes redo it in WMSize.
    /// </summary>
    protected internal override void CreateWnd()
    {
        base.CreateWnd();
        SetEditRect();
    }

    /// <summary>
    /// Key code 38 adds Increment and 40 subtracts it, with the same NaN and infinity check as
    /// UpDnClick. The key is then still passed to the base handler, so base processing sees it
    /// after Value has already changed.
    /// </summary>
    protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
    {
        unchecked
        {
            if (Key == 38)
            {
                {
                    double D = Value + Increment;
                    if (double.IsNaN(D) || double.IsInfinity(D))
                    {
                        throw new OverflowException();
                    }

                    Value = D;
                }
            }
            else
            {
                if (Key == 40)
                {
                    {
                        double D = Value - Increment;
                        if (double.IsNaN(D) || double.IsInfinity(D))
                        {
                            throw new OverflowException();
                        }

                        Value = D;
                    }
                }
            }

            base.KeyDown(ref Key, Shift);
        }
    }

    /// <summary>
    /// Published step size that is stored straight into FIncrement, so the new step applies from
    /// the next click or key.
    /// </summary>
    [global::System.ComponentModel.Browsable(true)]
    public double Increment
    {
        get
        {
            return FIncrement;
        }

        set
        {
            FIncrement = value;
        }
    }

    /// <summary>
    /// The setter goes through SetBtnWidth, so the button itself resizes and not just the stored
    /// width.
    /// </summary>
    [global::System.ComponentModel.Browsable(true)]
    public int BtnWidth
    {
        get
        {
            return FBtnWidth;
        }

        set
        {
            SetBtnWidth(value);
        }
    }

    /// <summary>
    /// Republished with Browsable so the designer lists it; storage and behaviour stay in the base.
    /// </summary>
    [global::System.ComponentModel.Browsable(true)]
    public int DecimalPlaces
    {
        get
        {
            return base.DecimalPlaces;
        }

        set
        {
            base.DecimalPlaces = value;
        }
    }

    /// <summary>
    /// MinValue and MaxValue only forward to the base. UpDnClick and KeyDown do not consult them,
    /// and FUpDn.Min and FUpDn.Max are set separately in the constructor.
    /// </summary>
    [global::System.ComponentModel.Browsable(true)]
    public double MinValue
    {
        get
        {
            return base.MinValue;
        }

        set
        {
            base.MinValue = value;
        }
    }

    [global::System.ComponentModel.Browsable(true)]
    public double MaxValue
    {
        get
        {
            return base.MaxValue;
        }

        set
        {
            base.MaxValue = value;
        }
    }

    [global::System.ComponentModel.Browsable(true)]
    public RtPropertyLink.TRtPropertyLinks PropertyLinks
    {
        get
        {
            return base.PropertyLinks;
        }

        set
        {
            base.PropertyLinks = value;
        }
    }

    /// <summary>
    /// From here on, inherited control properties are republished one by one. Each accessor only
    /// forwards to base, and the attributes set designer visibility and default value.
    /// </summary>
    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue((short)0)]
    public TAlign Align
    {
        get
        {
            return base.Align;
        }

        set
        {
            base.Align = value;
        }
    }

    /// <summary>
    /// Anchors, Color, Ctl3D, Enabled, Font, ShowHint and Visible carry no attributes and each
    /// pairs with a stored_ method that returns the base answer.
    /// </summary>
    public TAnchors Anchors
    {
        get
        {
            return base.Anchors;
        }

        set
        {
            base.Anchors = value;
        }
    }

    public bool stored_Anchors()
    {
        return base.stored_Anchors();
    }

    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue((short)(-1))]
    public bool HideSelection
    {
        get
        {
            return base.HideSelection;
        }

        set
        {
            base.HideSelection = value;
        }
    }

    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue(0)]
    public int MaxLength
    {
        get
        {
            return base.MaxLength;
        }

        set
        {
            base.MaxLength = value;
        }
    }

    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue((short)(-1))]
    public bool AutoSelect
    {
        get
        {
            return base.AutoSelect;
        }

        set
        {
            base.AutoSelect = value;
        }
    }

    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue((short)(-1))]
    public bool AutoSize
    {
        get
        {
            return base.AutoSize;
        }

        set
        {
            base.AutoSize = value;
        }
    }

    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue((short)1)]
    public TBorderStyle BorderStyle
    {
        get
        {
            return base.BorderStyle;
        }

        set
        {
            base.BorderStyle = value;
        }
    }

    public TColor Color
    {
        get
        {
            return base.Color;
        }

        set
        {
            base.Color = value;
        }
    }

    public bool stored_Color()
    {
        return base.stored_Color();
    }

    /// <summary>
    /// WMSize reads this, together with NewStyleControls, to choose the button's bounds.
    /// </summary>
    public bool Ctl3D
    {
        get
        {
            return base.Ctl3D;
        }

        set
        {
            base.Ctl3D = value;
        }
    }

    public bool stored_Ctl3D()
    {
        return base.stored_Ctl3D();
    }

    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue((short)(-12))]
    public TCursor DragCursor
    {
        get
        {
            return base.DragCursor;
        }

        set
        {
            base.DragCursor = value;
        }
    }

    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue((short)0)]
    public TDragMode DragMode
    {
        get
        {
            return base.DragMode;
        }

        set
        {
            base.DragMode = value;
        }
    }

    public bool Enabled
    {
        get
        {
            return base.Enabled;
        }

        set
        {
            base.Enabled = value;
        }
    }

    public bool stored_Enabled()
    {
        return base.stored_Enabled();
    }

    public TFont Font
    {
        get
        {
            return base.Font;
        }

        set
        {
            base.Font = value;
        }
    }

    public bool stored_Font()
    {
        return base.stored_Font();
    }

    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue((short)0)]
    public bool ParentColor
    {
        get
        {
            return base.ParentColor;
        }

        set
        {
            base.ParentColor = value;
        }
    }

    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue((short)(-1))]
    public bool ParentCtl3D
    {
        get
        {
            return base.ParentCtl3D;
        }

        set
        {
            base.ParentCtl3D = value;
        }
    }

    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue((short)(-1))]
    public bool ParentFont
    {
        get
        {
            return base.ParentFont;
        }

        set
        {
            base.ParentFont = value;
        }
    }

    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue((short)(-1))]
    public bool ParentShowHint
    {
        get
        {
            return base.ParentShowHint;
        }

        set
        {
            base.ParentShowHint = value;
        }
    }

    [global::System.ComponentModel.Browsable(true)]
    public TPopupMenu PopupMenu
    {
        get
        {
            return base.PopupMenu;
        }

        set
        {
            base.PopupMenu = value;
        }
    }

    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue((short)0)]
    public bool ReadOnly
    {
        get
        {
            return base.ReadOnly;
        }

        set
        {
            base.ReadOnly = value;
        }
    }

    public bool ShowHint
    {
        get
        {
            return base.ShowHint;
        }

        set
        {
            base.ShowHint = value;
        }
    }

    public bool stored_ShowHint()
    {
        return base.stored_ShowHint();
    }

    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue((short)(-1))]
    public TTabOrder TabOrder
    {
        get
        {
            return base.TabOrder;
        }

        set
        {
            base.TabOrder = value;
        }
    }

    [global::System.ComponentModel.Browsable(true), global::System.ComponentModel.DefaultValue((short)(-1))]
    public bool TabStop
    {
        get
        {
            return base.TabStop;
        }

        set
        {
            base.TabStop = value;
        }
    }

    /// <summary>
    /// Every step from the buttons, the keys and AsInteger writes through this property into
    /// base.Value.
    /// </summary>
    [global::System.ComponentModel.Browsable(true)]
    public double Value
    {
        get
        {
            return base.Value;
        }

        set
        {
            base.Value = value;
        }
    }

    public bool Visible
    {
        get
        {
            return base.Visible;
        }

        set
        {
            base.Visible = value;
        }
    }

    public bool stored_Visible()
    {
        return base.stored_Visible();
    }

    /// <summary>
    /// These accessor pairs are marked Synchronized, so each call takes the instance lock while it
    /// reads or writes the base handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnValueChanged()
    {
        TNotifyEvent result = base.get_OnValueChanged();
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnValueChanged(TNotifyEvent Value)
    {
        base.set_OnValueChanged(Value);
    }

    /// <summary>
    /// Adding or removing a handler goes straight to the base event, also under the instance lock.
    /// </summary>
    public event TNotifyEvent OnValueChanged
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnValueChanged += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnValueChanged -= value;
        }
    }

    /// <summary>
    /// The click, drag, focus, key and mouse accessors below follow the same pattern: they get or
    /// set the inherited handler property directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClick()
    {
        TNotifyEvent result = base.OnClick;
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnClick(TNotifyEvent Value)
    {
        base.OnClick = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public bool stored_OnClick()
    {
        return base.stored_OnClick();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnDblClick()
    {
        TNotifyEvent result = base.OnDblClick;
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDblClick(TNotifyEvent Value)
    {
        base.OnDblClick = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragDropEvent get_OnDragDrop()
    {
        TDragDropEvent result = base.OnDragDrop;
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragDrop(TDragDropEvent Value)
    {
        base.OnDragDrop = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragOverEvent get_OnDragOver()
    {
        TDragOverEvent result = base.OnDragOver;
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragOver(TDragOverEvent Value)
    {
        base.OnDragOver = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDrag()
    {
        TEndDragEvent result = base.OnEndDrag;
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDrag(TEndDragEvent Value)
    {
        base.OnEndDrag = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnEnter()
    {
        TNotifyEvent result = base.OnEnter;
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEnter(TNotifyEvent Value)
    {
        base.OnEnter = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnExit()
    {
        TNotifyEvent result = base.OnExit;
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnExit(TNotifyEvent Value)
    {
        base.OnExit = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyEvent get_OnKeyDown()
    {
        TKeyEvent result = base.OnKeyDown;
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyDown(TKeyEvent Value)
    {
        base.OnKeyDown = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyPressEvent get_OnKeyPress()
    {
        TKeyPressEvent result = base.OnKeyPress;
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyPress(TKeyPressEvent Value)
    {
        base.OnKeyPress = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyEvent get_OnKeyUp()
    {
        TKeyEvent result = base.OnKeyUp;
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyUp(TKeyEvent Value)
    {
        base.OnKeyUp = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseDown()
    {
        TMouseEvent result = base.OnMouseDown;
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseDown(TMouseEvent Value)
    {
        base.OnMouseDown = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseMoveEvent get_OnMouseMove()
    {
        TMouseMoveEvent result = base.OnMouseMove;
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseMove(TMouseMoveEvent Value)
    {
        base.OnMouseMove = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseUp()
    {
        TMouseEvent result = base.OnMouseUp;
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseUp(TMouseEvent Value)
    {
        base.OnMouseUp = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDragEvent get_OnStartDrag()
    {
        TStartDragEvent result = base.OnStartDrag;
        return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDrag(TStartDragEvent Value)
    {
        base.OnStartDrag = Value;
    }

    /// <summary>
    /// FDoHashes and FDigits are base fields, set here to false and 0 before the button is built.
    /// </summary>
    public TRtNumericUpDn(global::System.ComponentModel.Component AOwner) : base(AOwner)
    {
        FDoHashes = false;
        // Default step 1.0 and button width 15, matching the width given to FUpDn below.
        FIncrement = 1.0;
        FDigits = 0;
        FBtnWidth = 15;
        // The button is owned by this control, parented to it and aligned right, and Associate
        // links it to this edit.
        FUpDn = new TUpDown(this);
        FUpDn.Height = 1;
        FUpDn.Parent = this;
        FUpDn.Align = TAlign.alRight;
        FUpDn.Width = 15;
        FUpDn.Associate = this;
        // The button's own range is fixed at -32768 to 32767 and is kept separately from MinValue
        // and MaxValue.
        FUpDn.Min = -32768;
        FUpDn.Max = 32767;
        // Clicks go to UpDnClick, which steps Value directly by FIncrement.
        FUpDn.OnClick = UpDnClick;
    }
}
