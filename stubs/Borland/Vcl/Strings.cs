// Stand-in for the Borland runtime (VCL.NET Classes unit): TStrings and TStringList.
using global::System;
using global::System.Collections.Generic;
using global::System.Text;

namespace Borland.Vcl
{
    public delegate void TNotifyEvent(object Sender);

    /// <summary>An abstract list of strings with objects; descendants give Get, GetCount and the changes.</summary>
    public abstract class TStrings : MarshalByRefObject, __n529e580687b6b2426e710764
    {
        protected internal abstract string Get(int Index);
        protected internal abstract int GetCount();
        protected internal virtual object GetObject(int Index) => null;
        protected internal virtual void PutObject(int Index, object AObject) { }
        protected internal virtual void Put(int Index, string S) { object o = GetObject(Index); Delete(Index); InsertObject(Index, S, o); }
        public abstract void Clear();
        public abstract void Delete(int Index);
        public abstract void Insert(int Index, string S);
        public virtual void InsertObject(int Index, string S, object AObject) { Insert(Index, S); PutObject(Index, AObject); }

        public int Count => GetCount();
        public virtual int Capacity { get => GetCount(); set { } }
        public string this[int Index] { get => Get(Index); set => Put(Index, value); }
        public string get_Strings(int Index) => Get(Index);
        public void set_Strings(int Index, string Value) => Put(Index, Value);
        public string[] Strings => ToArray();
        public object get_Objects(int Index) => GetObject(Index);
        public void set_Objects(int Index, object Value) => PutObject(Index, Value);
        public virtual int Add(string S) { int i = GetCount(); Insert(i, S); return i; }
        public virtual int AddObject(string S, object AObject) { int i = Add(S); PutObject(i, AObject); return i; }
        public virtual int IndexOf(string S) { for (int i = 0; i < GetCount(); i++) if (string.Equals(Get(i), S, StringComparison.OrdinalIgnoreCase)) return i; return -1; }
        public virtual int IndexOfObject(object AObject) { for (int i = 0; i < GetCount(); i++) if (Equals(GetObject(i), AObject)) return i; return -1; }
        /// <summary>Moves the line at CurIndex, with its object, to NewIndex.</summary>
        public virtual void Move(int CurIndex, int NewIndex)
        {
            if (CurIndex == NewIndex) return;
            BeginUpdate();
            string s = Get(CurIndex); object o = GetObject(CurIndex);
            Delete(CurIndex);
            InsertObject(NewIndex, s, o);
            EndUpdate();
        }
        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() { }
        public string[] ToArray() { var a = new string[GetCount()]; for (int i = 0; i < a.Length; i++) a[i] = Get(i); return a; }
        public virtual string Text
        {
            get { var sb = new StringBuilder(); for (int i = 0; i < GetCount(); i++) sb.Append(Get(i)).Append("\r\n"); return sb.ToString(); }
            // A lone carriage return is not a line break here, so "a\rb" stays one line, while
            // Delphi's TStrings splits on CR, LF or CR LF.
            set { BeginUpdate(); Clear(); if (!string.IsNullOrEmpty(value)) { var lines = value.Replace("\r\n", "\n").Split('\n'); int n = lines.Length; if (lines[n - 1] == "") n--; for (int i = 0; i < n; i++) Add(lines[i]); } EndUpdate(); }
        }
        public virtual void Assign(MarshalByRefObject Source)
        {
            if (Source is TStrings s)
            {
                BeginUpdate(); Clear();
                for (int i = 0; i < s.Count; i++) AddObject(s.Get(i), s.GetObject(i));
                EndUpdate();
            }
            else TPersistentHelper.Assign(this, Source);
        }
        void __n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest)
        {
            if (Dest is TStrings d) d.Assign(this); else TPersistentHelper.AssignTo(this, Dest);
        }
        void __n529e580687b6b2426e710764.DefineProperties(TFiler Filer) { }
        MarshalByRefObject __n529e580687b6b2426e710764.GetOwner() => null;
        public void Free() => (this as IDisposable)?.Dispose();
    }

    public class TStringList : TStrings
    {
        readonly List<KeyValuePair<string, object>> FItems = new List<KeyValuePair<string, object>>();
        int FUpdateCount;
        public TNotifyEvent OnChange;
        public TNotifyEvent OnChanging;
        /// <summary>
        /// A plain field: setting it true leaves the present items in their order, where Delphi's
        /// Sorted property sorts the list at once; Insert and Put also keep working on a sorted
        /// list, where Delphi raises EStringListError.
        /// </summary>
        public bool Sorted;

        protected void Changing() { if (FUpdateCount == 0) OnChanging?.Invoke(this); }
        protected void Changed() { if (FUpdateCount == 0) OnChange?.Invoke(this); }
        public override void BeginUpdate() { if (FUpdateCount == 0) Changing(); FUpdateCount++; }
        public override void EndUpdate() { FUpdateCount--; if (FUpdateCount == 0) Changed(); }

        /// <summary>
        /// An index out of range throws List&lt;T&gt;'s ArgumentOutOfRangeException, not Delphi's
        /// EStringListError.
        /// </summary>
        protected internal override string Get(int Index) => FItems[Index].Key;
        protected internal override int GetCount() => FItems.Count;
        protected internal override object GetObject(int Index) => FItems[Index].Value;
        protected internal override void PutObject(int Index, object AObject) { Changing(); FItems[Index] = new KeyValuePair<string, object>(FItems[Index].Key, AObject); Changed(); }
        protected internal override void Put(int Index, string S) { Changing(); FItems[Index] = new KeyValuePair<string, object>(S, FItems[Index].Value); Changed(); }
        public override int Capacity { get => FItems.Capacity; set { if (value >= FItems.Count) FItems.Capacity = value; } }
        public override void Clear() { if (FItems.Count == 0) return; Changing(); FItems.Clear(); Changed(); }
        public override void Delete(int Index) { Changing(); FItems.RemoveAt(Index); Changed(); }
        public override void Insert(int Index, string S) => InsertObject(Index, S, null);
        public override void InsertObject(int Index, string S, object AObject) { Changing(); FItems.Insert(Index, new KeyValuePair<string, object>(S, AObject)); Changed(); }
        public override int Add(string S) => AddObject(S, null);
        public override int AddObject(string S, object AObject)
        {
            int i = FItems.Count;
            // A duplicate always goes in, before the first equal item, while Delphi's TStringList
            // by default ignores it in a sorted list and returns the index of the one already
            // there.
            if (Sorted) { i = 0; while (i < FItems.Count && string.Compare(FItems[i].Key, S, StringComparison.OrdinalIgnoreCase) < 0) i++; }
            InsertObject(i, S, AObject); return i;
        }
    }
}
