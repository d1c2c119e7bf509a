/*
 * Drop-down button that undoes from its attached undo stack on left click, opens its list window
 * on right click, and enables itself at idle only when undo is possible.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using RtBrushs;
using RtCommon;
using RtPenBrush;
using RtObjects;
using RtUndoStack;

namespace RtUndoButtons
{
  [TUnitName("RtUndoButtons")]
  public class TRtUndoButton : TRtDropDnButton
  {
    internal override /* virtual */ void LeftClick()
    {
      // Without an attached stack, or with nothing to undo, a left click does nothing.
      if (((object)FUndoStack != null) && FUndoStack.CanUndo)
      {
        FUndoStack.Undo(0);
      }
    }
    internal override /* virtual */ void RightClick()
    {
      ShowListWindow();
    }
    internal override /* virtual */ void DoIdle(object Sender, ref bool Done)
    {
      int V0;
      // V0 is 1 only when a stack is attached and can undo.
      if (((object)FUndoStack == null) || !FUndoStack.CanUndo)
      {
        V0 = 0;
      }
      else
      {
        V0 = 1;
      }
      Enabled = V0 != 0;
      Done = true;
    }
    public TRtUndoButton(System.ComponentModel.Component AOwner)
      : base(AOwner)
    {
      FGlyph.LoadFromResourceName(WinUtils.HInstance(), "UNDOBUTTON");
      GetBtnGlypImages();
    }
  }
}
