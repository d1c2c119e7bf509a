/*
 * Provides the metaclass object for TAreaSettingsForm: a descriptor with no form-specific state
 * that lets generic code create this form without naming its type. The static constructor stores
 * one shared metaclass instance in ClassInfo. It then forces the form type's own static
 * initialization. The instance constructor records which type is built and links to the TForm
 * metaclass as parent. Both Create overrides only forward their arguments to the matching form
 * constructor and return the new form as object.
 */
namespace RtAreaSettingsFm {
    using Borland.Vcl;
    using RTNamespaceOrganizer;
    using System.ComponentModel;
    using RtColor;
    using WIN.Messages;
    using Borland.Vcl.Design.DesignIntf;
    using Borland.Vcl.Design.VCLEditors;
    using RTTICore;
    using System.Drawing.Drawing2D;
    using RtPropertyTree;
    using System.Runtime.InteropServices;
    using Borland.Delphi.System;
    using Borland.Delphi;
    using RtDesign;
    using RtDataset;
    using RtPenBrushAttributes;
    using RtIndexView;
    [Borland.Delphi.TUnitNameAttribute("RtAreaSettingsFm")]
    public partial class TAreaSettingsForm : Borland.Vcl.TForm {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTAreaSettingsForm : Borland.Vcl.TForm.MetaTForm {
            
            /// <summary>
            /// Records the runtime handle of the form type this metaclass builds and chains to the
            /// TForm metaclass as its parent.
            /// </summary>
            public MetaTAreaSettingsForm() {
                this.FInstanceTypeHandle = typeof(TAreaSettingsForm).TypeHandle;
                this.FClassParent = Borland.Vcl.TForm.MetaTForm.ClassInfo;
            }
            static MetaTAreaSettingsForm() {
                RtAreaSettingsFm.TAreaSettingsForm.MetaTAreaSettingsForm.ClassInfo = new RtAreaSettingsFm.TAreaSettingsForm.MetaTAreaSettingsForm();
                // ClassInfo is assigned on the line above, before the form's static constructor is
                // run here, so any class-level setup in TAreaSettingsForm can already read it.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAreaSettingsForm).TypeHandle);
            }
            public override object Create(System.ComponentModel.Component AOwner) {
                object result;
                result = new TAreaSettingsForm(AOwner);
                return result;
            }
            /// <summary>
            /// Passes Dummy and the constructor marker through unchanged, which selects the form's
            /// CreateNew-style constructor; the attributes declare 0 and the marker's default for
            /// callers that omit them.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TConstructorMarker))] [System.Runtime.InteropServices.In()] Borland.Vcl.TConstructorMarker CreateNew) {
                object result;
                result = new TAreaSettingsForm(AOwner, Dummy, CreateNew);
                return result;
            }
        }
    }
}
