/*
 * Delegate type for handlers receiving a sender and ComponentsChangeEventArgs.
 */
namespace GarveRel.SEMObjects
{
    public delegate void ComponentsChangeEventHandler(object sender, ComponentsChangeEventArgs e);
}
