/*
 * Holds the metaclass for TArrowSettingsForm, through which the form is created as a class
 * reference instead of by its concrete type. On first use the static constructor builds the single
 * shared metaclass, publishes it in ClassInfo and then runs the form type's static constructor.
 * Each instance stores the form's type handle and the TForm metaclass as its parent. The two
 * Create overrides return a new form for the given owner.
 */
namespace RtArrowSettings {
    using Borland.Vcl.Design.DesignIntf;
    using Borland.Vcl;
    using System.ComponentModel;
    using RtVectors;
    using RTTICore;
    using Borland.Vcl.Design.VCLEditors;
    using RtPropertyTree;
    using Borland.Delphi.System;
    using Borland.Delphi;
    using System.Runtime.InteropServices;
    using RtIndexView;
    [Borland.Delphi.TUnitNameAttribute("RtArrowSettings")]
    public partial class TArrowSettingsForm : Borland.Vcl.TForm {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTArrowSettingsForm : Borland.Vcl.TForm.MetaTForm {
            
            public MetaTArrowSettingsForm() {
                this.FInstanceTypeHandle = typeof(TArrowSettingsForm).TypeHandle;
                this.FClassParent = Borland.Vcl.TForm.MetaTForm.ClassInfo;
            }
            /// <summary>
            /// Publishing the metaclass before running the form's class constructor keeps ClassInfo
            /// non-null for any static code of TArrowSettingsForm that reaches for it.
            /// </summary>
            static MetaTArrowSettingsForm() {
                RtArrowSettings.TArrowSettingsForm.MetaTArrowSettingsForm.ClassInfo = new RtArrowSettings.TArrowSettingsForm.MetaTArrowSettingsForm();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TArrowSettingsForm).TypeHandle);
            }
            /// <summary>
            /// Factory for the ordinary owner-based constructor; the new form is returned typed as
            /// object.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner) {
                object result;
                result = new TArrowSettingsForm(AOwner);
                return result;
            }
            /// <summary>
            /// The extra Dummy and marker arguments exist only to pick the CreateNew constructor
            /// overload; both are handed on untouched.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TConstructorMarker))] [System.Runtime.InteropServices.In()] Borland.Vcl.TConstructorMarker CreateNew) {
                object result;
                result = new TArrowSettingsForm(AOwner, Dummy, CreateNew);
                return result;
            }
        }
    }
}
