/*
 * Pairs TRtVectorsEditor, which derives directly from TComponentEditor rather than from the axis
 * editor, with a nested metaclass. The metaclass stores the editor's type handle and parent
 * metaclass, and it can construct the editor for a component and designer.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Vcl.Design;

namespace RtDesign
{
[TUnitName("RtDesign")]
public class TRtVectorsEditor : TComponentEditor
{
  [System.Runtime.InteropServices.ComVisible(false)]
  [CLSCompliant(false)]
  new public class VectorsEditorMeta : TComponentEditor.__nfce92e2b12d353066a465689
  {
    public VectorsEditorMeta() 
    {
      FInstanceTypeHandle = typeof(TRtVectorsEditor).TypeHandle;
      FClassParent = TComponentEditor.__nfce92e2b12d353066a465689.__nb235c1e93c71e7796b98d39c;
    } 

    static VectorsEditorMeta()
    {
      ef = new TRtVectorsEditor.VectorsEditorMeta();
      // Triggers TRtVectorsEditor's own static constructor immediately after the metaclass is
      // created, so the editor type is initialized alongside it.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtVectorsEditor).TypeHandle);
    }

    public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
    {
      // Returns a new instance on each call without reusing an earlier one.
      Object Result = new TRtVectorsEditor(AComponent, ADesigner);
      return Result;
    }

  }

}

}
