/*
 * Two check states, Checked at 0 and HalfChecked at 1, with no unchecked member.
 */
namespace GarveRel.Search.AdManagement.Export
{
    public enum CheckType
    {
        Checked, HalfChecked
    }
}
