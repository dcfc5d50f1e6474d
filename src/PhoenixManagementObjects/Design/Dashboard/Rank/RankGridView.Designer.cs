using System.Linq.Expressions;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridView;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared.TraceManage;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank
{
    public partial class RankGridView
    {
        public delegate void LinkDel(string name, long? id);
        private event LinkDel linkEvent;
        public event LinkDel LinkEvent
        {add {linkEvent += value;}remove {linkEvent -= value;}}

        private void UnregisterEvent()
        {linkEvent = null;this.AfterSort = null;}
        #region private helper

        public void CultrueChanged()
        {
            switch (ObjectType)
            {
                case SEMObjectDetailType.Rank_Account:
                    ObjectLevel = getObjectName(ObjectType);
                    GridColumns[2].HeaderText = SR.Performance_Column_Impressions;
                    GridColumns[3].HeaderText = SR.Performance_Column_Clicks;
                    GridColumns[4].HeaderText = SR.Performance_Column_CTR;
                    GridColumns[5].HeaderText = SR.Performance_Trans;
                    GridColumns[6].HeaderText = SR.Performance_Column_Cost;
                    break;
                case SEMObjectDetailType.Rank_Campaign:
                case SEMObjectDetailType.Rank_PresetCampaign:
                case SEMObjectDetailType.Rank_CampaignFolder:
                    ObjectLevel = getObjectName(ObjectType);
                    GridColumns[2].HeaderText = SR.Performance_Column_Impressions;
                    GridColumns[3].HeaderText = SR.Performance_Column_Clicks;
                    GridColumns[4].HeaderText = SR.Performance_Column_CTR;
                    GridColumns[5].HeaderText = SR.Performance_Trans;
                    GridColumns[6].HeaderText = SR.Performance_Column_Cost;
                    GridColumns[7].HeaderText = SR.Rank_GridView_CPC;
                    GridColumns[8].HeaderText = SR.Rank_GridView_CPM;
                    break;
                case SEMObjectDetailType.Rank_Adgroup:
                    ObjectLevel = getObjectName(ObjectType);
                    GridColumns[2].HeaderText = SR.Rank_Campaign;
                    GridColumns[3].HeaderText = SR.Performance_Column_Impressions;
                    GridColumns[4].HeaderText = SR.Performance_Column_Clicks;
                    GridColumns[5].HeaderText = SR.Performance_Column_CTR;
                    GridColumns[6].HeaderText = SR.Performance_Trans;
                    GridColumns[7].HeaderText = SR.Performance_Column_Cost;
                    GridColumns[8].HeaderText = SR.Rank_GridView_CPC;
                    GridColumns[9].HeaderText = SR.Rank_GridView_CPM;
                    break;
                case SEMObjectDetailType.Rank_Creative:
                    ObjectLevel = getObjectName(ObjectType);
                    GridColumns[2].HeaderText = SR.Rank_Campaign;
                    GridColumns[3].HeaderText = SR.Rank_Adgroup;
                    GridColumns[4].HeaderText = SR.Performance_Column_Impressions;
                    GridColumns[5].HeaderText = SR.Performance_Column_Clicks;
                    GridColumns[6].HeaderText = SR.Performance_Column_CTR;
                    GridColumns[7].HeaderText = SR.Performance_Column_Cost;
                    GridColumns[8].HeaderText = SR.Rank_GridView_CPC;
                    GridColumns[9].HeaderText = SR.Rank_GridView_CPM;
                    break;
                case SEMObjectDetailType.Rank_Keyword:
                    ObjectLevel = getObjectName(ObjectType);
                    GridColumns[2].HeaderText = SR.Rank_Campaign;
                    GridColumns[3].HeaderText = SR.Rank_Adgroup;
                    GridColumns[4].HeaderText = SR.Performance_Column_Impressions;
                    GridColumns[5].HeaderText = SR.Performance_Column_Clicks;
                    GridColumns[6].HeaderText = SR.Performance_Column_CTR;
                    GridColumns[7].HeaderText = SR.Performance_Trans;
                    GridColumns[8].HeaderText = SR.Performance_Column_Cost;
                    GridColumns[9].HeaderText = SR.Rank_GridView_CPC;
                    GridColumns[10].HeaderText = SR.Rank_GridView_CPM;
                    break;
            }
            RebuildHeaderContextMenu();
        }

        public void ResetUI()
        {
            objectType = SEMObjectDetailType.Rank_Account;
            //ReloadControl and sort by default.
            ReloadControl();
            this.SortDataGridColumn(6);
        }
        #endregion
    }
}
