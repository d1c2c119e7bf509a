/*
 * The state of TRtPropertyLinks and the two directions of a link: CheckLink resolves each line of
 * Items ("Form.Component.Path.Property") into a record and brings the managed property to the
 * first link's value; SetLink writes a new value of the managed property to every linked property.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace RtPropertyLink
{
  public partial class TRtPropertyLinks
  {
    internal TRtPropertyRec[] FPropRecs;
    internal TStrings FItems;
    internal bool FNeedCheck;
    internal Component FManagedInstance;
    internal MemberInfo FManagedInstancePropInfo;
    internal string FManagedProperty;
    internal string FTypeFilter;
    internal TTypeKind FTypeKind;
    internal TApplicationEvents FIdle;
    internal bool Disposed_;

    /// <summary>
    /// Resolves every line of Items into a record: the longest leading part that names a
    /// component, then the path of properties below it. A line that does not resolve, or whose
    /// property is not of the managed property's type, leaves an empty record. The managed
    /// property then takes the first link's value.
    /// </summary>
    internal void CheckLink()
    {
      FNeedCheck = false;
      if (FItems == null || FManagedInstance == null) return;
      FPropRecs = new TRtPropertyRec[FItems.Count];
      for (int Index = 0; Index < FItems.Count; Index++)
      {
        string Line = FItems[Index];
        for (int Dot = Line.LastIndexOf('.'); Dot > 0; Dot = Line.LastIndexOf('.', Dot - 1))
        {
          Component C = RtIO.Units.RtIO.GetComponentFromRef(Line.Substring(0, Dot));
          if (C == null) continue;
          string[] Path = Line.Substring(Dot + 1).Split('.');
          object Instance = C;
          MemberInfo Info = null;
          for (int i = 0; i < Path.Length && Instance != null; i++)
          {
            Info = TypInfo.GetPropInfo(Instance, Path[i], default(TTypeKinds));
            if (Info == null || i == Path.Length - 1) break;
            Instance = ((PropertyInfo)Info).GetValue(Instance);
          }
          if (Info != null && Instance != null && TPropInfoHelper.PropType(Info).Name == FTypeFilter)
          {
            FPropRecs[Index].TheComponent = C;
            FPropRecs[Index].Instance = Instance;
            FPropRecs[Index].PropInfo = Info;
            FPropRecs[Index].InstanceName = Line.Substring(Dot + 1);
            TComponentHelper.FreeNotification(C, FManagedInstance);
          }
          break;
        }
      }
      if (FPropRecs.Length > 0 && FPropRecs[0].Instance != null)
      {
        object Value = ((PropertyInfo)FPropRecs[0].PropInfo).GetValue(FPropRecs[0].Instance);
        PropertyInfo Managed = (PropertyInfo)FManagedInstancePropInfo;
        if (!object.Equals(Managed.GetValue(FManagedInstance), Value))
          Managed.SetValue(FManagedInstance, Value);
      }
    }

    /// <summary>
    /// Writes Value to every resolved link whose property differs from it, converted to the
    /// property's type (an ordinal becomes the enumeration value or the boolean it stands for).
    /// </summary>
    internal void SetLinkValue(object Value)
    {
      if (FNeedCheck || FPropRecs == null) CheckLink();
      if (FPropRecs == null) return;
      for (int Index = 0; Index < FPropRecs.Length; Index++)
      {
        PropertyInfo Info = FPropRecs[Index].PropInfo as PropertyInfo;
        if (Info == null || FPropRecs[Index].Instance == null || !Info.CanWrite) continue;
        Type T = Info.PropertyType;
        object V = T.IsEnum ? Enum.ToObject(T, Value) : T == typeof(bool) ? (object)(Convert.ToInt64(Value) != 0) : Convert.ChangeType(Value, T);
        if (!object.Equals(Info.GetValue(FPropRecs[Index].Instance), V))
          Info.SetValue(FPropRecs[Index].Instance, V);
      }
    }

    public void SetLink(int Value)
    {
      SetLinkValue(Value);
    }

    public void SetLink(double Value)
    {
      SetLinkValue(Value);
    }

    public void SetLink(string Value)
    {
      SetLinkValue(Value);
    }

    public partial class cl
    {
      public static TRtPropertyLinks.cl nq;
    }
  }
}
