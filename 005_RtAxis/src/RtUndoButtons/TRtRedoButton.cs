using Borland.Delphi;
using Borland.Vcl;

namespace RtUndoButtons {
	/// <summary>
	/// The redo twin of TRtUndoButton: the left part redoes the last undone step of the stack, the
	/// arrow drops down the list of undone steps, and the button is enabled only while there is
	/// something to redo.
	/// </summary>
	[TUnitName("RtUndoButtons")]
	public partial class TRtRedoButton : TRtDropDnButton {
		internal override void LeftClick() {
			// A click with no stack or nothing to redo does nothing.
			if ((FUndoStack != null) && (FUndoStack.CanRedo)) {
				FUndoStack.Redo(0);
			}
		}

		internal override void RightClick() {
			ShowListWindow();
		}

		internal override void DoIdle(object Sender, ref bool Done) {
			base.Enabled = (FUndoStack != null) && (FUndoStack.CanRedo);
			Done = true;
		}

		public TRtRedoButton(System.ComponentModel.Component AOwner) : base(AOwner) {
			this.FGlyph.LoadFromResourceName("REDOBUTTON", "RtButtons", base.GetType().Assembly, null);
			this.GetBtnGlypImages();
		}
	}
}
