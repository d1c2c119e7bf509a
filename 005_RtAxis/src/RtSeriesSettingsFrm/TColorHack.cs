/*
 * Exposes the inherited Color of a windowed control through public get, set and stored accessors,
 * each passing straight through to the base class.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Vcl;

namespace RtSeriesSettingsFrm
{
using Unit_RtSeriesSettingsFrm = RtSeriesSettingsFrm.Units.RtSeriesSettingsFrm;
using Exception = System.Exception;
using Type = System.Type;

  internal class TColorHack : TWinControl
  {

    [SpecialName]
    public Borland.Vcl.TColor get_Color()
    {
      Borland.Vcl.TColor Result;

      Result = base.Color;
      return Result;
    }

    [SpecialName]
    public void set_Color(Borland.Vcl.TColor Value)
    {
      base.Color = Value;

    }

    public bool stored_Color()
    {
      bool Result;

      Result = base.stored_Color();
      return Result;
    }
    /// <summary>
    /// Runs the unit class's static constructor before this class is used, so that unit's setup is
    /// already done.
    /// </summary>
    static TColorHack()
    { 
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit_RtSeriesSettingsFrm).TypeHandle);
    }

    /// <summary>
    /// Hands the owner unchanged to the base constructor.
    /// </summary>
    public TColorHack(System.ComponentModel.Component AOwner) :
      base(AOwner)
    {
    }


  }




}
