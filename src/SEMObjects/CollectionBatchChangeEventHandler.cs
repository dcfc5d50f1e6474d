/*
 * Delegate type for handlers receiving a sender and CollectionBatchChangeEventArgs.
 */
namespace GarveRel.SEMObjects
{
    public delegate void CollectionBatchChangeEventHandler(object sender, CollectionBatchChangeEventArgs e);
}
