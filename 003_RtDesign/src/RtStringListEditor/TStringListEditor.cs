/*
 * Holds the metaclass for TStringListEditor, the form used to edit string lists, so it can be
 * created through a class reference. The static constructor publishes one shared metaclass in
 * ClassInfo and then forces the form's static initialization. Each instance records the editor
 * form's type handle and the TForm metaclass as parent. The Create overrides are simple factories
 * for the owner and CreateNew constructor paths.
 */
namespace RtStringListEditor {
    using Borland.Vcl;
    using System.ComponentModel;
    using Borland.Vcl.Design.DesignIntf;
    using RTTICore;
    using RtPropertyTree;
    using System.Runtime.InteropServices;
    using Borland.Delphi.System;
    using Borland.Delphi;
    using RtDataset;
    using RtDesign;
    using RtIndexView;
    [Borland.Delphi.TUnitNameAttribute("RtStringListEditor")]
    public partial class TStringListEditor : Borland.Vcl.TForm {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MetaTStringListEditor : Borland.Vcl.TForm.MetaTForm {
            
            /// <summary>
            /// The type handle names TStringListEditor; the parent link is TForm's metaclass.
            /// </summary>
            public MetaTStringListEditor() {
                this.FInstanceTypeHandle = typeof(TStringListEditor).TypeHandle;
                this.FClassParent = Borland.Vcl.TForm.MetaTForm.ClassInfo;
            }
            static MetaTStringListEditor() {
                RtStringListEditor.TStringListEditor.MetaTStringListEditor.ClassInfo = new RtStringListEditor.TStringListEditor.MetaTStringListEditor();
                // Triggers the editor form's static constructor after its metaclass is stored in
                // ClassInfo, so that code can use ClassInfo safely.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStringListEditor).TypeHandle);
            }
            /// <summary>
            /// Returns a new string list editor form for the given owner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner) {
                object result;
                result = new TStringListEditor(AOwner);
                return result;
            }
            /// <summary>
            /// Dummy and CreateNew are passed on untouched to reach the constructor overload taking
            /// the marker.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TConstructorMarker))] [System.Runtime.InteropServices.In()] Borland.Vcl.TConstructorMarker CreateNew) {
                object result;
                result = new TStringListEditor(AOwner, Dummy, CreateNew);
                return result;
            }
        }
    }
}
