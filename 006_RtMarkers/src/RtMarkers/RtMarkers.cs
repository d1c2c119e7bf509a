/*
 * Draws the two lines of a chart crosshair as small graphic controls owned by a TRtCrossHair, and
 * routes mouse input on them back to that crosshair. TRtHHelper draws the horizontal line: it
 * keeps the mouse Y and puts the crosshair's Left in place of X. TRtVHelper inherits the owner
 * link and the constructor, and overrides only input and drawing: it keeps X and puts Top in place
 * of Y. Both paint only when the crosshair's position lies inside its axis range or clipping is
 * off. Both build their pen from the crosshair's shared line settings.
 */
using Borland.Delphi;
using Borland.Vcl;
using RtGraph2D;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace RtMarkers
{
	[Borland.Delphi.TUnitNameAttribute("RtMarkers")]
	public class TRtHHelper : TGraphicControl
	{
		/// <summary>
		/// Set once in the constructor from the owner. It is null when the owner is not a
		/// TRtCrossHair, and every override here reads through it, so the owner must be one.
		/// </summary>
		internal TRtCrossHair FParentXHair;
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			FParentXHair.DoMouseMove(Shift, FParentXHair.Left, Y);
		}
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			// The crosshair's own handling runs first. Then its OnMouseDown is raised with the
			// crosshair as sender, so listeners see the crosshair and not this helper.
			FParentXHair.DoMouseDown(Shift, FParentXHair.Left, Y);
			if (FParentXHair.get_OnMouseDown() != null)
			{
				FParentXHair.get_OnMouseDown().Invoke(FParentXHair, Button, Shift, FParentXHair.Left, Y);
			}
		}
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			FParentXHair.DoMouseUp(Shift, FParentXHair.Left, Y);
		}
		protected internal override void Paint()
		{
			Graphics graphics;
			Pen pen;
			RectangleF rectangle = default;
			// Draws when the crosshair is visible or at design time.
			if (FParentXHair.Visible || (TComponentHelper.get_ComponentState(FParentXHair) & TComponentState.csDesigning) != 0)
			{
				// The line is skipped only when clipping is on, a Y axis exists and Y lies outside
				// Start..Stop, both ends included.
				if (!FParentXHair.FClipToData || FParentXHair.FYAxis == null || (FParentXHair.Y >= FParentXHair.YAxis.Start && FParentXHair.Y <= FParentXHair.YAxis.Stop))
				{
					if (Parent is TRtGraph2D && FParentXHair.ClipToData)
					{
						rectangle = (base.Parent as TRtGraph2D).FDrawingArea;
					}
					else
					{
						rectangle.X = 0f;
						rectangle.Y = 0f;
						rectangle.Width = Parent.Width;
						rectangle.Height = Parent.Height;
					}
					// Moves the origin into this control's coordinates: a drawing area starting at
					// X 40 with Left 30 gives X 10. In both branches the size is then replaced by
					// the parent's full size.
					rectangle.X = rectangle.X - Left;
					rectangle.Y = rectangle.Y - Top;
					rectangle.Width = Parent.Width;
					rectangle.Height = Parent.Height;
					pen = FParentXHair.FLineSettings.GetPen(rectangle, 0f);
					graphics = Graphics.FromHdc(Canvas.Handle);
					// The line runs across the full width at mid-height, so a Height of 5 puts it
					// at y 2.5. The pen and graphics are freed right after drawing.
					graphics.DrawLine(pen, 0f, Height / 2f, Width - 1, Height / 2f);
					TObjectHelper.Free(pen);
					TObjectHelper.Free(graphics);
				}
			}
		}
		public TRtHHelper(Component AOwner)
			: base(AOwner)
		{
			// Clears one style flag and sets another on top of the inherited control style.
			ControlStyle = ControlStyle & ~(TControlStyle)64 | (TControlStyle)262144;
			FParentXHair = AOwner as TRtCrossHair;
		}
		static TRtHHelper()
		{
			// Forces the unit's class constructor to run before this type is used.
			RuntimeHelpers.RunClassConstructor(typeof(RtMarkers.Units.RtMarkers).TypeHandle);
		}
	}
	[Borland.Delphi.TUnitNameAttribute("RtMarkers")]
	public class TRtVHelper : TRtHHelper
	{
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			// Only X comes from the mouse; Y is pinned to the crosshair's Top, mirroring the
			// horizontal helper.
			FParentXHair.DoMouseMove(Shift, X, FParentXHair.Top);
		}
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			FParentXHair.DoMouseDown(Shift, X, FParentXHair.Top);
			if (FParentXHair.get_OnMouseDown() != null)
			{
				FParentXHair.get_OnMouseDown().Invoke(FParentXHair, Button, Shift, X, FParentXHair.Top);
			}
		}
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			FParentXHair.DoMouseUp(Shift, X, FParentXHair.Top);
		}
		protected internal override void Paint()
		{
			Graphics graphics;
			Pen pen;
			RectangleF rectangle = default;
			if (FParentXHair.Visible || (TComponentHelper.get_ComponentState(FParentXHair) & TComponentState.csDesigning) != 0)
			{
				// Same clipping test as the horizontal helper, but checked against the X axis.
				if (!FParentXHair.FClipToData || FParentXHair.FXAxis == null || (FParentXHair.X >= FParentXHair.XAxis.Start && FParentXHair.X <= FParentXHair.XAxis.Stop))
				{
					if (Parent is TRtGraph2D && FParentXHair.ClipToData)
					{
						rectangle = (base.Parent as TRtGraph2D).FDrawingArea;
					}
					else
					{
						rectangle.X = 0f;
						rectangle.Y = 0f;
						rectangle.Width = Parent.Width;
						rectangle.Height = Parent.Height;
					}
					rectangle.X = rectangle.X - Left;
					rectangle.Y = rectangle.Y - Top;
					rectangle.Width = Parent.Width;
					rectangle.Height = Parent.Height;
					pen = FParentXHair.FLineSettings.GetPen(rectangle, 0f);
					graphics = Graphics.FromHdc(Canvas.Handle);
					// Draws a vertical line at mid-width from the bottom row, Height-1, up to 0; a
					// Width of 7 puts it at x 3.5.
					graphics.DrawLine(pen, Width / 2f, Height - 1, Width / 2f, 0f);
					TObjectHelper.Free(pen);
					TObjectHelper.Free(graphics);
				}
			}
		}
		static TRtVHelper()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtMarkers.Units.RtMarkers).TypeHandle);
		}
		public TRtVHelper(Component AOwner)
			: base(AOwner)
		{
		}
	}
}
