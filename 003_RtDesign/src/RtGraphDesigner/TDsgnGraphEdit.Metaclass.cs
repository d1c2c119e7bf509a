/*
 * Provides the metaclass of TDsgnGraphEdit, which derives from TGraphEdit rather than straight
 * from TForm. Accordingly its parent metaclass is TGraphEdit's, so the class chain runs through
 * the graph editor's metaclass. The static constructor stores one shared metaclass in ClassInfo
 * and then runs TDsgnGraphEdit's static constructor. Both Create overrides build the editor with
 * the owner-only or CreateNew-marker constructor and return it as object.
 */
namespace RtGraphDesigner {
    using Borland.Vcl.Design.DesignIntf;
    using Borland.Vcl.Design.DesignEditors;
    using Borland.Vcl;
    using RTNamespaceOrganizer;
    using System.ComponentModel;
    using RTTICore;
    using RtGraph;
    using RtValVectors;
    using RtGradientSettingsFm;
    using RtAreaSettingsFm;
    using RtPropertyTree;
    using System.Runtime.InteropServices;
    using Borland.Delphi.System;
    using Borland.Delphi;
    using RtBitmap;
    using RtDataset;
    using RtDesign;
    using RtGraphEditReg;
    using RtGraphEdit;
    using RtIndexView;
    [Borland.Delphi.TUnitNameAttribute("RtGraphDesigner")]
    public partial class TDsgnGraphEdit : RtGraphEdit.TGraphEdit {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MetaTDsgnGraphEdit : RtGraphEdit.TGraphEdit.MetaTGraphEdit {
            
            /// <summary>
            /// Parent is taken from TGraphEdit's ClassInfo, matching the class's base type; it is
            /// copied as is.
            /// </summary>
            public MetaTDsgnGraphEdit() {
                this.FInstanceTypeHandle = typeof(TDsgnGraphEdit).TypeHandle;
                this.FClassParent = RtGraphEdit.TGraphEdit.MetaTGraphEdit.ClassInfo;
            }
            static MetaTDsgnGraphEdit() {
                RtGraphDesigner.TDsgnGraphEdit.MetaTDsgnGraphEdit.ClassInfo = new RtGraphDesigner.TDsgnGraphEdit.MetaTDsgnGraphEdit();
                // Ordering matters: ClassInfo is set first, then TDsgnGraphEdit's static
                // constructor is forced so its class-level setup can see the metaclass.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDsgnGraphEdit).TypeHandle);
            }
            /// <summary>
            /// Normal factory path: constructs the designer graph editor for the given owner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner) {
                object result;
                result = new TDsgnGraphEdit(AOwner);
                return result;
            }
            /// <summary>
            /// Uses the CreateNew-style constructor inherited along the TGraphEdit chain; the two
            /// extra arguments only select that overload.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TConstructorMarker))] [System.Runtime.InteropServices.In()] Borland.Vcl.TConstructorMarker CreateNew) {
                object result;
                result = new TDsgnGraphEdit(AOwner, Dummy, CreateNew);
                return result;
            }
        }
    }
}
