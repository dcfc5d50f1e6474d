/*
 * Change kinds: Remove 0, Add 1, Update 2, RemoveChildren 3.
 */
namespace GarveRel.SEMObjects
{
    public enum SEMObjectChangedAction
    {
        Remove = 0, Add = 1, Update = 2, RemoveChildren = 3
    }
}
