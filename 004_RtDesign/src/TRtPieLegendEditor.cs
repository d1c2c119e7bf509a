/*
 * Attaches a nested metaclass to TRtPieLegendEditor. The metaclass records the editor's runtime
 * type handle and its parent metaclass, and it can build an editor for a given component and
 * designer.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Vcl.Design;

namespace RtDesign
{
[TUnitName("RtDesign")]
public class TRtPieLegendEditor : TRtAxisEditor
{
  [System.Runtime.InteropServices.ComVisible(false)]
  [CLSCompliant(false)]
  new public class PieLegendEditorMeta : TRtAxisEditor.be
  {
    public PieLegendEditorMeta() 
    {
      FInstanceTypeHandle = typeof(TRtPieLegendEditor).TypeHandle;
      FClassParent = TRtAxisEditor.be.eb;
    } 

    static PieLegendEditorMeta()
    {
      ed = new TRtPieLegendEditor.PieLegendEditorMeta();
      // Forces TRtPieLegendEditor's static constructor to run right after the metaclass instance
      // is stored, so both types finish static setup together.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtPieLegendEditor).TypeHandle);
    }

    public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
    {
      // Each call returns a new editor; nothing is cached.
      Object Result = new TRtPieLegendEditor(AComponent, ADesigner);
      return Result;
    }

  }

}

}
