/*
 * Delegate type for handlers receiving a sender and ComponentsEventArgs.
 */
namespace GarveRel.SEMObjects
{
    public delegate void ComponentsEventHandler(object sender, ComponentsEventArgs e);
}
