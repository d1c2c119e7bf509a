/*
 * The drop-down list of an undo or redo button: the captions of the stack's undo steps (or, for a
 * redo button, of its undone steps), newest first. Moving over row i marks rows 0..i, as those are
 * the steps that go together; clicking row i undoes (redoes) them with Undo(i) (Redo(i)). The form
 * hides when a row is chosen, on Esc, or when it loses the activation, and then lets its button
 * come up again.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace RtUndoButtons
{
	[TUnitName("RtUndoButtons")]
	public class TRtUndoListFrm : TForm
	{
		public TListBox StepsList;
		public TLabel CountLabel;
		/// <summary>The button that dropped the list down; its stack gives the steps.</summary>
		internal TRtDropDnButton FParentBtn;
		/// <summary>True when the list shows the redo steps.</summary>
		internal bool FForRedo;

		/// <summary>
		/// Fills the list from the button's stack and marks the first row.
		/// </summary>
		public void FormShow(object Sender)
		{
			StepsList.Items.Clear();
			if (FParentBtn != null && FParentBtn.UndoStack != null)
				StepsList.Items.Assign(FForRedo ? FParentBtn.UndoStack.RedoList : FParentBtn.UndoStack.UndoList);
			MarkUpTo(StepsList.Items.Count > 0 ? 0 : -1);
		}

		/// <summary>
		/// Marks rows 0..Index and says how many steps a click there undoes (redoes).
		/// </summary>
		internal void MarkUpTo(int Index)
		{
			for (int I = 0; I < StepsList.Items.Count; I++)
				StepsList.set_Selected(I, I <= Index);
			CountLabel.Caption = Index < 0 ? "Cancel" : (FForRedo ? "Redo " : "Undo ") + Borland.Vcl.Units.SysUtils.IntToStr(Index + 1) + (Index == 0 ? " step" : " steps");
		}

		public void StepsListMouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			MarkUpTo(StepsList.ItemAtPos(new TPoint(X, Y), true));
		}

		/// <summary>
		/// Undoes (redoes) the rows 0..Index of the list, then hides.
		/// </summary>
		public void Choose(int Index)
		{
			Hide();
			if (Index < 0 || FParentBtn == null || FParentBtn.UndoStack == null)
				return;
			if (FForRedo)
				FParentBtn.UndoStack.Redo(Index);
			else
				FParentBtn.UndoStack.Undo(Index);
		}

		public void StepsListMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			if (Button == TMouseButton.mbLeft)
				Choose(StepsList.ItemAtPos(new TPoint(X, Y), true));
		}

		public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
		{
			if (Key == 27)
				Hide();
			else if (Key == 13)
			{
				int Last = -1;
				for (int I = 0; I < StepsList.Items.Count; I++)
					if (StepsList.get_Selected(I))
						Last = I;
				Choose(Last);
			}
		}

		public void FormDeactivate(object Sender)
		{
			Hide();
		}

		/// <summary>
		/// The button comes up again once the list is gone.
		/// </summary>
		public void FormHide(object Sender)
		{
			if (FParentBtn != null)
			{
				FParentBtn.FDroppedDn = false;
				FParentBtn.FLeftState = TButtonState.bsUp;
				FParentBtn.FRightState = TButtonState.bsUp;
				FParentBtn.FMouseInControl = false;
				FParentBtn.Invalidate();
			}
		}

		public TRtUndoListFrm(Component AOwner) : base(AOwner)
		{
		}

		static TRtUndoListFrm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtUndoButtons.Units.RtUndoButtons).TypeHandle);
		}
	}
}
