/*
 * Enumerates three outcomes numbered 0 to 2: New, Ignore and Delete.
 */
namespace GarveRel.Beidou.Design.EditTool.KR
{
    public enum BeidouKRValidationResult
    {
        New = 0,
        Ignore = 1,
        Delete = 2
    }
}
