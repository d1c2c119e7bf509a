using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using RtUtils;
using RtUndoStack;
using RtDrawing;
using RtGDI;

namespace RtStyles
{
    [TUnitName("RtStyles")]
    public partial class TRtPointSymbolSettings : MarshalByRefObject, Borland.Vcl.__n529e580687b6b2426e710764
    {
        internal RtUndoStack.TRtUndoStack FUndoStack;
        internal ModifiedCallback mModifiedCallBack;
        internal bool FVisible;
        internal float FBorderLineWidth;
        internal float FSize;
        [RtGDI.TRtColor] internal int FBorderColor;
        [RtGDI.TRtColor] internal int FFillColor;
        internal TRtPointSymbol FPointSymbol;

        /// <summary>
        /// Notifies the owner after any setting changes. A null callback is allowed and simply
        /// skips the notification.
        /// </summary>
        internal void Modified()                                                          //Called when a property was changed.
        {
            if (mModifiedCallBack != null)
            {
                mModifiedCallBack();
            }
        }

        /// <summary>
        /// All setters follow the same order. Equal values return early, leaving no undo entry and
        /// causing no notification. The old value is pushed before it is overwritten, so undo
        /// restores the previous state. The callback then runs last, when the new value is in
        /// place.
        /// </summary>
        internal void SetVisible(bool Value)                                               //Visible Property.
        {
            if (FVisible != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPointSymbolVisible"), "Visible");                                                   //Before doing some substantle modifications, you can store the content of the property
                                                                                            //in the undo-stack and define a subject to tell the user what he has modified.
                                                                                            //The user then can quickly undo his mistake.
                                                                                            //For further information please look to Undo-Stack-documentation.

                }
                FVisible = Value;
                Modified();
            }
        }

        /// <summary>
        /// Floats are compared exactly, so any difference, however small, counts as a change.
        /// </summary>
        internal void SetBorderLineWidth(float Value)                                       //BorderLineWidth Property.
        {
            if (FBorderLineWidth != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPointSymbolBorderLineWidth"), "BorderLineWidth");                                           //Before doing some substantle modifications, you can store the content of the property
                                                                                            //in the undo-stack and define a subject to tell the user what he has modified.
                                                                                            //The user then can quickly undo his mistake.
                                                                                            //For further information please look to Undo-Stack-documentation.

                }
                FBorderLineWidth = Value;
                Modified();
            }
        }

        internal void SetSize(float Value)                                                  //Size Property.
        {
            if (FSize != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPointSymbolSize"), "Size");                                                         //Before doing some substantle modifications, you can store the content of the property
                                                                                            //in the undo-stack and define a subject to tell the user what he has modified.
                                                                                            //The user then can quickly undo his mistake.
                                                                                            //For further information please look to Undo-Stack-documentation.

                }
                FSize = Value;
                Modified();
            }
        }

        /// <summary>
        /// Colours are held as ARGB ints; comparison is on the whole int, so a change of alpha
        /// alone is a change too.
        /// </summary>
        internal void SetBorderColor([RtGDI.TRtColor] int Value)                            //BorderColor Property.
        {
            if (FBorderColor != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPointSymbolBorderColor"), "BorderColor");                                             //Before doing some substantle modifications, you can store the content of the property
                                                                                            //in the undo-stack and define a subject to tell the user what he has modified.
                                                                                            //The user then can quickly undo his mistake.
                                                                                            //For further information please look to Undo-Stack-documentation.

                }
                FBorderColor = Value;
                Modified();
            }
        }

        internal void SetFillColor([RtGDI.TRtColor] int Value)                              //FillColor Property.
        {
            if (FFillColor != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPointSymbolFillColor"), "FillColor");                                               //Before doing some substantle modifications, you can store the content of the property
                                                                                            //in the undo-stack and define a subject to tell the user what he has modified.
                                                                                            //The user then can quickly undo his mistake.
                                                                                            //For further information please look to Undo-Stack-documentation.

                }
                FFillColor = Value;
                Modified();
            }
        }

        internal void SetPointSymbol(TRtPointSymbol Value)                                  //PointSymbol Property.
        {
            if (FPointSymbol != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPointSymbolPointSymbol"), "PointSymbol");                                          //Before doing some substantle modifications, you can store the content of the property
                                                                                            //in the undo-stack and define a subject to tell the user what he has modified.
                                                                                            //The user then can quickly undo his mistake.
                                                                                            //For further information please look to Undo-Stack-documentation.
                }
                FPointSymbol = Value;
                Modified();
            }
        }

        /// <summary>
        /// TPersistentHelper.Create runs before the fields are set. Defaults are visible, size 11,
        /// border width 1, circle, and blue for both border and fill. The fields are written
        /// directly, so building the object creates no undo entries and calls no callback.
        /// </summary>
        public TRtPointSymbolSettings(ModifiedCallback WhenModified)                        //Save given ModifiedCallback as event-address. As soon as modifications where
        {
            TPersistentHelper.Create(this);
            mModifiedCallBack = WhenModified;
            FVisible = true;
            FSize = 11;
            FBorderLineWidth = 1;
            FPointSymbol = TRtPointSymbol.Circle;
            FBorderColor = RtGDI.Units.RtGDI.ColorToARGB("Blue");
            FFillColor = RtGDI.Units.RtGDI.ColorToARGB("Blue");
        }

        /// <summary>
        /// A settings source is copied field by field, bypassing the setters. The result is no undo
        /// entries and exactly one Modified call, even when nothing differs. The undo stack and the
        /// callback of the source are not copied.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)                               //ModifiedCallback will be called.
        {
            if (Source is TRtPointSymbolSettings)
            {
                TRtPointSymbolSettings source = (TRtPointSymbolSettings)Source;
                FVisible = source.Visible;
                FBorderColor = source.BorderColor;
                FBorderLineWidth = source.BorderLineWidth;
                FFillColor = source.FillColor;
                FPointSymbol = source.PointSymbol;
                FSize = source.Size;
                Modified();
            }
            else
            {
                // Any other source type is left to the persistent helper.
                TPersistentHelper.Assign(this, Source);                                      //Eventually throws a EConvertError-exeption - that's o.k.
            }
        }

        //Property storage:
        [Browsable(false)]
        public RtUndoStack.TRtUndoStack UndoStack                                            //Undo-Stack used to store property-values before doing some substantle modifications
        {
            get
            {
                return FUndoStack;
            }
            set
            {
                FUndoStack = value;
            }
        }

        /// <summary>
        /// The owning series relies on this for whether symbols are drawn; it starts as true.
        /// </summary>
        [Browsable(true)]
        public bool Visible                                                                  //Holds informations about visibility of the point symbols in the chart.
        {
            get
            {
                return FVisible;
            }
            set
            {
                SetVisible(value);
            }
        }

        [Browsable(true)]
        public float Size                                                                    //Size of the symbol in Pixels.
        {
            get
            {
                return FSize;
            }
            set
            {
                SetSize(value);
            }
        }

        [Browsable(true)]
        public float BorderLineWidth                                                         //Line-Width of the symbol-border. Can be 0.
        {
            get
            {
                return FBorderLineWidth;
            }
            set
            {
                SetBorderLineWidth(value);
            }
        }

        [Browsable(true)]
        [TRtColor]
        public int BorderColor                                                              //Border color of the symbol.
        {
            [return: TRtColor]
            get
            {
                return FBorderColor;
            }
            [param: TRtColor]
            set
            {
                SetBorderColor(value);
            }
        }

        [Browsable(true)]
        [TRtColor]
        public int FillColor                                                                //Color used to fill the symbols.
        {
            [return: TRtColor]
            get
            {
                return FFillColor;
            }
            [param: TRtColor]
            set
            {
                SetFillColor(value);
            }
        }

        [Browsable(true)]
        public TRtPointSymbol PointSymbol                                                   //Kind of point symbol.
        {
            get
            {
                return FPointSymbol;
            }
            set
            {
                SetPointSymbol(value);
            }
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)                    //AssignTo to given instance of TPersistent.
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        /// <summary>
        /// The explicit interface member forwards to the virtual method, so overrides in subclasses
        /// also take effect through the interface.
        /// </summary>
        void Borland.Vcl.__n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest)     //Needed to implement !
        {
            AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer)                       //Defining implicit properties at design-time.
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        /// <summary>
        /// Forwards to the virtual method for the same reason as AssignTo.
        /// </summary>
        void Borland.Vcl.__n529e580687b6b2426e710764.DefineProperties(TFiler Filer)        //Needed to implement !
        {
            DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner()                             //Internal design-time function.
        {
            return TPersistentHelper.GetOwner(this);
        }

        /// <summary>
        /// Forwards to the virtual method for the same reason as AssignTo.
        /// </summary>
        MarshalByRefObject Borland.Vcl.__n529e580687b6b2426e710764.GetOwner()              //Needed to implement !
        {
            return GetOwner();
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }

        virtual public string GetNamePath()                                                 //Internal design-time function.
        {
            return TPersistentHelper.GetNamePath(this);
        }

        virtual public IDesignerNotify GetRootDesigner()                                    //Internal design-time function.
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
    }
}
