/*
 * Imports one chosen campaign from an account into the keyword tool. Import first resets the
 * shared ImportTaskResult state. It then fetches the campaign through EditorDataService, checks
 * the cancel flag before and after the fetch, and reports progress through the monitor. A
 * non-empty campaign is passed as a one-item list to the inherited ImportCampsToKT. The shared
 * OnlineDataService.AllCampaigns cache is cleared on every exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.SEMObjectManagement.KT.Monitor;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;
using System.Drawing.Design;
using System.Xml.Serialization;
using GarveRel.Shared;
using GarveRel.SEMObjectManagement.KT;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    class ImportByAccountCamp:ImportByAccount
    {
        /// <summary>
        /// Campaign used as the lookup key for GetCampaign; it stays null after the parameterless
        /// constructor until the Campaign property sets it.
        /// </summary>
        protected SEMObjectBase camp;
        public ImportByAccountCamp()
        {
 
        }

        /// <summary>
        /// Defaults preferNative to true.
        /// </summary>
        public ImportByAccountCamp(SEMObjectBase account, SEMObjectBase camp)
            : this(account, camp, true)
        {
 
        }

        /// <summary>
        /// preferNative is handed to the base class and later decides how EditorDataService is
        /// built.
        /// </summary>
        public ImportByAccountCamp(SEMObjectBase account, SEMObjectBase camp, bool preferNative)
            : base(account, preferNative)
        {
            this.camp = camp;
        }

        public SEMObjectBase Campaign
        {
            get { return camp; }
            set { camp = value; }
        }

        public override bool Import()
        {
            try
            {
                try
                {
                    // Clears counts, the cancel flag and the current category so nothing from an
                    // earlier run leaks into this one.
                    ImportTaskResult.Instance.Reset();

                    EditorDataService campService = new EditorDataService(account as SEMAccountBase, preferNative);
                    Monitor.MonitorInstance.ReportMessage(SR.KT_Start_Fetch_Campaign, ""); //report message
                    // Cancellation is only polled at these two points, so a cancel during
                    // GetCampaign is honoured before importing starts.
                    if (ImportTaskResult.Instance.IsCancel)
                    {
                        return false;
                    }
                    SEMObjectBase campaign = campService.GetCampaign(this.camp);
                    // A missing campaign or one with no children gets a warning and false, not an
                    // exception.
                    if (campaign == null || campaign.Children.Count == 0)
                    {
                        SafeDialogService.ShowDialog(SR.KT_Account_Empty_Info, SR.MessageBox_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    Monitor.MonitorInstance.ReportMessage(SR.KT_Start_Import_Data, ""); //report message
                    Monitor.MonitorInstance.ReportProgress(0);
                    List<SEMObjectBase> campList = new List<SEMObjectBase>();
                    campList.Add(campaign);

                    if (ImportTaskResult.Instance.IsCancel)
                    {
                        return false;
                    }

                    ImportCampsToKT(campList);
                    return true;
                }
                catch (FailedException)
                {
                    // FailedException ends the import with false and no dialog.
                    return false;
                }
                catch (Exception ex)
                {
                    string msg = ex.Message;
                    // Drops everything up to and including the five-character "_code" marker, e.g.
                    // "Error_code: 42" becomes ": 42".
                    if (msg.Contains("_code"))
                    {
                        int index = msg.IndexOf("_code");
                        msg = msg.Substring(index + 5);
                    }
                    SafeDialogService.ShowDialog(msg, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            finally
            {
                // Runs after every return, including the cancel and empty-campaign exits.
                OnlineDataService.AllCampaigns.Clear();
            }
        }
    }
}
