/*
 * Keeps an ordered, editable list of fill settings for drawing and redraws every registered
 * control whenever the list or one of its entries changes. Each entry is built with
 * InvalidateControls as its modified callback, and Add, Insert, Move, Delete and Assign call it
 * themselves. The list is streamed as the "Items" property through LoadItems and StoreItems, which
 * must read and write the same three integers per entry in the same order. Entries are freed by
 * the palette itself, so removing one goes through Delete, Clear, SetItem or Assign rather than
 * the raw list.
 */
namespace RtPieDonut {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using RtStyles;
    using RtGDI;


    [TUnitName("RtPieDonut")]
    public partial class TRtFillPalette : Component {
        /// <summary>
        /// The palette's entries (owned, freed by Clear) and the controls redrawn when it changes
        /// (not owned); neither list owns its objects.
        /// </summary>
        internal TObjectList FIntenalList;
        internal TObjectList FRelatedControls;
        /// <summary>
        /// Shared with every entry: SetUndoStack copies it into each one, and Delete clears it.
        /// </summary>
        internal RtUndoStack.TRtUndoStack FUndoStack;
        internal bool Disposed_;

        /// <summary>
        /// Only entries present at the time are updated; entries added later keep whatever undo
        /// stack they were created with.
        /// </summary>
        internal void SetUndoStack(RtUndoStack.TRtUndoStack Value) {
            FUndoStack = Value;
            for (int I = 0; I <= FIntenalList.Count - 1; I++) {
                (FIntenalList[I] as TRtFillSettings).FUndoStack = FUndoStack;
            }
        }


        /// <summary>
        /// Passed as the modified callback of every entry this class creates, so a change to one
        /// entry repaints all listed controls.
        /// </summary>
        internal void InvalidateControls() {
            for (int I = 0; I <= FRelatedControls.Count - 1; I++) {
                (FRelatedControls[I] as TControl).Invalidate();
            }
        }


        /// <summary>
        /// Appends eight entries with fixed fore colours. Each Add repaints, so this triggers eight
        /// redraws; the constructor does not call it.
        /// </summary>
        internal void FillDefaults() {
            TRtFillSettings Item = new TRtFillSettings(new RtStyles.ModifiedCallback(InvalidateControls));
            Item.FForeColor = RtGDI.Units.RtGDI.ColorToARGB("CornflowerBlue");
            Add(Item);
            Item = new TRtFillSettings(new RtStyles.ModifiedCallback(InvalidateControls));
            Item.FForeColor = RtGDI.Units.RtGDI.ColorToARGB("Maroon");
            Add(Item);
            Item = new TRtFillSettings(new RtStyles.ModifiedCallback(InvalidateControls));
            Item.FForeColor = RtGDI.Units.RtGDI.ColorToARGB("LemonChiffon");
            Add(Item);
            Item = new TRtFillSettings(new RtStyles.ModifiedCallback(InvalidateControls));
            Item.FForeColor = RtGDI.Units.RtGDI.ColorToARGB("PaleTurquoise");
            Add(Item);
            Item = new TRtFillSettings(new RtStyles.ModifiedCallback(InvalidateControls));
            Item.FForeColor = RtGDI.Units.RtGDI.ColorToARGB("Sienna");
            Add(Item);
            Item = new TRtFillSettings(new RtStyles.ModifiedCallback(InvalidateControls));
            Item.FForeColor = RtGDI.Units.RtGDI.ColorToARGB("Coral");
            Add(Item);
            Item = new TRtFillSettings(new RtStyles.ModifiedCallback(InvalidateControls));
            Item.FForeColor = RtGDI.Units.RtGDI.ColorToARGB("SteelBlue");
            Add(Item);
            Item = new TRtFillSettings(new RtStyles.ModifiedCallback(InvalidateControls));
            Item.FForeColor = RtGDI.Units.RtGDI.ColorToARGB("Lavender");
            Add(Item);
        }


        internal TRtFillSettings GetItem(Int32 idx) {
            TRtFillSettings result;
            // An index at or past Count raises ERangeError. An in-range slot holding something
            // other than fill settings, or an access that throws, yields null instead.
            if (idx < Count) {
                try {
                    if (FIntenalList[idx] is TRtFillSettings) {
                        result = (TRtFillSettings)FIntenalList[idx];
                    } else {
                        result = null;
                    }
                } catch (Exception) {
                    result = null;
                }
            } else {
                throw new ERangeError(Borland.Vcl.Units.SysUtils.Format(RtLocalize.Units.RtLocalize.sVectorIdxOutOfRange, new object[] {idx}));
            }
            return result;
        }


        internal Int32 GetCount() {
            Int32 result = 0;
            if (!Object.ReferenceEquals(FIntenalList, null)) {
                result = FIntenalList.Count;
            }
            return result;
        }


        internal void SetItem(Int32 idx, TRtFillSettings Value) {
            TRtFillSettings Item;
            TRtFillSettings OldItem = null;
            // An in-range slot gets a fresh entry wired to this palette's callback, and Value is
            // copied into it. The caller's object is never stored.
            if (idx < Count) {
                OldItem = GetItem(idx);
                Item = new TRtFillSettings(new RtStyles.ModifiedCallback(InvalidateControls));
                FIntenalList[idx] = Item;
            } else {
                // Past the end, GetItem raises ERangeError, so assigning beyond Count cannot grow
                // the palette.
                Item = GetItem(idx);
            }
            Item.Assign(Value);
            // The old entry is freed only after the copy. This keeps self-assignment such as
            // this[i] = this[i] working, because Value is still alive while it is read.
            if (!Object.ReferenceEquals(OldItem, null)) {
                OldItem.Free();
            }
        }


        /// <summary>
        /// Replaces the whole contents. Each list element is three integers: area style (narrowed
        /// to a byte), fore colour, back colour. This must match StoreItems.
        /// </summary>
        internal void LoadItems(TReader Reader) {
            Clear();
            Reader.ReadListBegin();
            try {
                while (!Reader.EndOfList()) {
                    TRtFillSettings Item = new TRtFillSettings(new RtStyles.ModifiedCallback(InvalidateControls));
                    Item.FAreaStyle = (TRtAreaStyle)((Byte)Reader.ReadInteger());
                    Item.FForeColor = Reader.ReadInteger();
                    Item.FBackColor = Reader.ReadInteger();
                    Add(Item);
                }
            }
            finally {}
            Reader.ReadListEnd();
        }


        /// <summary>
        /// Writes the same three-integer record per entry that LoadItems reads back.
        /// </summary>
        internal void StoreItems(TWriter Writer) {
            Writer.WriteListBegin();
            TRtFillSettings Item;
            Int32 I = 0;
            for (Int32 stop = Count - 1, I3 = I; I3 <= stop; I3++) {
                Item = this[I3];
                Writer.WriteInteger(((Byte)Item.FAreaStyle));
                Writer.WriteInteger(Item.FForeColor);
                Writer.WriteInteger(Item.FBackColor);
            }
            Writer.WriteListEnd();
        }


        protected internal virtual void DefineProperties(TFiler Filer) {
            TComponentHelper.DefineProperties(this, Filer);
            // The Items property is written only when the palette has at least one entry, so an
            // empty palette streams nothing for it.
            Filer.DefineProperty("Items", LoadItems, StoreItems, Count > 0);
        }


        public virtual void Assign(MarshalByRefObject Source) {
            // Resizes this palette to the source's length and then copies each entry. For example,
            // with 5 entries here and 3 in the source, indices 4 and 3 are freed and deleted, and
            // 0 to 2 are copied. With 8 in the source, three blank entries are added first.
            if (Source is TRtFillPalette) {
                Int32 I;
                Int32 CNT;
                TRtFillSettings Item;
                TRtFillPalette TempPal = (TRtFillPalette)Source;
                if (TempPal.Count < Count) {
                    // Runs from the end down so the remaining indices do not shift while deleting.
                    for (Int32 stop = TempPal.Count, I1 = Count - 1; I1 >= stop; I1--) {
                        Item = this[I1];
                        if (!Object.ReferenceEquals(Item, null)) {
                            Item.Free();
                        }
                        FIntenalList.Delete(I1);
                    }
                }
                if (TempPal.Count > Count) {
                    I = Count;
                    CNT = TempPal.Count - 1;
                    for (Int32 stop = CNT, I2 = I; I2 <= stop; I2++) {
                        Item = new TRtFillSettings(new RtStyles.ModifiedCallback(InvalidateControls));
                        Add(Item);
                    }
                }
                for (Int32 stop = TempPal.Count - 1, I3 = 0; I3 <= stop; I3++) {
                    this[I3].Assign(TempPal[I3]);
                }
                // Repaints once more after the copy, since copying into existing entries above
                // does not go through Add.
                InvalidateControls();
            } else {
                // Any source that is not a palette is handed to the base Assign.
                TPersistentHelper.Assign(this, Source);
            }
        }


        /// <summary>
        /// Returns the new entry's index. The palette takes over freeing the entry, and its
        /// modified callback is whatever the caller built it with.
        /// </summary>
        public Int32 Add(TRtFillSettings Value) {
            Int32 result = FIntenalList.Add(Value);
            InvalidateControls();
            return result;
        }


        public void Move(Int32 CurIndex, Int32 NewIndex) {
            FIntenalList.Move(CurIndex, NewIndex);
            InvalidateControls();
        }


        public void Insert(Int32 Index, TRtFillSettings Value) {
            FIntenalList.Insert(Index, Value);
            InvalidateControls();
        }


        /// <summary>
        /// An index at or past Count is ignored without error.
        /// </summary>
        public void Delete(Int32 Index) {
            if (Index < Count) {
                // Any undo history is discarded before the entry is removed.
                if (!Object.ReferenceEquals(FUndoStack, null)) {
                    FUndoStack.Clear();
                }
                (FIntenalList[Index] as TRtFillSettings).Free();
                FIntenalList.Delete(Index);
                InvalidateControls();
            }
        }


        /// <summary>
        /// Walks backwards so each Delete leaves lower indices untouched. It does not repaint
        /// controls, unlike Delete.
        /// </summary>
        public void Clear() {
            TRtFillSettings Item;
            if (!Object.ReferenceEquals(FIntenalList, null)) {
                if (Count > 0) {
                    for (Int32 I = Count - 1; I >= 0; I--) {
                        Item = this[I];
                        if (!Object.ReferenceEquals(Item, null)) {
                            Item.Free();
                        }
                        FIntenalList.Delete(I);
                    }
                }
            }
        }


        /// <summary>
        /// Frees all managed and unmanaged resources used by this instance
        /// </summary>
        /// <remarks>
        /// All Dispose methods should call the base class' Dispose<BR/>
        /// <BR/>
        /// This method can be safely called multiple times<BR/>
        /// </remarks>
        public virtual void Dispose() {
            // Disposed_ makes repeated calls do nothing after the first. Entries are freed through
            // Clear before their list; the controls in FRelatedControls are not freed, only the
            // list holding them.
            if (!Disposed_) {
                if (!Object.ReferenceEquals(FIntenalList, null)) {
                    this.Clear();
                    FIntenalList.Free();
                }
                if (!Object.ReferenceEquals(FRelatedControls, null)) {
                    FRelatedControls.Free();
                }
                base.Dispose();
                Disposed_ = true;
            }
        }


        /// <summary>
        /// Both lists are created empty and non-owning. The palette starts with no entries until
        /// FillDefaults, Add or streaming fills it.
        /// </summary>
        public TRtFillPalette(Component AOwner) {
            TComponentHelper.Create(this, AOwner);
            FIntenalList = new TObjectList(false);
            FRelatedControls = new TObjectList(false);
        }


        [Browsable(false)]
        public RtUndoStack.TRtUndoStack UndoStack {
            get {
                return FUndoStack;
            }
            set {
                SetUndoStack(value);
            }
        }


        public string Name {
            get {
                return TComponentHelper.get_Name(this);
            }
            set {
                TComponentHelper.SetName(this, value);
            }
        }


        [Browsable(false)]
        public Int32 Count {
            get {
                return GetCount();
            }
        }


        [IndexerName("Items")]
        [Browsable(false)]
        public TRtFillSettings this[Int32 idx] {
            get {
                return GetItem(idx);
            }
            set {
                SetItem(idx, value);
            }
        }
    }

}
