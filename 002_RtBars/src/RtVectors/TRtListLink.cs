/*
 * Extends a field data link so that its OnUpdateData handler runs after field changes and record
 * updates, and after dataset changes only when the record count has moved. Each event is first
 * handed to the base link, and FLastCount carries the last seen count between calls.
 */
using System;

using Borland.Vcl;

using RtVectors;
using RtBars;

namespace RtVectors
{
    public class TRtListLink : Borland.Vcl.TFieldDataLink
    {
        /// <summary>
        /// Record count seen at the last notified dataset change, starting at zero.
        /// </summary>
        internal System.Int32 FLastCount;

        protected internal override void DataEvent(Borland.Vcl.TDataEvent Event, System.Object Info)
        {
            switch (Event)
            {
                case Borland.Vcl.TDataEvent.deDataSetChange:
                    {
                        base.DataEvent(Event, Info);
                        // Skips notification when the count is unchanged; with FLastCount at zero,
                        // a first change on an empty dataset does not fire.
                        if (DataSet.RecordCount != FLastCount)
                        {
                            FLastCount = DataSet.RecordCount;
                            OnUpdateData.Invoke(this);
                        }
                        break;
                    }
                case Borland.Vcl.TDataEvent.deFieldChange:
                // Both events always notify, whatever the record count.
                case Borland.Vcl.TDataEvent.deUpdateRecord:
                    {
                        base.DataEvent(Event, Info);
                        OnUpdateData.Invoke(this);
                        break;
                    }
                default:
                    {
                        base.DataEvent(Event, Info);
                        break;
                    }
            }
        }

        public TRtListLink()
            : base()
        {
            // Zero start means any non-empty dataset triggers notification on its first change.
            this.FLastCount = 0;
        }
    }
}
