using GarveRel.PhoenixManagementObjects.KT;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG
{
    /// <summary>
    /// Keyword grid with two columns: the keyword text and its part of speech.
    /// </summary>
    public class KRGGridView : BaseKRGGridView
    {
        private IContainer components;

        #region constructor

        public KRGGridView()
        {
            // 初始化页面
            InitControl();
            // InitControl creates the columns before InitData sets ColumnCount from GridColumns.
            // The grid starts with zero rows because no collection is set yet.
            InitData();

        }

        #endregion constructor

        #region Overrided method

        /// <summary>
        /// The list order fixes column indexes: keyword at 0, POS at 1.
        /// </summary>
        protected override DataGridViewColumn[] BuildColumns()
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();

            columns.Add(KRGGridViewUtils.BuildKeywordColumn());
            columns.Add(KRGGridViewUtils.BuildPOSColumn());
            return columns.ToArray();
        }
        #endregion Overrided method

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
