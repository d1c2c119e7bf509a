/*
 * Holds the fill settings of a shape and turns them into a GDI+ brush. A shape owns a
 * TRtAreaSettings, which creates and owns one TRtGradientSettings and hands it the same change
 * callback. Every property setter follows the same path: it ignores a value equal to the stored
 * one, pushes an undo entry if an undo stack is attached, stores the value, then fires the
 * callback. GetBrush picks the gradient brush whenever the gradient is visible, and otherwise a
 * plain brush built from the area style and the two colours. Assign copies settings in bulk
 * without undo entries, and the UndoStack setter on the area attaches the stack to both objects.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Borland.Delphi;

using RtDrawing;



namespace RtStyles
{
        #region TRtAreaSettings
        /// <summary>
        /// Fill settings for one shape; it owns FGradient from construction until Dispose, and the
        /// explicit interface members below forward to its own virtual persistence methods.
        /// </summary>
        public class TRtAreaSettings: MarshalByRefObject, IDisposable, Borland.Vcl.__n529e580687b6b2426e710764{

                /// <summary>
                /// Null until UndoStack is set, and while null every setter changes its value
                /// without recording anything; SetUndoStack keeps this and the gradient's stack the
                /// same.
                /// </summary>
                internal RtUndoStack.TRtUndoStack FUndoStack;
                internal RtGDI.TRtAreaStyle       FAreaStyle;
                /// <summary>
                /// Colours are kept as plain ints and handed unchanged to RtGDI.GetAreaBrush;
                /// ForeColor defaults to the converted "LightGray" and BackColor to "DarkGray".
                /// </summary>
                internal int                      FForeColor;
                internal int                      FBackColor;
                internal bool                     FVisible;
                /// <summary>
                /// Created once in the constructor and never replaced; assigning the Gradient
                /// property copies values into this instance, so outside references to it stay
                /// valid.
                /// </summary>
                internal TRtGradientSettings      FGradient;
                /// <summary>
                /// Fired after every effective change; may be null, in which case Modified does
                /// nothing.
                /// </summary>
                internal ModifiedCallback         mModifiedCallBack;
                /// <summary>
                /// Set by Dispose so that a second call does not free the gradient again.
                /// </summary>
                internal bool                     Disposed_;
                        
                /// <summary>
                /// Attaches one stack to both objects, so undo entries from the area and from its
                /// gradient land on the same stack; passing null stops recording for both.
                /// </summary>
                internal void SetUndoStack(RtUndoStack.TRtUndoStack Value)
                {
                        FUndoStack = Value;
                        FGradient.UndoStack = Value;
                }
                /// <summary>
                /// Copies the source's values into the existing gradient rather than storing the
                /// reference; no undo entry is pushed, but the gradient's Assign fires the
                /// callback.
                /// </summary>
                internal void SetGradient(TRtGradientSettings Value) =>
                        FGradient.Assign(Value);

                /// <summary>
                /// Setting the value already stored returns at once: no undo entry and no callback.
                /// </summary>
                internal void SetVisible(bool Value)
                {
                        if (FVisible!=Value)
                        {
                                if(FUndoStack!=null)
                                {
                                        // The entry is pushed while FVisible still holds the old
                                        // value, before it is overwritten; the second argument is
                                        // a localized caption and the third names the property.
                                        FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAreaVisible"), "Visible");
                                }
                                FVisible = Value;
                                Modified();
                        } 
                }
                
                /// <summary>
                /// Same steps as SetVisible: compare, push an undo entry if a stack is attached,
                /// store, notify.
                /// </summary>
                internal void SetAreaStyle(RtGDI.TRtAreaStyle Value) 
                {
                        if (FAreaStyle!=Value)
                        {
                                if(FUndoStack!=null)
                                {
                                        FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAreaStyle"), "AreaStyle");
                                }
                                FAreaStyle = Value;  
                                Modified();
                        } 
                }

                /// <summary>
                /// Compares the raw int, so any change of even one channel byte counts as a change
                /// and is recorded.
                /// </summary>
                internal void SetForeColor([RtGDI.TRtColor] int Value)
                {
                        if (FForeColor!=Value)
                        {
                                if(FUndoStack!=null)
                                {
                                        FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAreaForeColor"), "ForeColor");
                                }
                                FForeColor = Value;  
                                        Modified();
                        } 
                }

                /// <summary>
                /// Same steps as SetForeColor, with its own caption and property name for the undo
                /// entry.
                /// </summary>
                internal void SetBackColor([RtGDI.TRtColor] int Value)
                {
                        if (FBackColor!=Value)
                        {
                                if(FUndoStack!=null)
                                {
                                        FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAreaBackColor"), "BackColor");
                                }
                                FBackColor = Value;  
                                Modified();
                        } 
                }

                /// <summary>
                /// Single point where changes are reported; every setter calls it only after the
                /// field has been updated, so the callback sees the new value.
                /// </summary>
                internal void Modified()
                {
                        if (mModifiedCallBack!=null)
                        {
                                mModifiedCallBack();
                        }  

                }


                /// <summary>
                /// True only when AreaStyle is Total, the value the constructor starts with,
                /// whatever the colours or the gradient say.
                /// </summary>
                public bool Solid() =>
                        FAreaStyle == RtGDI.TRtAreaStyle.Total;

                /// <summary>
                /// Get a brush for drawing.
                /// </summary>
                public System.Drawing.Brush  GetBrush(System.Drawing.Rectangle View) =>
                        GetBrush(new System.Drawing.RectangleF(View.X, View.Y, View.Width, View.Height));
                /// <summary>
                /// Converts the VCL rectangle with RtDrawing.TRectToRectF and uses the RectangleF
                /// overload, so all overloads choose their brush the same way.
                /// </summary>
                public System.Drawing.Brush  GetBrush(Borland.Vcl.TRect View) =>
                        GetBrush(RtDrawing.Units.RtDrawing.TRectToRectF(View));


                /// <summary>
                /// The gradient wins whenever its Visible is true, and it is drawn with no extra
                /// rotation (Angle 0); only when it is hidden do AreaStyle and the two colours
                /// count. The area's own Visible flag is not read here. The caller receives a new
                /// brush each time.
                /// </summary>
                public System.Drawing.Brush GetBrush(System.Drawing.RectangleF View)
                {
                        if (FGradient.Visible)
                        {
                                return FGradient.GetBrush(View, 0.0f);
                        }
                        else
                        {
                                return RtGDI.Units.RtGDI.GetAreaBrush(FAreaStyle, FForeColor, FBackColor);
                        }
                }


                [Borland.Delphi.SourceLocation(138,2)]
                public  TRtAreaSettings(ModifiedCallback WhenModified)
                {
                  // Runs the persistence helper's setup before any field is assigned; FVisible
                  // stays false and FUndoStack null until set from outside.
                  Borland.Vcl.TPersistentHelper.Create(this);
                  {
                    mModifiedCallBack = WhenModified;
                    FAreaStyle = RtGDI.TRtAreaStyle.Total;
                    FForeColor = RtGDI.Units.RtGDI.ColorToARGB("LightGray");
                    FBackColor = RtGDI.Units.RtGDI.ColorToARGB("DarkGray");
                    // The gradient gets the same callback, so a change to a gradient property
                    // reports through the same callback as a change to the area.
                    FGradient = new TRtGradientSettings(WhenModified);
                  }
                }




#region Dispose Pattern
        /// <summary>
        /// Frees the owned gradient once; later calls find Disposed_ true and do nothing.
        /// </summary>
        [Borland.Delphi.SourceLocation(151,16)]
        public virtual void  Dispose()
        {
          if (!Disposed_)
          {
            FGradient.Free();
            Disposed_ = true;
          }
        }

#endregion

        /// <summary>
        /// Copies another TRtAreaSettings field by field, skipping setters: no undo entries, no
        /// clamping, and the undo stack and callback are not copied. Any other source goes to
        /// TPersistentHelper.Assign.
        /// </summary>
        [Borland.Delphi.SourceLocation(157,20)]
        public virtual void  Assign(MarshalByRefObject Source)
        {
          if (Source is TRtAreaSettings)
          {
            {
              TRtAreaSettings s = (TRtAreaSettings)Source;
              FVisible = s.Visible;
              FAreaStyle = s.AreaStyle;
              FForeColor = s.ForeColor;
              FBackColor = s.BackColor;
              // The area's own fields raise no notification here; the only callback comes from the
              // gradient's Assign, which fires once at its end.
              FGradient.Assign(s.Gradient);
            }
          }
          else
            Borland.Vcl.TPersistentHelper.Assign(this, Source);
        }

		/// <summary>
		/// Hidden from property browsers; setting it goes through SetUndoStack, so the gradient
		/// gets the same stack.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public RtUndoStack.TRtUndoStack UndoStack
		{
			[Borland.Delphi.SourceLocation(168,0)]
			get
			{
				return FUndoStack;
			}
			[Borland.Delphi.SourceLocation(168,0)]
			set
			{
				SetUndoStack(value);
			}

		}

		/// <summary>
		/// Visible to property browsers and routed through SetVisible, so changes are recorded and
		/// reported; GetBrush does not read it.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public bool Visible
		{
			[Borland.Delphi.SourceLocation(168,17)]
			get
			{
				return FVisible;
			}
			[Borland.Delphi.SourceLocation(168,17)]
			set
			{
				SetVisible(value);
			}

		}


		/// <summary>
		/// The TRtColor attribute marks this int as a colour for code that inspects attributes; the
		/// setter goes through SetForeColor.
		/// </summary>
		[RtGDI.TRtColor]
		[System.ComponentModel.Browsable(true)]
		public int /* Integer */ ForeColor{
			[return: RtGDI.TRtColor]
			[Borland.Delphi.SourceLocation(169,0)]
			get
			{
				return FForeColor;
			}
			[Borland.Delphi.SourceLocation(169,0)]
			[param: RtGDI.TRtColor]
			set
			{
				SetForeColor(value);
			}

		}


		/// <summary>
		/// Same pattern as ForeColor, routed through SetBackColor.
		/// </summary>
		[RtGDI.TRtColor]
		[System.ComponentModel.Browsable(true)]
		public int /* Integer */ BackColor
		{
			[Borland.Delphi.SourceLocation(170,0)]
			[return: RtGDI.TRtColor]
			get
			{
				return FBackColor;
			}
			[Borland.Delphi.SourceLocation(170,0)]
			[param: RtGDI.TRtColor]
			set
			{
				SetBackColor(value);
			}

		}


		/// <summary>
		/// Routed through SetAreaStyle; a value of Total makes Solid return true.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public RtGDI.TRtAreaStyle AreaStyle
		{
			[Borland.Delphi.SourceLocation(171,0)]
			get
			{
				return FAreaStyle;
			}
			[Borland.Delphi.SourceLocation(171,0)]
			set
			{
				SetAreaStyle(value);
			}

		}


		/// <summary>
		/// Reading returns the owned instance itself, so setting properties on it records undo
		/// entries on the gradient's stack; writing copies values into it through SetGradient.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TRtGradientSettings Gradient
		{
			[Borland.Delphi.SourceLocation(172,0)]
			get
			{
				return FGradient;
			}
			[Borland.Delphi.SourceLocation(172,0)]
			set
			{
				SetGradient(value);
			}

		}


		/// <summary>
		/// Left to TPersistentHelper; subclasses may override it to copy into other destination
		/// types.
		/// </summary>
		[Borland.Delphi.SourceLocation(173,1)]
		protected internal virtual void  AssignTo(MarshalByRefObject Dest)
		{
			Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}

		/// <summary>
		/// Explicit interface member that forwards to the virtual method, so a subclass override is
		/// also reached through the interface.
		/// </summary>
		void Borland.Vcl.__n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		/// <summary>
		/// Left to TPersistentHelper, which receives the filer unchanged.
		/// </summary>
		[Borland.Delphi.SourceLocation(174,1)]
		protected internal virtual void  DefineProperties(Borland.Vcl.TFiler Filer)
		{
			Borland.Vcl.TPersistentHelper.DefineProperties(this, Filer);
		}

		void Borland.Vcl.__n529e580687b6b2426e710764.DefineProperties(Borland.Vcl.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		/// <summary>
		/// Left to TPersistentHelper; the result is whatever the helper reports for this object.
		/// </summary>
		[Borland.Delphi.SourceLocation(175,1)]
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return Borland.Vcl.TPersistentHelper.GetOwner(this);
		}

		MarshalByRefObject Borland.Vcl.__n529e580687b6b2426e710764.GetOwner()
		{
			return this.GetOwner();
		}

		[Borland.Delphi.SourceLocation(176,1)]
		public virtual string GetNamePath()
		{
			return Borland.Vcl.TPersistentHelper.GetNamePath(this);
		}

		[Borland.Delphi.SourceLocation(177,1)]
		public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
		{
			return Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
		}

		/// <summary>
		/// Delegates to TObjectHelper.Free; Dispose calls the gradient's Free the same way.
		/// </summary>
		[Borland.Delphi.SourceLocation(178,1)]
		public void  Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}

		[Borland.Delphi.SourceLocation(179,1)]
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}

    /// <summary>
    /// The static class-level methods below take the MetaClass as Self and pass it straight to
    /// TObjectHelper.
    /// </summary>
    [Borland.Delphi.TMethod(TMethodKind.Static)]
		[Borland.Delphi.SourceLocation(180,0)]
		public static string  ClassName(TRtAreaSettings.MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}

    [Borland.Delphi.TMethod(TMethodKind.Static)]
		[Borland.Delphi.SourceLocation(181,0)]
		public static bool ClassNameIs(TRtAreaSettings.MetaClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

    [Borland.Delphi.TMethod(TMethodKind.Static)]
		[Borland.Delphi.SourceLocation(182,0)]
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static __na21253d601aa31a4612b438b  ClassParent(TRtAreaSettings.MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}

    [Borland.Delphi.TMethod(TMethodKind.Static)]
		[Borland.Delphi.SourceLocation(183,0)]
		public static Type ClassInfo(TRtAreaSettings.MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}

    [Borland.Delphi.TMethod(TMethodKind.Static)]
		[Borland.Delphi.SourceLocation(184,0)]
		public static bool InheritsFrom(TRtAreaSettings.MetaClass Self, __na21253d601aa31a4612b438b AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

    [Borland.Delphi.TMethod(TMethodKind.Static)]
		[Borland.Delphi.SourceLocation(185,0)]
		public static System.Reflection.MemberInfo  MethodAddress(TRtAreaSettings.MetaClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

    [Borland.Delphi.TMethod(TMethodKind.Static)]
		[Borland.Delphi.SourceLocation(186,0)]
		public static string  MethodName(TRtAreaSettings.MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		/// <summary>
		/// Looks up a field by name through TObjectHelper and returns the helper's result
		/// unchanged.
		/// </summary>
		[Borland.Delphi.SourceLocation(187,1)]
		public Object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		[Borland.Delphi.SourceLocation(188,1)]
		public void  Dispatch(ref Object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Class reference for TRtAreaSettings; one shared Instance exists, and CreateInstance
		/// builds new objects with a given callback.
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class MetaClass: Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static TRtAreaSettings.MetaClass Instance;

			/// <summary>
			/// Records this class's type handle in the inherited FInstanceTypeHandle field.
			/// </summary>
			[Borland.Delphi.SourceLocation(188,39)]
			public MetaClass() => FInstanceTypeHandle = typeof(TRtAreaSettings).TypeHandle;

      /// <summary>
      /// Runs once, before the first use of MetaClass, so Instance is set whenever code reads it.
      /// </summary>
      [Borland.Delphi.SourceLocation(188,39)]
			static MetaClass() => Instance = new TRtAreaSettings.MetaClass();

      /// <summary>
      /// Builds a settings object exactly as the public constructor does, returned as Object.
      /// </summary>
      [Borland.Delphi.SourceLocation(188,39)]
			public virtual Object  CreateInstance(ModifiedCallback WhenModified)
			{
				return new TRtAreaSettings(WhenModified);
			}
		}


	}
	#endregion TRtAreaSettings  



        #region TRtGradientSettings

	/// <summary>
	/// Three-colour gradient for a fill, owned by a TRtAreaSettings and sharing its callback; it
	/// turns its values into a linear, radial or elliptical brush for a given rectangle.
	/// </summary>
	public class TRtGradientSettings: System.MarshalByRefObject, Borland.Vcl.__n529e580687b6b2426e710764{

                /// <summary>
                /// Set directly or by the owning area's SetUndoStack; while null, changes are
                /// stored and reported but not recorded.
                /// </summary>
                internal RtUndoStack.TRtUndoStack FUndoStack;
                internal bool            FVisible;
                internal TRtGradientStyle  FStyle;
                internal int             FFirstColor;
                internal int             FMiddleColor;
                internal int             FLastColor;
                /// <summary>
                /// Kept normalised by SetLinearAngle; GetBrush adds the caller's angle to it.
                /// </summary>
                internal float           FLinearAngle ;
                /// <summary>
                /// Held in 0 to 1 by SetLinearCenter and passed as is to RtDrawing.LinearBrush; the
                /// constructor starts it at 0.5.
                /// </summary>
                internal float           FLinearCenter; 
                /// <summary>
                /// Both coordinates held in 0 to 1 by their setters and shared by the radial and
                /// elliptical styles; the constructor starts both at 0.5.
                /// </summary>
                internal System.Drawing.PointF FRadialCenter; 
                /// <summary>
                /// Same delegate the owning area was given; may be null.
                /// </summary>
                internal ModifiedCallback mModifiedCallBack;

                /// <summary>
                /// Compares, pushes an undo entry if a stack is attached, stores, then notifies;
                /// setting the stored value does nothing.
                /// </summary>
                internal void SetVisible(bool Value)
                {
                        if (FVisible!=Value)
                        {
                                if(FUndoStack!=null)
                                {
                                        FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGradientVisible"), "Visible");
                                }
                                FVisible = Value;
                                Modified();
                        } 
                }

                /// <summary>
                /// Same steps as SetVisible; the new style takes effect from the next GetBrush
                /// call.
                /// </summary>
                internal void SetStyle(TRtGradientStyle Value)
                {
                        if (FStyle!=Value)
                        {
                                if(FUndoStack!=null)
                                {
                                        FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGradientStyle"), "Style");
                                }
                                FStyle = Value;
                                Modified();
                        } 
                }

                /// <summary>
                /// Each of the three colour setters compares the raw int, records, stores and
                /// notifies on its own, so changing all three gives three undo entries and three
                /// callbacks.
                /// </summary>
                internal void SetFirstColor([RtGDI.TRtColor] int Value)
                {
                        if (FFirstColor!=Value)
                        {
                                if(FUndoStack!=null)
                                {
                                        FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGradientFirstColor"), "FirstColor");
                                }
                                FFirstColor = Value;
                                Modified();
                        } 
                }

                internal void SetMiddleColor([RtGDI.TRtColor] int Value)
                {
                        if (FMiddleColor!=Value)
                        {
                                if(FUndoStack!=null)
                                {
                                        FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGradientMiddleColor"), "MiddleColor");
                                }
                                FMiddleColor = Value;
                                Modified();
                        } 
                }

                internal void SetLastColor([RtGDI.TRtColor] int Value)
                {
                        if (FLastColor!=Value)
                        {
                                if(FUndoStack!=null)
                                {
                                        FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGradientLastColor"), "LastColor");
                                }
                                FLastColor = Value;
                                Modified();
                        } 
                }

                /// <summary>
                /// The value is passed through RtMath.FitTo360Degrees before the comparison, so a
                /// value that normalises to the stored angle records nothing and fires no callback.
                /// </summary>
                internal void SetLinearAngle(float Value)
                {
                        Value = (float)RtMath.Units.RtMath.FitTo360Degrees(Value);
                        if (FLinearAngle!=Value)
                        {
                                if(FUndoStack!=null)
                                {
                                        FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGradientLinearAngle"), "LinearAngle");
                                }
                                FLinearAngle = Value;
                                Modified();
                        } 
                }

                /// <summary>
                /// Clamped to 0 to 1 before comparing: setting 1.7 stores 1.0, and if 1.0 is
                /// already stored nothing is recorded or reported; -0.2 becomes 0.0 in the same
                /// way.
                /// </summary>
                internal void SetLinearCenter(float Value)
                {
                        if (Value<0.0f) Value=0.0f;                                                                         
                        if (Value>1.0f) Value=1.0f;                                                                         
                                                                                                                            
                        if (FLinearCenter!=Value)
                        {
                                if(FUndoStack!=null)
                                {
                                        FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGradientLinearCenter"), "LinearCenter");
                                }
                                FLinearCenter = Value;
                                Modified();
                        } 
                }

                /// <summary>
                /// Clamped to 0 to 1 like the linear center, then only X of FRadialCenter changes;
                /// Y is left alone.
                /// </summary>
                internal void SetRadialCenterX(float Value)
                {
                        if (Value<0.0f) Value=0.0f;                                                                         
                        if (Value>1.0f) Value=1.0f;                                                                         
                                                                                                                            
                        if (FRadialCenter.X!=Value)
                        {
                                if(FUndoStack!=null)
                                {
                                        FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGradientRadialCenterX"), "RadialCenterX");
                                }
                                FRadialCenter.X = Value;
                                Modified();
                        } 
                }

                /// <summary>
                /// Same as SetRadialCenterX for the Y coordinate; setting X and Y gives two
                /// separate undo entries.
                /// </summary>
                internal void SetRadialCenterY(float Value)
                {
                        if (Value<0.0f) Value=0.0f;                                                                         
                        if (Value>1.0f) Value=1.0f;                                                                         
                                                                                                                            
                        if (FRadialCenter.Y!=Value)
                        {
                                if(FUndoStack!=null)
                                {
                                        FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGradientRadialCenterY"), "RadialCenterY");
                                }
                                FRadialCenter.Y = Value;
                                Modified();
                        } 
                }

                /// <summary>
                /// Read by the RadialCenterX property and by Assign on the source object.
                /// </summary>
                internal float GetRadialCenterX()=>
                        FRadialCenter.X;

                internal float GetRadialCenterY()=>
                        FRadialCenter.Y;


                /// <summary>
                /// Called after each stored change and once at the end of Assign.
                /// </summary>
                internal void Modified()
                {
                        if (mModifiedCallBack!=null)
                        {
                                mModifiedCallBack();
                        }  

                }


                [Borland.Delphi.SourceLocation(42,2)]
                public TRtGradientSettings(ModifiedCallback WhenModified)
                {
                  // The persistence helper runs before any field is set; FVisible stays false and
                  // FStyle keeps its enum default until set.
                  Borland.Vcl.TPersistentHelper.Create(this);
                  {
                    mModifiedCallBack = WhenModified;
                    FLinearAngle = 0.0f;                              
                    FLinearCenter = 0.5f;                             
                    FRadialCenter.X = 0.5f;                           
                    FRadialCenter.Y = 0.5f;                           
                    // Fixed default values for the three colour stops, stored in the same int form
                    // as the other colours.
                    FFirstColor = -2894893; 
                    FMiddleColor = -5197648;
                    FLastColor = -8355712;  

                  }
                }


                /// <summary>
                /// Picks a brush by FStyle, always passing the three colour stops to RtDrawing; the
                /// rectangle and centers decide where the gradient lies. The area calls this with
                /// Angle 0.
                /// </summary>
                public System.Drawing.Brush GetBrush(System.Drawing.RectangleF View, [System.Runtime.InteropServices.DefaultParameterValue(0.0f)] float Angle)
                {
                        System.Drawing.Brush result= null;
                        switch (FStyle)
                        {
                                case TRtGradientStyle.Linear:
                                        // The sum is not normalised here: a stored angle of 350
                                        // with Angle 30 passes 380.
                                        result = RtDrawing.Units.RtDrawing.LinearBrush(View, FLinearAngle+Angle, FLinearCenter, FFirstColor, FMiddleColor, FLastColor);
                                        break;
                                case TRtGradientStyle.Radial:
                                        // Radial and elliptical take the same fractional center;
                                        // only the RtDrawing function differs.
                                        result = RtDrawing.Units.RtDrawing.RadialBrush(View, FRadialCenter, FFirstColor, FMiddleColor, FLastColor);
                                        break;
                                case TRtGradientStyle.Elliptical:
                                        result = RtDrawing.Units.RtDrawing.EllipticalBrush(View, FRadialCenter, FFirstColor, FMiddleColor, FLastColor);
                                        break;
                        }
                        // A style matching none of the three cases leaves result null.
                        return result;
                }

                /// <summary>
                /// Converts with RtDrawing.TRectToRectF and keeps the caller's angle, so both
                /// overloads return the same brush for the same rectangle.
                /// </summary>
                public System.Drawing.Brush GetBrush(Borland.Vcl.TRect View, [System.Runtime.InteropServices.DefaultParameterValue(0.0f)] float Angle) =>
                        GetBrush(RtDrawing.Units.RtDrawing.TRectToRectF(View), Angle);

		/// <summary>
		/// Copies every value field by field, skipping setters, so nothing is clamped, normalised
		/// or recorded; the undo stack and callback stay as they were.
		/// </summary>
		[Borland.Delphi.SourceLocation(93,20)]
		public virtual void  Assign(MarshalByRefObject Source)
		{
			if (Source is TRtGradientSettings)
			{
				{
					TRtGradientSettings s = (TRtGradientSettings)Source;
					FVisible = s.Visible;
					FStyle = s.Style;
					FFirstColor = s.FirstColor;
					FMiddleColor = s.MiddleColor;
					FLastColor = s.LastColor;
					FLinearAngle = s.LinearAngle;
					FLinearCenter = s.LinearCenter;
					FRadialCenter.X = s.RadialCenterX;
					FRadialCenter.Y = s.RadialCenterY;
                    // Fires one callback for the whole copy, even when every value was already
                    // equal.
                    Modified();
				}
                
			}
			else
				Borland.Vcl.TPersistentHelper.Assign(this, Source);
		}

		/// <summary>
		/// Hidden from property browsers; unlike the area's setter it stores the value and changes
		/// nothing else.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public RtUndoStack.TRtUndoStack UndoStack
		{
			[Borland.Delphi.SourceLocation(104,0)]
			get
			{
				return FUndoStack;
			}
			[Borland.Delphi.SourceLocation(104,0)]
			set
			{
				FUndoStack = value;
			}

		}

		/// <summary>
		/// Routed through SetVisible; while true, the owning area's GetBrush returns this
		/// gradient's brush.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public bool Visible
		{
			[Borland.Delphi.SourceLocation(106,17)]
			get
			{
				return FVisible;
			}
			[Borland.Delphi.SourceLocation(106,17)]
			set
			{
				SetVisible(value);
			}

		}


		[System.ComponentModel.Browsable(true)]
		public TRtGradientStyle Style
		{
			[Borland.Delphi.SourceLocation(107,0)]
			get
			{
				return FStyle;
			}
			[Borland.Delphi.SourceLocation(107,0)]
			set
			{
				SetStyle(value);
			}

		}


		/// <summary>
		/// The three colour properties share this pattern: read the field, write through the setter
		/// so the change is recorded and reported.
		/// </summary>
		[RtGDI.TRtColor]
		[System.ComponentModel.Browsable(true)]
		public int /* Integer */ FirstColor
		{
			[Borland.Delphi.SourceLocation(108,0)]
      [return: RtGDI.TRtColor]
			get
      {
        return FFirstColor;
      }

      [Borland.Delphi.SourceLocation(108,0)]
      [param: RtGDI.TRtColor]
			set
			{
				SetFirstColor(value);
			}

		}


		[RtGDI.TRtColor]
		[System.ComponentModel.Browsable(true)]
		public int /* Integer */ MiddleColor
		{
			[Borland.Delphi.SourceLocation(109,0)]
      [return: RtGDI.TRtColor]
			get
      {
        return FMiddleColor;
      }

      [Borland.Delphi.SourceLocation(109,0)]
      [param: RtGDI.TRtColor]
			set
			{
				SetMiddleColor(value);
			}

		}


		[RtGDI.TRtColor]
		[System.ComponentModel.Browsable(true)]
		public int /* Integer */ LastColor
		{
			[Borland.Delphi.SourceLocation(110,0)]
      [return: RtGDI.TRtColor]
			get
      {
        return FLastColor;
      }

      [Borland.Delphi.SourceLocation(110,0)]
      [param: RtGDI.TRtColor]
			set
			{
				SetLastColor(value);
			}

		}


		/// <summary>
		/// Reading returns the normalised value stored by SetLinearAngle, which may differ from
		/// what was written.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public float LinearAngle
		{
			[Borland.Delphi.SourceLocation(111,0)]
			get
			{
				return FLinearAngle;
			}
			[Borland.Delphi.SourceLocation(111,0)]
			set
			{
				SetLinearAngle(value);
			}

		}


		/// <summary>
		/// Reading returns the clamped value, so writing 2.5 and reading back gives 1.0.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public float LinearCenter
		{
			[Borland.Delphi.SourceLocation(112,0)]
			get
			{
				return FLinearCenter;
			}
			[Borland.Delphi.SourceLocation(112,0)]
			set
			{
				SetLinearCenter(value);
			}

		}


		/// <summary>
		/// Goes through GetRadialCenterX and SetRadialCenterX, so X is clamped on write.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public float RadialCenterX
		{
			[Borland.Delphi.SourceLocation(113,0)]
			get
			{
				return GetRadialCenterX();
			}
			[Borland.Delphi.SourceLocation(113,0)]
			set
			{
				SetRadialCenterX(value);
			}

		}


		[System.ComponentModel.Browsable(true)]
		public float RadialCenterY
		{
			[Borland.Delphi.SourceLocation(114,0)]
			get
			{
				return GetRadialCenterY();
			}
			[Borland.Delphi.SourceLocation(114,0)]
			set
			{
				SetRadialCenterY(value);
			}

		}


		/// <summary>
		/// Left to TPersistentHelper, like the area's AssignTo.
		/// </summary>
		[Borland.Delphi.SourceLocation(115,1)]
		protected internal virtual void  AssignTo(MarshalByRefObject Dest)
		{
			Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}

		/// <summary>
		/// Forwards to the virtual method so subclass overrides are also reached through the
		/// interface.
		/// </summary>
		void Borland.Vcl.__n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		[Borland.Delphi.SourceLocation(116,1)]
		protected internal virtual void  DefineProperties(Borland.Vcl.TFiler Filer)
		{
			Borland.Vcl.TPersistentHelper.DefineProperties(this, Filer);
		}

		void Borland.Vcl.__n529e580687b6b2426e710764.DefineProperties(Borland.Vcl.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		[Borland.Delphi.SourceLocation(117,1)]
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return Borland.Vcl.TPersistentHelper.GetOwner(this);
		}

		MarshalByRefObject Borland.Vcl.__n529e580687b6b2426e710764.GetOwner()
		{
			return this.GetOwner();
		}

		[Borland.Delphi.SourceLocation(118,1)]
		public virtual string GetNamePath()
		{
			return Borland.Vcl.TPersistentHelper.GetNamePath(this);
		}

		[Borland.Delphi.SourceLocation(119,1)]
		public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
		{
			return Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
		}

		/// <summary>
		/// Called by the owning area's Dispose.
		/// </summary>
		[Borland.Delphi.SourceLocation(120,1)]
		public void  Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}

		[Borland.Delphi.SourceLocation(121,1)]
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}

    [Borland.Delphi.TMethod(TMethodKind.Static)]
		[Borland.Delphi.SourceLocation(122,0)]
		public static string  ClassName(TRtGradientSettings.MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}

    [Borland.Delphi.TMethod(TMethodKind.Static)]
		[Borland.Delphi.SourceLocation(123,0)]
		public static bool ClassNameIs(TRtGradientSettings.MetaClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

    [Borland.Delphi.TMethod(TMethodKind.Static)]
		[Borland.Delphi.SourceLocation(124,0)]
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static __na21253d601aa31a4612b438b  ClassParent(TRtGradientSettings.MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}

    [Borland.Delphi.TMethod(TMethodKind.Static)]
		[Borland.Delphi.SourceLocation(125,0)]
		public static Type ClassInfo(TRtGradientSettings.MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}

    [Borland.Delphi.TMethod(TMethodKind.Static)]
		[Borland.Delphi.SourceLocation(126,0)]
		public static bool InheritsFrom(TRtGradientSettings.MetaClass Self, __na21253d601aa31a4612b438b AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

    [Borland.Delphi.TMethod(TMethodKind.Static)]
		[Borland.Delphi.SourceLocation(127,0)]
		public static System.Reflection.MemberInfo  MethodAddress(TRtGradientSettings.MetaClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

    [Borland.Delphi.TMethod(TMethodKind.Static)]
		[Borland.Delphi.SourceLocation(128,0)]
		public static string  MethodName(TRtGradientSettings.MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		[Borland.Delphi.SourceLocation(129,1)]
		public Object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		[Borland.Delphi.SourceLocation(130,1)]
		public void  Dispatch(ref Object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Class reference for TRtGradientSettings, built the same way as the area's.
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class MetaClass: Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static TRtGradientSettings.MetaClass Instance;

			[Borland.Delphi.SourceLocation(130,46)]
			public MetaClass() => FInstanceTypeHandle = typeof(TRtGradientSettings).TypeHandle;

      [Borland.Delphi.SourceLocation(130,46)]
			static MetaClass() => Instance = new TRtGradientSettings.MetaClass();

      /// <summary>
      /// Builds a gradient object with the given callback, as the public constructor does.
      /// </summary>
      [Borland.Delphi.SourceLocation(130,46)]
			public virtual Object  CreateInstance(ModifiedCallback WhenModified)
			{
				return new TRtGradientSettings(WhenModified);
			}
		}


	}
        #endregion TRtGradientSettings




} //namespace RtStyles
