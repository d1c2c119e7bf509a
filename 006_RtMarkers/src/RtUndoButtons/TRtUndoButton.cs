/*
 * A drop-down button that undoes on left click and opens a list window on right click. At idle it
 * stays enabled only while its undo stack exists and can undo.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace RtUndoButtons {
	[TUnitName("RtUndoButtons")]
	public partial class TRtUndoButton : TRtDropDnButton {
		internal override void LeftClick() {
			if ((FUndoStack != null) && (FUndoStack.CanUndo)) {
				FUndoStack.Undo(0);
			}
		}

		internal override void RightClick() {
			ShowListWindow();
		}

		internal override void DoIdle(object Sender, ref bool Done) {
			base.Enabled = (FUndoStack != null) && (FUndoStack.CanUndo);
			// Setting Done tells the idle loop this handler needs no further idle calls before the
			// next message.
			Done = true;
		}

		public TRtUndoButton(System.ComponentModel.Component AOwner) : base(AOwner) {
			this.FGlyph.LoadFromResourceName("UNDOBUTTON", "RtButtons", base.GetType().Assembly, null);
			this.GetBtnGlypImages();
		}
	}
}
