/*
 * Gives TVectorsEditorForm a metaclass so the vectors editor form can be created from a class
 * reference. On first use the static constructor creates the single metaclass, stores it in
 * ClassInfo and runs TVectorsEditorForm's static constructor. The instance constructor records the
 * form's type handle and sets TForm's metaclass as parent. Both Create overrides just forward to
 * the matching form constructor.
 */
namespace RtVectorsEditor {
    using Borland.Vcl;
    using System.ComponentModel;
    using RTTICore;
    using RtDateTime;
    using RtVectors;
    using System.Runtime.InteropServices;
    using Borland.Delphi.System;
    using Borland.Delphi;
    using RtDataset;
    using RtDesign;
    using RtIndexView;
    [Borland.Delphi.TUnitNameAttribute("RtVectorsEditor")]
    public partial class TVectorsEditorForm : Borland.Vcl.TForm {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTVectorsEditorForm : Borland.Vcl.TForm.MetaTForm {
            
            /// <summary>
            /// Type handle of the vectors editor form together with its TForm parent metaclass.
            /// </summary>
            public MetaTVectorsEditorForm() {
                this.FInstanceTypeHandle = typeof(TVectorsEditorForm).TypeHandle;
                this.FClassParent = Borland.Vcl.TForm.MetaTForm.ClassInfo;
            }
            static MetaTVectorsEditorForm() {
                RtVectorsEditor.TVectorsEditorForm.MetaTVectorsEditorForm.ClassInfo = new RtVectorsEditor.TVectorsEditorForm.MetaTVectorsEditorForm();
                // Runs TVectorsEditorForm's static constructor with ClassInfo already assigned,
                // keeping the same order as the other form metaclasses.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TVectorsEditorForm).TypeHandle);
            }
            /// <summary>
            /// Builds the vectors editor form for AOwner via the normal constructor.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner) {
                object result;
                result = new TVectorsEditorForm(AOwner);
                return result;
            }
            /// <summary>
            /// Selects the CreateNew overload; Dummy and the marker are forwarded as received.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TConstructorMarker))] [System.Runtime.InteropServices.In()] Borland.Vcl.TConstructorMarker CreateNew) {
                object result;
                result = new TVectorsEditorForm(AOwner, Dummy, CreateNew);
                return result;
            }
        }
    }
}
