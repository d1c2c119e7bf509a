/*
 * Subclasses TWinControl and re-exposes Color and stored_Color as public members that simply
 * forward to the inherited ones.
 */
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.CheckLst;
using Borland.Vcl.ExtCtrls;

namespace RtSeriesSettingsFrm
{
  using static Borland.Vcl.Units.Controls;
  using static Borland.Vcl.Units.Dialogs;
  using static Borland.Vcl.Units.Forms;
  using static Borland.Vcl.Units.Graphics;
  using static RtSeriesSettingsFrm.Units.RtSeriesSettingsFrm;

  internal class TColorHack : TWinControl
  {
    /// <summary>
    /// The new modifier hides the inherited Color, so only a TColorHack-typed reference reaches
    /// this accessor.
    /// </summary>
    new public TColor Color
    {
      get
      { 
        TColor result = base.Color;
          return result;
      }
      set
      { 
        base.Color = value;
      }
    }  // Color

    new public bool stored_Color()
    {
      bool result = base.stored_Color();
        return result;
    }  // stored_Color
  
    /// <summary>
    /// Passes the owner straight to the TWinControl constructor and adds no state.
    /// </summary>
    public TColorHack(System.ComponentModel.Component AOwner) : base(AOwner)
    {
      return;
    }
  }  // class TColorHack

}  // namespace RtSeriesSettingsFrm
