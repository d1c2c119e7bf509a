/*
 * Keeps one property of a managed component in step with a list of linked component properties,
 * with one text line per link in Items. The list goes into the form stream through a custom
 * "Items" property, and just before writing each line is rebuilt from the live component
 * reference. Replacing the list or calling Modified raises the shared FNeedCheck flag. An
 * idle-event handler then runs CheckLink; when no check is pending, it compares the first link's
 * value with the managed property and calls Modified if they differ. Notification clears the
 * records of any link whose component is going away.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Vcl;
using RtDrawing;
using RtGDI;
using RtUtil;
using RtErrors;
using RtIO;
using Borland.Vcl.Units;
using Borland.Delphi.Units;

namespace RtPropertyLink
{
  [TUnitName("RtPropertyLink")]
  public partial class TRtPropertyLinks : MarshalByRefObject, IDisposable, IPersistentProperty
  {
    //===========================================================================
    internal void SetItems (TStrings Value)
    {
      // put a request to check the references and links at the next idle phase
      FNeedCheck=true;
      // The Items getter returns FItems, so Assign copies the lines into the list this instance
      // owns; the object that Dispose frees stays the same.
      Items.Assign(Value);
    }
    /// <summary>
    /// Reader callback for the "Items" stream property: reads one string per link until the
    /// end-of-list marker.
    /// </summary>
    internal void ReadItems (TReader Reader)
    {
      Reader.ReadListBegin();
      try
      {
        // Clearing first means a load replaces the lines already present rather than appending to
        // them.
        FItems.Clear();
        while (!Reader.EndOfList())
        {
          FItems.Add(Reader.ReadString());
        }
      }
      finally
      {
      }
      Reader.ReadListEnd();
    }
    /// <summary>
    /// Writes the lines in index order between list markers so that ReadItems restores the same
    /// order; index 0 is the link DoIdle compares.
    /// </summary>
    internal void WriteItems (TWriter Writer)
    {
      Writer.WriteListBegin();
      for(int i = 0; i<=FItems.Count-1; i++)
        Writer.WriteString(FItems[i]);
      Writer.WriteListEnd();
    }
    //===========================================================================
    internal void DoIdle(System.Object Sender, ref bool Done)
    {
      if (FItems.Count>0)
      {
        // first check if links and references are "correct"
        if (FNeedCheck)
        {
          CheckLink();
        }
        else
        {
          // we assume that the property is there, so we just have to check the value.
          if ((FPropRecs[0].Instance!=null) && (FPropRecs[0].PropInfo!=null))
          {
            // The kind captured in the constructor picks the read: enumerations and integers as
            // ordinals, floats as floating values, strings ordinally (so a case-only change counts
            // as different). Any other kind is never compared.
            switch (FTypeKind)
            {
              case TTypeKind.tkEnumeration :
              case TTypeKind.tkInteger :
              {
                if (TypInfo.GetOrdProp(FPropRecs[0].Instance,FPropRecs[0].PropInfo)!=TypInfo.GetOrdProp(ManagedInstance,FManagedInstancePropInfo))
                {
                  Modified();
                }
                break;
              }
              case TTypeKind.tkFloat :
              {
                if (TypInfo.GetFloatProp(FPropRecs[0].Instance,FPropRecs[0].PropInfo)!=TypInfo.GetFloatProp(ManagedInstance,FManagedInstancePropInfo))
                {
                  Modified();
                }
                break;
              }
              case TTypeKind.tkLString :
              case TTypeKind.tkString  :
              {
                if (string.CompareOrdinal(TypInfo.GetStrProp(FPropRecs[0].Instance,FPropRecs[0].PropInfo), TypInfo.GetStrProp(ManagedInstance,FManagedInstancePropInfo))!=0)
                {
                  Modified();
                }
                break;
              }
              case TTypeKind.tkWString :
              {
                if (string.CompareOrdinal(TypInfo.GetWideStrProp(FPropRecs[0].Instance,FPropRecs[0].PropInfo), TypInfo.GetWideStrProp(ManagedInstance,FManagedInstancePropInfo))!=0)
                {
                  Modified();
                }
                break;
              }
              default: break;
            }
            if (FNeedCheck)
            {
              // if the property value was changed, the managed property (the inspector) might want to change something to,
              // so we check again
              CheckLink();
            }
          }
        }
      }
      // Done is always true, so the handler never asks for more idle calls before the next message
      // arrives.
      Done=true;
    }

    /// <summary>
    /// Registers "Items" as a custom stream property. HasItems makes it stored only when at least
    /// one link exists, so an empty list writes nothing to the form.
    /// </summary>
    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TPersistentHelper.DefineProperties(this,Filer);
      if ((TComponentHelper.get_ComponentState(ManagedInstance) & TComponentState.csWriting) != 0)
      {
        // while writing, the stored link names are brought up to date first
        UpdateLinkNames();
      }
      Filer.DefineProperty("Items", new TReaderProc(ReadItems), new TWriterProc(WriteItems), HasItems(this));
    }
    /// <summary>
    /// Forwards to the virtual method so an override also applies when called through the
    /// interface.
    /// </summary>
    void IPersistentProperty.DefineProperties(TFiler Filer)
    {
      DefineProperties(Filer);
    }
    /// <summary>
    /// Called with a component that is being removed. Every link record holding that component
    /// loses its component, instance and property info, and DoIdle then skips link 0 if it was
    /// among them. The line in Items is kept. Nothing happens before the records exist or after
    /// Dispose has cleared the managed instance.
    /// </summary>
    protected internal void Notification(Component AComponent)
    {
      if (FPropRecs!=null && FManagedInstance!=null)
      {
        for (int Index = 0; Index<=FPropRecs.Length-1; Index++)
        {
          if (object.Equals(FPropRecs[Index].TheComponent, AComponent))
          {
            FPropRecs[Index].PropInfo = null;
            FPropRecs[Index].Instance = null;
            FPropRecs[Index].TheComponent = null;
          }
        }
      }
    }
    //===========================================================================
    //===========================================================================
    #region mimics a TPersistent descendant
    protected internal Component ManagedInstance
    {
      get
      {
        return FManagedInstance;
      }
    }
    //===========================================================================
    public TRtPropertyLinks(Component ManagedInstance, string ManagedProperty) : base()
    {
      TPersistentHelper.Create(this);
      FItems = new TStringList();
      FNeedCheck=true;
      FManagedProperty = ManagedProperty;
      FManagedInstance = ManagedInstance;
      FManagedInstancePropInfo = TypInfo.GetPropInfo(FManagedInstance,FManagedProperty, default(TTypeKinds));
      FTypeFilter = TPropInfoHelper.PropType(FManagedInstancePropInfo).Name;
      FTypeKind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(FManagedInstancePropInfo));
      FIdle = new TApplicationEvents(null);
      FIdle.OnIdle=DoIdle;
    }
    /// <summary>
    /// Guarded by Disposed_, so a second call does nothing. Nulling the managed instance and
    /// records also makes Notification return at once.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        FManagedInstance = null;
        FPropRecs=null;
        FIdle.Free();
        // cleanup the stringlist here
        FItems.Free();
        FItems = null;
        // and now don't forget to set the disposed flag
        Disposed_ = true;
      }
    }
    //===========================================================================
    #endregion mimics a TPersistent descendant
    //===========================================================================
    public void UpdateLinkNames()
    {
      // this will check the number of links
      if (FNeedCheck || FPropRecs==null || FPropRecs.Length!=FItems.Count)
      {
        FNeedCheck=true;
        CheckLink();
      }
      for (int Index = 0; Index<=FItems.Count-1; Index++)
      {
        if (FPropRecs[Index].Instance!=null)
        {
          string RefName = RtIO.Units.RtIO.GetComponentRef(FPropRecs[Index].TheComponent);
          FItems[Index] = RefName + "." + FPropRecs[Index].InstanceName;
        }
      }
    }
    /// <summary>
    /// Only raises the flag. The next idle pass calls CheckLink instead of comparing values.
    /// </summary>
    public void Modified()
    {
      FNeedCheck=true;
    }
    //===========================================================================
    // convenience versions of SetLink
    public void uo([TRtColor] int Value)
    {
      SetLink(Value);
    }
    /// <summary>
    /// true is passed as 1 and false as 0.
    /// </summary>
    public void SetLink(bool Value)
    {
      SetLink(Value ? 1 : 0);
    }
    /// <summary>
    /// Enumerations are passed as their integer values, the same ordinal form DoIdle reads for
    /// enumeration properties.
    /// </summary>
    public void SetLink(System.Drawing.Drawing2D.DashStyle Value)
    {
      SetLink((int)Value);
    }
    public void SetLink(TRtAreaStyle Value)
    {
      SetLink((int)Value);
    }
    public void SetLink(TRtPointSymbol Value)
    {
      SetLink((int)Value);
    }
    //===========================================================================
    [Browsable(false)]
    public string TypeFilter
    {
      get
      {
        return FTypeFilter;
      }
      set
      {
        FTypeFilter = value;
      }
    }

    [Browsable(false)]
    public TTypeKind TypeKind
    {
      get
      {
        return FTypeKind;
      }
    }
    [Browsable(false)]
    public string ManagedProperty
    {
      get
      {
        return FManagedProperty;
      }
    }
    //===========================================================================
    [Browsable(false)]
    public TStrings Items
    {
      get
      {
        return FItems;
      }
      set
      {
        SetItems(value);
      }
    }
    #region mimics a TPersistent descendant
    //===========================================================================
    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }
    void IPersistentProperty.AssignTo(MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }
    protected internal virtual MarshalByRefObject GetOwner()
    {
      return TPersistentHelper.GetOwner(this);
    }
    MarshalByRefObject IPersistentProperty.GetOwner()
    {
      return GetOwner();
    }
    public virtual void Assign(MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }
    public virtual string GetNamePath()
    {
      return TPersistentHelper.GetNamePath(this);
    }
    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }
    //===========================================================================
    #endregion mimics a TPersistent descendant

    #region mimics a TObject descendant
    //===========================================================================
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    //===========================================================================
    [return: TAliasType(typeof(TClass))]
    public TClass ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// The class-level queries take a cl instance as Self and forward to TObjectHelper.
    /// </summary>
    [TMethodAttribute(4)]
    public static string ClassName(TRtPropertyLinks.cl Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    [TMethodAttribute(4)]
    public static bool ClassNameIs(TRtPropertyLinks.cl Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethodAttribute(4)]
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(TRtPropertyLinks.cl Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    [TMethodAttribute(4)]
    public static Type ClassInfo(TRtPropertyLinks.cl Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    [TMethodAttribute(4)]
    public static bool InheritsFrom(TRtPropertyLinks.cl Self, TClass AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethodAttribute(4)]
    public static System.Reflection.MemberInfo MethodAddress(TRtPropertyLinks.cl Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethodAttribute(4)]
    public static string MethodName(TRtPropertyLinks.cl Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }
    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    /// <summary>
    /// Class reference for TRtPropertyLinks. Its constructor records the instance type handle. The
    /// static constructor stores one instance in nq and runs TRtPropertyLinks's static constructor.
    /// Its virtual method builds a new TRtPropertyLinks from the same two arguments as the public
    /// constructor.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class cl : TClass
    {
      public cl()
      {
        FInstanceTypeHandle = typeof(TRtPropertyLinks).TypeHandle;
      }
      static cl()
      {
        nq = new TRtPropertyLinks.cl();
        RuntimeHelpers.RunClassConstructor(typeof(TRtPropertyLinks).TypeHandle);
      }
      public virtual object __n44d8890f883820620ec58307(Component ManagedInstance, string ManagedProperty)
      {
        return new TRtPropertyLinks(ManagedInstance, ManagedProperty);
      }
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Runs the RtPropertyLink unit's class constructor before this class is first used.
    /// </summary>
    static TRtPropertyLinks()
    {
      RuntimeHelpers.RunClassConstructor(typeof(RtPropertyLink.Units.RtPropertyLink).TypeHandle);
    }
    /// <summary>
    /// Decides whether "Items" is stored: true once there is at least one line.
    /// </summary>
    private static bool HasItems([In] TRtPropertyLinks Self)
    {
      return Self.FItems.Count>0;
    }
    //===========================================================================
    #endregion mimics a TObject descendant
    //===========================================================================
  }
}
