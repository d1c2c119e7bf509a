/*
 * A vector of double values that either holds its own values or fills itself from one dataset
 * field through a list data link, and that saves and loads its state as a binary stream, an XML
 * node or an ini section. Setting DataField or a non-null DataSource switches it to database mode,
 * clears it and marks a refresh as pending. The link's update-data event (DBChanged) also marks a
 * refresh as pending, and UpdateDB then walks the dataset to copy the field into the array,
 * storing null records as outliers. Each reader clears the vector and reads the header, then the
 * values or the database reference, then the outliers, in the order the matching writer wrote
 * them.
 */
#pragma warning disable 109
using System;
using System.ComponentModel;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Delphi;
using RtIO.Units;
using RtStringFunctions.Units;
using Borland.Vcl.Units;
using TComponent = System.ComponentModel.Component;

namespace RtVectors
{
  /// <summary>Stores double precision real numbers.</summary>
  [TUnitName("RtVectors")]
  public partial class TRtDoubleVector : TRtCustomDoubleVector
  {
    /// <summary>
    /// Link to the dataset field. It is created in the constructor, its OnUpdateData event is wired
    /// to DBChanged, and it is freed in Dispose.
    /// </summary>
    protected internal TRtListLink FDataLink;
    /// <summary>
    /// True while the values come from the database. It is set by SetDataField and by a non-null
    /// SetDataSource, and cleared by a null data source, by removal of the data source, or when
    /// UpdateDB finds no usable field.
    /// </summary>
    protected internal bool FDBData;
    /// <summary>
    /// Pending-refresh flag. UpdateDB does nothing unless it is set and clears it only after a
    /// completed load.
    /// </summary>
    protected internal bool FUpdateDB;
    /// <summary>
    /// Set only while UpdateDB walks the dataset. DBChanged and UpdateDB check it, so dataset
    /// events raised during the walk cannot start another load.
    /// </summary>
    protected internal bool FSetting;
    /// <summary>
    /// Decides whether DefineProperties stores the values and whether StoreVariables writes any
    /// items.
    /// </summary>
    protected internal bool FPersistentValues;
    // ----------------------
    //  DataField
    // ----------------------
    internal string GetDataField()
    {
        // returns DataLink.FieldName 
      string Result = this.FDataLink.FieldName;
      return Result;
    }
    
    internal void SetDataField(string Value)
    {
      FDataLink.FieldName = Value; // stores it in FDataLink, also
      // Naming a field switches to database mode and clears the current values; nothing is loaded
      // until UpdateDB runs.
      FDBData = true;
      FUpdateDB = true;
      this.Clear(true);
    }

    // -----------------------
    // DataSource
    // -----------------------
    internal TDataSource GetDataSource()
    {
      // returns DataLink.DataSource 
      TDataSource Result = ((TDataLink)FDataLink).DataSource;
      return Result;
    }

    internal void SetDataSource(TDataSource Value)
    {
        // stores it in FDataLink
      try {
        if (FDataLink != null)
        {
          // The link's source is replaced unless the link reports a fixed source while the
          // component is loading. Exceptions from this assignment are swallowed, so the flags
          // below are updated either way.
          if (! ((TDataLink)FDataLink).DataSourceFixed || (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
          {
            ((TDataLink)FDataLink).DataSource = Value;
          }
        }
      }
      catch (Exception) {
      }
      if (Value != null)
      {
        FDBData = true;
        FUpdateDB = true;
        this.Clear(true);
        // FreeNotification lets Notification learn when this data source is destroyed.
        Value.FreeNotification((TComponent)this);
      }
      else 
      {
        // A null source only leaves database mode; the values already loaded are kept.
        FDBData = false;
      }
    }
    
    internal void DBChanged(object Sender)
    {
      // Only a live, database-backed vector with no refresh already pending, outside UpdateDB and
      // with a dataset on the link, gets flagged. No data is read here.
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0
          && this.FDBData && ! this.FUpdateDB && ! (FSetting) && ((TDataLink)this.FDataLink).DataSet != null)
      {
        this.FUpdateDB = true;
      }
    }

    internal void SetValues(double[] Value)
    {
      // The caller's array becomes the storage itself. Count becomes its length, or 0 for null.
      FArray = Value;
      this.FCount = ((FArray != null) ? FArray.Length : 0);
      OutOfRange();
    }

    internal void LoadVariables(TReader Reader)
    {
      Reader.ReadListBegin();
      while (! (Reader.EndOfList()))
        this[Count] = Reader.ReadFloat();
      Reader.ReadListEnd();
    }
    
    internal void StoreVariables(TWriter Writer)
    {
      Writer.WriteListBegin();
      // With PersistentValues off, an empty list is still written so that the list begin and end
      // stay paired for LoadVariables.
      if (PersistentValues)
        for (int J = 0; J <= Count - 1; J++)
        {
          Writer.WriteFloat(this[J]);
        }
      Writer.WriteListEnd();
    }

    protected internal override void Notification(TComponent AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove)
      {
        if (FDataLink != null && object.Equals(AComponent, DataSource))
        {
          this.FDBData = false;
          ((TDataLink)FDataLink).DataSource = null;
        }
      }
    }

    protected internal override void DefineProperties(TFiler Filer)
    {
      base.DefineProperties(Filer);
      // The "Values" property is stored only when persistence is on and the vector holds at least
      // one value.
      Filer.DefineProperty("Values", new TReaderProc(this.LoadVariables), new TWriterProc(this.StoreVariables), FPersistentValues && FCount > 0);
    
    }

    // ------------------------
    //    New Methods
    // ------------------------
    /// <summary>Adds the items in the array to the existing list.</summary>
    public void AddRange(params double[] Value)
    {
      int I, Thecount;
      int iMax = ((Value != null) ? Value.Length : 0);
      Thecount = this.FCount;
      // Room is checked for old plus new count. The copy fills indexes Thecount to
      // Thecount+iMax-1: with 3 values stored and 2 added, FArray[3] and FArray[4] are written. A
      // null array adds nothing.
      CheckCount(FCount + iMax);
      for (I = 0; I <= iMax - 1; I++)
      {
        this.FArray[I + Thecount] = Value[I];
      }
      OutOfRange();
    
    }

    /// <summary>Adds the items in the array to the existing list.</summary>
    public void AddArray(double[] Value)
    {
      int I, Thecount;
      int iMax = ((Value != null) ? Value.Length : 0);
      Thecount = this.FCount;
      CheckCount(FCount + iMax);
      for (I = 0; I <= iMax - 1; I++)
      {
        this.FArray[I + Thecount] = Value[I];
      }
      OutOfRange();
    
    }

    /// <summary>Adds the items in the array to the existing list.</summary>
    public void AddRange(float[] Value)
    {
      int I, Thecount;
      int iMax = ((Value != null) ? Value.Length : 0);
      Thecount = this.FCount;
      CheckCount(FCount + iMax);
      for (I = 0; I <= iMax - 1; I++)
      {
        // Each float is widened to double on assignment.
        this.FArray[I + Thecount] = Value[I];
      }
      OutOfRange();
    }

    /// <summary>Adds the items in the array to the existing list.</summary>
    public void AddRange(int[] Value)
    {
      int I, Thecount;
      int iMax = ((Value != null) ? Value.Length : 0);
      Thecount = this.FCount;
      CheckCount(FCount + iMax);
      for (I = 0; I <= iMax - 1; I++)
      {
        // Each int is converted to double on assignment.
        this.FArray[I + Thecount] = Value[I];
      }
      OutOfRange();
    }

    public void WriteTo(string FileName)
    {
      // fmCreate creates or overwrites the file. The stream is freed in the finally block even
      // when writing fails.
      TStream Stream = new TFileStream(FileName, Classes.fmCreate);
      try { WriteTo(Stream); }
      finally { Stream.Free(); }
    }

    public void ReadFrom(string FileName)
    {
      // The file is opened for reading, and other writers are denied while it is read.
      TStream Stream = new TFileStream(FileName, SysUtils.fmOpenRead | SysUtils.fmShareDenyWrite);
      try { ReadFrom(Stream); }
      finally { Stream.Free(); }
    }

    public void WriteTo(TStream Stream)
    {
      // Layout: name string, Increment, Capacity, a one-byte database flag, then either a
      // DataSource reference and DataField or a count followed by that many doubles, then an
      // outlier flag with an optional count and int indexes, then a closing flag.
      int I;
      bool Dummy = false;

      // write the header: name, increment, capacity
      RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(this));

      Stream.Write(this.Increment, sizeof(int));
      Stream.Write(this.Capacity, sizeof(int));

      // write the data: From Database or Values
      Stream.Write(FDBData, 1);
      if (FDBData)
      {
        RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(this.DataSource));
        RtIO.Units.RtIO.StringToStream(Stream, this.DataField);
      }
      else
      {
        // write the data: count first, then data
        int TheCount = this.Count ;
        Stream.Write(TheCount, sizeof(int));
        for (I = 0; I <= this.Count - 1; I++)
        {
          Stream.Write(FArray[I], sizeof(double));
        }
      }

      // write the outliers
      Stream.Write(FAnyOutliers, sizeof(bool));
      if (FAnyOutliers)
      {
        int TheCount = this.FOutliers.Count ;
        Stream.Write(TheCount, sizeof(int));
        for (I = 0; I <= FOutliers.Count - 1; I++)
        {
          Stream.Write(FOutliers.FArray[I], sizeof(int));
        }
      }

      // write associated lists: none
      Dummy = false;
      // The associated-lists flag is always false; ReadFrom reads it only to move past it.
      Stream.Write(Dummy, sizeof(bool));
    }

    public void ReadFrom(TStream Stream)
    {
      int I, J, TheCount = default, AnOutlier = default;
      bool IsDataLink = default;
      double Rvalue=default;

      // read the header
      string AName = RtIO.Units.RtIO.StringFromStream(Stream);
      // The vector is cleared before the header is applied, so stored values are replaced, not
      // appended to.
      this.Clear(true);

      // TheCount is reused as scratch space for Increment and then for Capacity.
      Stream.Read(ref TheCount, sizeof(int));
      this.Increment = TheCount;
      Stream.Read(ref TheCount, sizeof(int));
      this.Capacity = TheCount;
      Stream.Read(ref IsDataLink, sizeof(bool));

      // read the values: either from database or values
      if (IsDataLink)
      {
        // Assigning through the properties switches to database mode. No values are in the stream
        // in this case; they come from a later UpdateDB.
        this.DataSource = (RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TDataSource);
        this.DataField = RtIO.Units.RtIO.StringFromStream(Stream);
      }
      else
      {
        Stream.Read(ref TheCount, sizeof(int));
        // Room for TheCount values is ensured before FArray is written directly. FCount is set
        // only after all values are read.
        CheckCount(TheCount);
        for (I = 0; I <= TheCount - 1; I++)
        {
          Stream.Read(ref Rvalue, sizeof(double));
          FArray[I] = Rvalue;
        }
        this.FCount = TheCount;
      }

      // read the outliers
      Stream.Read(ref IsDataLink, sizeof(bool));
      if (IsDataLink)
      {
        Stream.Read(ref TheCount, sizeof(int));
        for (I = 0, J = TheCount - 1; I <= J; I++)
        {
          Stream.Read(ref AnOutlier, sizeof(int));
          AddOutlier(AnOutlier);
        }
      }

      // read the associated lists
      Stream.Read(ref IsDataLink, sizeof(bool));
    }

    // WriteXMLTo: adds child Vector and writes all values, and all outliers
    public void WriteTo(IXMLNode Node)
    {
      int I, J;
      IXMLNode SubNode = Node;
      // Resulting shape: a TRtDoubleVector element with Name, Increment and Capacity attributes.
      // Its first child is Database or Values (with Item children), and an optional second child
      // is Outliers.
      SubNode = SubNode.AddChild("TRtDoubleVector", -1);
      SubNode.SetAttribute("Name", (RtIO.Units.RtIO.GetComponentRef(this)));

      // write the header: name, increment, capacity
      SubNode.SetAttribute("Increment", (SysUtils.IntToStr(this.Increment)));
      SubNode.SetAttribute("Capacity", (SysUtils.IntToStr(this.Capacity)));

      // write the data: From Database or Values
      // if FromDatabase we write out the DataSource and DataField
      IXMLNode SubNode1;

      if (FDBData)
      {
        SubNode = SubNode.AddChild("Database", -1);
        SubNode.SetAttribute("DataSource", (RtIO.Units.RtIO.GetComponentRef(this.DataSource)));
        SubNode.SetAttribute("DataField", (this.DataField));
      }
      else
      {
        // otherwise we write out all values
        SubNode = SubNode.AddChild("Values", -1);
        SubNode.SetAttribute("Count", (SysUtils.IntToStr(Count)));
        if (Count > 0)
        {
          for (I = 0, J = Count - 1; I <= J; I++)
          {
            SubNode1 = SubNode.AddChild("Item", -1);
            SubNode1.SetText(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArray[I]));
          }
        }
      }

      // write the outliers
      //  <Outliers Count="xx"> outliers .. </Outliers>
      if (FAnyOutliers)
      {
        // SubNode still points at the Database or Values child. Stepping up makes Outliers a
        // sibling at child index 1, which is where ReadFrom looks for it.
        SubNode = SubNode.GetParentNode();
        SubNode = SubNode.AddChild("Outliers", -1);
        SubNode.SetAttribute("Count", (SysUtils.IntToStr(FOutliers.Count)));
        if (FOutliers.Count > 0)
        {
          for (I = 0, J = FOutliers.Count - 1; I <= J; I++)
          {
            SubNode1 = SubNode.AddChild("Item", -1);
            SubNode1.SetText(SysUtils.IntToStr(FOutliers[I]));
          }
        }
      }
    }

    public void ReadFrom(IXMLNode Node)
    {
      int I, J, Cnt;
      IXMLNode SubNode = Node;
        
      // read the header: name, increment, capacity
      //
      this.Clear(true);
      // Node must be the TRtDoubleVector element itself, because the header attributes are read
      // from it directly.
      Increment = Convert.ToInt32(SubNode.GetAttribute("Increment"));
      Capacity = Convert.ToInt32(SubNode.GetAttribute("Capacity"));

      // read the data: From Database or Values
      SubNode = SubNode.GetChildNodes().GetNode((0));
      // The first child decides the mode, and only the names Database and Values are recognised.
      if (SubNode.GetNodeName() == "Database")
      {
        // it is database
        this.DataSource = ((RtIO.Units.RtIO.GetComponentFromRef(((string)(SubNode.GetAttribute("DataSource"))))) as TDataSource);
        this.DataField = ((string)(SubNode.GetAttribute("DataField")));
      }
      if (SubNode.GetNodeName() == "Values")
      {
        // it should be values
        Cnt = SubNode.GetChildNodes().GetCount();
        CheckCount(Cnt);
        for (I = 0, J = Cnt - 1; I <= J; I++)
        {
          FArray[I] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(SubNode.GetChildNodes().GetNode((I)).GetText());
        }
        this.FCount = Cnt;
      }

      // read the outliers
      SubNode = SubNode.GetParentNode();
      // Outliers are read only when a second child exists and is named Outliers.
      if (SubNode.GetChildNodes().GetCount() > 1 && SubNode.GetChildNodes().GetNode((1)).GetNodeName() == "Outliers")
      {
        SubNode = SubNode.GetChildNodes().GetNode((1));
        for (I = 0, J = SubNode.GetChildNodes().GetCount() - 1; I <= J; I++)
        {
          AddOutlier(SysUtils.StrToInt(SubNode.GetChildNodes().GetNode((I)).GetText()));
        }
      }
    }

    public void WriteTo(TCustomIniFile Ini, string Section)
    {
      string S;
      // write the header: name, increment, capacity
      int J, K;
      // Keys written: Name, Increment, Capacity, FromDatabase, then DataSource and DataField or
      // Values, then Outliers. Values and Outliers are space-separated, so three values give "a b
      // c", and an empty list is written as "None".
      Ini.WriteString(Section, "Name", RtIO.Units.RtIO.GetComponentRef(this));
      Ini.WriteInteger(Section, "Increment", Increment);
      Ini.WriteInteger(Section, "Capacity", Capacity);

      // write the data: From DataBase, or Values
      Ini.WriteBool(Section, "FromDatabase", FDBData);
      if (FDBData)
      {
        Ini.WriteString(Section, "DataSource", RtIO.Units.RtIO.GetComponentRef(this.DataSource));
        Ini.WriteString(Section, "DataField", this.DataField);
      }
      else
      {
        if (Count > 0)
        {
          S = RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArray[0]);
          for (J = 1, K = Count - 1; J <= K; J++)
          {
            S = S + " " + RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArray[J]);
          }
        }
        else 
        {
          S = "None";
        }
        Ini.WriteString(Section, "Values", S);
      }

      // write the outliers
      if (FAnyOutliers)
      {
        // FAnyOutliers is taken to mean at least one entry, since index 0 is read without a count
        // check.
        S = SysUtils.IntToStr(FOutliers[0]);
        for (J = 1, K = FOutliers.Count - 1; J <= K; J++)
        {
          S = S + " " + SysUtils.IntToStr(FOutliers[J]);
        }
      }
      else 
      {
        S = "None";
      }
      Ini.WriteString(Section, "Outliers", S);
    }

    public void ReadFrom(TCustomIniFile Ini, string Section)
    {
      // read the header: Name, Increment, capacity
      string S;
      this.Clear(true);
      // A missing key falls back to the value that is current after Clear.
      this.Increment = Ini.ReadInteger(Section, "Increment", Increment);
      this.Capacity = Ini.ReadInteger(Section, "Capacity", Capacity);
      // A missing FromDatabase key means value mode.
      bool FromDatabase = Ini.ReadBool(Section, "FromDatabase", false);
      if (FromDatabase)
      {
        DataSource = (RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "DataSource", RtIO.Units.RtIO.GetComponentRef(this.DataSource))) as TDataSource);
        DataField = Ini.ReadString(Section, "DataField", this.DataField);
      }
      else 
      {
        // read the values, see above
        S = Ini.ReadString(Section, "Values", "None");
        if (S != "None")
        {
          // The loop ends only when ExtractOneDouble, which takes S by reference, has used up S.
          while (!string.IsNullOrEmpty(S))
          {
            Add((RtStringFunctions.Units.RtStringFunctions.ExtractOneDouble(ref S)));
          }
        }
      }
      
      // read the outliers: see above
      S = Ini.ReadString(Section, "Outliers", "None");
      if (S != "None")
      {
        while (!string.IsNullOrEmpty(S))
        {
          // Each integer read becomes an outlier index, in the order listed.
          AddOutlier(RtStringFunctions.Units.RtStringFunctions.ExtractOneInt(ref S));
        }
      }

    }
    // -------------------------
    //      Constructor
    // -------------------------
    public TRtDoubleVector(TComponent AOwner) : base(AOwner)
    {      
      FDataLink = new TRtListLink();
      // Without this wiring, database changes would never mark a refresh as pending.
      FDataLink.OnUpdateData = new TNotifyEvent(this.DBChanged);
    }

    public override void Dispose()
    {
      // Disposed_ makes a second call do nothing. The link is freed before the base class is
      // disposed.
      if (!Disposed_)
      {
        ((TDataLink)FDataLink).Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    //---------------
    //   DBData
    //---------------
    [Browsable(false)]
    public bool DBData
    {
      get { bool Result = FDBData; return Result; }
    }
    //---------------
    //   InternalArray
    //---------------
    /// <summary>Gives access to the internal array which holds the data values. Make sure not to further enlarge the values (they should be initialized beforehand; see also RtIncreaseSize.</summary>
    [Browsable(false)]
    public double[] InternalArray
    {
      // The array itself is returned, so changes through it alter the vector directly.
      get { double[] Result = FArray; return Result; }
      // The setter goes through SetValues, so Count follows the new array's length.
      set { SetValues(value); }
    }
    //----------------
    // PersistentValues
    //----------------
    [Browsable(true)]
    public bool PersistentValues
    {
      get { bool Result = FPersistentValues; return Result; }
      set { FPersistentValues = value; }
    }

    /// <summary>
    /// Capacity and Increment are redeclared only to make them browsable; both pass straight
    /// through to the base class.
    /// </summary>
    [Browsable(true)]
    new public int Capacity
    {
      get { int Result = base.Capacity; return Result; }
      set { base.Capacity = value; }
    }

    [Browsable(true)]
    new public int Increment
    {
      get { int Result = base.Increment; return Result; }
      set { base.Increment = value; }
    }

    [Browsable(true)]
    public string DataField
    {
      get { string Result = GetDataField(); return Result; }
      set { SetDataField(value); }
    }

    [Browsable(true)]
    public TDataSource DataSource
    {
      get { TDataSource Result = GetDataSource(); return Result; }
      set { SetDataSource(value); }
    }

    public void UpdateDB()
    {
      // A load runs only in database mode, with a refresh pending, and not from inside a load
      // already running.
      if (FDBData && FUpdateDB && ! FSetting)
      {
        // Without a data source, dataset and field, the vector leaves database mode instead of
        // loading.
        if (FDataLink != null && ((TDataLink)FDataLink).DataSource != null && ((TDataLink)FDataLink).DataSet != null && FDataLink.Field != null)
        {
          TDataSet DataSet = ((TDataLink)FDataLink).DataSet;
          // An inactive dataset or disabled controls skip the load, and FUpdateDB stays set so a
          // later call can retry.
          if (DataSet.Active && !DataSet.ControlsDisabled())
          {
            int NumRecords = ((TDataLink)FDataLink).DataSet.RecordCount;
            FSetting = true;
            bool SaveActive;
            // The cursor position is saved so it can be restored after the walk. Without a
            // bookmark the cursor is left on the last record.
            IntPtr Bookmark = DataSet.GetBookmark();
            SaveActive = ! (Bookmark == IntPtr.Zero);
            DataSet.DisableControls();
            try
            {
              // The count and the outliers are reset so the walk rebuilds them from record zero.
              FCount = 0;
              if (FOutliers != null)
              {
                FOutliers.Clear();
              }
              // check count first!!
              if (NumRecords > FCapacity)
              {
                // Capacity is raised to the record count beforehand, so the loop can write FArray
                // by index.
                this.SetCapacity(NumRecords);
              }
              DataSet.First();
              while (!(DataSet.Eof))
              {
                // A null field stores 0.0 and records its index as an outlier. Records 5, 7 and
                // null give values 5, 7, 0 with outlier index 2.
                if (FDataLink.Field.IsNull)
                {
                  if (FCount < NumRecords)
                  {
                    FArray[FCount] = 0.0;
                    AddOutlier(FCount);
                    FCount++;
                  }
                }
                else 
                {
                  FArray[FCount] = FDataLink.Field.AsFloat;
                  FCount++;
                }
                DataSet.Next();
              }
              if (SaveActive)
              {
                DataSet.GotoBookmark(Bookmark);
              }
              else
              {
                DataSet.Last();
              }
            }
            finally
            {
              // Cleanup runs even if the walk throws: the bookmark is freed, controls are
              // re-enabled and FSetting is cleared.
              DataSet.FreeBookmark(ref Bookmark);
              DataSet.EnableControls();
              FSetting = false;
            }
            // Only after a completed walk are ranges and related series reset and the pending flag
            // cleared.
            ResetRanges();
            ResetRelatedSeries();
            FUpdateDB = false;
          }
        }
        else 
        {
          FDBData = false;
        }
      }
    }
  
   }
}
#pragma warning restore 109
