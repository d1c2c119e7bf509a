/*
 * Presents a line series as a point series: the constructor turns point symbols on, and the
 * redeclared members change only whether they show in the property browser. Each value and each
 * event handler goes straight to the inherited member, so behaviour stays that of the line series.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using RtStyles;

namespace RtSeries
{
    [TUnitName("RtSeries")]
    public partial class TRtPointSeries : TRtLineSeries //Define TPointSeries class.
    {
        public TRtPointSeries(Component AOwner) :
            base(AOwner)
        {
            // Point symbols are switched on right after the base constructor has run.
            FPointSymbolSettings.Visible = true;
            FDoPointSettingsStorage = true;
        }

        /// <summary>
        /// Browsable(false) hides the inherited pen from the browser, and the brush below is hidden
        /// the same way.
        /// </summary>
        [Browsable(false)]
        new public Pen SymbolBorderPen
        {
            set
            {
                base.SymbolBorderPen = value;
            }
            get
            {
                return base.SymbolBorderPen;
            }
        }

        [Browsable(false)]
        new public Brush SymbolFillBrush    //SymbolFillBrush Property.
        {
            set
            {
                base.SymbolFillBrush = value;
            }
            get
            {
                return base.SymbolFillBrush;
            }
        }

        /// <summary>
        /// PointSymbol, unlike the pen and brush, is marked to be shown in the property browser.
        /// </summary>
        [Browsable(true)]
        new public TRtPointSymbolSettings PointSymbol  //PointSymbol Property.
        {
            set
            {
                base.PointSymbol = value;
            }
            get
            {
                return base.PointSymbol;
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so these handler accessors cannot run at the same
        /// time as each other on different threads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        new public PointSymbolEventHandler get_OnGetPointSymbol()
        {
            return base.get_OnGetPointSymbol();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        new public void set_OnGetPointSymbol(PointSymbolEventHandler Value)
        {
            base.set_OnGetPointSymbol(Value);
        }

        new public event PointSymbolEventHandler OnGetPointSymbol
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnGetPointSymbol += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnGetPointSymbol -= value;
            }
        }
    }
}
