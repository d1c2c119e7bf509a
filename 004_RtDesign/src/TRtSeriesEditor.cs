/*
 * Gives TRtSeriesEditor, an axis-editor subclass, a nested metaclass. Its instance constructor
 * fills in the type handle and parent link, and its override turns a component and designer pair
 * into a TRtSeriesEditor.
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
public class TRtSeriesEditor : TRtAxisEditor
{
  [System.Runtime.InteropServices.ComVisible(false)]
  [CLSCompliant(false)]
  new public class SeriesEditorMeta : TRtAxisEditor.be
  {
    public SeriesEditorMeta() 
    {
      FInstanceTypeHandle = typeof(TRtSeriesEditor).TypeHandle;
      FClassParent = TRtAxisEditor.be.eb;
    } 

    static SeriesEditorMeta()
    {
      ee = new TRtSeriesEditor.SeriesEditorMeta();
      // Runs the series editor's type initializer as soon as the metaclass object exists, rather
      // than waiting for the first editor to be created.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtSeriesEditor).TypeHandle);
    }

    public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
    {
      // A fresh editor is made for every call and bound to the given component and designer.
      Object Result = new TRtSeriesEditor(AComponent, ADesigner);
      return Result;
    }

  }

}

}
