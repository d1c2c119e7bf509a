/*
 * Holds design-time support types: the TRtRealFieldType enumeration and the metaclasses of seven
 * property editors. Those editors are a property-link editor, three float editors, an
 * integer-based color editor and two enum-based style editors. Each metaclass follows one pattern:
 * the static constructor stores a shared instance in ClassInfo and then runs the editor type's
 * static constructor. The instance constructor records the editor's type handle and its parent
 * editor's metaclass. Create builds the editor from the designer and the property count the design
 * environment supplies. Metaclass parents mirror the editor inheritance: TPropertyEditor,
 * TFloatProperty, TIntegerProperty or TEnumProperty.
 */
namespace RtDesign {
    using Borland.Vcl.Design.DesignIntf;
    using RTNamespaceOrganizer;
    using RtColor;
    using Borland.Vcl.Design.VCLEditors;
    using RtPropertyTree;
    using System.Runtime.InteropServices;
    using Borland.Delphi.System;
    using Borland.Delphi;

    /// <summary>
    /// Stored in a single byte; the three members are numbered 0, 1 and 2 in declaration order, so
    /// any stored or streamed value outside 0 to 2 has no named member.
    /// </summary>
    public enum TRtRealFieldType : byte {
        tnDouble = 0,
        tnDateTime = 1,
        tnTimeSpan = 2,
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public partial class TRtPropLinkEditor : Borland.Vcl.Design.TPropertyEditor {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MetaTRtPropLinkEditor : Borland.Vcl.Design.TPropertyEditor.MetaTPropertyEditor {
            
            /// <summary>
            /// The link editor derives directly from TPropertyEditor, so its metaclass chains to
            /// that base metaclass.
            /// </summary>
            public MetaTRtPropLinkEditor() {
                this.FInstanceTypeHandle = typeof(TRtPropLinkEditor).TypeHandle;
                this.FClassParent = Borland.Vcl.Design.TPropertyEditor.MetaTPropertyEditor.ClassInfo;
            }
            static MetaTRtPropLinkEditor() {
                RtDesign.TRtPropLinkEditor.MetaTRtPropLinkEditor.ClassInfo = new RtDesign.TRtPropLinkEditor.MetaTRtPropLinkEditor();
                // Runs TRtPropLinkEditor's static constructor after ClassInfo is published, so its
                // class-level setup sees a non-null metaclass.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtPropLinkEditor).TypeHandle);
            }
            /// <summary>
            /// Factory used by the design environment; ADesigner and APropCount go straight to the
            /// editor's constructor.
            /// </summary>
            public override object Create([System.Runtime.InteropServices.In()] Borland.Vcl.Design.IDesigner ADesigner, int APropCount) {
                object result;
                result = new TRtPropLinkEditor(ADesigner, APropCount);
                return result;
            }
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public partial class TRtRealOrDateTimeProperty : Borland.Vcl.Design.TFloatProperty {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MetaTRtRealOrDateTimeProperty : Borland.Vcl.Design.TFloatProperty.MetaTFloatProperty {
            
            /// <summary>
            /// Chains to the TFloatProperty metaclass because this editor is a float property
            /// editor.
            /// </summary>
            public MetaTRtRealOrDateTimeProperty() {
                this.FInstanceTypeHandle = typeof(TRtRealOrDateTimeProperty).TypeHandle;
                this.FClassParent = Borland.Vcl.Design.TFloatProperty.MetaTFloatProperty.ClassInfo;
            }
            static MetaTRtRealOrDateTimeProperty() {
                RtDesign.TRtRealOrDateTimeProperty.MetaTRtRealOrDateTimeProperty.ClassInfo = new RtDesign.TRtRealOrDateTimeProperty.MetaTRtRealOrDateTimeProperty();
                // ClassInfo is set before the editor's static constructor is forced to run,
                // keeping that order for any static code that reads it.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtRealOrDateTimeProperty).TypeHandle);
            }
            /// <summary>
            /// Creates the real-or-date-time editor for the given designer and property count; no
            /// checking is done here.
            /// </summary>
            public override object Create([System.Runtime.InteropServices.In()] Borland.Vcl.Design.IDesigner ADesigner, int APropCount) {
                object result;
                result = new TRtRealOrDateTimeProperty(ADesigner, APropCount);
                return result;
            }
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public partial class TRtRealOrTimeSpanProperty : Borland.Vcl.Design.TFloatProperty {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTRtRealOrTimeSpanProperty : Borland.Vcl.Design.TFloatProperty.MetaTFloatProperty {
            
            /// <summary>
            /// Records the time-span float editor's type and its TFloatProperty parent metaclass.
            /// </summary>
            public MetaTRtRealOrTimeSpanProperty() {
                this.FInstanceTypeHandle = typeof(TRtRealOrTimeSpanProperty).TypeHandle;
                this.FClassParent = Borland.Vcl.Design.TFloatProperty.MetaTFloatProperty.ClassInfo;
            }
            static MetaTRtRealOrTimeSpanProperty() {
                RtDesign.TRtRealOrTimeSpanProperty.MetaTRtRealOrTimeSpanProperty.ClassInfo = new RtDesign.TRtRealOrTimeSpanProperty.MetaTRtRealOrTimeSpanProperty();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtRealOrTimeSpanProperty).TypeHandle);
            }
            /// <summary>
            /// Forwards ADesigner and APropCount unchanged to the TRtRealOrTimeSpanProperty
            /// constructor.
            /// </summary>
            public override object Create([System.Runtime.InteropServices.In()] Borland.Vcl.Design.IDesigner ADesigner, int APropCount) {
                object result;
                result = new TRtRealOrTimeSpanProperty(ADesigner, APropCount);
                return result;
            }
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public partial class TRtReal3StateProperty : Borland.Vcl.Design.TFloatProperty {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTRtReal3StateProperty : Borland.Vcl.Design.TFloatProperty.MetaTFloatProperty {
            
            /// <summary>
            /// Also a float editor, so the parent metaclass is TFloatProperty's.
            /// </summary>
            public MetaTRtReal3StateProperty() {
                this.FInstanceTypeHandle = typeof(TRtReal3StateProperty).TypeHandle;
                this.FClassParent = Borland.Vcl.Design.TFloatProperty.MetaTFloatProperty.ClassInfo;
            }
            static MetaTRtReal3StateProperty() {
                RtDesign.TRtReal3StateProperty.MetaTRtReal3StateProperty.ClassInfo = new RtDesign.TRtReal3StateProperty.MetaTRtReal3StateProperty();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtReal3StateProperty).TypeHandle);
            }
            /// <summary>
            /// Builds a TRtReal3StateProperty for the designer and property count passed in.
            /// </summary>
            public override object Create([System.Runtime.InteropServices.In()] Borland.Vcl.Design.IDesigner ADesigner, int APropCount) {
                object result;
                result = new TRtReal3StateProperty(ADesigner, APropCount);
                return result;
            }
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public partial class TRtColorEditor : Borland.Vcl.Design.TIntegerProperty, Borland.Vcl.Design.ICustomPropertyDrawing, Borland.Vcl.Design.ICustomPropertyListDrawing {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MetaTRtColorEditor : Borland.Vcl.Design.TIntegerProperty.MetaTIntegerProperty {
            
            /// <summary>
            /// The color editor is an integer property editor that also implements the two custom
            /// drawing interfaces, but its metaclass chains only to the TIntegerProperty metaclass.
            /// </summary>
            public MetaTRtColorEditor() {
                this.FInstanceTypeHandle = typeof(TRtColorEditor).TypeHandle;
                this.FClassParent = Borland.Vcl.Design.TIntegerProperty.MetaTIntegerProperty.ClassInfo;
            }
            static MetaTRtColorEditor() {
                RtDesign.TRtColorEditor.MetaTRtColorEditor.ClassInfo = new RtDesign.TRtColorEditor.MetaTRtColorEditor();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtColorEditor).TypeHandle);
            }
            /// <summary>
            /// Returns a new TRtColorEditor; it is typed as object, so callers cast to reach the
            /// drawing interfaces.
            /// </summary>
            public override object Create([System.Runtime.InteropServices.In()] Borland.Vcl.Design.IDesigner ADesigner, int APropCount) {
                object result;
                result = new TRtColorEditor(ADesigner, APropCount);
                return result;
            }
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public partial class TRtDashStyleEditor : Borland.Vcl.Design.TEnumProperty, Borland.Vcl.Design.ICustomPropertyDrawing, Borland.Vcl.Design.ICustomPropertyListDrawing {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTRtDashStyleEditor : Borland.Vcl.Design.TEnumProperty.MetaTEnumProperty {
            
            /// <summary>
            /// Enum-based editor: the parent metaclass is TEnumProperty's.
            /// </summary>
            public MetaTRtDashStyleEditor() {
                this.FInstanceTypeHandle = typeof(TRtDashStyleEditor).TypeHandle;
                this.FClassParent = Borland.Vcl.Design.TEnumProperty.MetaTEnumProperty.ClassInfo;
            }
            static MetaTRtDashStyleEditor() {
                RtDesign.TRtDashStyleEditor.MetaTRtDashStyleEditor.ClassInfo = new RtDesign.TRtDashStyleEditor.MetaTRtDashStyleEditor();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtDashStyleEditor).TypeHandle);
            }
            /// <summary>
            /// Builds the dash style editor from the designer and property count supplied by the
            /// design environment.
            /// </summary>
            public override object Create([System.Runtime.InteropServices.In()] Borland.Vcl.Design.IDesigner ADesigner, int APropCount) {
                object result;
                result = new TRtDashStyleEditor(ADesigner, APropCount);
                return result;
            }
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public partial class TRtAreaStyleEditor : Borland.Vcl.Design.TEnumProperty, Borland.Vcl.Design.ICustomPropertyDrawing, Borland.Vcl.Design.ICustomPropertyListDrawing {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTRtAreaStyleEditor : Borland.Vcl.Design.TEnumProperty.MetaTEnumProperty {
            
            /// <summary>
            /// Same enum-based pattern as the dash style editor: records the area style editor's
            /// type and the TEnumProperty metaclass.
            /// </summary>
            public MetaTRtAreaStyleEditor() {
                this.FInstanceTypeHandle = typeof(TRtAreaStyleEditor).TypeHandle;
                this.FClassParent = Borland.Vcl.Design.TEnumProperty.MetaTEnumProperty.ClassInfo;
            }
            static MetaTRtAreaStyleEditor() {
                RtDesign.TRtAreaStyleEditor.MetaTRtAreaStyleEditor.ClassInfo = new RtDesign.TRtAreaStyleEditor.MetaTRtAreaStyleEditor();
                // Runs the area style editor's static constructor only after its metaclass has
                // been published in ClassInfo.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtAreaStyleEditor).TypeHandle);
            }
            /// <summary>
            /// Final factory of this file; it only forwards its arguments to the TRtAreaStyleEditor
            /// constructor.
            /// </summary>
            public override object Create([System.Runtime.InteropServices.In()] Borland.Vcl.Design.IDesigner ADesigner, int APropCount) {
                object result;
                result = new TRtAreaStyleEditor(ADesigner, APropCount);
                return result;
            }
        }
    }
}
