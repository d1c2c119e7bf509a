/*
 * Supplies the metaclass of TPointSymbolSettingsForm so that code holding only a class reference
 * can create the form. The metaclass is created once in the static constructor and stored in
 * ClassInfo. After that, the runtime is told to run the form's static constructor. Each instance
 * records the form's type handle and sets the TForm metaclass as parent for the class chain.
 * Creation goes through the two Create overrides, which call the owner constructor or the
 * CreateNew-marker constructor and return the form as object.
 */
namespace RtPointSymbolSettingsFm {
    using Borland.Vcl;
    using Borland.Vcl.Design.DesignIntf;
    using RTNamespaceOrganizer;
    using System.ComponentModel;
    using RtColor;
    using WIN.Messages;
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
    [Borland.Delphi.TUnitNameAttribute("RtPointSymbolSettingsFm")]
    public partial class TPointSymbolSettingsForm : Borland.Vcl.TForm {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MetaTPointSymbolSettingsForm : Borland.Vcl.TForm.MetaTForm {
            
            /// <summary>
            /// Identifies TPointSymbolSettingsForm by type handle and chains to the TForm
            /// metaclass.
            /// </summary>
            public MetaTPointSymbolSettingsForm() {
                this.FInstanceTypeHandle = typeof(TPointSymbolSettingsForm).TypeHandle;
                this.FClassParent = Borland.Vcl.TForm.MetaTForm.ClassInfo;
            }
            /// <summary>
            /// Static setup of the metaclass itself; publishing ClassInfo comes before triggering
            /// the form's static constructor.
            /// </summary>
            static MetaTPointSymbolSettingsForm() {
                RtPointSymbolSettingsFm.TPointSymbolSettingsForm.MetaTPointSymbolSettingsForm.ClassInfo = new RtPointSymbolSettingsFm.TPointSymbolSettingsForm.MetaTPointSymbolSettingsForm();
                // Forces the form's static constructor to run now instead of on first form
                // instance, with ClassInfo already available.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPointSymbolSettingsForm).TypeHandle);
            }
            /// <summary>
            /// Standard factory returning a point symbol settings form owned by AOwner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner) {
                object result;
                result = new TPointSymbolSettingsForm(AOwner);
                return result;
            }
            /// <summary>
            /// Dummy and the marker are handed through as received; their only job is to select the
            /// CreateNew constructor.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TConstructorMarker))] [System.Runtime.InteropServices.In()] Borland.Vcl.TConstructorMarker CreateNew) {
                object result;
                result = new TPointSymbolSettingsForm(AOwner, Dummy, CreateNew);
                return result;
            }
        }
    }
}
