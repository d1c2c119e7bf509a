/*
 * Keeps a gradient settings object and a set of VCL controls in step in both directions, and
 * redraws small GDI+ previews of the result. SetGradient copies the settings into the controls
 * with FCanSet cleared, so the controls' change handlers ignore those writes. After that, each
 * handler writes one edited value back to the gradient, redraws the visible preview and raises
 * OnChanged. Dragging a marker runs as its own sequence: a mouse-down handler suspends FCanSet and
 * sets FDragging, the moving handlers only mirror the position into the edits and preview, and the
 * moved handler writes the gradient once and restores FCanSet.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using RtGDI.Units;
using RtLocalize.Units;
using RtStyles;
using RtUndo.Units;
using RtGradientFrm.Units;

namespace RtGradientFrm
{
	/// <remarks>
	/// Delphi type 'TRtGradientFrame' ancestor type 'Borland.Vcl.TFrame'.
	/// </remarks>
	[TUnitName("RtGradientFrm")]
	public partial class TRtGradientFrame : TFrame
	{
		/// <remarks>
		/// Delphi instance field 'LinearRadio' of type 'TRadioButton'
		/// </remarks>
		public TRadioButton LinearRadio;
		
		/// <remarks>
		/// Delphi instance field 'RadialRadio' of type 'TRadioButton'
		/// </remarks>
		public TRadioButton RadialRadio;
		
		/// <remarks>
		/// Delphi instance field 'EllipticalRadio' of type 'TRadioButton'
		/// </remarks>
		public TRadioButton EllipticalRadio;
		
		/// <remarks>
		/// Delphi instance field 'LinearGradientPanel' of type 'TPanel'
		/// </remarks>
		public TPanel LinearGradientPanel;
		
		/// <remarks>
		/// Delphi instance field 'FirstLab' of type 'TLabel'
		/// </remarks>
		public TLabel FirstLab;
		
		/// <remarks>
		/// Delphi instance field 'LinMiddleLab' of type 'TLabel'
		/// </remarks>
		public TLabel LinMiddleLab;
		
		/// <remarks>
		/// Delphi instance field 'LastLab' of type 'TLabel'
		/// </remarks>
		public TLabel LastLab;
		
		/// <remarks>
		/// Delphi instance field 'AngleLab' of type 'TLabel'
		/// </remarks>
		public TLabel AngleLab;
		
		/// <remarks>
		/// Delphi instance field 'LinearCenterLab' of type 'TLabel'
		/// </remarks>
		public TLabel LinearCenterLab;
		
		/// <remarks>
		/// Delphi instance field 'LinearSamplePic' of type 'TImage'
		/// </remarks>
		public TImage LinearSamplePic;
		
		/// <remarks>
		/// Delphi instance field 'LinearCenterPanel' of type 'TPanel'
		/// </remarks>
		public TPanel LinearCenterPanel;
		
		/// <remarks>
		/// Delphi instance field 'LinearCenterPic' of type 'TImage'
		/// </remarks>
		public TImage LinearCenterPic;
		
		/// <remarks>
		/// Delphi instance field 'LinearCenterMarker' of type 'TRtVerticalMarker'
		/// </remarks>
		public RtMarkers.TRtVerticalMarker LinearCenterMarker;
		
		/// <remarks>
		/// Delphi instance field 'LinearFirstColor' of type 'TRtColorPickCombo'
		/// </remarks>
		public RtColorPicker.TRtColorPickCombo LinearFirstColor;
		
		/// <remarks>
		/// Delphi instance field 'LinearMiddleColor' of type 'TRtColorPickCombo'
		/// </remarks>
		public RtColorPicker.TRtColorPickCombo LinearMiddleColor;
		
		/// <remarks>
		/// Delphi instance field 'LinearLastColor' of type 'TRtColorPickCombo'
		/// </remarks>
		public RtColorPicker.TRtColorPickCombo LinearLastColor;
		
		/// <remarks>
		/// Delphi instance field 'LinearCenterEdit' of type 'TRtDoubleEdit'
		/// </remarks>
		public RtFloatEdit.TRtDoubleEdit LinearCenterEdit;
		
		/// <remarks>
		/// Delphi instance field 'AngleEdit' of type 'TRtNumericUpDn'
		/// </remarks>
		public RtFloatEdit.TRtNumericUpDn AngleEdit;
		
		/// <remarks>
		/// Delphi instance field 'RadialGradientPanel' of type 'TPanel'
		/// </remarks>
		public TPanel RadialGradientPanel;
		
		/// <remarks>
		/// Delphi instance field 'BorderLab' of type 'TLabel'
		/// </remarks>
		public TLabel BorderLab;
		
		/// <remarks>
		/// Delphi instance field 'RadialMiddleLab' of type 'TLabel'
		/// </remarks>
		public TLabel RadialMiddleLab;
		
		/// <remarks>
		/// Delphi instance field 'RadialCenterLab' of type 'TLabel'
		/// </remarks>
		public TLabel RadialCenterLab;
		
		/// <remarks>
		/// Delphi instance field 'CenterXLab' of type 'TLabel'
		/// </remarks>
		public TLabel CenterXLab;
		
		/// <remarks>
		/// Delphi instance field 'CenterYLab' of type 'TLabel'
		/// </remarks>
		public TLabel CenterYLab;
		
		/// <remarks>
		/// Delphi instance field 'RadialSamplePanel' of type 'TPanel'
		/// </remarks>
		public TPanel RadialSamplePanel;
		
		/// <remarks>
		/// Delphi instance field 'RadialSamplePic' of type 'TImage'
		/// </remarks>
		public TImage RadialSamplePic;
		
		/// <remarks>
		/// Delphi instance field 'RadialCenterMarker' of type 'TRtCrossHair'
		/// </remarks>
		public RtMarkers.TRtCrossHair RadialCenterMarker;
		
		/// <remarks>
		/// Delphi instance field 'RadialFirstColor' of type 'TRtColorPickCombo'
		/// </remarks>
		public RtColorPicker.TRtColorPickCombo RadialFirstColor;
		
		/// <remarks>
		/// Delphi instance field 'RadialMiddleColor' of type 'TRtColorPickCombo'
		/// </remarks>
		public RtColorPicker.TRtColorPickCombo RadialMiddleColor;
		
		/// <remarks>
		/// Delphi instance field 'RadialLastColor' of type 'TRtColorPickCombo'
		/// </remarks>
		public RtColorPicker.TRtColorPickCombo RadialLastColor;
		
		/// <remarks>
		/// Delphi instance field 'RadialCenterX' of type 'TRtDoubleEdit'
		/// </remarks>
		public RtFloatEdit.TRtDoubleEdit RadialCenterX;
		
		/// <remarks>
		/// Delphi instance field 'RadialCenterY' of type 'TRtDoubleEdit'
		/// </remarks>
		public RtFloatEdit.TRtDoubleEdit RadialCenterY;
		
		/// <remarks>
		/// Delphi instance field 'FGradient' of type 'TRtGradientSettings'
		/// </remarks>
		internal TRtGradientSettings FGradient;
		
		/// <remarks>
		/// Delphi instance field 'FUndoStack' of type 'TRtUndoStack'
		/// </remarks>
		public RtUndoStack.TRtUndoStack FUndoStack;
		
		/// <remarks>
		/// Delphi instance field 'FCanSet' of type 'Boolean'
		/// </remarks>
		internal bool FCanSet;
		
		/// <remarks>
		/// Delphi instance field 'FDragging' of type 'Boolean'
		/// </remarks>
		internal bool FDragging;
		
		/// <remarks>
		/// Delphi instance field 'mChanged' of type 'TNotifyEvent'
		/// </remarks>
		internal TNotifyEvent mChanged;
		
		/// <remarks>
		/// Delphi method 'RadioChanged' on type 'TRtGradientFrame'
		/// </remarks>
		public void RadioChanged(object Sender)
		{
			// FCanSet is false until a non-null gradient has been assigned, so style clicks made
			// while the controls are being loaded or before any gradient exists do not touch
			// FGradient.
			if (FCanSet)
			{
				TRtGradientStyle vStyle;
				// Linear is the fallback when neither of the other two radios is checked; if both
				// were checked, Elliptical would win because it is tested last.
				vStyle = TRtGradientStyle.Linear;
				
				if (RadialRadio.Checked)
				{
					vStyle = TRtGradientStyle.Radial;
				}
				
				if (EllipticalRadio.Checked)
				{
					vStyle = TRtGradientStyle.Elliptical;
				}
				
				FGradient.Style = vStyle;
				// The style decides which panel is shown, so the panels are switched and the newly
				// visible preview is redrawn before listeners are told.
				SetPanels();
				Changed();
			}
		}
		
		/// <remarks>
		/// Delphi method 'NoChange' on type 'TRtGradientFrame'
		/// </remarks>
		public void NoChange(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			// Called when a marker drag starts. Clearing FCanSet makes the edit handlers skip
			// their gradient writes while the moving handlers update the edits, and FDragging
			// marks that a drag is open for the moved handler to close.
			FCanSet = false;
			FDragging = true;
		}
		
		/// <remarks>
		/// Delphi method 'LinearCenterMarkerMarkerMoved' on type 'TRtGradientFrame'
		/// </remarks>
		public void LinearCenterMarkerMarkerMoved(object Sender)
		{
			// The FDragging check means only a drag begun through NoChange writes the gradient; a
			// moved event without that mouse-down does nothing here.
			if (FGradient != null && FDragging)
			{
				// Marker X is divided by the last pixel index, so the value runs from 0 to 1: with
				// a 101-pixel-wide strip, X = 50 gives 50 / 100 = 0.5.
				FGradient.LinearCenter = (float)(LinearCenterMarker.X / (LinearCenterPic.Width - 1));
				FCanSet = true;
				FDragging = false;
				// Listeners hear once per drag, at release, rather than on every intermediate
				// position.
				Changed();
			}
		}
		
		/// <remarks>
		/// Delphi method 'LinearCenterMarkerMarkerMoving' on type 'TRtGradientFrame'
		/// </remarks>
		public void LinearCenterMarkerMarkerMoving(object Sender)
		{
			// This runs during a drag, when FCanSet is false, so updating the edit only shows the
			// position; the gradient is not written until the drag ends. The preview reads the
			// edit, so it follows the marker live.
			LinearCenterEdit.Value = LinearCenterMarker.X / (LinearCenterPic.Width - 1);
			UpdateLinearPic();
		}
		
		/// <remarks>
		/// Delphi method 'FirstColorChanged' on type 'TRtGradientFrame'
		/// </remarks>
		public void FirstColorChanged(object Sender)
		{
			if (FCanSet)
			{
				// The sender may be either the linear or the radial combo, since both panels edit
				// the same three colors.
				FGradient.FirstColor = ((RtColorPicker.TRtColorPickCombo)Sender).ActiveColor;
				// FCanSet is cleared while the twin combos are synced, so setting their
				// ActiveColor does not re-enter this handler; it is set again before Changed.
				FCanSet = false;
				LinearFirstColor.ActiveColor = FGradient.FirstColor;
				RadialFirstColor.ActiveColor = FGradient.FirstColor;
				// SetPanels redraws whichever preview is visible, so the new color shows at once.
				SetPanels();
				FCanSet = true;
				Changed();
			}
		}
		
		/// <remarks>
		/// Delphi method 'MiddleColorChanged' on type 'TRtGradientFrame'
		/// </remarks>
		public void MiddleColorChanged(object Sender)
		{
			if (FCanSet)
			{
				FGradient.MiddleColor = ((RtColorPicker.TRtColorPickCombo)Sender).ActiveColor;
				FCanSet = false;
				LinearMiddleColor.ActiveColor = FGradient.MiddleColor;
				RadialMiddleColor.ActiveColor = FGradient.MiddleColor;
				SetPanels();
				FCanSet = true;
				Changed();
			}
		}
		
		/// <remarks>
		/// Delphi method 'LastColorChanged' on type 'TRtGradientFrame'
		/// </remarks>
		public void LastColorChanged(object Sender)
		{
			if (FCanSet)
			{
				FGradient.LastColor = ((RtColorPicker.TRtColorPickCombo)Sender).ActiveColor;
				FCanSet = false;
				LinearLastColor.ActiveColor = FGradient.LastColor;
				RadialLastColor.ActiveColor = FGradient.LastColor;
				SetPanels();
				FCanSet = true;
				Changed();
			}
		}
		
		/// <remarks>
		/// Delphi method 'AngleEditValueChanged' on type 'TRtGradientFrame'
		/// </remarks>
		public void AngleEditValueChanged(object Sender)
		{
			if (FCanSet)
			{
				// Only the linear preview uses the angle, so only that one is redrawn.
				FGradient.LinearAngle = (float)AngleEdit.Value;
				UpdateLinearPic();
				Changed();
			}
		}
		
		/// <remarks>
		/// Delphi method 'LinearCenterEditValueChanged' on type 'TRtGradientFrame'
		/// </remarks>
		public void LinearCenterEditValueChanged(object Sender)
		{
			if (FCanSet)
			{
				FGradient.LinearCenter = (float)LinearCenterEdit.Value;
				// The marker is placed from the stored value, using the same scale as the drag
				// handlers: 0.25 on a 101-pixel strip puts it at X = 25.
				LinearCenterMarker.X = (double)FGradient.LinearCenter * (LinearCenterPic.Width - 1);
				UpdateLinearPic();
				Changed();
			}
		}
		
		/// <remarks>
		/// Delphi method 'RadialCenterMarkerMarkerMoved' on type 'TRtGradientFrame'
		/// </remarks>
		public void RadialCenterMarkerMarkerMoved(object Sender)
		{
			if (FGradient != null && FDragging)
			{
				// No undo stack is required; when one is present, the X and Y writes below are
				// bracketed into a single group under the radial-center label.
				if (FUndoStack != null)
				{
					FUndoStack.StartGroup(RtLocalize.Units.RtLocalize.sGradientRadialCenter);
				}
				// Both coordinates are normalized to 0..1 by the last pixel index of the sample
				// image, each along its own axis.
				FGradient.RadialCenterX = (float)(RadialCenterMarker.X / (RadialSamplePic.Width - 1));
				FGradient.RadialCenterY = (float)(RadialCenterMarker.Y / (RadialSamplePic.Height - 1));
				if (FUndoStack != null)
				{
					FUndoStack.StopGroup();
				}
				// This restores FCanSet, which NoChange cleared, so typed edits take effect again
				// after the drag.
				FCanSet = true;
				FDragging = false;
				Changed();
			}
		}
		
		/// <remarks>
		/// Delphi method 'RadialCenterMarkerMarkerMoving' on type 'TRtGradientFrame'
		/// </remarks>
		public void RadialCenterMarkerMarkerMoving(object Sender)
		{
			// This mirrors NoChange's sequence for the crosshair: the X and Y edits show the
			// normalized position while the preview follows, and no gradient write or notification
			// happens until the drag is released.
			RadialCenterX.Value = RadialCenterMarker.X / (RadialSamplePic.Width - 1);
			RadialCenterY.Value = RadialCenterMarker.Y / (RadialSamplePic.Height - 1);
			UpdateRadialPic();
		}
		
		/// <remarks>
		/// Delphi method 'RadialCenterXValueChanged' on type 'TRtGradientFrame'
		/// </remarks>
		public void RadialCenterXValueChanged(object Sender)
		{
			if (FCanSet)
			{
				FGradient.RadialCenterX = (float)RadialCenterX.Value;
				// The crosshair is moved to match the typed value; Y is handled the same way by
				// the next handler.
				RadialCenterMarker.X = (double)FGradient.RadialCenterX * (RadialSamplePic.Width - 1);
				UpdateRadialPic();
				Changed();
			}
		}
		
		/// <remarks>
		/// Delphi method 'RadialCenterYValueChanged' on type 'TRtGradientFrame'
		/// </remarks>
		public void RadialCenterYValueChanged(object Sender)
		{
			if (FCanSet)
			{
				FGradient.RadialCenterY = (float)RadialCenterY.Value;
				RadialCenterMarker.Y = (double)FGradient.RadialCenterY * (RadialSamplePic.Height - 1);
				UpdateRadialPic();
				Changed();
			}
		}
		
		/// <remarks>
		/// Delphi method 'Changed' on type 'TRtGradientFrame'
		/// </remarks>
		internal void Changed()
		{
			// Nothing happens when no handler is attached; the frame passes itself as the sender.
			if (mChanged != null)
			{
				mChanged(this);
			}
		}
		
		/// <remarks>
		/// Delphi method 'SetGradient' on type 'TRtGradientFrame'
		/// </remarks>
		internal void SetGradient(TRtGradientSettings Value)
		{
			// A null value is stored but leaves every control and FCanSet as they were.
			FGradient = Value;
			if (FGradient != null)
			{
				// From here until the end, FCanSet stays false, so each control assignment below
				// cannot write back to the gradient or raise Changed.
				FCanSet = false;
				LinearRadio.Checked = FGradient.Style == TRtGradientStyle.Linear;
				RadialRadio.Checked = FGradient.Style == TRtGradientStyle.Radial;
				EllipticalRadio.Checked = FGradient.Style == TRtGradientStyle.Elliptical;
				RadialCenterMarker.X = (double)FGradient.RadialCenterX * (RadialSamplePic.Width - 1);
				// FCanSet is cleared again after each marker and edit assignment. This keeps it
				// false for the next assignment even if a handler run by the previous one set it
				// to true.
				FCanSet = false;
				RadialCenterMarker.Y = (double)FGradient.RadialCenterY * (RadialSamplePic.Height - 1);
				FCanSet = false;
				RadialCenterX.Value = FGradient.RadialCenterX;
				FCanSet = false;
				RadialCenterY.Value = FGradient.RadialCenterY;
				FCanSet = false;
				LinearCenterMarker.X = (double)FGradient.LinearCenter * (LinearCenterPic.Width - 1);
				FCanSet = false;
				LinearCenterEdit.Value = FGradient.LinearCenter;
				FCanSet = false;
				// The linear and radial combos each receive all three colors, so either panel
				// shows the current colors whichever style is active.
				LinearFirstColor.ActiveColor = FGradient.FirstColor;
				LinearMiddleColor.ActiveColor = FGradient.MiddleColor;
				LinearLastColor.ActiveColor = FGradient.LastColor;
				RadialFirstColor.ActiveColor = FGradient.FirstColor;
				RadialMiddleColor.ActiveColor = FGradient.MiddleColor;
				RadialLastColor.ActiveColor = FGradient.LastColor;
				AngleEdit.Value = FGradient.LinearAngle;
				// SetPanels runs after all controls are filled, because the previews read their
				// inputs from the controls and not from FGradient.
				SetPanels();
				// Only at this point do user edits start to reach the gradient.
				FCanSet = true;
			}
		}
		
		/// <remarks>
		/// Delphi method 'SetPanels' on type 'TRtGradientFrame'
		/// </remarks>
		internal void SetPanels()
		{
			// The linear panel is visible only for the Linear style, and the radial panel is
			// visible for any other style, so exactly one of them shows. FGradient must be
			// non-null here.
			LinearGradientPanel.Visible = FGradient.Style == TRtGradientStyle.Linear;
			RadialGradientPanel.Visible = FGradient.Style != TRtGradientStyle.Linear;
			if (LinearGradientPanel.Visible)
			{
				// Only the visible preview is redrawn; the hidden one is redrawn when its panel is
				// shown again.
				UpdateLinearPic();
			}
			if (RadialGradientPanel.Visible)
			{
				UpdateRadialPic();
			}
		}
		
		/// <remarks>
		/// Delphi method 'UpdateLinearPic' on type 'TRtGradientFrame'
		/// </remarks>
		internal void UpdateLinearPic()
		{
			System.Drawing.Graphics vGraph;
			System.Drawing.Brush vGradient;
			// The marker line takes a color that contrasts with the middle color, which keeps it
			// readable over the gradient.
			LinearCenterMarker.Line.Color = RtGDI.Units.RtGDI.ContrastForeColorARGB(LinearMiddleColor.ActiveColor);
			// A GDI+ Graphics is created on the image canvas's device context; it and the brush
			// are freed after each fill, and Invalidate then repaints the image.
			vGraph = System.Drawing.Graphics.FromHdc((System.IntPtr)LinearSamplePic.Canvas.Handle);
			// Every input comes from the controls rather than FGradient, so the preview also shows
			// values that are only being dragged and not yet stored.
			vGradient = RtDrawing.Units.RtDrawing.LinearBrush(LinearSamplePic.ClientRect, (float)AngleEdit.Value, (float)LinearCenterEdit.Value, LinearFirstColor.ActiveColor, LinearMiddleColor.ActiveColor, LinearLastColor.ActiveColor);
			System.Drawing.Graphics vSampleGraph = vGraph;
			System.Drawing.Brush vSampleBrush = vGradient;
			TRect vSampleRect = LinearSamplePic.ClientRect;
			int vSampleLeft = vSampleRect.Left;
			TRect vSampleTopRect = LinearSamplePic.ClientRect;
			vSampleGraph.FillRectangle(vSampleBrush, vSampleLeft, vSampleTopRect.Top, LinearSamplePic.ClientWidth, LinearSamplePic.ClientHeight);
			TObjectHelper.Free(vGradient);
			TObjectHelper.Free(vGraph);
			LinearSamplePic.Invalidate();
			vGraph = System.Drawing.Graphics.FromHdc((System.IntPtr)LinearCenterPic.Canvas.Handle);
			// The center strip is always drawn at angle 0, so the marker's X position lines up
			// with the center value whatever the sample's angle is.
			vGradient = RtDrawing.Units.RtDrawing.LinearBrush(LinearCenterPic.ClientRect, 0f, (float)LinearCenterEdit.Value, LinearFirstColor.ActiveColor, LinearMiddleColor.ActiveColor, LinearLastColor.ActiveColor);
			System.Drawing.Graphics vCenterGraph = vGraph;
			System.Drawing.Brush vCenterBrush = vGradient;
			TRect vCenterRect = LinearCenterPic.ClientRect;
			int vCenterLeft = vCenterRect.Left;
			TRect vCenterTopRect = LinearCenterPic.ClientRect;
			vCenterGraph.FillRectangle(vCenterBrush, vCenterLeft, vCenterTopRect.Top, LinearCenterPic.ClientWidth, LinearCenterPic.ClientHeight);
			TObjectHelper.Free(vGradient);
			TObjectHelper.Free(vGraph);
			LinearCenterPic.Invalidate();
		}
		
		/// <remarks>
		/// Delphi method 'UpdateRadialPic' on type 'TRtGradientFrame'
		/// </remarks>
		internal void UpdateRadialPic()
		{
			System.Drawing.Graphics vGraph;
			System.Drawing.Brush vGradient;
			System.Drawing.PointF vPnt = default(System.Drawing.PointF);
			// The crosshair contrasts with the last color, the border color in the radial layout.
			RadialCenterMarker.Line.Color = RtGDI.Units.RtGDI.ContrastForeColorARGB(RadialLastColor.ActiveColor);
			vGraph = System.Drawing.Graphics.FromHdc((System.IntPtr)RadialSamplePic.Canvas.Handle);
			// The center is read from the X and Y edits, which the crosshair drag updates before
			// this call, so the preview follows the drag.
			vPnt.X = (float)RadialCenterX.Value;
			vPnt.Y = (float)RadialCenterY.Value;
			// The radial panel also serves the Elliptical style, so any state other than a checked
			// Radial radio draws the elliptical brush.
			if (RadialRadio.Checked)
			{
				vGradient = RtDrawing.Units.RtDrawing.RadialBrush(RadialSamplePic.ClientRect, vPnt, RadialFirstColor.ActiveColor, RadialMiddleColor.ActiveColor, RadialLastColor.ActiveColor);
			}
			else
			{
				vGradient = RtDrawing.Units.RtDrawing.EllipticalBrush(RadialSamplePic.ClientRect, vPnt, RadialFirstColor.ActiveColor, RadialMiddleColor.ActiveColor, RadialLastColor.ActiveColor);
			}
			
			System.Drawing.Graphics vSampleGraph = vGraph;
			System.Drawing.Brush vSampleBrush = vGradient;
			TRect vSampleRect = RadialSamplePic.ClientRect;
			int vSampleLeft = vSampleRect.Left;
			TRect vSampleTopRect = RadialSamplePic.ClientRect;
			vSampleGraph.FillRectangle(vSampleBrush, vSampleLeft, vSampleTopRect.Top, RadialSamplePic.ClientWidth, RadialSamplePic.ClientHeight);
			TObjectHelper.Free(vGradient);
			TObjectHelper.Free(vGraph);
			RadialSamplePic.Invalidate();
		}
		
		/// <remarks>
		/// Delphi property 'TRtGradientFrame.Gradient'
		/// </remarks>
		[Browsable(false)]
		public TRtGradientSettings Gradient
		{
			get
			{
				TRtGradientSettings result;
				// This returns the same object that was assigned, and edits in the frame write
				// straight into it.
				result = FGradient;
				return result;
			}
			set
			{
				// Assigning a settings object reloads every control from it.
				SetGradient(value);
			}
		}
		
		/// <summary>
		/// The event holds a single handler: adding one replaces any previous handler rather than
		/// chaining it.
		/// </summary>
		public event TNotifyEvent OnChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnChanged(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				// Removal clears the handler only when it is the same delegate now stored;
				// removing any other delegate does nothing.
				if (object.ReferenceEquals(get_OnChanged(), value))
				{
					set_OnChanged(null);
				}
			}
		}
		
		/// <summary>
		/// The accessors are Synchronized, so reads and writes of the handler lock on the frame
		/// instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChanged()
		{
			TNotifyEvent result;
			result = mChanged;
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnChanged(TNotifyEvent Value)
		{
			mChanged = Value;
		}
		
		static TRtGradientFrame()
		{
			// This forces the class constructor of RtGradientFrm.Units.RtGradientFrm to run before
			// this type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtGradientFrm.Units.RtGradientFrm).TypeHandle);
		}
		
		/// <summary>
		/// The owner goes to the VCL base frame.
		/// </summary>
		public TRtGradientFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	}
}
