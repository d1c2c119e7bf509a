/*
 * Moved unchanged out of Units.cs: the metaclass pieces of classes whose class references chain to
 * the VCL's own metaclasses (TStrings, TCustomPanel, TFont, TCustomLabel, TCustomRichEdit,
 * TFieldDataLink). The stand-in for the Borland runtime has none of those, and TRtFont's factory
 * overrides one that takes RtStyles.ModifiedCallback, a type of this project, so these pieces
 * cannot compile; this file is left out of the build (see README).
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace RtUndoStack
{
  [TUnitName("RtUndoStack")]
  public partial class TRtUndoList : Borland.Vcl.TStrings
  {
    /// <summary>
    /// Derives from the TStrings metaclass, so its factory overrides the inherited one instead of
    /// adding a new method.
    /// </summary>
    [ComVisible(false)] [CLSCompliant(false)]
    public class MetaClass : Borland.Vcl.TStrings.__ndff25befea2e956425b51f52
    {
      internal static MetaClass MetaInstance;

      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtUndoList).TypeHandle;
        // Links to the TStrings class reference, so a class-parent query on TRtUndoList yields
        // TStrings.
        FClassParent = Borland.Vcl.TStrings.__ndff25befea2e956425b51f52.__nb235c1e93c71e7796b98d39c; //TStrings
      }
      static MetaClass()
      {
        MetaInstance = new TRtUndoList.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtUndoList).TypeHandle);
      }
      public override object __n44d8890f883820620ec58307()
      {
        object Result = new TRtUndoList();
        return Result;
      }
    }
  }

  [TUnitName("RtUndoStack")]
  public partial class TRtRedoList : TRtUndoList
  {
    /// <summary>
    /// new hides the inherited MetaClass and MetaInstance, so TRtRedoList.MetaClass.MetaInstance
    /// names the redo class and not the undo class.
    /// </summary>
    [ComVisible(false)] [CLSCompliant(false)]
    public new class MetaClass : TRtUndoList.MetaClass
    {
      internal static new MetaClass MetaInstance;

      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtRedoList).TypeHandle;
        // Reading the undo metaclass's static field runs that class's static constructor first if
        // needed, so the parent link is not null; the chain then runs redo, undo, TStrings.
        FClassParent = TRtUndoList.MetaClass.MetaInstance; //TRtUndoList
      }
      static MetaClass()
      {
        MetaInstance = new TRtRedoList.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtRedoList).TypeHandle);
      }
      /// <summary>
      /// Overriding the undo factory means a class reference to TRtRedoList creates redo lists even
      /// when held as the undo metaclass type.
      /// </summary>
      public override object __n44d8890f883820620ec58307()
      {
        object Result = new TRtRedoList();
        return Result;
      }
    }
  }
}

namespace RtGraph2D
{
  [TUnitName("RtGraph2D")]
  public partial class TRtGraph2D : TRtCustomGraph
  {
    /// <summary>
    /// Chains to the TRtCustomGraph metaclass, which in turn chains to TCustomPanel, giving
    /// TRtGraph2D, TRtCustomGraph, TCustomPanel.
    /// </summary>
    [ComVisible(false)] [CLSCompliant(false)]
    public new class MetaClass : TRtCustomGraph.MetaClass
    {
      internal static new MetaClass MetaInstance;

      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtGraph2D).TypeHandle;
        // Accessing the base MetaInstance here ensures the base metaclass is initialized before
        // the link is stored.
        FClassParent = TRtCustomGraph.MetaClass.MetaInstance; //TRtCustomGraph
      }
      static MetaClass()
      {
        MetaInstance = new TRtGraph2D.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtGraph2D).TypeHandle);
      }
      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
      {
        object Result = new TRtGraph2D(AOwner);
        return Result;
      }
    }
  }

  [TUnitName("RtGraph2D")]
  public partial class TRtCustomGraph : Borland.Vcl.TCustomPanel
  {
    /// <summary>
    /// Base of the graph chain; its factory builds a plain TRtCustomGraph with the given owner.
    /// </summary>
    [ComVisible(false)] [CLSCompliant(false)]
    public class MetaClass : Borland.Vcl.TCustomPanel.__nde9186c65e245920356fb073
    {
      internal static MetaClass MetaInstance;

      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtCustomGraph).TypeHandle;
        FClassParent = Borland.Vcl.TCustomPanel.__nde9186c65e245920356fb073.__nb235c1e93c71e7796b98d39c; //TCustomPanel
      }
      static MetaClass()
      {
        MetaInstance = new TRtCustomGraph.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtCustomGraph).TypeHandle);
      }
      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
      {
        object Result = new TRtCustomGraph(AOwner);
        return Result;
      }
    }
  }
}

namespace RtRichLabel
{
  [TUnitName("RtRichLabel")]
  public partial class TRtFont : Borland.Vcl.TFont, System.IDisposable
  {
    /// <summary>
    /// Metaclass for TRtFont, linked to the TFont class reference.
    /// </summary>
    [ComVisible(false)] [CLSCompliant(false)]
    public class MetaClass : Borland.Vcl.TFont.__nb539674dc4bf9c96fa2d5bf7
    {
      internal static MetaClass MetaInstance;

      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtFont).TypeHandle;
        FClassParent = Borland.Vcl.TFont.__nb539674dc4bf9c96fa2d5bf7.__nb235c1e93c71e7796b98d39c; //TFont
      }
      static MetaClass()
      {
        MetaInstance = new TRtFont.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtFont).TypeHandle);
      }
      /// <summary>
      /// The factory takes the modification callback instead of an owner, matching the TFont-style
      /// constructor, and hands it to the new font unchanged.
      /// </summary>
      public override object __n44d8890f883820620ec58307(RtStyles.ModifiedCallback WhenModified)
      {
        object Result = new TRtFont(WhenModified);
        return Result;
      }
    }
  }
}

namespace RtRichLabel
{
  [TUnitName("RtRichLabel")]
  public partial class TRtRichLabel : Borland.Vcl.TCustomLabel
  {
    /// <summary>
    /// Chains to the TCustomLabel metaclass, so a class-parent query on the rich label yields
    /// TCustomLabel.
    /// </summary>
    [ComVisible(false)] [CLSCompliant(false)]
    public class MetaClass : Borland.Vcl.TCustomLabel.__ne448f6d6e8b33838cca74f44
    {
      internal static MetaClass MetaInstance;

      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtRichLabel).TypeHandle;
        FClassParent = Borland.Vcl.TCustomLabel.__ne448f6d6e8b33838cca74f44.__nb235c1e93c71e7796b98d39c; //TCustomLabel
      }
      static MetaClass()
      {
        MetaInstance = new TRtRichLabel.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtRichLabel).TypeHandle);
      }
      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
      {
        object Result = new TRtRichLabel(AOwner);
        return Result;
      }
    }
  }
}

namespace RtCaptionEdit
{
  [TUnitName("RtCaptionEdit")]
  public partial class TRtCaptionEdit : Borland.Vcl.TCustomRichEdit
  {
    /// <summary>
    /// Chains to the TCustomRichEdit metaclass; the factory builds the editor with the given owner.
    /// </summary>
    [ComVisible(false)] [CLSCompliant(false)]
    public class MetaClass : Borland.Vcl.TCustomRichEdit.__n6670a7625be52b284213f8d0
    {
      internal static MetaClass MetaInstance;

      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtCaptionEdit).TypeHandle;
        FClassParent = Borland.Vcl.TCustomRichEdit.__n6670a7625be52b284213f8d0.__nb235c1e93c71e7796b98d39c; //TCustomRichEdit
      }
      static MetaClass()
      {
        MetaInstance = new TRtCaptionEdit.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtCaptionEdit).TypeHandle);
      }
      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
      {
        object Result = new TRtCaptionEdit(AOwner);
        return Result;
      }
    }
  }
}

namespace RtVectors
{
  [TUnitName("RtVectors")]
  public partial class TRtListLink : Borland.Vcl.TFieldDataLink
  {
    /// <summary>
    /// Chains to the TFieldDataLink metaclass, whose factory takes no owner, so this override takes
    /// none either.
    /// </summary>
    [ComVisible(false)] [CLSCompliant(false)]
    public class MetaClass : Borland.Vcl.TFieldDataLink.__nad994fb88b327bd24ad0a366
    {
      internal static MetaClass MetaInstance;

      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtListLink).TypeHandle;
        FClassParent = Borland.Vcl.TFieldDataLink.__nad994fb88b327bd24ad0a366.__nb235c1e93c71e7796b98d39c; //TFieldDataLink
      }
      static MetaClass()
      {
        MetaInstance = new TRtListLink.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtListLink).TypeHandle);
      }
      /// <summary>
      /// Overrides the field data link factory, so creating through this class reference yields a
      /// TRtListLink.
      /// </summary>
      public override object __n44d8890f883820620ec58307()
      {
        object Result = new TRtListLink();
        return Result;
      }
    }
  }
}
