/*
 * A strip of clickable filter labels for an AO idea's data items. Each filter label carries a
 * FilterType in its Tag. SetAOIdea writes each filter's item count into its label and lays the
 * labels out left to right. Clicking a label makes it the current filter, disables it and invokes
 * the base refreshOnFilter callback. GetFilterExpression then turns the current filter into an
 * expression over AOIdeaItemBase properties. The counting predicates in SetAOIdea repeat the
 * expressions in GetFilterExpression, so a change to one filter must be made in both places.
 */
namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    using GarveRel.SEMObjects;
    using System;
    using System.Linq.Expressions;
    using System.Windows.Forms;

    using System.Linq;

    using GarveRel.SEMObjectManagement;
    using SR = GarveRel.PhoenixManagementObjects.Design.SR;

    public class CoreWordsFilterCtrl : FilterCtrlBase
    {
        /// <summary>
        /// Holds the selected filter; it starts as All through InitControl and is changed only by
        /// SetCurrentFilterType.
        /// </summary>
        private FilterType currentFilterType;
        /// <summary>
        /// These are the labels SetCurrentFilterType walks over; lblAnalyze is only a caption, gets
        /// no FilterType in InitControl, and is kept out.
        /// </summary>
        private Label[] allFilterLabels;
        private System.ComponentModel.IContainer components;
        private Label lblAnalyze;
        private Label lblFilterAll;
        private Label lblFilterNotLeft;
        private Label lblNotLeftFirst;
        private Label lblQualityDump;
        private Label lblNotEffective;

        public CoreWordsFilterCtrl()
        {
            // InitControl must run after InitializeComponent, because it reads the label fields
            // created there.
            InitializeComponent();
            InitControl();
        }

        private void InitControl()
        {
            // The Tags link a clicked label back to its filter; Label_Click and
            // SetCurrentFilterType unbox them as FilterType.
            lblFilterAll.Tag = FilterType.All;
            lblFilterNotLeft.Tag = FilterType.NotLeft;
            lblNotLeftFirst.Tag = FilterType.NotLeftFirst;
            lblQualityDump.Tag = FilterType.QualityDump;
            lblNotEffective.Tag = FilterType.NotEffective;
            this.BackColor = System.Drawing.Color.Transparent;

            lblAnalyze.BackColor = System.Drawing.Color.Transparent;

            lblFilterAll.BackColor = System.Drawing.Color.Transparent;
            lblFilterAll.ForeColor = System.Drawing.Color.Blue;
            lblFilterNotLeft.BackColor = System.Drawing.Color.Transparent;
            lblFilterNotLeft.ForeColor = System.Drawing.Color.Blue;
            lblNotLeftFirst.BackColor = System.Drawing.Color.Transparent;
            lblNotLeftFirst.ForeColor = System.Drawing.Color.Blue;
            lblQualityDump.BackColor = System.Drawing.Color.Transparent;
            lblQualityDump.ForeColor = System.Drawing.Color.Blue;
            lblNotEffective.BackColor = System.Drawing.Color.Transparent;
            lblNotEffective.ForeColor = System.Drawing.Color.Blue;

            // All five filter labels share one handler, which tells them apart by the sender's
            // Tag.
            lblFilterAll.MouseClick += new MouseEventHandler(this.Label_Click);
            lblFilterNotLeft.MouseClick += new MouseEventHandler(this.Label_Click);
            lblNotLeftFirst.MouseClick += new MouseEventHandler(this.Label_Click);
            lblQualityDump.MouseClick += new MouseEventHandler(this.Label_Click);
            lblNotEffective.MouseClick += new MouseEventHandler(this.Label_Click);

            allFilterLabels = new Label[] 
            { 
                lblFilterAll, 
                lblFilterNotLeft, 
                lblNotEffective,
                lblNotLeftFirst,
                lblQualityDump 
            };

            // Starting at All disables lblFilterAll and leaves the other four labels clickable.
            this.SetCurrentFilterType(FilterType.All);
        }

        /// <summary>
        /// Each filter except All compares an int-cast entry of the item's Properties, so it needs
        /// the named key present and holding an int.
        /// </summary>
        public override Expression<Func<AOIdeaItemBase, bool>> GetFilterExpression()
        {
            switch (currentFilterType)
            {
                case FilterType.All:
                    {
                        // 此处使用 .Where(x => true) 的扩展方法会让LINQ To SQL
                        //     抛出一个参数类型为 Int32 的 Contains 方法的异常
                        //     (在 System.Query.Internals.ExpressionMutator.VisitMethodCall 
                        //                     (MethodCallExpression methodCallExpression) 处)
                        // 因此这里使用下面的一个只有逻辑真表达式的Lambda表达式
                        var parameter = Expression.Parameter(typeof(AOIdeaItemBase), "x");
                        // The body is the constant true over parameter x, so All matches every
                        // item.
                        return Expression.Lambda<Func<AOIdeaItemBase, bool>>
                            (Expression.Constant(true, typeof(bool)), parameter);
                    }
                case FilterType.NotLeft:
                    return x => (int)x.Properties["provavgrank"] == 0;

                case FilterType.NotLeftFirst:
                    return x => (int)x.Properties["reason"] == (int)Reason.CurrentBidBelowFirstPage;

                case FilterType.QualityDump:
                    return x => (int)x.Properties["qdump"] == 1;

                case FilterType.NotEffective:
                    return x => (int)x.Properties["reason"] == (int)Reason.KeywordActivity;

                default:
                    break;
            }

            // This is reached only for a FilterType with no case above, and callers then receive
            // null.
            return null;
        }

        /// <summary>
        /// The counts are evaluated in memory over idea.DataItems. Each label is placed right of
        /// the previous one's current Width, with a gap of 25 after lblAnalyze and 20 after the
        /// others. For example, lblAnalyze at X=10 with width 60 puts lblFilterAll at 95, and a
        /// width of 80 for that label puts lblFilterNotLeft at 195.
        /// </summary>
        public override void SetAOIdea(AOIdeaBase idea)
        {
            lblAnalyze.Text = SR.AO_CoreWords_Analysis_Filter;


            lblFilterAll.Text = string.Format("{0}({1})", SR.AO_CoreWords_Filter_All,
                            idea.DataItems.Count);
            lblFilterAll.Location = new System.Drawing.Point(lblAnalyze.Location.X + lblAnalyze.Width + 25,
                            lblAnalyze.Location.Y);

            lblFilterNotLeft.Text = string.Format("{0}({1})",
                            SR.AO_CoreWords_Filter_NotLeft,
                            idea.DataItems.Count(x => (int)x.Properties["provavgrank"] == 0));
            // Every filter label takes lblAnalyze's Y, and the Text and Location assignments run
            // in sequence because each position reads the preceding label's Width.
            lblFilterNotLeft.Location = new System.Drawing.Point(lblFilterAll.Location.X + lblFilterAll.Width + 20,
                            lblAnalyze.Location.Y);

            lblNotLeftFirst.Text = string.Format("{0}({1})",
                            SR.AO_CoreWords_Filter_NotLeftFirst,
                            idea.DataItems.Count(x => (int)x.Properties["reason"] == (int)Reason.CurrentBidBelowFirstPage));
            lblNotLeftFirst.Location = new System.Drawing.Point(
                            lblFilterNotLeft.Location.X + 20 + lblFilterNotLeft.Width,
                            lblAnalyze.Location.Y);

            lblQualityDump.Text = string.Format("{0}({1})",
                            SR.AO_CoreWords_Filter_QualityDump,
                            idea.DataItems.Count(x => (int)x.Properties["qdump"] == 1));
            lblQualityDump.Location = new System.Drawing.Point(
                            lblNotLeftFirst.Location.X + 20 + lblNotLeftFirst.Width,
                            lblAnalyze.Location.Y);

            lblNotEffective.Text = string.Format("{0}({1})",
                            SR.AO_CoreWords_Filter_NotEffective,
                            idea.DataItems.Count(x => (int)x.Properties["reason"] == (int)Reason.KeywordActivity));
            lblNotEffective.Location = new System.Drawing.Point(
                            lblQualityDump.Location.X + 20 + lblQualityDump.Width,
                            lblAnalyze.Location.Y);

            // Processes pending window messages so the new texts and positions are painted before
            // this returns.
            Application.DoEvents();
        }

        /// <summary>
        /// The current label is disabled and shows the default cursor so it cannot be picked again,
        /// while every other filter label is enabled with a hand cursor.
        /// </summary>
        private void SetCurrentFilterType(FilterType filterType)
        {
            currentFilterType = filterType;

            foreach (Label label in allFilterLabels)
            {
                FilterType labelFilterType = (FilterType)label.Tag;

                bool isCurrent = (labelFilterType == filterType);

                label.Cursor = isCurrent ? System.Windows.Forms.Cursors.Default : System.Windows.Forms.Cursors.Hand;
                label.Enabled = !isCurrent;
            }
        }

        private void Label_Click(object sender, MouseEventArgs e)
        {
            // Only the left button changes the filter; other buttons are ignored.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Label label = sender as Label;

                SetCurrentFilterType((FilterType)label.Tag);

                // The callback is invoked only when set, and after currentFilterType is updated,
                // so a GetFilterExpression call made from it already sees the new filter.
                if (this.refreshOnFilter != null)
                {
                    this.refreshOnFilter();
                }
            }
        }

        /// <summary>
        /// Overrides the base with no action, so the selected filter and the label texts are kept.
        /// </summary>
        public override void ResetControls()
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit dispose (disposing true).
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreWordsFilterCtrl));
            this.lblAnalyze = new System.Windows.Forms.Label();
            this.lblFilterAll = new System.Windows.Forms.Label();
            this.lblFilterNotLeft = new System.Windows.Forms.Label();
            this.lblNotLeftFirst = new System.Windows.Forms.Label();
            this.lblQualityDump = new System.Windows.Forms.Label();
            this.lblNotEffective = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAnalyze
            // 
            resources.ApplyResources(this.lblAnalyze, "lblAnalyze");
            this.lblAnalyze.Name = "lblAnalyze";
            // 
            // lblFilterAll
            // 
            resources.ApplyResources(this.lblFilterAll, "lblFilterAll");
            this.lblFilterAll.Name = "lblFilterAll";
            // 
            // lblFilterNotLeft
            // 
            resources.ApplyResources(this.lblFilterNotLeft, "lblFilterNotLeft");
            this.lblFilterNotLeft.Name = "lblFilterNotLeft";
            // 
            // lblNotLeftFirst
            // 
            resources.ApplyResources(this.lblNotLeftFirst, "lblNotLeftFirst");
            this.lblNotLeftFirst.Name = "lblNotLeftFirst";
            // 
            // lblQualityDump
            // 
            resources.ApplyResources(this.lblQualityDump, "lblQualityDump");
            this.lblQualityDump.Name = "lblQualityDump";
            // 
            // lblNotEffective
            // 
            resources.ApplyResources(this.lblNotEffective, "lblNotEffective");
            this.lblNotEffective.Name = "lblNotEffective";
            // 
            // CoreWordsFilterCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblNotEffective);
            this.Controls.Add(this.lblQualityDump);
            this.Controls.Add(this.lblNotLeftFirst);
            this.Controls.Add(this.lblFilterNotLeft);
            this.Controls.Add(this.lblFilterAll);
            this.Controls.Add(this.lblAnalyze);
            this.Name = "CoreWordsFilterCtrl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
