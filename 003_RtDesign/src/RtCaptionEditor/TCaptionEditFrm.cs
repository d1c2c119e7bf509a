/*
 * Defines the metaclass of the caption editing form TCaptionEditFrm. A static constructor creates
 * the one shared metaclass, stores it in ClassInfo and then triggers the form's static
 * initialization. Instances record the form's type handle with TForm's metaclass as parent. The
 * Create overrides only construct the form, either with the normal owner constructor or with the
 * CreateNew marker overload.
 */
namespace RtCaptionEditor {
    using Borland.Vcl;
    using Borland.Delphi.System;
    using Borland.Delphi;
    using System.Runtime.InteropServices;
    [Borland.Delphi.TUnitNameAttribute("RtCaptionEditor")]
    public partial class TCaptionEditFrm : Borland.Vcl.TForm {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MetaTCaptionEditFrm : Borland.Vcl.TForm.MetaTForm {
            
            public MetaTCaptionEditFrm() {
                this.FInstanceTypeHandle = typeof(TCaptionEditFrm).TypeHandle;
                // Parent link to the TForm metaclass; the assignment expects TForm's ClassInfo to
                // be set, since it is copied as is.
                this.FClassParent = Borland.Vcl.TForm.MetaTForm.ClassInfo;
            }
            static MetaTCaptionEditFrm() {
                RtCaptionEditor.TCaptionEditFrm.MetaTCaptionEditFrm.ClassInfo = new RtCaptionEditor.TCaptionEditFrm.MetaTCaptionEditFrm();
                // Forces TCaptionEditFrm's static constructor to run once ClassInfo is in place,
                // instead of waiting for the first form instance.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCaptionEditFrm).TypeHandle);
            }
            public override object Create(System.ComponentModel.Component AOwner) {
                object result;
                result = new TCaptionEditFrm(AOwner);
                return result;
            }
            /// <summary>
            /// Dummy and CreateNew only steer overload choice; they are forwarded as received.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TConstructorMarker))] [System.Runtime.InteropServices.In()] Borland.Vcl.TConstructorMarker CreateNew) {
                object result;
                result = new TCaptionEditFrm(AOwner, Dummy, CreateNew);
                return result;
            }
        }
    }
}
