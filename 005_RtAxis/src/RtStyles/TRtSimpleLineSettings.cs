/*
 * Line settings: the colour, width, dash style and gradient of a line, turned into a GDI+ pen, and
 * the arrowheads drawn at a line's end. Every setter follows the path of the other style classes:
 * it ignores a value equal to the stored one, pushes an undo entry if an undo stack is attached,
 * stores the value, then fires the change callback.
 */
using System;
using System.Drawing;
using Borland.Delphi;
using Borland.Vcl;

namespace RtStyles
{
	/// <summary>
	/// Colour (ARGB), width, dash style and gradient of a line. It owns its gradient from
	/// construction until Dispose.
	/// </summary>
	[TUnitName("RtStyles")]
	public class TRtSimpleLineSettings : MarshalByRefObject, IDisposable, Borland.Vcl.__n529e580687b6b2426e710764
	{
		internal RtUndoStack.TRtUndoStack FUndoStack;
		internal int FColor;
		internal float FWidth;
		internal System.Drawing.Drawing2D.DashStyle FDashStyle;
		internal TRtGradientSettings FGradient;
		internal ModifiedCallback mModifiedCallBack;
		internal bool Disposed_;

		public TRtSimpleLineSettings(ModifiedCallback WhenModified)
		{
			Borland.Vcl.TPersistentHelper.Create(this);
			mModifiedCallBack = WhenModified;
			FColor = RtGDI.Units.RtGDI.ColorToARGB("Black");
			FWidth = 1.0f;
			FDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			FGradient = new TRtGradientSettings(WhenModified);
		}

		/// <summary>
		/// Attaches one stack to the line and its gradient; null stops recording for both.
		/// </summary>
		internal void SetUndoStack(RtUndoStack.TRtUndoStack Value)
		{
			FUndoStack = Value;
			FGradient.UndoStack = Value;
		}

		internal void SetColor([RtGDI.TRtColor] int Value)
		{
			if (FColor != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), RtLocalize.Units.RtLocalize.sLineColor), "Color");
				FColor = Value;
				Modified();
			}
		}

		internal void SetWidth(float Value)
		{
			if (FWidth != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), RtLocalize.Units.RtLocalize.sLineWidth), "Width");
				FWidth = Value;
				Modified();
			}
		}

		internal void SetDashStyle(System.Drawing.Drawing2D.DashStyle Value)
		{
			if (FDashStyle != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), RtLocalize.Units.RtLocalize.sDashStyle), "DashStyle");
				FDashStyle = Value;
				Modified();
			}
		}

		/// <summary>
		/// Copies the source's values into the owned gradient; the reference is not stored.
		/// </summary>
		internal void SetGradient(TRtGradientSettings Value) =>
			FGradient.Assign(Value);

		/// <summary>
		/// Fires the change callback, if any.
		/// </summary>
		internal void Modified()
		{
			if (mModifiedCallBack != null)
				mModifiedCallBack();
		}

		/// <summary>
		/// A new pen in the line's colour, width and dash style. When the gradient is visible the
		/// pen strokes with the gradient's brush laid over View, turned by Angle.
		/// </summary>
		public virtual Pen GetPen(RectangleF View, float Angle)
		{
			Pen Result = new Pen(System.Drawing.Color.FromArgb(FColor), FWidth);
			Result.DashStyle = FDashStyle;
			if (FGradient.Visible && View.Width > 0 && View.Height > 0)
			{
				Brush B = FGradient.GetBrush(View, Angle);
				Result.Brush = B;
				PenBrushes.Add(Result, B);
			}
			return Result;
		}
		/// <summary>libgdiplus strokes with the brush itself where GDI+ copies it: each stays as long as its pen.</summary>
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Pen, Brush> PenBrushes = new System.Runtime.CompilerServices.ConditionalWeakTable<Pen, Brush>();

		public Pen GetPen(Rectangle View, float Angle) =>
			GetPen(new RectangleF(View.X, View.Y, View.Width, View.Height), Angle);

		public Pen GetPen(Borland.Vcl.TRect View, float Angle) =>
			GetPen(RtDrawing.Units.RtDrawing.TRectToRectF(View), Angle);

		/// <summary>
		/// Copies another line's values field by field, without undo entries, then notifies once.
		/// Any other source goes to TPersistentHelper.Assign.
		/// </summary>
		public virtual void Assign(MarshalByRefObject Source)
		{
			if (Source is TRtSimpleLineSettings)
			{
				TRtSimpleLineSettings s = (TRtSimpleLineSettings)Source;
				FColor = s.Color;
				FWidth = s.Width;
				FDashStyle = s.DashStyle;
				FGradient.Assign(s.Gradient);
				Modified();
			}
			else
				Borland.Vcl.TPersistentHelper.Assign(this, Source);
		}

		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}

		void Borland.Vcl.__n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
		{
			Borland.Vcl.TPersistentHelper.DefineProperties(this, Filer);
		}

		void Borland.Vcl.__n529e580687b6b2426e710764.DefineProperties(Borland.Vcl.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return Borland.Vcl.TPersistentHelper.GetOwner(this);
		}

		MarshalByRefObject Borland.Vcl.__n529e580687b6b2426e710764.GetOwner()
		{
			return this.GetOwner();
		}

		/// <summary>
		/// Frees the owned gradient once.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FGradient.Free();
				Disposed_ = true;
			}
		}

		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}

		[System.ComponentModel.Browsable(false)]
		public RtUndoStack.TRtUndoStack UndoStack
		{
			get { return FUndoStack; }
			set { SetUndoStack(value); }
		}

		public int Color
		{
			get { return FColor; }
			set { SetColor(value); }
		}

		public float Width
		{
			get { return FWidth; }
			set { SetWidth(value); }
		}

		public System.Drawing.Drawing2D.DashStyle DashStyle
		{
			get { return FDashStyle; }
			set { SetDashStyle(value); }
		}

		public TRtGradientSettings Gradient
		{
			get { return FGradient; }
			set { SetGradient(value); }
		}

		/// <summary>
		/// Class reference for TRtSimpleLineSettings; mu is its one shared instance.
		/// </summary>
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class bq : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static TRtSimpleLineSettings.bq mu;

			public bq()
			{
				FInstanceTypeHandle = typeof(TRtSimpleLineSettings).TypeHandle;
			}

			static bq()
			{
				mu = new TRtSimpleLineSettings.bq();
			}

			public virtual object __n44d8890f883820620ec58307(ModifiedCallback WhenModified)
			{
				return new TRtSimpleLineSettings(WhenModified);
			}
		}
	}

	/// <summary>
	/// The shape of an arrowhead, in units of the line width: PointLength from the tip back to
	/// the barbs, InnerLength from the tip back to the notch between them, PointHeight from the
	/// line to each barb.
	/// </summary>
	[TUnitName("RtStyles")]
	public class TRtAxisArrowPoint : MarshalByRefObject, Borland.Vcl.__n529e580687b6b2426e710764
	{
		internal RtUndoStack.TRtUndoStack FUndoStack;
		internal bool FVisible;
		internal float FPointLength;
		internal float FInnerLength;
		internal float FPointHeight;
		internal ModifiedCallback mModifiedCallBack;

		public TRtAxisArrowPoint(ModifiedCallback WhenModified)
		{
			Borland.Vcl.TPersistentHelper.Create(this);
			mModifiedCallBack = WhenModified;
			FPointLength = 3.0f;
			FInnerLength = 2.0f;
			FPointHeight = 2.0f;
		}

		internal void Modified()
		{
			if (mModifiedCallBack != null)
				mModifiedCallBack();
		}

		internal void SetVisible(bool Value)
		{
			if (FVisible != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), RtLocalize.Units.RtLocalize.sLineVisible), "Visible");
				FVisible = Value;
				Modified();
			}
		}

		internal void SetPointLength(float Value)
		{
			if (FPointLength != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), RtLocalize.Units.RtLocalize.sArrowPointLength), "PointLength");
				FPointLength = Value;
				Modified();
			}
		}

		internal void SetInnerLength(float Value)
		{
			if (FInnerLength != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), RtLocalize.Units.RtLocalize.sArrowInnerLength), "InnerLength");
				FInnerLength = Value;
				Modified();
			}
		}

		internal void SetPointHeight(float Value)
		{
			if (FPointHeight != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), RtLocalize.Units.RtLocalize.sArrowPointHeight), "PointHeight");
				FPointHeight = Value;
				Modified();
			}
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			if (Source is TRtAxisArrowPoint)
			{
				TRtAxisArrowPoint s = (TRtAxisArrowPoint)Source;
				FVisible = s.Visible;
				FPointLength = s.PointLength;
				FInnerLength = s.InnerLength;
				FPointHeight = s.PointHeight;
				Modified();
			}
			else
				Borland.Vcl.TPersistentHelper.Assign(this, Source);
		}

		void Borland.Vcl.__n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest)
		{
			Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}

		void Borland.Vcl.__n529e580687b6b2426e710764.DefineProperties(Borland.Vcl.TFiler Filer)
		{
			Borland.Vcl.TPersistentHelper.DefineProperties(this, Filer);
		}

		MarshalByRefObject Borland.Vcl.__n529e580687b6b2426e710764.GetOwner()
		{
			return Borland.Vcl.TPersistentHelper.GetOwner(this);
		}

		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}

		[System.ComponentModel.Browsable(false)]
		public RtUndoStack.TRtUndoStack UndoStack
		{
			get { return FUndoStack; }
			set { FUndoStack = value; }
		}

		public bool Visible
		{
			get { return FVisible; }
			set { SetVisible(value); }
		}

		public float PointLength
		{
			get { return FPointLength; }
			set { SetPointLength(value); }
		}

		public float InnerLength
		{
			get { return FInnerLength; }
			set { SetInnerLength(value); }
		}

		public float PointHeight
		{
			get { return FPointHeight; }
			set { SetPointHeight(value); }
		}
	}

	/// <summary>
	/// A line with an arrowhead: the line settings plus the head's shape, in units of the line
	/// width. The arrow is visible from the start.
	/// </summary>
	[TUnitName("RtStyles")]
	public class TRtArrowSettings : TRtLineSettings
	{
		internal float FPointLength;
		internal float FInnerLength;
		internal float FPointHeight;

		public TRtArrowSettings(ModifiedCallback WhenModified) : base(WhenModified)
		{
			FVisible = true;
			FPointLength = 3.0f;
			FInnerLength = 2.0f;
			FPointHeight = 2.0f;
		}

		internal void SetPointLength(float Value)
		{
			if (FPointLength != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), RtLocalize.Units.RtLocalize.sArrowPointLength), "PointLength");
				FPointLength = Value;
				Modified();
			}
		}

		internal void SetInnerLength(float Value)
		{
			if (FInnerLength != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), RtLocalize.Units.RtLocalize.sArrowInnerLength), "InnerLength");
				FInnerLength = Value;
				Modified();
			}
		}

		internal void SetPointHeight(float Value)
		{
			if (FPointHeight != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), RtLocalize.Units.RtLocalize.sArrowPointHeight), "PointHeight");
				FPointHeight = Value;
				Modified();
			}
		}

		/// <summary>
		/// The head's shape is copied before the line settings, which notify once at their end.
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TRtArrowSettings)
			{
				TRtArrowSettings s = (TRtArrowSettings)Source;
				FPointLength = s.PointLength;
				FInnerLength = s.InnerLength;
				FPointHeight = s.PointHeight;
			}
			base.Assign(Source);
		}

		/// <summary>
		/// The line's pen, with the arrowhead as its end cap.
		/// </summary>
		public override Pen GetPen(RectangleF View, float Angle)
		{
			Pen Result = base.GetPen(View, Angle);
			System.Drawing.Drawing2D.CustomLineCap Cap = Units.RtStyles.ArrowPointCap(this);
			Result.CustomEndCap = Cap;
			TObjectHelper.Free(Cap);
			return Result;
		}

		public float PointLength
		{
			get { return FPointLength; }
			set { SetPointLength(value); }
		}

		public float InnerLength
		{
			get { return FInnerLength; }
			set { SetInnerLength(value); }
		}

		public float PointHeight
		{
			get { return FPointHeight; }
			set { SetPointHeight(value); }
		}
	}
}
