/*
 * Implements a legend control that lays out a grid of item samples with their captions under an
 * optional rich-text title, and paints the background, frame, shadow, title and items onto a
 * Graphics. Most property setters follow one pattern. They push the property on the shared undo
 * stack when one is set, write the field, and then call either the Modified hook for changes that
 * can alter the size or DoInvalidate for changes to looks only. Painting goes through PaintGr,
 * which calls PreparePaint and draws the body before the caption and PaintItems. A standalone
 * legend paints itself; under a TRtGraph2D it only invalidates the parent. Modified, PreparePaint,
 * CheckItemHeight, NewList, PaintItems and the stream, XML and ini WriteTo/ReadFrom overloads are
 * virtual and empty here.
 */
using RtUndoStack;
using RtStyles;
using System.ComponentModel;
using System.Drawing;
using RtLocalize.Units;
using RtRichLabel;
using RtGDI.Units;
using Borland.Vcl.Units;
using RtDrawing.Units;
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;

namespace RtLegend {
using RtGraph2D;
[Borland.Delphi.TUnitName("RtLegend")]
public partial class TRtCustomLegend : Borland.Vcl.TGraphicControl {
	/// <summary>
	/// Bit masks ANDed with the integer form of ComponentState: the first is tested in FontChanged
	/// and the second in SetName.
	/// </summary>
	private const int ComponentStateLoading = 1;
	private const int ComponentStateDesigning = 16;
	protected internal bool FCaptionVisible;
	protected internal bool FDropShadow;
	/// <summary>
	/// Held true while ParentFontChanged copies the parent font and while SetItemPositions calls
	/// SetBounds, so change handlers can tell those writes from user edits.
	/// </summary>
	protected internal bool FSetting;
	/// <summary>
	/// Set true in the constructor before AutoSize is switched on; SetAutoSize calls Modified only
	/// while this is false.
	/// </summary>
	protected internal bool FRecalculate;
	protected internal bool FBorderRaised;
	protected internal bool FBorderLowered;
	/// <summary>
	/// Becomes true once SetCaption runs; SetName copies the component name into Caption at design
	/// time only while it is false.
	/// </summary>
	protected internal bool FCaptionSet;
	/// <summary>
	/// Size found by the last SetItemPositions run, kept even when AutoSize is off.
	/// </summary>
	protected internal int FHeight;
	protected internal int FWidth;
	protected internal int FColumns;
	protected internal int FRows;
	/// <summary>
	/// ARGB colour as an int; its alpha (GetAlpha) decides together with the gradient whether the
	/// drop shadow is drawn.
	/// </summary>
	protected internal int FBackColor;
	protected internal TRtRichCaptionRec FCaptionRec;
	protected internal TRtFont FFont;
	protected internal Borland.Vcl.TAlignment FCaptionAlignment;
	/// <summary>
	/// Effective sample height used by the layout, while FItemHeightSet below holds what was
	/// assigned; CheckItemHeight, empty here, is the hook that derives one from the other.
	/// </summary>
	protected internal float FItemHeight;
	protected internal float FItemHeightSet;
	protected internal float FCaptionDistanceAfter;
	protected internal float FCaptionDistanceBefore;
	protected internal float FDistanceItemCaption;
	protected internal float FDistanceBetweenLines;
	protected internal float FDistanceBetweenColumns;
	protected internal float FDistanceToBorder;
	protected internal float FItemWidth;
	protected internal float FCornerRounding;
	protected internal TRtItemsOrder FItemsOrder;
	protected internal Borland.Vcl.TList FItems;
	/// <summary>
	/// One rectangle per item, filled by SetItemPositions in step with FLegendCaptions; only the
	/// shorter of the two is laid out.
	/// </summary>
	protected internal System.Drawing.Rectangle[] FItemRects;
	protected internal TRtRichCaptionRecVector FLegendCaptions;
	protected internal RtUndoStack.TRtUndoStack FUndoStack;
	protected internal RtStyles.TRtLineSettings FFrame;
	protected internal RtStyles.TRtGradientSettings FBackgroundGradient;
	/// <summary>
	/// Reference comparison, so assigning the same stack again does nothing and re-registers
	/// nothing.
	/// </summary>
	internal void SetUndoStack(RtUndoStack.TRtUndoStack Value) {
		if (!object.Equals(Value, FUndoStack)) {
			FUndoStack = Value;
			if (Value != null) {
				// FreeNotification registers this control with the stack through the VCL
				// notification mechanism.
				Value.FreeNotification(this);
			}
			// The frame and gradient objects get the same stack, so their own property changes are
			// recorded there too.
			FFrame.UndoStack = FUndoStack;
			FBackgroundGradient.UndoStack = FUndoStack;
		}
	}
	[System.ComponentModel.BrowsableAttribute(false)]
	public RtUndoStack.TRtUndoStack UndoStack {
		get {
			RtUndoStack.TRtUndoStack Result = FUndoStack;
			return Result;
		}
		set {
			SetUndoStack(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(false)]
	public Borland.Vcl.TList Items {
		get {
			Borland.Vcl.TList Result = FItems;
			return Result;
		}
	}
	internal void SetFrame(RtStyles.TRtLineSettings Value) {
		// Assign copies Value's settings into the owned object and keeps FFrame's instance, so the
		// DoInvalidate callback given in the constructor stays attached; no undo step is pushed
		// here.
		FFrame.Assign(Value);
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public RtStyles.TRtLineSettings Frame {
		get {
			RtStyles.TRtLineSettings Result = FFrame;
			return Result;
		}
		set {
			SetFrame(value);
		}
	}
	internal void SetBackgroundGradient(RtStyles.TRtGradientSettings Value) {
		// Same copy-into-owned-object pattern as SetFrame, keeping the gradient's DoInvalidate
		// callback.
		FBackgroundGradient.Assign(Value);
	}
	internal void FontChanged(object Sender) {
		// Wired to FFont.OnChange. An edit to the legend font outside loading and outside
		// ParentFontChanged detaches the control from the parent and desktop fonts, so the edit is
		// not overwritten later.
		if (((int) Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0 && !FSetting) {
			this.ParentFont = false;
			this.DesktopFont = false;
		}
	}
	// Erzwingt das Neu?zeichnen des Legendenobjektes entweder
	// durch Invalidate bzw durch Neuzeichnen des Elternobjekts
	internal void DoInvalidate() {
		// Also passed as the change callback to the frame, the gradient and both fonts in the
		// constructor, so any change to them repaints the legend or its graph.
		if (this.Parent != null && this.Parent is RtGraph2D.TRtGraph2D) {
			(this.Parent as RtGraph2D.TRtGraph2D).Invalidate();
		}
		else {
			this.Invalidate();
		}
	}
	internal void SetDropShadow(bool Value) {
		if (Value != FDropShadow) {
			if (FUndoStack != null) {
				// The push comes before the field is written, so the stack is handed the control
				// while DropShadow still holds its old value. Every setter below keeps this order.
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendDropShadow, "DropShadow");
			}
			FDropShadow = Value;
			// Modified rather than DoInvalidate, because SetItemPositions adds 5 by 4 pixels for a
			// visible shadow.
			Modified();
		}
	}
	internal void SetBorderRaised(bool Value) {
		if (Value != FBorderRaised) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendBorderRaised, "BorderRaised");
			}
			FBorderRaised = Value;
			// Switching the raised bevel on hides the frame. Switching it off leaves the frame
			// hidden until Frame.Visible is set again.
			if (FBorderRaised) {
				FFrame.Visible = false;
			}
			// A bevel does not change the layout, so this setter only repaints.
			DoInvalidate();
		}
	}
	internal void SetBorderLowered(bool Value) {
		if (Value != FBorderLowered) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendBorderLowered, "BorderLowered");
			}
			FBorderLowered = Value;
			// Same rule as BorderRaised: turning the lowered bevel on hides the frame.
			if (FBorderLowered) {
				FFrame.Visible = false;
			}
			DoInvalidate();
		}
	}
	internal void SetItemHeight(float Value) {
		// Compares against both the effective and the assigned height. A value equal to
		// FItemHeightSet still passes while CheckItemHeight has made FItemHeight differ, and it is
		// then pushed and re-checked.
		if (FItemHeight != Value || FItemHeightSet != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendItemHeight, "ItemHeight");
			}
			// Only the assigned value is stored; CheckItemHeight must run before Modified so the
			// layout sees the derived FItemHeight.
			FItemHeightSet = Value;
			CheckItemHeight();
			Modified();
		}
	}
	internal void SetItemWidth(float Value) {
		if (FItemWidth != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendItemWidth, "ItemWidth");
			}
			FItemWidth = Value;
			Modified();
		}
	}
	internal void SetItemsOrder(TRtItemsOrder Value) {
		if (FItemsOrder != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendItemsOrder, "ItemsOrder");
			}
			FItemsOrder = Value;
			Modified();
		}
	}
	internal void SetDistanceItemCaption(float Value) {
		if (FDistanceItemCaption != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendDistanceItemCaption, "DistanceItemCaption");
			}
			FDistanceItemCaption = Value;
			Modified();
		}
	}
	internal void SetDistanceBetweenLines(float Value) {
		if (FDistanceBetweenLines != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendDistanceBetweenLines, "DistanceBetweenLines");
			}
			FDistanceBetweenLines = Value;
			Modified();
		}
	}
	internal void SetDistanceBetweenColumns(float Value) {
		if (FDistanceBetweenColumns != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendDistanceBetweenColumns, "DistanceBetweenColumns");
			}
			FDistanceBetweenColumns = Value;
			Modified();
		}
	}
	internal void SetDistanceToBorder(float Value) {
		if (FDistanceToBorder != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendDistanceToBorder, "DistanceToBorder");
			}
			FDistanceToBorder = Value;
			Modified();
		}
	}
	internal void SetCornerRounding(float Value) {
		if (FCornerRounding != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendCornerRounding, "CornerRounding");
			}
			FCornerRounding = Value;
			Modified();
		}
	}
	internal void SetColumns(int Value) {
		// Counts below one are clamped: 0 or -3 become 1, and the comparison that follows uses the
		// clamped value.
		if (Value < 1) {
			Value = 1;
		}
		if (FColumns != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendColumns, "Columns");
			}
			FColumns = Value;
			Modified();
		}
	}
	internal void SetRows(int Value) {
		// Same clamping as SetColumns; SetItemPositions also caps Rows at the item count.
		if (Value < 1) {
			Value = 1;
		}
		if (FRows != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendRows, "Rows");
			}
			FRows = Value;
			Modified();
		}
	}
	[return: RtRichLabel.TRtRichCaption]
	internal string GetCaption() {
		string Result = FCaptionRec.Caption;
		return Result;
	}
	internal void SetCaption([RtRichLabel.TRtRichCaption] string Value) {
		// The comparison uses the untrimmed Value against the stored, right-trimmed text.
		// Assigning "Title " over "Title" therefore pushes an undo step and re-parses, although
		// the stored text stays the same.
		if (Caption != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendCaption, "Caption");
			}
			FCaptionRec.Caption = Borland.Vcl.Units.SysUtils.TrimRight(Value);
			// Marks the caption as user-set, so later renames in the designer no longer overwrite
			// it; see SetName.
			FCaptionSet = true;
			// Re-measures the caption, which is required before SetItemPositions reads
			// FCaptionRec.Width and Height.
			ParseCaption();
		}
	}
	[RtRichLabel.TRtRichCaption]
	[System.ComponentModel.BrowsableAttribute(true)]
	public string Caption {
		[return: RtRichLabel.TRtRichCaption]
		get {
			string Result = GetCaption();
			return Result;
		}
		[param: RtRichLabel.TRtRichCaption]
		set {
			SetCaption(value);
		}
	}
	internal void SetCaptionAlignment(Borland.Vcl.TAlignment Value) {
		if (FCaptionAlignment != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendCaptionAlignment, "CaptionAlignment");
			}
			FCaptionAlignment = Value;
			// The alignment picks the anchor of the top-row content alignment; SetItemPositions
			// then puts FCaptionRec.X on the left border, the right border or the centre to match.
			switch (FCaptionAlignment) {
				case Borland.Vcl.TAlignment.taLeftJustify:
				FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
				break;
				case Borland.Vcl.TAlignment.taRightJustify:
				FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopRight;
				break;
				case Borland.Vcl.TAlignment.taCenter:
				FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopCenter;
				break;
			}
			Modified();
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public Borland.Vcl.TAlignment CaptionAlignment {
		get {
			Borland.Vcl.TAlignment Result = FCaptionAlignment;
			return Result;
		}
		set {
			SetCaptionAlignment(value);
		}
	}
	internal void SetBackColor([RtGDI.TRtColor] int Value) {
		if (FBackColor != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendBackColor, "BackColor");
			}
			FBackColor = Value;
			DoInvalidate();
		}
	}
	[return: RtGDI.TRtColor]
	internal int GetForeColor() {
		int Result = FFont.FillColor;
		return Result;
	}
	internal void SetForeColor([RtGDI.TRtColor] int Value) {
		if (FFont.FillColor != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendForeColor, "ForeColor");
			}
			// Only the fill colour of the item font is written.
			FFont.FillColor = Value;
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	[RtGDI.TRtColor]
	public int CaptionColor {
		[return: RtGDI.TRtColor]
		get {
			int Result = GetCaptionColor();
			return Result;
		}
		[param: RtGDI.TRtColor]
		set {
			SetCaptionColor(value);
		}
	}
	[return: RtGDI.TRtColor]
	internal int GetCaptionColor() {
		int Result = FCaptionRec.Font.FillColor;
		return Result;
	}
	internal void SetCaptionColor([RtGDI.TRtColor] int Value) {
		if (FCaptionRec.Font.FillColor != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendCaptionColor, "CaptionColor");
			}
			FCaptionRec.Font.FillColor = Value;
			// FillColor holds ARGB, and Color is kept as the matching TColor derived from it, so
			// both representations stay in agreement.
			FCaptionRec.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(FCaptionRec.Font.FillColor);
			DoInvalidate();
		}
	}
	internal void SetCaptionDistanceAfter(float Value) {
		if (FCaptionDistanceAfter != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendCaptionDistanceAfter, "CaptionDistanceAfter");
			}
			FCaptionDistanceAfter = Value;
			Modified();
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public float CaptionDistanceAfter {
		get {
			float Result = FCaptionDistanceAfter;
			return Result;
		}
		set {
			SetCaptionDistanceAfter(value);
		}
	}
	internal void SetCaptionDistanceBefore(float Value) {
		if (FCaptionDistanceBefore != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendCaptionDistanceBefore, "CaptionDistanceBefore");
			}
			FCaptionDistanceBefore = Value;
			Modified();
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public float CaptionDistanceBefore {
		get {
			float Result = FCaptionDistanceBefore;
			return Result;
		}
		set {
			SetCaptionDistanceBefore(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public RtRichLabel.TRtFont CaptionFont {
		get {
			RtRichLabel.TRtFont Result = GetCaptionFont();
			return Result;
		}
		set {
			SetCaptionFont(value);
		}
	}
	internal RtRichLabel.TRtFont GetCaptionFont() {
		RtRichLabel.TRtFont Result = FCaptionRec.Font;
		return Result;
	}
	internal void SetCaptionFont(RtRichLabel.TRtFont Value) {
		// The whole caption font is recorded as one undo step before Assign copies Value into the
		// owned font. The field keeps its own instance, with its DoInvalidate and ParseCaption
		// callbacks.
		FCaptionRec.Font.PushToUndoStack(FUndoStack, RtLocalize.Units.RtLocalize.sLegendCaptionFont);
		FCaptionRec.Font.Assign(Value);
	}
	internal void SetCaptionVisible(bool Value) {
		if (FCaptionVisible != Value) {
			if (FUndoStack != null) {
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendCaptionVisible, "CaptionVisible");
			}
			FCaptionVisible = Value;
			// Toggling visibility re-parses and so calls Modified, because the title's height
			// moves the item rows.
			ParseCaption();
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public bool CaptionVisible {
		get {
			bool Result = FCaptionVisible;
			return Result;
		}
		set {
			SetCaptionVisible(value);
		}
	}
	internal void SetFont(RtRichLabel.TRtFont Value) {
		// Same pattern as SetCaptionFont: one undo step, then the settings are copied into the
		// owned FFont.
		FFont.PushToUndoStack(FUndoStack, RtLocalize.Units.RtLocalize.sLegendFont);
		FFont.Assign(Value);
	}
	internal bool GetStoreFont() {
		// Drives stored_Font: the font is streamed only when it does not follow the parent.
		bool Result = !this.ParentFont;
		return Result;
	}
	internal void ParentFontChanged(object Sender) {
		// Wired to the inherited TFont's OnChange. While ParentFont is on, the parent's font is
		// copied into FFont, the font this class exposes as Font.
		if (this.ParentFont && this.Parent != null) {
			// Keeps FontChanged, wired to FFont.OnChange, from switching ParentFont off for this
			// copy.
			FSetting = true;
			Borland.Vcl.TFont Src = this.Parent.Font;
			Font.Assign(Src);
			FSetting = false;
		}
	}
	protected internal virtual void CheckItemHeight() {
	}
	protected internal virtual void NewList() {
	}
	protected internal System.Drawing.Graphics CreateGraphics() {
		System.IntPtr DC_;
		// Without a parent the screen device context from GetDC(0) is used instead of the canvas
		// handle; the caller disposes the returned Graphics, as ParseCaption does.
		if (this.Parent != null) {
			DC_ = Canvas.Handle;
		}
		else {
			DC_ = (System.IntPtr) Borland.Vcl.Units.Windows.GetDC(0u);
		}
		System.Drawing.Graphics Result = System.Drawing.Graphics.FromHdc(DC_);
		return Result;
	}
	protected internal void SetAutoSize(bool Value) {
		this.AutoSize = Value;
		// Only switching AutoSize on triggers Modified, and only once FRecalculate is false.
		if (AutoSize && !FRecalculate) {
			Modified();
		}
	}
	protected internal bool GetAutoSize() {
		bool Result = this.AutoSize;
		return Result;
	}
	protected internal override void Paint() {
		// Under a TRtGraph2D parent nothing is drawn here; DoInvalidate repaints the parent
		// instead.
		if (!(this.Parent is RtGraph2D.TRtGraph2D)) {
			System.Drawing.Graphics Gr_ = System.Drawing.Graphics.FromHdc((System.IntPtr) (int) Canvas.Handle);
			try {
				PaintGr(Gr_);
			} finally {
				// FreeAndNil needs a ref object, so the Graphics is boxed, freed and cast back,
				// leaving Gr_ null.
				object Obj = Gr_;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref Obj);
				Gr_ = Obj as System.Drawing.Graphics;
			}
		}
	}
	// paints the items
	protected internal virtual void PaintItems(System.Drawing.Graphics Gr) {
	}
	/// <summary>
	/// Lays the items out in a grid after NewList and CheckItemHeight: ByColumn keeps Columns and
	/// fills each column from the top, ByRow keeps Rows and fills each row from the left. Each
	/// column is as wide as the sample (ItemWidth), DistanceItemCaption and its widest caption;
	/// each row as high as ItemHeight or its highest caption. The caption sits on top, between
	/// CaptionDistanceBefore and CaptionDistanceAfter, aligned by CaptionAlignment; DistanceToBorder
	/// is kept on every side. With AutoSize the legend takes the size found (plus the drop shadow
	/// that PaintGr takes off), FWidth and FHeight keep it either way.
	/// Example: 3 items, 1 column, height 14, lines 3 apart, border 8, no caption: rows at 8, 25
	/// and 42, height 64.
	/// </summary>
	protected internal virtual void SetItemPositions() {
		// Only as many items are laid out as there are both rectangles and captions: 5 rectangles
		// and 4 captions give Count 4.
		int Count = FItemRects == null ? 0 : FItemRects.Length;
		if (FLegendCaptions.Count < Count) {
			Count = FLegendCaptions.Count;
		}
		int Cols, Rows;
		if (FItemsOrder == TRtItemsOrder.ByRow) {
			// ByRow fixes the row count, capped at Count, and derives the columns by ceiling
			// division: 7 items in 3 rows give (7+2)/3 = 3 columns.
			Rows = FRows < 1 ? 1 : FRows;
			if (Rows > Count) {
				Rows = Count < 1 ? 1 : Count;
			}
			Cols = (Count + Rows - 1) / Rows;
		}
		else {
			// ByColumn fixes the column count and derives the rows: 5 items in 2 columns give 3
			// rows, with items 0 to 2 in column 0 and 3 to 4 in column 1.
			Cols = FColumns < 1 ? 1 : FColumns;
			if (Cols > Count) {
				Cols = Count < 1 ? 1 : Count;
			}
			Rows = (Count + Cols - 1) / Cols;
		}
		// With no items both arrays still hold one zero entry, so the edge loops below run once
		// and place nothing.
		float[] ColWidths = new float[Cols < 1 ? 1 : Cols];
		float[] RowHeights = new float[Rows < 1 ? 1 : Rows];
		int I, Col, Row;
		for (I = 0; I < Count; I++) {
			// ByRow fills row 0 left to right, then the next row; ByColumn fills column 0 top to
			// bottom. The same mapping is repeated in the placement loop and must stay identical.
			if (FItemsOrder == TRtItemsOrder.ByRow) {
				Row = I / Cols;
				Col = I % Cols;
			}
			else {
				Col = I / Rows;
				Row = I % Rows;
			}
			// Column width is sample plus gap plus caption: ItemWidth 80, gap 4 and a caption 40
			// wide need 124, and the widest item sets the column.
			float W = FItemWidth + FDistanceItemCaption + FLegendCaptions.Values[I].Width;
			if (W > ColWidths[Col]) {
				ColWidths[Col] = W;
			}
			float H = FLegendCaptions.Values[I].Height;
			// A row is never lower than the sample height, even when every caption in it is
			// shorter.
			if (H < FItemHeight) {
				H = FItemHeight;
			}
			if (H > RowHeights[Row]) {
				RowHeights[Row] = H;
			}
		}
		bool HasCaption = FCaptionVisible && Caption != "";
		float ItemsTop = FDistanceToBorder;
		float CaptionWidth = 0.0f;
		if (HasCaption) {
			// With a visible title, the distance above it, its height and the distance below it
			// give the top of the first row in place of DistanceToBorder: 4 + 16 + 6 puts the
			// first row at 26.
			ItemsTop = FCaptionDistanceBefore + FCaptionRec.Height + FCaptionDistanceAfter;
			CaptionWidth = FCaptionRec.Width;
		}
		// Left and top edge of every column and row.
		float[] ColLefts = new float[ColWidths.Length];
		float[] RowTops = new float[RowHeights.Length];
		float X = FDistanceToBorder;
		for (Col = 0; Col < ColWidths.Length; Col++) {
			ColLefts[Col] = X;
			// Each column's left edge follows the previous one plus its width and
			// DistanceBetweenColumns; two 124-wide columns with border 8 and gap 10 start at 8 and
			// 142.
			X = X + ColWidths[Col] + FDistanceBetweenColumns;
		}
		float Y = ItemsTop;
		for (Row = 0; Row < RowHeights.Length; Row++) {
			RowTops[Row] = Y;
			Y = Y + RowHeights[Row] + FDistanceBetweenLines;
		}
		for (I = 0; I < Count; I++) {
			if (FItemsOrder == TRtItemsOrder.ByRow) {
				Row = I / Cols;
				Col = I % Cols;
			}
			else {
				Col = I / Rows;
				Row = I % Rows;
			}
			// The sample is centred on its row; its caption follows it, vertically centred
			// (the captions are MiddleLeft aligned).
			float Middle = RowTops[Row] + RowHeights[Row] / 2.0f;
			// Positions are kept as floats until here and rounded only when stored into the
			// integer rectangle: a row top of 8 and height 14 give a middle of 15 and Y 8.
			FItemRects[I].X = (int) System.Math.Round(ColLefts[Col]);
			FItemRects[I].Y = (int) System.Math.Round(Middle - FItemHeight / 2.0f);
			FItemRects[I].Width = (int) System.Math.Round(FItemWidth);
			FItemRects[I].Height = (int) System.Math.Round(FItemHeight);
			// The caption's anchor is the left end after the sample and gap, at the vertical
			// middle of its row.
			FLegendCaptions.Values[I].X = ColLefts[Col] + FItemWidth + FDistanceItemCaption;
			FLegendCaptions.Values[I].Y = Middle;
		}
		float ItemsWidth = 0.0f;
		for (Col = 0; Col < ColWidths.Length; Col++) {
			ItemsWidth = ItemsWidth + ColWidths[Col];
		}
		// Gaps are counted between columns only, so n columns add n-1 gaps; with Count 0 the
		// single zero column adds no gap.
		ItemsWidth = ItemsWidth + (ColWidths.Length - 1) * FDistanceBetweenColumns;
		float ItemsHeight = 0.0f;
		// With no items, no row height or line gap is added; the body is then only the title block
		// and the borders.
		if (Count > 0) {
			for (Row = 0; Row < RowHeights.Length; Row++) {
				ItemsHeight = ItemsHeight + RowHeights[Row];
			}
			ItemsHeight = ItemsHeight + (RowHeights.Length - 1) * FDistanceBetweenLines;
		}
		// The wider of the grid and the title sets the width, with DistanceToBorder on the left
		// and right.
		float TotalWidth = System.Math.Max(ItemsWidth, CaptionWidth) + 2 * FDistanceToBorder;
		float TotalHeight = ItemsTop + ItemsHeight + FDistanceToBorder;
		// PaintGr takes 5 by 4 pixels off the body for a shadow it draws.
		if (FDropShadow && (RtGDI.Units.RtGDI.GetAlpha(FBackColor) >= 200 || FBackgroundGradient.Visible)) {
			TotalWidth = TotalWidth + 5;
			TotalHeight = TotalHeight + 4;
		}
		// Ceiling keeps fractional sizes from cutting off the last pixel: 63.2 becomes 64.
		FWidth = (int) System.Math.Ceiling(TotalWidth);
		FHeight = (int) System.Math.Ceiling(TotalHeight);
		if (AutoSize && (FWidth != Width || FHeight != Height)) {
			// FSetting keeps Resize from flagging the layout again.
			bool OldSetting = FSetting;
			FSetting = true;
			try {
				// Only the size changes; Left and Top are passed back unchanged.
				SetBounds(Left, this.Top, FWidth, FHeight);
			}
			finally {
				FSetting = OldSetting;
			}
		}
		if (HasCaption) {
			FCaptionRec.Y = FCaptionDistanceBefore;
			switch (FCaptionAlignment) {
				case Borland.Vcl.TAlignment.taLeftJustify:
				FCaptionRec.X = FDistanceToBorder;
				break;
				case Borland.Vcl.TAlignment.taRightJustify:
				// ClientWidth is read after a possible SetBounds, so with AutoSize the right and
				// centre anchors use the new width. For the right anchor, the TopRight alignment
				// set in SetCaptionAlignment makes X the caption's right edge.
				FCaptionRec.X = ClientWidth - FDistanceToBorder;
				break;
				case Borland.Vcl.TAlignment.taCenter:
				FCaptionRec.X = ClientWidth / 2.0f;
				break;
			}
		}
	}
	protected internal override void AdjustSize() {
		// The VCL auto-size request is answered by the PreparePaint hook, which is empty here.
		PreparePaint();
	}
	protected internal override void SetName([System.Runtime.InteropServices.In] [Borland.Vcl.TComponentName] string NewName) {
		// Only in the designer and only while no caption was set explicitly does a rename become
		// the caption. FCaptionSet is reset afterwards because the Caption setter just set it, so
		// the caption keeps following later renames.
		if (((int) Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0 && !FCaptionSet) {
			Caption = NewName;
			FCaptionSet = false;
		}
		base.SetName(NewName);
	}
	protected internal override void VisibleChanging() {
		// Records Visible on the undo stack before the inherited code applies the new value.
		if (FUndoStack != null) {
			FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLegendVisible, "Visible");
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	[System.ComponentModel.DefaultValueAttribute((short) (- 1))]
	public bool ParentShowHint {
		get {
			bool Result = base.ParentShowHint;
			return Result;
		}
		set {
			base.ParentShowHint = value;
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	[RtGDI.TRtColor]
	public int BackColor {
		[return: RtGDI.TRtColor]
		get {
			int Result = FBackColor;
			return Result;
		}
		[param: RtGDI.TRtColor]
		set {
			SetBackColor(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	[RtGDI.TRtColor]
	public int ForeColor {
		[return: RtGDI.TRtColor]
		get {
			int Result = GetForeColor();
			return Result;
		}
		[param: RtGDI.TRtColor]
		set {
			SetForeColor(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public RtStyles.TRtGradientSettings BackgroundGradient {
		get {
			RtStyles.TRtGradientSettings Result = FBackgroundGradient;
			return Result;
		}
		set {
			SetBackgroundGradient(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public bool DropShadow {
		get {
			bool Result = FDropShadow;
			return Result;
		}
		set {
			SetDropShadow(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public bool BorderLowered {
		get {
			bool Result = FBorderLowered;
			return Result;
		}
		set {
			SetBorderLowered(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public bool BorderRaised {
		get {
			bool Result = FBorderRaised;
			return Result;
		}
		set {
			SetBorderRaised(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public int Rows {
		get {
			int Result = FRows;
			return Result;
		}
		set {
			SetRows(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public int Columns {
		get {
			int Result = FColumns;
			return Result;
		}
		set {
			SetColumns(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public float ItemHeight {
		get {
			float Result = FItemHeightSet;
			return Result;
		}
		set {
			SetItemHeight(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public float ItemWidth {
		get {
			float Result = FItemWidth;
			return Result;
		}
		set {
			SetItemWidth(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public TRtItemsOrder ItemsOrder {
		get {
			TRtItemsOrder Result = FItemsOrder;
			return Result;
		}
		set {
			SetItemsOrder(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public float DistanceItemCaption {
		get {
			float Result = FDistanceItemCaption;
			return Result;
		}
		set {
			SetDistanceItemCaption(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public float DistanceBetweenLines {
		get {
			float Result = FDistanceBetweenLines;
			return Result;
		}
		set {
			SetDistanceBetweenLines(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public float DistanceBetweenColumns {
		get {
			float Result = FDistanceBetweenColumns;
			return Result;
		}
		set {
			SetDistanceBetweenColumns(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public float DistanceToBorder {
		get {
			float Result = FDistanceToBorder;
			return Result;
		}
		set {
			SetDistanceToBorder(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public float CornerRounding {
		get {
			float Result = FCornerRounding;
			return Result;
		}
		set {
			SetCornerRounding(value);
		}
	}
	/// <summary>
	/// Both event fields hold a single delegate: add replaces any previous handler instead of
	/// combining, and remove clears the field only when the same handler is passed. The accessors
	/// are synchronized on the instance.
	/// </summary>
	protected internal TRtLegendItemDrawHandler mDrawLegendItem;
	[MethodImpl(MethodImplOptions.Synchronized)]
	public TRtLegendItemDrawHandler get_OnDrawLegendItem() {
		TRtLegendItemDrawHandler Result = mDrawLegendItem;
		return Result;
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnDrawLegendItem(TRtLegendItemDrawHandler Value) {
		mDrawLegendItem = Value;
	}
	public event TRtLegendItemDrawHandler OnDrawLegendItem {
		[MethodImpl(MethodImplOptions.Synchronized)]
		add {
			// A second subscriber silently replaces the first one.
			set_OnDrawLegendItem(value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove {
			if (get_OnDrawLegendItem() == value) {
				set_OnDrawLegendItem(default(TRtLegendItemDrawHandler));
			}
		}
	}
	protected internal TRtLegendItemCaptionEventHandler mGetItemCaption;
	[MethodImpl(MethodImplOptions.Synchronized)]
	public TRtLegendItemCaptionEventHandler get_OnGetLegendItemCaption() {
		TRtLegendItemCaptionEventHandler Result = mGetItemCaption;
		return Result;
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnGetLegendItemCaption(TRtLegendItemCaptionEventHandler Value) {
		mGetItemCaption = Value;
	}
	public event TRtLegendItemCaptionEventHandler OnGetLegendItemCaption {
		[MethodImpl(MethodImplOptions.Synchronized)]
		add {
			set_OnGetLegendItemCaption(value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove {
			if (get_OnGetLegendItemCaption() == value) {
				set_OnGetLegendItemCaption(default(TRtLegendItemCaptionEventHandler));
			}
		}
	}
	[SpecialName]
	public bool get_AutoSize() {
		bool Result = GetAutoSize();
		return Result;
	}
	[SpecialName]
	public void set_AutoSize(bool Value) {
		SetAutoSize(Value);
	}
	public bool stored_AutoSize() {
		// AutoSize is always streamed, whatever its value.
		bool Result = true;
		return Result;
	}
	[SpecialName]
	public Borland.Vcl.TAnchors get_Anchors() {
		Borland.Vcl.TAnchors Result = this.Anchors;
		return Result;
	}
	[SpecialName]
	public void set_Anchors(Borland.Vcl.TAnchors Value) {
		this.Anchors = Value;
	}
	public bool stored_Anchors() {
		bool Result = base.stored_Anchors();
		return Result;
	}
	/// <summary>
	/// The legend font, a TRtFont that hides the inherited TFont (which only follows the parent,
	/// see ParentFontChanged).
	/// </summary>
	public new RtRichLabel.TRtFont Font {
		get {
			RtRichLabel.TRtFont Result = FFont;
			return Result;
		}
		set {
			SetFont(value);
		}
	}
	public bool stored_Font() {
		bool Result = GetStoreFont();
		return Result;
	}
	[SpecialName]
	public bool get_ShowHint() {
		bool Result = this.ShowHint;
		return Result;
	}
	[SpecialName]
	public void set_ShowHint(bool Value) {
		this.ShowHint = Value;
	}
	public bool stored_ShowHint() {
		bool Result = base.stored_ShowHint();
		return Result;
	}
	[SpecialName]
	public bool get_Visible() {
		bool Result = this.Visible;
		return Result;
	}
	[SpecialName]
	public void set_Visible(bool Value) {
		this.Visible = Value;
	}
	public bool stored_Visible() {
		bool Result = base.stored_Visible();
		return Result;
	}
	public TRtCustomLegend(System.ComponentModel.Component AOwner) : base(AOwner) {
		// The owned style and font objects are created first with DoInvalidate as their change
		// callback, before any of their defaults are written.
		FBackgroundGradient = new RtStyles.TRtGradientSettings(DoInvalidate);
		FFrame = new RtStyles.TRtLineSettings(DoInvalidate);
		FBackColor = RtGDI.Units.RtGDI.ColorToARGB("Transparent");
		FFont = new RtRichLabel.TRtFont(DoInvalidate);
		// A size-relevant change to the item font calls Modified, while the caption font below
		// re-parses the caption instead.
		FFont.set_OnNeedsResize(Modified);
		FFont.OnChange = FontChanged;
		// The inherited TFont only reports changes, through ParentFontChanged; the exposed Font
		// property is FFont.
		base.Font.OnChange = ParentFontChanged;
		FFont.Name = "Arial";
		FFont.Size = 9.0f;
		FCaptionRec.Font = new RtRichLabel.TRtFont(DoInvalidate);
		FCaptionRec.Font.set_OnNeedsResize(ParseCaption);
		FCaptionRec.Font.Name = "Arial";
		FCaptionRec.Font.Size = 11.0f;
		FCaptionRec.Font.Style = Borland.Vcl.TFontStyles.fsBold;
		FCaptionRec.Font.FillColor = RtGDI.Units.RtGDI.ColorToARGB("ControlText");
		FFrame.Color = RtGDI.Units.RtGDI.ColorToARGB("WindowFrame");
		FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopCenter;
		FCaptionAlignment = Borland.Vcl.TAlignment.taCenter;
		FCaptionVisible = false;
		FColumns = 1;
		FRows = 1;
		FItemWidth = 80;
		FDistanceItemCaption = 4;
		FDistanceToBorder = 8;
		FDistanceBetweenColumns = 10;
		FDistanceBetweenLines = 3;
		// Runs after the spacing defaults are set, so a derived CheckItemHeight sees them.
		CheckItemHeight();
		FItems = new Borland.Vcl.TList();
		// Set before AutoSize is switched on, so that SetAutoSize does not call Modified from
		// here.
		FRecalculate = true;
		AutoSize = true;
		// The legend starts with its own Arial 9 font instead of the parent's.
		this.ParentFont = false;
		FLegendCaptions = new RtRichLabel.TRtRichCaptionRecVector();
	}
	public override void Destroy() {
		// The Disposed_ guard makes a second Destroy call do nothing. All owned objects are freed
		// before the inherited destructor runs.
		if (!Disposed_) {
			FFrame.Free();
			FLegendCaptions.Free();
			FCaptionRec.Font.Free();
			FFont.Free();
			FItems.Free();
			FBackgroundGradient.Free();
			base.Destroy();
			Disposed_ = true;
		}
	}
	// by default, this does nothing...it should be overridden in the derivatives?
	// for example, in the TRtCustomGraph object, to mark the changed state
	public virtual void Modified() {
	}
	// parses the caption for the size
	public void ParseCaption() {
		// Without a parent the caption is not measured and Modified is not called; it has to be
		// re-parsed once the control is parented.
		if (this.Parent != null) {
			System.Drawing.Graphics Gr_ = CreateGraphics();
			try {
				// Measures the rich-text caption, which fills the width and height used by
				// SetItemPositions.
				FCaptionRec.ParseForSize(Gr_, this);
			} finally {
				Gr_.Dispose();
			}
			Modified();
		}
	}
	// gets the caption as a string without any tags
	public string CaptionAsString() {
		string Result = FCaptionRec.PlainText;
		// A null or empty plain text falls back to the component Name.
		if (string.IsNullOrEmpty(Result)) {
			Result = Name;
		}
		return Result;
	}
	// this method prepares the item structure
	public virtual void PreparePaint() {
	}
	// draws the legend on a designated graphics object
	public void PaintGr(System.Drawing.Graphics Gr) {
		// The layout hook runs first, so item rectangles and sizes are current before anything is
		// drawn.
		PreparePaint();
		float A;
		bool B;
		A = FFrame.Width;
		// The pen is at least 1 pixel wide. The rectangle is inset by half the pen width so the
		// stroke stays inside the client area: ClientWidth 100 with pen 1 gives X 0.5 and width
		// 98.
		if (A < 1.0f) {
			A = 1.0f;
		}
		System.Drawing.Pen A1;
		System.Drawing.Brush A2;
		System.Drawing.RectangleF R = new System.Drawing.RectangleF();
		R.X = (float) (ClientRect.Left + A / 2.0d);
		R.Y = (float) (ClientRect.Top + A / 2.0d);
		R.Width = (float) ((double) (ClientWidth - 1) - (double) A);
		R.Height = (float) ((double) (ClientHeight - 1) - (double) A);
		B = FDropShadow;
		// A shadow needs an opaque enough body. Below alpha 200 without a gradient it is dropped,
		// matching the size that SetItemPositions reserved.
		if (RtGDI.Units.RtGDI.GetAlpha(FBackColor) < 200 && !FBackgroundGradient.Visible) {
			B = false;
		}
		// make it like in the graph control
		if (B) {
			// The body shrinks by 5 by 4 pixels, the space SetItemPositions added for the shadow.
			R.Width = (float) (R.Width - 5.0d);
			R.Height = (float) (R.Height - 4.0d);
		}
		if (this.Parent is RtGraph2D.TRtCustomGraph) {
			(this.Parent as RtGraph2D.TRtCustomGraph).SetHighQuality(Gr, true);
		}
		else {
			Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
		}
		if (FBackgroundGradient.Visible) {
			// The gradient brush is built for the body rectangle R, and the pen below uses the
			// full ClientRect.
			A2 = FBackgroundGradient.GetBrush(R, 0.0f);
		}
		else {
			A2 = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(BackColor));
		}
		A1 = FFrame.GetPen(ClientRect, 0.0f);
		A1.DashStyle = FFrame.DashStyle;
		A1.Width = A;
		// The background, frame, shadow and bevels are drawn in one call. The frame is drawn only
		// when FFrame.Visible is on, which the bevel setters switch off.
		RtDrawing.Units.RtDrawing.DrawRoundRect(Gr, A2, A1, R, FCornerRounding, FFrame.Visible, B, FBorderRaised, FBorderLowered);
		// The pen and brush are freed right after use, so nothing holds them past this call.
		Borland.Delphi.TObjectHelper.Free(A1);
		Borland.Delphi.TObjectHelper.Free(A2);
		// draw the caption
		if (FCaptionVisible && Caption != "") {
			// The caption and items are drawn after the body, so they appear on top of the
			// background.
			FCaptionRec.PaintGr(Gr);
		}
		PaintItems(Gr);
	}
	// these methods are here to handle file saving and loading for the
	// composite components, e.g TRtGraph2D
	public void WriteTo(string FileName) {
		// fmCreate creates or truncates the file. The stream is freed in the finally block even
		// when the virtual WriteTo overload throws.
		Borland.Vcl.TStream Stream = new Borland.Vcl.TFileStream(FileName, (ushort) Borland.Vcl.Units.Classes.fmCreate);
		try {
			WriteTo(Stream);
		} finally {
			Stream.Free();
		}
	}
	public void ReadFrom(string FileName) {
		// Opened read-only with writes denied to others while the virtual ReadFrom overload reads
		// it.
		Borland.Vcl.TStream Stream = new Borland.Vcl.TFileStream(FileName, (ushort) (Borland.Vcl.Units.SysUtils.fmOpenRead | Borland.Vcl.Units.SysUtils.fmShareDenyWrite));
		try {
			ReadFrom(Stream);
		} finally {
			Stream.Free();
		}
	}
	/// <summary>
	/// This and the XML and ini overloads below are empty here, so the file-name wrappers write an
	/// empty file and read nothing unless a derived class overrides them.
	/// </summary>
	public virtual void WriteTo(Borland.Vcl.TStream Stream) {
	}
	public virtual void ReadFrom(Borland.Vcl.TStream Stream) {
	}
	public virtual void WriteTo(Borland.Vcl.IXMLNode Node) {
	}
	public virtual void ReadFrom(Borland.Vcl.IXMLNode Node) {
	}
	public virtual void WriteTo(Borland.Vcl.TCustomIniFile Ini, string Section) {
	}
	public virtual void ReadFrom(Borland.Vcl.TCustomIniFile Ini, string Section) {
	}
}

}
