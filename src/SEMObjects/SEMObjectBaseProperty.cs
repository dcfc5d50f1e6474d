/// <summary>
/// Internal numbers 0 to 5 naming six base-object properties, from ID to LocalState.
/// </summary>
internal enum SEMObjectBaseProperty
{
    ID = 0x00,
    ParentID = 0x01,
    Name = 0x02,
    HasChangedChild = 0x03,
    LocalStatus = 0x04,
    LocalState = 0x05
}
