// Stand-in for the Borland runtime (VCL.NET Classes unit): TList, a list of object references.
using global::System;
using global::System.Collections.Generic;

namespace Borland.Vcl
{
    public class TList
    {
        readonly List<object> FItems = new List<object>();

        public int Count => FItems.Count;
        public object get_Items(int Index) => FItems[Index];
        public int Add(object Item) { FItems.Add(Item); return FItems.Count - 1; }
        public int IndexOf(object Item) => FItems.IndexOf(Item);
        public int Remove(object Item) { int i = FItems.IndexOf(Item); if (i >= 0) FItems.RemoveAt(i); return i; }
        public void Clear() => FItems.Clear();
        public void Free() => FItems.Clear();
    }
}
