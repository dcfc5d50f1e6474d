/*
 * Keeps a three-column grid inside a TwoDimensionListPanel in step with a TwoDimensionModel: one
 * name column plus one column for each of the horizontal and vertical indicators. The constructor
 * builds the columns, with headers from the model's current indicator names, and then installs
 * them in the panel's grid. After that, the model's ChangeHorIndicator and ChangeVerIndicator
 * messages rename the matching column headers. The panel itself is exposed through ListPanel so
 * the host can place it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.EditorChart.ModelView;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    public class TwoDimensionListView : ViewBase
    {
        DataGridViewTextBoxColumn _nameColumn;
        DataGridViewTextBoxColumn _firstIndicatorColumn;
        DataGridViewTextBoxColumn _secondIndicatorColumn;
        TwoDimensionListPanel _listPanel = new TwoDimensionListPanel();

        public TwoDimensionListView(IModel model)
            : base(model)
        {
            // The columns must be created before InitDotItemsGridView adds them to the grid.
            InitIndicatorColumns();
            InitDotItemsGridView();
        }

        public override void Update()
        {
        }

        /// <summary>
        /// Only the two indicator messages are handled; other message IDs leave the grid unchanged.
        /// </summary>
        public override void Update(object sender, EventArgs e)
        {
            TwoDimensionEventArgs args = e as TwoDimensionEventArgs;
            switch (args.ID)
            {
                case TwoDimensionMessageID.ChangeHorIndicator:
                    _firstIndicatorColumn.HeaderText = this.TheModel.HorIndicator;
                    break;
                case TwoDimensionMessageID.ChangeVerIndicator:
                    _secondIndicatorColumn.HeaderText = this.TheModel.VerIndicator;
                    break;
            }
        }

        TwoDimensionModel TheModel
        {
            get { return _model as TwoDimensionModel; }
        }

        public Control ListPanel
        {
            get { return _listPanel; }
        }

        DataGridView DotItemsGridView
        {
            get { return _listPanel.DataGridView; }
        }

        public void InitDotItemsGridView()
        {
            // Clearing first means a repeated call leaves just these three columns rather than
            // duplicates.
            this.DotItemsGridView.Columns.Clear();
            this.DotItemsGridView.Columns.AddRange(new DataGridViewColumn[] { _nameColumn, _firstIndicatorColumn, _secondIndicatorColumn });
        }

        private void InitIndicatorColumns()
        {
            _nameColumn = new DataGridViewTextBoxColumn();
            _firstIndicatorColumn = new DataGridViewTextBoxColumn();
            _secondIndicatorColumn = new DataGridViewTextBoxColumn();
            _nameColumn.HeaderText = SR.DA_List_Name;
            _firstIndicatorColumn.HeaderText = TheModel.HorIndicator;
            _secondIndicatorColumn.HeaderText = TheModel.VerIndicator;
        }
    }
}
