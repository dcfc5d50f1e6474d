/*
 * Image status values start at 0 and run on without gaps, so each member's value equals its
 * position; for example, Locked is 7 and FolderWarning is 13.
 */
using System.Windows.Forms;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Controls.ObjectTree
{
    public enum SEMObjectImageStatus
    {
        AccountNew = 0,
        AccountError,
        AccountWarning,
        CampaignError,
        CampaignWarning,
        AdGroupError,
        AdGroupWarning,
        Locked,
        Download,
        DownloadError,
        Upload,
        UploadError,
        FolderError,
        FolderWarning
    }
}
