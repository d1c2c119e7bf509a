/*
 * A field data link that invokes OnUpdateData when the dataset's record count changes, when a
 * field changes, or when a record is updated. Every event first passes to the base link.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace RtVectors
{
    /// <summary>Delphi class TRtListLink</summary>
    [Borland.Delphi.TUnitNameAttribute("RtVectors")]
    public class TRtListLink : TFieldDataLink
    {
        /// <summary>
        /// Record count seen at the last notification, used to filter dataset-change events.
        /// </summary>
        internal int FLastCount;

        protected internal override void DataEvent(TDataEvent Event, object Info)
        {
            switch (Event)
            {
                case TDataEvent.deDataSetChange :
                    base.DataEvent(Event, Info);
                    // A dataset change fires OnUpdateData only when the record count differs from
                    // FLastCount.
                    if (DataSet.RecordCount != FLastCount)
                    {
                        FLastCount = DataSet.RecordCount;
                        OnUpdateData.Invoke(this);
                    }
                    break;
                case TDataEvent.deFieldChange :
                case TDataEvent.deUpdateRecord :
                    base.DataEvent(Event, Info);
                    OnUpdateData.Invoke(this);
                    break;
                default:
                    base.DataEvent(Event, Info);
                    break;
            }
        }

        public TRtListLink()
            : base()
        {
            FLastCount = 0;
        }
    }
}
