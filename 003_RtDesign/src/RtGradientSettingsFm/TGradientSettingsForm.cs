/*
 * Declares the metaclass of TGradientSettingsForm so the form can be made through a class
 * reference. Its static constructor fills ClassInfo with the one shared metaclass. It then runs
 * the form's static constructor, so class-level setup finishes once the metaclass exists. Each
 * metaclass instance holds the form's type handle and the TForm metaclass as parent. The Create
 * overloads are thin factories: one uses the owner only, the other also passes the Dummy value and
 * CreateNew marker through to the form.
 */
namespace RtGradientSettingsFm {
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
    [Borland.Delphi.TUnitNameAttribute("RtGradientSettingsFm")]
    public partial class TGradientSettingsForm : Borland.Vcl.TForm {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MetaTGradientSettingsForm : Borland.Vcl.TForm.MetaTForm {
            
            /// <summary>
            /// Stores the gradient form's type handle and links the TForm metaclass as parent for
            /// ancestry lookups.
            /// </summary>
            public MetaTGradientSettingsForm() {
                this.FInstanceTypeHandle = typeof(TGradientSettingsForm).TypeHandle;
                this.FClassParent = Borland.Vcl.TForm.MetaTForm.ClassInfo;
            }
            /// <summary>
            /// Runs once per application domain, before first use of the metaclass type, which
            /// makes ClassInfo a single shared instance.
            /// </summary>
            static MetaTGradientSettingsForm() {
                RtGradientSettingsFm.TGradientSettingsForm.MetaTGradientSettingsForm.ClassInfo = new RtGradientSettingsFm.TGradientSettingsForm.MetaTGradientSettingsForm();
                // Follows the ClassInfo assignment on purpose so TGradientSettingsForm's static
                // code can rely on its metaclass being present.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGradientSettingsForm).TypeHandle);
            }
            /// <summary>
            /// Returns a new gradient settings form owned by AOwner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner) {
                object result;
                result = new TGradientSettingsForm(AOwner);
                return result;
            }
            /// <summary>
            /// Dummy and the marker are forwarded as received so the CreateNew constructor is
            /// chosen.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TConstructorMarker))] [System.Runtime.InteropServices.In()] Borland.Vcl.TConstructorMarker CreateNew) {
                object result;
                result = new TGradientSettingsForm(AOwner, Dummy, CreateNew);
                return result;
            }
        }
    }
}
