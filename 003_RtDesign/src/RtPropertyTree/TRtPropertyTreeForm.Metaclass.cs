/*
 * Provides the metaclass for TRtPropertyTreeForm so the property tree form can be created through
 * a class reference. When the metaclass type is first used, the static constructor stores the
 * single shared metaclass in ClassInfo and then runs the form's static constructor. The instance
 * constructor remembers the form's type handle with the TForm metaclass as parent. Both Create
 * overrides only construct the form, by owner or with the CreateNew marker.
 */
namespace RtPropertyTree {
    using RTNamespaceOrganizer;
    using System.ComponentModel;
    using Borland.Vcl.Design.DesignIntf;
    using Borland.Vcl;
    using RTTICore;
    using System.Runtime.InteropServices;
    using RtIndexView;
    using RtExcelReport;
    using Borland.Delphi.System;
    using Borland.Delphi;
    [Borland.Delphi.TUnitNameAttribute("RtPropertyTree")]
    public partial class TRtPropertyTreeForm : Borland.Vcl.TForm {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MetaTRtPropertyTreeForm : Borland.Vcl.TForm.MetaTForm {
            
            /// <summary>
            /// Records TRtPropertyTreeForm's handle and takes TForm's metaclass as the parent link.
            /// </summary>
            public MetaTRtPropertyTreeForm() {
                this.FInstanceTypeHandle = typeof(TRtPropertyTreeForm).TypeHandle;
                this.FClassParent = Borland.Vcl.TForm.MetaTForm.ClassInfo;
            }
            static MetaTRtPropertyTreeForm() {
                RtPropertyTree.TRtPropertyTreeForm.MetaTRtPropertyTreeForm.ClassInfo = new RtPropertyTree.TRtPropertyTreeForm.MetaTRtPropertyTreeForm();
                // Runs the property tree form's static constructor once ClassInfo is set, so
                // class-level setup can reference the metaclass.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtPropertyTreeForm).TypeHandle);
            }
            /// <summary>
            /// Creates the property tree form with AOwner as owner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner) {
                object result;
                result = new TRtPropertyTreeForm(AOwner);
                return result;
            }
            /// <summary>
            /// Forwards Dummy and CreateNew unchanged; together they pick the overload that builds
            /// the form without its stored design.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TConstructorMarker))] [System.Runtime.InteropServices.In()] Borland.Vcl.TConstructorMarker CreateNew) {
                object result;
                result = new TRtPropertyTreeForm(AOwner, Dummy, CreateNew);
                return result;
            }
        }
    }
}
