// Stand-in for the Borland runtime (VCL.NET DB and DBCtrls units): a small in-memory dataset
// with its fields, the data source, and the data links that follow a field through it.
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Globalization;

namespace Borland.Vcl
{
    public enum TDataEvent { deFieldChange, deRecordChange, deDataSetChange, deDataSetScroll, deLayoutChange, deUpdateRecord, deUpdateState, deCheckBrowseMode, dePropertyChange, deFieldListChange, deFocusControl, deParentScroll }
    public enum TFieldType { ftUnknown, ftString, ftSmallint, ftInteger, ftWord, ftBoolean, ftFloat, ftCurrency, ftBCD, ftDate, ftTime, ftDateTime }

    public class TFieldDef { public string Name; public TFieldType DataType; }

    public class TFieldDefs
    {
        readonly TDataSet FDataSet;
        internal TFieldDefs(TDataSet D) { FDataSet = D; }
        public int Count => FDataSet.FieldList.Count;
        public TFieldDef get_Items(int Index) => new TFieldDef { Name = FDataSet.FieldList[Index].FieldName, DataType = FDataSet.FieldList[Index].DataType };
        public void Update() { }
    }

    /// <summary>A field of the current record.</summary>
    public class TField
    {
        readonly TDataSet FDataSet;
        internal readonly int Index;
        public readonly string FieldName;
        public readonly TFieldType DataType;
        internal TField(TDataSet D, int I, string Name, TFieldType T) { FDataSet = D; Index = I; FieldName = Name; DataType = T; }
        public object Value { get => FDataSet.Current?[Index]; set => FDataSet.SetField(this, value); }
        public bool IsNull => Value == null;
        /// <summary>
        /// Setting this stores the string itself, whatever DataType says, and the As getters
        /// convert it back when read. VCL's typed fields convert the text to their own type on
        /// assignment and raise an error on text that does not fit.
        /// </summary>
        public string AsString { get => Value == null ? "" : Convert.ToString(Value, CultureInfo.CurrentCulture); set => Value = value; }
        public double AsFloat { get => Value == null ? 0 : Convert.ToDouble(Value, CultureInfo.CurrentCulture); set => Value = value; }
        public int AsInteger { get => Value == null ? 0 : Convert.ToInt32(Value, CultureInfo.CurrentCulture); set => Value = value; }
    }

    /// <summary>A table kept in memory: fields, records, a cursor, and the links told of changes.</summary>
    public class TDataSet : Component
    {
        internal readonly List<TField> FieldList = new List<TField>();
        readonly List<object[]> FRecords = new List<object[]>();
        internal readonly List<TDataLink> Links = new List<TDataLink>();
        int FRecNo = -1, FDisabled;
        bool FActive;
        public TDataSet(Component AOwner) { TComponentHelper.Create(this, AOwner); FieldDefs = new TFieldDefs(this); }
        public readonly TFieldDefs FieldDefs;
        public string Name { get => TComponentHelper.get_Name(this); set => TComponentHelper.SetName(this, value); }

        public TField AddField(string Name, TFieldType DataType)
        {
            var f = new TField(this, FieldList.Count, Name, DataType);
            FieldList.Add(f);
            for (int i = 0; i < FRecords.Count; i++) { var r = FRecords[i]; Array.Resize(ref r, FieldList.Count); FRecords[i] = r; }
            return f;
        }
        public TField FieldByName(string Name)
        {
            foreach (var f in FieldList) if (string.Equals(f.FieldName, Name, StringComparison.OrdinalIgnoreCase)) return f;
            throw new EDatabaseError("Field '" + Name + "' not found");
        }
        public TField FindField(string Name) { foreach (var f in FieldList) if (string.Equals(f.FieldName, Name, StringComparison.OrdinalIgnoreCase)) return f; return null; }

        internal object[] Current => FRecNo >= 0 && FRecNo < FRecords.Count ? FRecords[FRecNo] : null;
        public bool Active { get => FActive; set { FActive = value; if (value && FRecNo < 0 && FRecords.Count > 0) FRecNo = 0; Notify(TDataEvent.deDataSetChange); } }
        public void Open() => Active = true;
        public void Close() => Active = false;
        public int RecordCount => FRecords.Count;
        public int RecNo => FRecNo + 1;
        public bool Eof { get; private set; }
        public bool Bof => FRecNo <= 0;
        public void First() { FRecNo = FRecords.Count > 0 ? 0 : -1; Eof = FRecords.Count == 0; Notify(TDataEvent.deDataSetScroll); }
        public void Last() { FRecNo = FRecords.Count - 1; Eof = FRecords.Count == 0; Notify(TDataEvent.deDataSetScroll); }
        public void Next() { if (FRecNo < FRecords.Count - 1) { FRecNo++; Notify(TDataEvent.deDataSetScroll); } else Eof = true; }
        public void Prior() { if (FRecNo > 0) { FRecNo--; Eof = false; Notify(TDataEvent.deDataSetScroll); } }
        /// <summary>Adds an empty record and makes it the current one.</summary>
        public void Append() { FRecords.Add(new object[FieldList.Count]); FRecNo = FRecords.Count - 1; Eof = false; }
        /// <summary>
        /// This does nothing, and SetField writes to the current record in any state. In VCL,
        /// setting a field outside edit or insert mode raises an error, and Edit is what enters
        /// edit mode.
        /// </summary>
        public void Edit() { }
        public void Post() => Notify(TDataEvent.deDataSetChange);
        public void Delete() { if (Current == null) return; FRecords.RemoveAt(FRecNo); if (FRecNo >= FRecords.Count) FRecNo = FRecords.Count - 1; Notify(TDataEvent.deDataSetChange); }
        internal void SetField(TField F, object V)
        {
            var r = Current ?? throw new EDatabaseError("No current record");
            r[F.Index] = V;
            foreach (var l in Links.ToArray()) if (l is TFieldDataLink fl && fl.Field == F) l.DataEvent(TDataEvent.deFieldChange, F);
            Notify(TDataEvent.deRecordChange);
        }

        public IntPtr GetBookmark() => (IntPtr)(FRecNo + 1);
        public void GotoBookmark(IntPtr Bookmark) { FRecNo = Math.Min((int)Bookmark - 1, FRecords.Count - 1); Eof = false; }
        public void FreeBookmark(ref IntPtr Bookmark) => Bookmark = IntPtr.Zero;
        public void DisableControls() => FDisabled++;
        public void EnableControls() { if (FDisabled > 0 && --FDisabled == 0) Notify(TDataEvent.deDataSetChange); }
        public bool ControlsDisabled() => FDisabled > 0;
        public void FreeNotification(Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);
        internal void Notify(TDataEvent Event) { if (FDisabled == 0) foreach (var l in Links.ToArray()) l.DataEvent(Event, null); }
    }

    public class EDatabaseError : Exception { public EDatabaseError(string Msg) : base(Msg) { } }

    public class TDataSource : Component
    {
        TDataSet FDataSet;
        internal readonly List<TDataLink> Links = new List<TDataLink>();
        public TDataSource(Component AOwner) { TComponentHelper.Create(this, AOwner); }
        public string Name { get => TComponentHelper.get_Name(this); set => TComponentHelper.SetName(this, value); }
        public void FreeNotification(Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);
        public TDataSet DataSet
        {
            get => FDataSet;
            set
            {
                if (FDataSet != null) foreach (var l in Links) FDataSet.Links.Remove(l);
                FDataSet = value;
                if (value != null) foreach (var l in Links) value.Links.Add(l);
                foreach (var l in Links.ToArray()) l.DataEvent(TDataEvent.deDataSetChange, null);
            }
        }
        public void Free() => Dispose();
    }

    /// <summary>Connects a component to a data source: DataEvent hears what happens to the dataset.</summary>
    public class TDataLink : MarshalByRefObject, IDisposable
    {
        TDataSource FDataSource;
        public bool DataSourceFixed;
        public TDataSource DataSource
        {
            get => FDataSource;
            set
            {
                if (FDataSource == value) return;
                if (FDataSource != null) { FDataSource.Links.Remove(this); FDataSource.DataSet?.Links.Remove(this); }
                FDataSource = value;
                if (value != null) { value.Links.Add(this); value.DataSet?.Links.Add(this); }
                if (DataSet != null) DataEvent(TDataEvent.deDataSetChange, null);
            }
        }
        public TDataSet DataSet => FDataSource?.DataSet;
        public bool Active => DataSet != null && DataSet.Active;
        protected internal virtual void DataEvent(TDataEvent Event, object Info) { }
        public virtual void Dispose() => DataSource = null;
        public void Free() => Dispose();
    }

    /// <summary>A data link that follows one field; OnDataChange/OnUpdateData hear its changes.</summary>
    public class TFieldDataLink : TDataLink
    {
        public string FieldName = "";
        public TNotifyEvent OnDataChange, OnUpdateData;
        public TField Field => DataSet?.FindField(FieldName);
        protected internal override void DataEvent(TDataEvent Event, object Info)
        {
            // OnUpdateData is never raised in this stub, and deUpdateRecord is ignored. In VCL,
            // the dataset's UpdateRecord sends deUpdateRecord, and the link answers by calling
            // OnUpdateData so the control can write its value back.
            if (Event == TDataEvent.deFieldChange || Event == TDataEvent.deRecordChange || Event == TDataEvent.deDataSetChange || Event == TDataEvent.deDataSetScroll)
                OnDataChange?.Invoke(this);
        }
    }
}
