/*
 * Declares three design-time editor classes, two built on TRtAxisEditor and one on
 * Borland.Vcl.Design.TComponentEditor, each with a nested metaclass that describes it. Each
 * metaclass's static constructor stores a single instance of itself in a static field and then
 * forces the outer editor's class constructor to run. Its instance constructor records the
 * editor's type handle and its parent metaclass. Its override of __n44d8890f883820620ec58307
 * builds a new editor bound to the given component and designer.
 */
namespace RtDesign {
	
	#region Type Declarations
	[Borland.Delphi.TUnitNameAttribute("RtDesign")]
	public partial class TRtPieLegendEditor : TRtAxisEditor {
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class TRtPieLegendEditorMeta : TRtAxisEditor.bd {
			
			static TRtPieLegendEditorMeta() {
				ec = new TRtPieLegendEditor.TRtPieLegendEditorMeta();
				// Runs the editor class's own static constructor now, so its static state is set
				// up once this metaclass exists.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtPieLegendEditor).TypeHandle);
			}
			
			public TRtPieLegendEditorMeta() {
				FInstanceTypeHandle = typeof(TRtPieLegendEditor).TypeHandle;
				// Sets TRtAxisEditor.bd.ea as the class parent; TRtSeriesEditorMeta below uses the
				// same value.
				FClassParent = TRtAxisEditor.bd.ea;
			}
			
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) {
				// Returns a new editor for AComponent and ADesigner, typed as object.
				object h = new TRtPieLegendEditor(AComponent, ADesigner);
				return h;
			}
		}
	}
	
	[Borland.Delphi.TUnitNameAttribute("RtDesign")]
	public partial class TRtSeriesEditor : TRtAxisEditor {
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class TRtSeriesEditorMeta : TRtAxisEditor.bd {
			
			static TRtSeriesEditorMeta() {
				ed = new TRtSeriesEditor.TRtSeriesEditorMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtSeriesEditor).TypeHandle);
			}
			
			public TRtSeriesEditorMeta() {
				FInstanceTypeHandle = typeof(TRtSeriesEditor).TypeHandle;
				FClassParent = TRtAxisEditor.bd.ea;
			}
			
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) {
				object h = new TRtSeriesEditor(AComponent, ADesigner);
				return h;
			}
		}
	}
	
	[Borland.Delphi.TUnitNameAttribute("RtDesign")]
	public partial class TRtVectorsEditor : Borland.Vcl.Design.TComponentEditor {
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class TRtVectorsEditorMeta : Borland.Vcl.Design.TComponentEditor.__nfce92e2b12d353066a465689 {
			
			static TRtVectorsEditorMeta() {
				ee = new TRtVectorsEditor.TRtVectorsEditorMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtVectorsEditor).TypeHandle);
			}
			
			public TRtVectorsEditorMeta() {
				FInstanceTypeHandle = typeof(TRtVectorsEditor).TypeHandle;
				// The parent comes from TComponentEditor's metaclass, matching this editor's
				// direct base class.
				FClassParent = Borland.Vcl.Design.TComponentEditor.__nfce92e2b12d353066a465689.__nb235c1e93c71e7796b98d39c;
			}
			
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) {
				object h = new TRtVectorsEditor(AComponent, ADesigner);
				return h;
			}
		}
	}
	#endregion
}
