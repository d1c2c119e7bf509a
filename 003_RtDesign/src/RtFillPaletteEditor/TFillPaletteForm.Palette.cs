// SetFillPalette, which the Palette property's setter calls and the source lacks: the list gets a
// copy of each fill of the palette (GetFillPalette copies them out again), the first is selected.
using RtPieDonut;

namespace RtFillPaletteEditor
{
    public partial class TFillPaletteForm
    {
        internal void SetFillPalette(TRtFillPalette Value)
        {
            this.PaletteList.Items.Clear();
            if (Value != null)
                for (int Idx = 0; Idx < Value.Count; Idx++)
                {
                    var Copy = new TRtFillSettings(null);
                    Copy.Assign(Value[Idx]);
                    this.PaletteList.Items.AddObject("", Copy);
                }
            if (this.PaletteList.Items.Count > 0)
            {
                this.PaletteList.ItemIndex = 0;
                this.PaletteListClick(this);
            }
        }
    }
}
