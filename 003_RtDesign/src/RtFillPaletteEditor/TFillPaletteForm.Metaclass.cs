/*
 * Supplies the metaclass used to construct TFillPaletteForm without referring to the form type
 * directly. When the metaclass type is first touched, its static constructor creates the shared
 * instance, stores it in ClassInfo and then asks the runtime to run TFillPaletteForm's static
 * constructor. Every instance records the form's type handle and chains to TForm's metaclass. Both
 * Create overrides simply build the form with the corresponding constructor and return it as
 * object.
 */
namespace RtFillPaletteEditor {
    using Borland.Vcl;
    using RTNamespaceOrganizer;
    using System.ComponentModel;
    using RtColor;
    using WIN.Messages;
    using Borland.Vcl.Design.DesignIntf;
    using Borland.Vcl.Design.DesignEditors;
    using RTTICore;
    using RtPropertyTree;
    using System.Runtime.InteropServices;
    using Borland.Delphi.System;
    using Borland.Delphi;
    using RtDesign;
    using RtDataset;
    using RtIndexView;
    [Borland.Delphi.TUnitNameAttribute("RtFillPaletteEditor")]
    public partial class TFillPaletteForm : Borland.Vcl.TForm {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MetaTFillPaletteForm : Borland.Vcl.TForm.MetaTForm {
            
            /// <summary>
            /// Identifies the built type by handle and sets TForm's metaclass as the parent entry.
            /// </summary>
            public MetaTFillPaletteForm() {
                this.FInstanceTypeHandle = typeof(TFillPaletteForm).TypeHandle;
                this.FClassParent = Borland.Vcl.TForm.MetaTForm.ClassInfo;
            }
            /// <summary>
            /// One metaclass per type: this static constructor is the place where ClassInfo gets
            /// its only instance.
            /// </summary>
            static MetaTFillPaletteForm() {
                RtFillPaletteEditor.TFillPaletteForm.MetaTFillPaletteForm.ClassInfo = new RtFillPaletteEditor.TFillPaletteForm.MetaTFillPaletteForm();
                // Ensures the palette form's own static setup has run, with ClassInfo already
                // assigned, before control returns.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFillPaletteForm).TypeHandle);
            }
            public override object Create(System.ComponentModel.Component AOwner) {
                object result;
                result = new TFillPaletteForm(AOwner);
                return result;
            }
            /// <summary>
            /// Selects the constructor overload carrying the CreateNew marker; Dummy and the marker
            /// are forwarded untouched.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TConstructorMarker))] [System.Runtime.InteropServices.In()] Borland.Vcl.TConstructorMarker CreateNew) {
                object result;
                result = new TFillPaletteForm(AOwner, Dummy, CreateNew);
                return result;
            }
        }
    }
}
