/*
 * Holds the metaclass for TLegendOrderForm, allowing the form to be created through its class
 * reference. The static constructor puts the single shared metaclass into ClassInfo and then makes
 * sure the form type's static constructor has run. Instance construction records the form's type
 * handle and links to the TForm metaclass. Creation is split into the owner-only factory and the
 * CreateNew variant, both of which merely forward their arguments.
 */
namespace RtLegendOrder {
    using Borland.Vcl.Design.DesignIntf;
    using Borland.Vcl;
    using RTNamespaceOrganizer;
    using System.ComponentModel;
    using RtGraph;
    using RtPropertyTree;
    using System.Runtime.InteropServices;
    using Borland.Delphi.System;
    using Borland.Delphi;
    using RtDataset;
    using RtDesign;
    using RtGraphEdit;
    using RtIndexView;
    [Borland.Delphi.TUnitNameAttribute("RtLegendOrder")]
    public partial class TLegendOrderForm : Borland.Vcl.TForm {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTLegendOrderForm : Borland.Vcl.TForm.MetaTForm {
            
            /// <summary>
            /// The parent pointer goes to TForm's metaclass; the type handle identifies
            /// TLegendOrderForm.
            /// </summary>
            public MetaTLegendOrderForm() {
                this.FInstanceTypeHandle = typeof(TLegendOrderForm).TypeHandle;
                this.FClassParent = Borland.Vcl.TForm.MetaTForm.ClassInfo;
            }
            static MetaTLegendOrderForm() {
                RtLegendOrder.TLegendOrderForm.MetaTLegendOrderForm.ClassInfo = new RtLegendOrder.TLegendOrderForm.MetaTLegendOrderForm();
                // Brings TLegendOrderForm's static initialization forward to the moment its
                // metaclass is set up, after ClassInfo is assigned.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLegendOrderForm).TypeHandle);
            }
            /// <summary>
            /// Owner-only factory; it returns the new legend order form as object.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner) {
                object result;
                result = new TLegendOrderForm(AOwner);
                return result;
            }
            /// <summary>
            /// Dummy and the constructor marker are forwarded unchanged to pick the CreateNew
            /// overload.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TConstructorMarker))] [System.Runtime.InteropServices.In()] Borland.Vcl.TConstructorMarker CreateNew) {
                object result;
                result = new TLegendOrderForm(AOwner, Dummy, CreateNew);
                return result;
            }
        }
    }
}
