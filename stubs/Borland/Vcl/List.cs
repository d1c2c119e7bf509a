// Stand-in for the Borland runtime (VCL.NET Classes unit): TList, a list of object references.
using global::System;
using global::System.Collections.Generic;

namespace Borland.Vcl
{
    public class TList : global::System.Collections.IEnumerable
    {
        public global::System.Collections.IEnumerator GetEnumerator() => FItems.GetEnumerator();
        readonly List<object> FItems = new List<object>();

        public int Count { get => FItems.Count; set { while (FItems.Count > value) FItems.RemoveAt(FItems.Count - 1); while (FItems.Count < value) FItems.Add(null); } }
        public object this[int Index] { get => FItems[Index]; set => FItems[Index] = value; }
        public void set_Items(int Index, object Item) => FItems[Index] = Item;
        public void Insert(int Index, object Item) => FItems.Insert(Index, Item);
        public void Delete(int Index) => FItems.RemoveAt(Index);
        public void Exchange(int Index1, int Index2) { var t = FItems[Index1]; FItems[Index1] = FItems[Index2]; FItems[Index2] = t; }
        public void Sort(Comparison<object> Compare) => FItems.Sort(Compare);
        public object get_Items(int Index) => FItems[Index];
        public int Add(object Item) { FItems.Add(Item); return FItems.Count - 1; }
        public int IndexOf(object Item) => FItems.IndexOf(Item);
        public int Remove(object Item) { int i = FItems.IndexOf(Item); if (i >= 0) FItems.RemoveAt(i); return i; }
        public void Clear() => FItems.Clear();
        public void Free() => FItems.Clear();
    }
}

namespace Borland.Vcl
{
    /// <summary>A list of objects that frees them when it owns them (Contnrs unit).</summary>
    public class TObjectList : TList
    {
        public bool OwnsObjects;
        public TObjectList() : this(true) { }
        public TObjectList(bool AOwnsObjects) { OwnsObjects = AOwnsObjects; }
        public void Move(int CurIndex, int NewIndex) { var o = this[CurIndex]; Delete(CurIndex); Insert(NewIndex, o); }
        /// <summary>
        /// Only Free frees owned objects here; VCL's TObjectList also frees an owned object on
        /// Delete, Remove, Clear or when its slot is overwritten.
        /// </summary>
        public new void Free() { if (OwnsObjects) for (int i = 0; i < Count; i++) Borland.Delphi.TObjectHelper.Free(this[i]); Clear(); }
    }
}
