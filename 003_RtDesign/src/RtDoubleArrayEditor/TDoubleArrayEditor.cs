/*
 * Gives TDoubleArrayEditor, a form, its metaclass so it can be created through a class reference.
 * Static initialization builds a single metaclass, assigns it to ClassInfo and then makes the
 * runtime execute the form's static constructor. The instance constructor stores the form type
 * handle and uses the TForm metaclass as parent. Create comes in two overloads: one takes only an
 * owner, the other adds the Dummy and marker arguments that choose the CreateNew constructor.
 */
namespace RtDoubleArrayEditor {
    using Borland.Vcl;
    using System.ComponentModel;
    using Borland.Vcl.Design.DesignIntf;
    using RtVectors;
    using RtVectorsEditor;
    using RTTICore;
    using RtPropertyTree;
    using System.Runtime.InteropServices;
    using Borland.Delphi.System;
    using Borland.Delphi;
    using RtDataset;
    using RtDesign;
    using RtIndexView;
    [Borland.Delphi.TUnitNameAttribute("RtDoubleArrayEditor")]
    public partial class TDoubleArrayEditor : Borland.Vcl.TForm {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTDoubleArrayEditor : Borland.Vcl.TForm.MetaTForm {
            
            /// <summary>
            /// Type handle of the concrete form plus the TForm metaclass as parent; nothing else is
            /// stored per instance.
            /// </summary>
            public MetaTDoubleArrayEditor() {
                this.FInstanceTypeHandle = typeof(TDoubleArrayEditor).TypeHandle;
                this.FClassParent = Borland.Vcl.TForm.MetaTForm.ClassInfo;
            }
            static MetaTDoubleArrayEditor() {
                RtDoubleArrayEditor.TDoubleArrayEditor.MetaTDoubleArrayEditor.ClassInfo = new RtDoubleArrayEditor.TDoubleArrayEditor.MetaTDoubleArrayEditor();
                // The form's static constructor runs only after ClassInfo has been assigned, so
                // class-level code in the form already finds its metaclass.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDoubleArrayEditor).TypeHandle);
            }
            /// <summary>
            /// Plain owner-based factory; the owner is passed on unchanged.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner) {
                object result;
                result = new TDoubleArrayEditor(AOwner);
                return result;
            }
            /// <summary>
            /// Both extra parameters are passed on as received; they serve only to pick the
            /// CreateNew-style form constructor.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TConstructorMarker))] [System.Runtime.InteropServices.In()] Borland.Vcl.TConstructorMarker CreateNew) {
                object result;
                result = new TDoubleArrayEditor(AOwner, Dummy, CreateNew);
                return result;
            }
        }
    }
}
