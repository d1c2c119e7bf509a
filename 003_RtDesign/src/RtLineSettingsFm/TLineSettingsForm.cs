/*
 * Gives TLineSettingsForm a metaclass, the class-level object through which generic code creates
 * the form. The static constructor creates the one metaclass instance, keeps it in ClassInfo and
 * then runs TLineSettingsForm's static constructor. A metaclass instance remembers the form's type
 * handle and uses the TForm metaclass as parent. The pair of Create overrides only forwards its
 * arguments to the owner constructor or to the CreateNew-marker constructor.
 */
namespace RtLineSettingsFm {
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
    [Borland.Delphi.TUnitNameAttribute("RtLineSettingsFm")]
    public partial class TLineSettingsForm : Borland.Vcl.TForm {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTLineSettingsForm : Borland.Vcl.TForm.MetaTForm {
            
            /// <summary>
            /// Type handle of the line settings form and TForm's metaclass as parent; these two
            /// fields are all the constructor sets.
            /// </summary>
            public MetaTLineSettingsForm() {
                this.FInstanceTypeHandle = typeof(TLineSettingsForm).TypeHandle;
                this.FClassParent = Borland.Vcl.TForm.MetaTForm.ClassInfo;
            }
            /// <summary>
            /// ClassInfo receives its only instance here, on first touch of the metaclass type.
            /// </summary>
            static MetaTLineSettingsForm() {
                RtLineSettingsFm.TLineSettingsForm.MetaTLineSettingsForm.ClassInfo = new RtLineSettingsFm.TLineSettingsForm.MetaTLineSettingsForm();
                // Run after the ClassInfo assignment so class-level code of the form already finds
                // its metaclass populated.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLineSettingsForm).TypeHandle);
            }
            /// <summary>
            /// Builds the line settings form with its normal owner constructor.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner) {
                object result;
                result = new TLineSettingsForm(AOwner);
                return result;
            }
            /// <summary>
            /// The marker argument exists only to select the CreateNew constructor; Dummy is passed
            /// along unused here.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TConstructorMarker))] [System.Runtime.InteropServices.In()] Borland.Vcl.TConstructorMarker CreateNew) {
                object result;
                result = new TLineSettingsForm(AOwner, Dummy, CreateNew);
                return result;
            }
        }
    }
}
