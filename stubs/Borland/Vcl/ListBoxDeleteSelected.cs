// Stand-in for the Borland runtime (VCL.NET StdCtrls): TCustomListBox.DeleteSelected, which removes
// the selected items (here reached as an extension, so the list box's class stays as it is).
namespace Borland.Vcl
{
    public static class TCustomListBoxDeleteSelected
    {
        /// <summary>Deletes every selected item, the last first so the indices stay valid.</summary>
        public static void DeleteSelected(this TCustomListBox List)
        {
            for (int i = List.Count - 1; i >= 0; i--)
                if (List.get_Selected(i)) List.Items.Delete(i);
        }
    }
}
