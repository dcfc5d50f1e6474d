/*
 * Declares import destination and preview categories, both numbered from 0 in declaration order,
 * and a parameterless delegate that returns an int.
 */
using System.Windows.Forms;
using GarveRel.Search.AdManagement;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.OptionConfig;
using GarveRel.Search.Presentation;

namespace GarveRel.Search.AdManagement.Controls
{
    public enum DestinationType
    {
        Delete,
        Import,
        Both,
        Sitelink
    }

    /// <summary>
    /// It has the same members in the same order as Import.BeidouWizard.ImportPreviewType but is a
    /// separate type, so values pass between the two only by cast.
    /// </summary>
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

    public delegate int MaxControlHeightHandler();
}
