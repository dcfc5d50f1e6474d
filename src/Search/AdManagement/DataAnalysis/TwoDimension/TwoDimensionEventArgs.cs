/*
 * Event data carrying only a TwoDimensionMessageID, which views switch on to decide what to
 * refresh.
 */
using System;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    public class TwoDimensionEventArgs : EventArgs
    {
        public TwoDimensionEventArgs(TwoDimensionMessageID id)
        {
            ID = id;
        }

        public TwoDimensionMessageID ID { get; set; }
    }
}
