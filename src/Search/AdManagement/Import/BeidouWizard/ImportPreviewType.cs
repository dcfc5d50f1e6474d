/*
 * Has the same eight members in the same order as Controls.ImportPreviewType, but it is a distinct
 * type.
 */
namespace GarveRel.Search.AdManagement.Import.BeidouWizard
{
    public enum ImportPreviewType
    {
        New,
        Deleted,
        Updated,
        Ignored,
        Unrecoganized,
        Converted,
        PreScanData,
        KRQueryResult,
    }
}
