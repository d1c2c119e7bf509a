/*
 * Holds a chart's zoom and pan options and passes zoom commands, zoom-state queries and the four
 * zoom/pan event handlers to the graph referenced by FParentGraph. Most option setters follow one
 * order: compare with the stored field, push an undo record on FUndoStack if a stack is attached,
 * then store the value. The zoom and panning modifier setters first reject a value equal to the
 * other one. State such as CanZoomBack or ZoomStage is never cached here; it is read from the
 * parent on every access, so FParentGraph must be set before any query, command or handler
 * accessor is used.
 */
namespace RtGraph2D {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Borland.Delphi;
    using Borland.Vcl;
    
    [Borland.Delphi.TUnitNameAttribute("RtGraph2D")]
    public class TRtZoomSettings : System.MarshalByRefObject, Borland.Vcl.__n529e580687b6b2426e710764 {
        internal TRtGraph2D FParentGraph;
        internal RtUndoStack.TRtUndoStack FUndoStack;
        internal bool FAuto;
        internal bool FOptimizeSeries;
        internal bool FBackOnClickBeside;
        internal bool FBackOnRightBottomLeftTopFrame;
        internal bool FResetOnDoubleClickBeside;
        internal bool FResetOnRightBottomLeftTopFrame;
        internal bool FHScrollbarVisible;
        internal bool FVScrollbarVisible;
        internal TRtScrollIncrement FScrollSmallIncrement;
        internal TRtScrollIncrement FScrollLargeIncrement;
        internal Borland.Vcl.TShiftState FZoomShift;
        internal Borland.Vcl.TShiftState FPanningShift;
        internal Borland.Vcl.TCursor FPanningCursor;
        internal TRtZoomBufferType FBufferType;

        // TRtZoomSettings
        internal void SetAuto(bool Value) {
            // Assigning the current value does nothing: no undo record and no assignment. For
            // example, if Auto is already true, setting Auto = true leaves FUndoStack untouched,
            // so repeated identical assignments don't fill the undo history.
            if (FAuto != Value) {
                // Undo is optional. With no stack attached, the new value is simply stored.
                if (FUndoStack != null) {
                    // The push happens before FAuto changes, so during the push the Auto property
                    // still reports the old value. The localized caption labels the entry, and
                    // "Auto" names the property, so it must match the public property name
                    // exactly.
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sZoomAuto"), "Auto");
                }
                FAuto = Value;
            }
        }

        /// <summary>
        /// Uses the same compare, push, assign sequence as SetAuto; the undo entry names the
        /// OptimizeSeries property.
        /// </summary>
        internal void SetOptimizeSeries(bool Value) {
            if (FOptimizeSeries != Value) {
                if (FUndoStack != null) {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sZoomOptimizeSeries"), "OptimizeSeries");
                }
                FOptimizeSeries = Value;
            }
        }

        /// <summary>
        /// Uses the same sequence as SetAuto; the undo entry names BackOnClickBeside.
        /// </summary>
        internal void SetBackOnClickBeside(bool Value) {
            if (FBackOnClickBeside != Value) {
                if (FUndoStack != null) {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sZoomBackOnClickBeside"), "BackOnClickBeside");
                }
                FBackOnClickBeside = Value;
            }
        }

        /// <summary>
        /// Uses the same sequence as SetAuto; the undo entry names BackOnRightBottomLeftTopFrame as
        /// the property to act on.
        /// </summary>
        internal void SetBackOnRightBottomLeftTopFrame(bool Value) {
            if (FBackOnRightBottomLeftTopFrame != Value) {
                if (FUndoStack != null) {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sZoomBackOnClickBeside"), "BackOnRightBottomLeftTopFrame");
                }
                FBackOnRightBottomLeftTopFrame = Value;
            }
        }

        /// <summary>
        /// Uses the same sequence as SetAuto; the undo entry names ResetOnDoubleClickBeside.
        /// </summary>
        internal void SetResetOnDoubleClickBeside(bool Value) {
            if (FResetOnDoubleClickBeside != Value) {
                if (FUndoStack != null) {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sZoomResetOnDoubleClickBeside"), "ResetOnDoubleClickBeside");
                }
                FResetOnDoubleClickBeside = Value;
            }
        }

        /// <summary>
        /// Uses the same sequence as SetAuto; the undo entry names ResetOnRightBottomLeftTopFrame.
        /// </summary>
        internal void SetResetOnRightBottomLeftTopFrame(bool Value) {
            if (FResetOnRightBottomLeftTopFrame != Value) {
                if (FUndoStack != null) {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sZoomResetOnRightBottomLeftTopFrame"), "ResetOnRightBottomLeftTopFrame");
                }
                FResetOnRightBottomLeftTopFrame = Value;
            }
        }

        /// <summary>
        /// Uses the same sequence as SetAuto for the horizontal scrollbar flag.
        /// </summary>
        internal void SetHScrollbarVisible(bool Value) {
            if (FHScrollbarVisible != Value) {
                if (FUndoStack != null) {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sZoomHScrollbarVisible"), "HScrollbarVisible");
                }
                FHScrollbarVisible = Value;
            }
        }

        /// <summary>
        /// Uses the same sequence as SetAuto for the vertical scrollbar flag.
        /// </summary>
        internal void SetVScrollbarVisible(bool Value) {
            if (FVScrollbarVisible != Value) {
                if (FUndoStack != null) {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sZoomVScrollbarVisible"), "VScrollbarVisible");
                }
                FVScrollbarVisible = Value;
            }
        }

        /// <summary>
        /// Compares the TRtScrollIncrement values with != before recording undo, so an unchanged
        /// increment produces no undo entry.
        /// </summary>
        internal void SetScrollSmallIncrement(TRtScrollIncrement Value) {
            if (FScrollSmallIncrement != Value) {
                if (FUndoStack != null) {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sZoomScrollSmallIncrement"), "ScrollSmallIncrement");
                }
                FScrollSmallIncrement = Value;
            }
        }

        /// <summary>
        /// Uses the same sequence as SetScrollSmallIncrement; the undo entry names
        /// ScrollLargeIncrement.
        /// </summary>
        internal void SetScrollLargeIncrement(TRtScrollIncrement Value) {
            if (FScrollLargeIncrement != Value) {
                if (FUndoStack != null) {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sZoomScrollLargeIncrement"), "ScrollLargeIncrement");
                }
                FScrollLargeIncrement = Value;
            }
        }

        /// <summary>
        /// Keeps the rule that the zoom and panning modifier states always differ, so the same
        /// shift state can never be assigned to both properties.
        /// </summary>
        internal void SetZoomShift(Borland.Vcl.TShiftState Value) {
            if (FZoomShift != Value) {
                // This check runs before the undo push, so a rejected value leaves no undo record
                // and no changed field. Example: with StartPanning set to Ctrl, setting StartZoom
                // to Ctrl throws EExternal and StartZoom keeps its previous value.
                if (Value == FPanningShift)
                    throw new Borland.Vcl.EExternal(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNoZoomPanEqual"));
                if (FUndoStack != null) {
                    // The entry names StartZoom, the public property, not the field FZoomShift,
                    // because the undo stack acts on the property by name.
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sZoomStartZoom"), "StartZoom");
                }
                FZoomShift = Value;
            }
        }

        /// <summary>
        /// Mirrors SetZoomShift with the roles reversed: a value equal to the current zoom modifier
        /// state is rejected before anything is recorded.
        /// </summary>
        internal void SetPanningShift(Borland.Vcl.TShiftState Value) {
            if (FPanningShift != Value) {
                if (Value == FZoomShift)
                    throw new Borland.Vcl.EExternal(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNoZoomPanEqual"));
                if (FUndoStack != null) {
                    // The entry names StartPanning, the public property backed by FPanningShift.
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sZoomStartPanning"), "StartPanning");
                }
                FPanningShift = Value;
            }
        }

        /// <summary>
        /// Reads the answer from the parent graph each time, so it always reflects the graph's
        /// current zoom history; this object holds no copy.
        /// </summary>
        internal System.Boolean GetCanZoomBack() {
            System.Boolean result = default(System.Boolean);
            result = FParentGraph.CanZoomBack;
            return result;
        }

        /// <summary>
        /// Also asks the parent directly, so it stays in step with ZoomBack and RedoZoom calls made
        /// through either object.
        /// </summary>
        internal System.Boolean GetCanRedoZoom() {
            System.Boolean result = default(System.Boolean);
            result = FParentGraph.CanRedoZoom;
            return result;
        }

        /// <summary>
        /// Returns the parent's ZoomStage without caching it.
        /// </summary>
        internal System.Int32 GetCurrentStage() {
            System.Int32 result = default(System.Int32);
            result = FParentGraph.ZoomStage;
            return result;
        }

        /// <summary>
        /// Returns the parent's ZoomBufferSize without caching it.
        /// </summary>
        internal System.Int32 GetBufferSize() {
            System.Int32 result = default(System.Int32);
            result = FParentGraph.ZoomBufferSize;
            return result;
        }

        /// <summary>
        /// The handlers are stored on the parent graph, not here. This getter and the three below
        /// only read the graph's handler slots.
        /// </summary>
        internal Borland.Vcl.TNotifyEvent GetBeginZoom() {
            Borland.Vcl.TNotifyEvent result = default(Borland.Vcl.TNotifyEvent);
            result = FParentGraph.get_OnBeginZoom();
            return result;
        }

        internal Borland.Vcl.TNotifyEvent GetEndZoom() {
            Borland.Vcl.TNotifyEvent result = default(Borland.Vcl.TNotifyEvent);
            result = FParentGraph.get_OnEndZoom();
            return result;
        }

        internal Borland.Vcl.TNotifyEvent GetBeginPanning() {
            Borland.Vcl.TNotifyEvent result = default(Borland.Vcl.TNotifyEvent);
            result = FParentGraph.get_OnBeginPanning();
            return result;
        }

        internal Borland.Vcl.TNotifyEvent GetEndPanning() {
            Borland.Vcl.TNotifyEvent result = default(Borland.Vcl.TNotifyEvent);
            result = FParentGraph.get_OnEndPanning();
            return result;
        }

        /// <summary>
        /// Hands the delegate straight to the graph's setter; this object keeps no reference of its
        /// own.
        /// </summary>
        internal void SetBeginZoom(Borland.Vcl.TNotifyEvent Value) {
            FParentGraph.set_OnBeginZoom(Value);
        }

        internal void SetEndZoom(Borland.Vcl.TNotifyEvent Value) {
            FParentGraph.set_OnEndZoom(Value);
        }

        internal void SetBeginPanning(Borland.Vcl.TNotifyEvent Value) {
            FParentGraph.set_OnBeginPanning(Value);
        }

        internal void SetEndPanning(Borland.Vcl.TNotifyEvent Value) {
            FParentGraph.set_OnEndPanning(Value);
        }

        /// <summary>
        /// The zoom commands keep no state here. Each one forwards to the same parent graph that
        /// answers CanZoomBack and ZoomStage.
        /// </summary>
        public void ZoomTo(Borland.Vcl.TPoint Corner1, Borland.Vcl.TPoint Corner2) {
            FParentGraph.ZoomTo(Corner1, Corner2);
        }

        public void ZoomBack() {
            FParentGraph.ZoomBack();
        }

        public void RedoZoom() {
            FParentGraph.RedoZoom();
        }

        /// <summary>
        /// The stage number is passed through unchanged. Checking it against ZoomBufferSize or any
        /// other range is left to the parent.
        /// </summary>
        public void ZoomToStage(System.Int32 Stage) {
            FParentGraph.ZoomToStage(Stage);
        }

        public void ZoomReset() {
            FParentGraph.ZoomReset();
        }

        // TRtZoomSettings
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Boolean CanZoomBack {
            get {
                bool Result;
                Result = GetCanZoomBack();
                return Result;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Boolean CanRedoZoom {
            get {
                bool Result;
                Result = GetCanRedoZoom();
                return Result;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Int32 ZoomStage {
            get {
                int Result;
                Result = GetCurrentStage();
                return Result;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Int32 ZoomBufferSize {
            get {
                int Result;
                Result = GetBufferSize();
                return Result;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public System.Boolean Auto {
            get {
                bool Result;
                Result = FAuto;
                return Result;
            }
            set {
                // Goes through SetAuto, so assignments from code or from the property browser are
                // recorded for undo in the same way.
                SetAuto(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public TRtZoomBufferType BufferType {
            get {
                TRtZoomBufferType Result;
                Result = FBufferType;
                return Result;
            }
            set {
                // Stores the value directly, without the compare-and-undo step that the other
                // option setters use.
                FBufferType = value;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public System.Boolean OptimizeSeries {
            get {
                bool Result;
                Result = FOptimizeSeries;
                return Result;
            }
            set {
                // Goes through SetOptimizeSeries, so the change is recorded for undo.
                SetOptimizeSeries(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public System.Boolean BackOnClickBeside {
            get {
                bool Result;
                Result = FBackOnClickBeside;
                return Result;
            }
            set {
                SetBackOnClickBeside(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public System.Boolean BackOnRightBottomLeftTopFrame {
            get {
                bool Result;
                Result = FBackOnRightBottomLeftTopFrame;
                return Result;
            }
            set {
                SetBackOnRightBottomLeftTopFrame(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public System.Boolean ResetOnDoubleClickBeside {
            get {
                bool Result;
                Result = FResetOnDoubleClickBeside;
                return Result;
            }
            set {
                SetResetOnDoubleClickBeside(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public System.Boolean ResetOnRightBottomLeftTopFrame {
            get {
                bool Result;
                Result = FResetOnRightBottomLeftTopFrame;
                return Result;
            }
            set {
                SetResetOnRightBottomLeftTopFrame(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public Borland.Vcl.TShiftState StartZoom {
            get {
                Borland.Vcl.TShiftState Result;
                Result = FZoomShift;
                return Result;
            }
            set {
                // Can throw EExternal if the value equals StartPanning; see SetZoomShift.
                SetZoomShift(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public Borland.Vcl.TShiftState StartPanning {
            get {
                Borland.Vcl.TShiftState Result;
                Result = FPanningShift;
                return Result;
            }
            set {
                // Can throw EExternal if the value equals StartZoom.
                SetPanningShift(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public Borland.Vcl.TCursor PanningCursor {
            get {
                TCursor Result;
                Result = FPanningCursor;
                return Result;
            }
            set {
                // Stores the value directly, with no undo record.
                FPanningCursor = value;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public System.Boolean HScrollbarVisible {
            get {
                bool Result;
                Result = FHScrollbarVisible;
                return Result;
            }
            set {
                // Goes through SetHScrollbarVisible, so the change is recorded for undo.
                SetHScrollbarVisible(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public System.Boolean VScrollbarVisible {
            get {
                bool Result;
                Result = FVScrollbarVisible;
                return Result;
            }
            set {
                SetVScrollbarVisible(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public TRtScrollIncrement ScrollSmallIncrement {
            get {
                TRtScrollIncrement Result;
                Result = FScrollSmallIncrement;
                return Result;
            }
            set {
                // Goes through SetScrollSmallIncrement, so the change is recorded for undo.
                SetScrollSmallIncrement(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public TRtScrollIncrement ScrollLargeIncrement {
            get {
                TRtScrollIncrement Result;
                Result = FScrollLargeIncrement;
                return Result;
            }
            set {
                SetScrollLargeIncrement(value);
            }
        }

        /// <summary>
        /// Synchronized locks on this instance for the whole call, so the accessors and event
        /// add/remove marked this way on one object run one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnBeginZoom() {
            Borland.Vcl.TNotifyEvent Result = default(Borland.Vcl.TNotifyEvent);
            Result = GetBeginZoom();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBeginZoom(Borland.Vcl.TNotifyEvent Value) {
            SetBeginZoom(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnBeginZoom {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                // add passes only the new delegate to the setter and never combines it with the
                // current one, so this event holds a single handler slot, not a multicast list.
                set_OnBeginZoom(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                // remove clears the slot only when it holds exactly this delegate. Removing a
                // handler that isn't the current one leaves the slot as it is.
                if (get_OnBeginZoom() == value) set_OnBeginZoom(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnEndZoom() {
            Borland.Vcl.TNotifyEvent Result = default(Borland.Vcl.TNotifyEvent);
            Result = GetEndZoom();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndZoom(Borland.Vcl.TNotifyEvent Value) {
            SetEndZoom(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnEndZoom {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                // Same single-slot behaviour as OnBeginZoom: the new delegate goes straight to the
                // setter.
                set_OnEndZoom(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                // Clears the end-zoom handler only if it matches the delegate being removed.
                if (get_OnEndZoom() == value) set_OnEndZoom(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnBeginPanning() {
            Borland.Vcl.TNotifyEvent Result = default(Borland.Vcl.TNotifyEvent);
            Result = GetBeginPanning();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBeginPanning(Borland.Vcl.TNotifyEvent Value) {
            SetBeginPanning(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnBeginPanning {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                // Same single-slot behaviour: the new delegate goes straight to the graph's
                // begin-panning slot.
                set_OnBeginPanning(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if (get_OnBeginPanning() == value) set_OnBeginPanning(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnEndPanning() {
            Borland.Vcl.TNotifyEvent Result = default(Borland.Vcl.TNotifyEvent);
            Result = GetEndPanning();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndPanning(Borland.Vcl.TNotifyEvent Value) {
            SetEndPanning(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnEndPanning {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnEndPanning(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                // Clears the end-panning handler only if it matches the delegate being removed.
                if (get_OnEndPanning() == value) set_OnEndPanning(null);
            }
        }

        /// <summary>
        /// Forwards copying into another object to TPersistentHelper.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }
        /// <summary>
        /// The explicit interface member calls the virtual method, so interface callers get any
        /// subclass override instead of the helper directly.
        /// </summary>
        void Borland.Vcl.__n529e580687b6b2426e710764.AssignTo(System.MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }

        /// <summary>
        /// Forwards streaming property definitions to TPersistentHelper; the explicit interface
        /// member below routes to this virtual.
        /// </summary>
        protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer) {
            TPersistentHelper.DefineProperties(this, Filer);
        }
        void Borland.Vcl.__n529e580687b6b2426e710764.DefineProperties(Borland.Vcl.TFiler Filer) {
            this.DefineProperties(Filer);
        }

        /// <summary>
        /// Forwards the owner lookup to TPersistentHelper, which supplies the result of GetNamePath
        /// and designer lookups.
        /// </summary>
        protected internal virtual System.MarshalByRefObject GetOwner() {
            return TPersistentHelper.GetOwner(this);
        }
        System.MarshalByRefObject Borland.Vcl.__n529e580687b6b2426e710764.GetOwner() {
            return this.GetOwner();
        }

        // constructor TRtZoomSettings
        public TRtZoomSettings() {
            // All construction work is done by TPersistentHelper.Create; the constructor sets no
            // option field itself.
            TPersistentHelper.Create(this);
        }

        /// <summary>
        /// Copying from another object is handled entirely by TPersistentHelper.Assign.
        /// </summary>
        public virtual void Assign(System.MarshalByRefObject Source) {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual string GetNamePath() {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual Borland.Vcl.IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Releases the object through TObjectHelper.Free.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: Borland.Delphi.TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType() {
            // Returns this object's class reference from TObjectHelper, typed as the aliased class
            // type.
            return TObjectHelper.ClassType(this);
        }

        [Borland.Delphi.TMethodAttribute(4)]
        public static string ClassName(en Self) {
            return TObjectHelper.ClassName(Self);
        }

        [Borland.Delphi.TMethodAttribute(4)]
        public static bool ClassNameIs(en Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [Borland.Delphi.TMethodAttribute(4)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(en Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [Borland.Delphi.TMethodAttribute(4)]
        public static System.Type ClassInfo(en Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [Borland.Delphi.TMethodAttribute(4)]
        public static bool InheritsFrom(en Self, __na21253d601aa31a4612b438b AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Borland.Delphi.TMethodAttribute(4)]
        public static System.Reflection.MemberInfo MethodAddress(en Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [Borland.Delphi.TMethodAttribute(4)]
        public static string MethodName(en Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Looks up a field by name through TObjectHelper; the result is returned as object.
        /// </summary>
        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is passed by reference, so a handler reached through TObjectHelper.Dispatch can
        /// replace it.
        /// </summary>
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        // class TRtZoomSettings
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class en : Borland.Delphi.__na21253d601aa31a4612b438b {
            public static TRtZoomSettings.en pp;

            /// <summary>
            /// Each en instance records the type handle of TRtZoomSettings, tying this class
            /// reference to that type.
            /// </summary>
            public en() : base() {
                FInstanceTypeHandle = typeof(TRtZoomSettings).TypeHandle;
            }

            static en() {
                // The static constructor creates one shared instance in pp, then forces
                // TRtZoomSettings's own static constructor to run, so using the class reference
                // first also initializes the class.
                pp = new en();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtZoomSettings).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307() {
                // Creates a new TRtZoomSettings through its parameterless constructor, so
                // TPersistentHelper.Create runs for objects built from the class reference as
                // well.
                object Result = new TRtZoomSettings();
                return Result;
            }
        }

        // initialization TRtZoomSettings
        static TRtZoomSettings() {
            // Forces the RtGraph2D unit's class constructor to run before TRtZoomSettings is first
            // used, so the unit's initialization always comes first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtGraph2D.Units.RtGraph2D).TypeHandle);
        }
    }
}
