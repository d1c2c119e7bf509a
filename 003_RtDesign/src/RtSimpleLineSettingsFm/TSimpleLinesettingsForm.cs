/*
 * Defines the metaclass of TSimpleLinesettingsForm, the class-level object used to create the form
 * without naming its type. A static constructor creates and stores the single metaclass in
 * ClassInfo and then makes the runtime run TSimpleLinesettingsForm's static constructor. Every
 * metaclass instance keeps the form's type handle and the TForm metaclass as parent. The two
 * Create overrides pass their arguments straight to the form's owner constructor or
 * CreateNew-marker constructor and hand the result back as object.
 */
namespace RtSimpleLineSettingsFm {
    using Borland.Vcl;
    using RTNamespaceOrganizer;
    using System.ComponentModel;
    using RtColor;
    using WIN.Messages;
    using Borland.Vcl.Design.DesignIntf;
    using Borland.Vcl.Design.VCLEditors;
    using RTTICore;
    using RtPropertyTree;
    using System.Runtime.InteropServices;
    using Borland.Delphi.System;
    using Borland.Delphi;
    using RtDesign;
    using RtDataset;
    using RtPenBrushAttributes;
    using RtIndexView;
    [Borland.Delphi.TUnitNameAttribute("RtSimpleLineSettingsFm")]
    public partial class TSimpleLinesettingsForm : Borland.Vcl.TForm {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MetaTSimpleLinesettingsForm : Borland.Vcl.TForm.MetaTForm {
            
            /// <summary>
            /// Stores which form type this metaclass produces and chains its parent to the TForm
            /// metaclass.
            /// </summary>
            public MetaTSimpleLinesettingsForm() {
                this.FInstanceTypeHandle = typeof(TSimpleLinesettingsForm).TypeHandle;
                this.FClassParent = Borland.Vcl.TForm.MetaTForm.ClassInfo;
            }
            /// <summary>
            /// Sole place where ClassInfo for this form is filled; it runs before any use of the
            /// metaclass type.
            /// </summary>
            static MetaTSimpleLinesettingsForm() {
                RtSimpleLineSettingsFm.TSimpleLinesettingsForm.MetaTSimpleLinesettingsForm.ClassInfo = new RtSimpleLineSettingsFm.TSimpleLinesettingsForm.MetaTSimpleLinesettingsForm();
                // Kept after the ClassInfo assignment so the simple line form's static constructor
                // sees the metaclass already published.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSimpleLinesettingsForm).TypeHandle);
            }
            /// <summary>
            /// Owner-based factory for the simple line settings form.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner) {
                object result;
                result = new TSimpleLinesettingsForm(AOwner);
                return result;
            }
            /// <summary>
            /// Dummy and the marker pass through unchanged and serve only to select the CreateNew
            /// constructor overload.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TConstructorMarker))] [System.Runtime.InteropServices.In()] Borland.Vcl.TConstructorMarker CreateNew) {
                object result;
                result = new TSimpleLinesettingsForm(AOwner, Dummy, CreateNew);
                return result;
            }
        }
    }
}
