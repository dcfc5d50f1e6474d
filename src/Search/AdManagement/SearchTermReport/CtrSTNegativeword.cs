/*
 * Collects negative keywords, one per line, in a text box, either typed or pushed in through
 * AddNegativewords, and lets the user export them or apply them to a campaign or ad group. The
 * target is picked in a CtrSTSetNagativeword panel laid over the bottom of the control. Each text
 * change recounts the valid lines through STReportUtil, which gets the shared
 * STController.Controller.NegativeWords list by ref. The checks read that list as the entered
 * words. Applying runs four checks in order: the overall limit, a format check on the raw text, a
 * per-target count check that blocks, and a conflict check against the other kind of negative word
 * that the user may override. Only then is the host delegate called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.TraceManage;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    using F = System.Windows.Forms;
    using D = System.Drawing;
    using NewObjectType = GarveRel.PhoenixManagementObjects.Design.KR.NewObjectType;
    /// <summary>
    /// 否定词添加
    /// </summary>
    public partial class CtrSTNegativeword : UserControl
    {
        /// <summary>
        /// 名称列表过长时附加的尾缀文案
        /// </summary>
        private const string MORE = "...";
        /// <summary>
        /// Maximum number of valid entered lines, also used as the per-target ceiling in
        /// VerifyWordsCount; every comparison is a strict greater-than, so exactly 200 is still
        /// accepted.
        /// </summary>
        private int wordLimit = 200;
        private D.Color textBackColor = D.Color.FromArgb(255, 255, 255);
        private D.Color paneOperatorBackColor = D.Color.FromArgb(247, 247, 247);
        private D.Color lblTitleTextColor = D.Color.FromArgb(49, 49, 88);

        /// <summary>
        /// Called by SetNegativewords only after all checks pass, or after the user answers Yes to
        /// the conflict prompt. It receives the chosen campaign, ad group, exactness flag and the
        /// level picked in the set panel.
        /// </summary>
        public Action<SEMObjectBase, SEMObjectBase, bool, NewObjectType> DelegateSetNegativewords;
        /// <summary>
        /// Reached only through linkExport, which is enabled only while at least one valid line is
        /// entered.
        /// </summary>
        public Action DelegateExportNegativewords;
        /// <summary>
        /// Raised at the end of every text change, after wordNum, both links and the title have
        /// been updated.
        /// </summary>
        public Action OnNegativewordTextChanged;
        private SEMObjectBase account;
        private SEMObjectBase sourceParent;
        /// <summary>
        /// Created on the first linkSet click and then reused; removing it from Controls keeps the
        /// instance, so its selections and subscriptions carry over to the next opening.
        /// </summary>
        private CtrSTSetNagativeword ctrSTSetNegativeword;
        /// <summary>
        /// Valid line count from the last text change; it starts at 0, so the first title shows
        /// zero of the limit.
        /// </summary>
        private int wordNum;

        public CtrSTNegativeword(SEMObjectBase account, SEMObjectBase sourceParent)
        {
            InitializeComponent();
            // The separator painting is attached here, not in InitializeComponent, so it must come
            // after that call, which creates paneOperator.
            this.paneOperator.Paint += new System.Windows.Forms.PaintEventHandler(this.paneOperator_Paint);
            this.InitControl();
            // The account is used later, to expand the "all campaigns" pseudo-object into its
            // children; both objects are also passed to the set panel when it is first created.
            this.account = account;
            this.sourceParent = sourceParent;
        }

        private void paneOperator_Paint(object sender, EventArgs e)
        {
            D.Pen pen = new D.Pen(D.Color.Gray, 1);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            D.Graphics g = this.paneOperator.CreateGraphics();
            // The dotted line sits 20 pixels to the right of linkSet's width; with linkSet 60
            // pixels wide it runs at x = 80 from y 7 to y 23, between the two links.
            g.DrawLine(pen, 20 + this.linkSet.Width, 7, 20 + this.linkSet.Width, 23);
            g.Dispose();
        }
        #region 界面初始化
        private void InitControl()
        {
            this.lblTitle.ForeColor = lblTitleTextColor;
            this.lblTitle.Text = SR.ST_NegativeKeywords_Selected(this.wordNum, this.wordLimit);
            this.textKeyword.BackColor = textBackColor;
            this.paneOperator.BackColor = paneOperatorBackColor;
            // Both links stay disabled until a text change finds at least one valid line.
            this.linkSet.Enabled = false;
            this.linkExport.Enabled = false;
        }
        #endregion
        #region 暴露接口
        /// <summary>
        /// 预筛选，取来自主控的否定词数据添加到输入区供用户二次筛选
        /// </summary>
        public void AddNegativewords(List<string> keywords)
        {
            // Null or empty input returns at once and leaves the text box unchanged.
            if (keywords == null || keywords.Count <= 0) return;
            try
            {
                StringBuilder sb = new StringBuilder();
                foreach (string kw in keywords)
                {
                    sb.Append(kw).Append(Environment.NewLine);
                }
                // If the last line holds text, a line break goes in first so the first new word
                // does not join it. For example, text "a" plus ["b","c"] gives "a", "b" and "c" on
                // separate lines with a trailing break. Text that already ends in a break has an
                // empty last line and gets no extra break.
                if (this.textKeyword.Lines.Length > 0 && 
                    !string.IsNullOrEmpty(this.textKeyword.Lines[this.textKeyword.Lines.Length - 1])) this.textKeyword.AppendText(Environment.NewLine);
                this.textKeyword.AppendText(sb.ToString());
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller gets no sign that the
                // append failed.
                LogUtil.Fatal(ex.ToString());
            }
        }
        /// <summary>
        /// 设置否定词到广告系列或广告组
        /// </summary>
        /// <param name="campaign">广告系列，可以为null</param>
        /// <param name="adgroup">广告组，可以为null，但是campaign和adgroup不能同时为null</param>
        /// <param name="isExactNegative">是否精准否定词</param>
        private void SetNegativewords(SEMObjectBase campaign, SEMObjectBase adgroup, bool isExactNegative)
        {
            // Repeats the limit that turns the title red; only the message text differs between
            // ordinary and exact negative words.
            if (this.wordNum > wordLimit)
            {
                if (!isExactNegative)
                    SageMessageBox.Show(this, SR.ST_AddNegativeKeywords_Limit, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    SageMessageBox.Show(this, SR.ST_AddExactNegativeKeywords_Limit, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Checks the format of the whole trimmed text before any target object is examined.
            string errMsg = PhoenixObjectUtils.TryGetPhoenixNegativeKeywordError(this.textKeyword.Text.Trim(), isExactNegative);
            if (!string.IsNullOrEmpty(errMsg))
            {
                SageMessageBox.Show(this, errMsg, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The set panel is non-null here, because this method runs only through that panel's
            // delegate, which is subscribed in linkSet_LinkClicked.
            NewObjectType newObjType = ctrSTSetNegativeword.GetNewObjectType();
            errMsg = "";
            // A count overflow blocks the action with an OK-only message; on success errMsg comes
            // back empty.
            bool valdi = VerifyWordsCount(campaign, adgroup, isExactNegative, ref errMsg, newObjType);
            if (!valdi)
            {
                SageMessageBox.Show(this, errMsg, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            bool dialogResult = false;
            // A conflict with the other kind of negative word only warns: answering Yes goes on to
            // apply the words anyway.
            valdi = VerifyDuplicateWords(campaign, adgroup, isExactNegative, ref errMsg, newObjType);

            if (!valdi)
            {
                dialogResult = SageMessageBox.Show(errMsg, SR.MessageBox_Caption_Information, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes;
                if (!dialogResult) return;
            }
            if (DelegateSetNegativewords != null) DelegateSetNegativewords(campaign, adgroup, isExactNegative, newObjType);
            // After the host delegate runs, the panel is closed and the text is cleared, so the
            // next batch starts empty.
            this.RemoveCtrSTSetNegativeword();
            textKeyword.Clear();
        }

        /// <summary>
        /// 获得给定名称序列的文本描述，以","分隔；如果长度大于maxCount(超过最大长度maxCount的部分不计入)，在结果尾部附加"...".
        /// </summary>
        /// <param name="names">名称序列(不进行多语言翻译)</param>
        /// <param name="maxCount">最多显示的名称够成的文本</param>
        private string GetNamesText(IEnumerable<string> names, int maxCount)
        {
            // The sequence is enumerated twice, once by Count and once by Take. For example, 12
            // names with maxCount 10 give the first 10 joined by ", " plus "...", while 3 names
            // give all three with no suffix.
            int count = names.Count();
            int length = Math.Min(count, maxCount);
            return string.Join(", ", names.Take(length).ToArray()) + (count > maxCount ? MORE : string.Empty);
        }
        /// <summary>
        /// 验证插入否定词操作是否会导致某一对象的有效否定词的数量超过上限200
        /// </summary>
        /// <param name="campaign">需要插入否定词的计划</param>
        /// <param name="adgroup">需要插入否定词的单元</param>
        /// <param name="isExactNegative">是否精准否定词</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="newObjType">否定词设置到的对象类型</param>
        public bool VerifyWordsCount(SEMObjectBase campaign, SEMObjectBase adgroup, bool isExactNegative, ref string errMsg, NewObjectType newObjType)
        {
            List<SEMObjectBase> dupObjs = new List<SEMObjectBase>();
            List<SEMObjectBase> campaigns = new List<SEMObjectBase>();
            List<SEMObjectBase> adgroups = new List<SEMObjectBase>();
            bool isSelectedall = false;
            // campaign must be non-null because its Name is read. A name equal to
            // ST_PARENT_ALL_CAMPAIGN marks the "all campaigns" pseudo-object, which expands to
            // every child of the account and makes the error text list the offending names.
            if (campaign.Name == SR.ST_PARENT_ALL_CAMPAIGN)
            {
                campaigns.AddRange(this.account.Children);
                isSelectedall = true;
            }
            else
            {
                campaigns.Add(campaign);
            }
            // With NewObjectType.Always each resolved campaign is checked, and the error text
            // calls the objects campaigns; otherwise ad groups are checked.
            if (newObjType == NewObjectType.Always)
            {
                foreach (SEMObjectBase camp in campaigns)
                {
                    // adgroup is passed through unchanged. GetNegativeWords reads the campaign's
                    // own words only when adgroup is null or the set-to-campaign pseudo-object;
                    // otherwise it reads the ad group's words.
                    string[] negativeWords = GetNegativeWords(camp, adgroup, isExactNegative);
                    if (GetValidNegativeWords(negativeWords, camp.ID) > wordLimit)
                    {
                        dupObjs.Add(camp);
                    }
                }
            }
            else
            {
                // In this branch adgroup must be non-null. ST_PARENT_ALL_ADGROUP expands to the
                // children of every resolved campaign, and isSelectedall is set inside the loop,
                // so it stays false when there are no campaigns.
                if (adgroup.Name == SR.ST_PARENT_ALL_ADGROUP)
                {
                    foreach (SEMObjectBase camp in campaigns)
                    {
                        isSelectedall = true;
                        adgroups.AddRange(camp.Children);
                    }
                }
                else
                {
                    adgroups.Add(adgroup);
                }

                foreach (SEMObjectBase group in adgroups)
                {
                    // Each ad group is read through the original campaign argument, which
                    // GetNegativeWords only needs to be non-null.
                    string[] negativeWords = GetNegativeWords(campaign, group, isExactNegative);
                    if (GetValidNegativeWords(negativeWords, group.ID) > wordLimit)
                    {
                        dupObjs.Add(group);
                    }
                }
            }
            if (dupObjs.Count() == 0)
            {
                errMsg = "";
                return true;
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                if (!isExactNegative)
                {
                    sb.Append(SR.Campaign_Editor_ExcludeWords_CountError(wordLimit , Environment.NewLine));
                }
                else
                {
                    sb.Append(SR.Campaign_Editor_ExactNegaitveWords_CountError(wordLimit, Environment.NewLine));
                }
                // Offending names are listed only when a pseudo-object was expanded; for a single
                // target the header alone identifies it.
                if (isSelectedall)
                {
                    string objTtypeName = "";
                    if (newObjType == NewObjectType.Always)
                    {
                        objTtypeName = SEMObjectUtils.GetObjectTypeText(SEMObjectType.Campaign);
                    }
                    else
                    {
                        objTtypeName = SEMObjectUtils.GetObjectTypeText(SEMObjectType.AdGroup);
                    }
                    sb.AppendLine(SR.Negative_Words_Message_SEMObjectName(objTtypeName));
                    List<string> names = new List<string>();
                    foreach (var obj in dupObjs)
                    {
                        names.Add(obj.Name);
                    }
                    // At most 10 names are shown, followed by "..." if there are more.
                    sb.AppendLine(GetNamesText(names, 10));
                }

                errMsg = sb.ToString();
                return false;
            }
        }
        /// <summary>
        /// 验证插入的否定词是否与目标对象已有的另一类否定词（精准否定词或否定词）冲突
        /// </summary>
        /// <param name="campaign">待插入否定词的计划</param>
        /// <param name="adgroup">待插入否定词的单元</param>
        /// <param name="isExactNegative">是否是精准否定词</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="newObjType">否定词设置到的对象类型</param>
        public bool VerifyDuplicateWords(SEMObjectBase campaign, SEMObjectBase adgroup, bool isExactNegative, ref string errMsg, NewObjectType newObjType)
        {
            // Maps each target to the entered words that already exist on it as the other kind of
            // negative word.
            Dictionary<SEMObjectBase, HashSet<string>> dupNegativewordMap = new Dictionary<SEMObjectBase, HashSet<string>>();
            bool isSelectdall = false;
            List<SEMObjectBase> campaigns = new List<SEMObjectBase>();
            List<SEMObjectBase> adgroups = new List<SEMObjectBase>();
            if (campaign.Name == SR.ST_PARENT_ALL_CAMPAIGN)
            {
                campaigns.AddRange(this.account.Children);
                isSelectdall = true;
            }
            else
            {
                campaigns.Add(campaign);
            }
            if (newObjType == NewObjectType.Always)
            {
                foreach (SEMObjectBase camp in campaigns)
                {
                    // Reads the opposite kind of word: for ordinary negative words it reads the
                    // target's exact ones, and for exact ones the ordinary ones.
                    string[] negativeWords = GetNegativeWords(camp, adgroup, !isExactNegative);
                    if (negativeWords != null && negativeWords.Length > 0)
                    {
                        // This also records DedupWords for the target's ID, for every target whose
                        // opposite list is non-empty, even when no conflict is found.
                        HashSet<string> exists = GetDupNegativeWords(negativeWords, camp.ID);
                        if (exists.Count() > 0)
                        {
                            if (!dupNegativewordMap.ContainsKey(camp)) dupNegativewordMap.Add(camp, exists);
                        }
                    }
                }
            }
            else
            {
                if (adgroup.Name == SR.ST_PARENT_ALL_ADGROUP)
                {
                    foreach (SEMObjectBase camp in campaigns)
                    {
                        isSelectdall = true;
                        adgroups.AddRange(camp.Children);
                    }
                }
                else
                {
                    adgroups.Add(adgroup);
                }

                foreach (SEMObjectBase group in adgroups)
                {
                    string[] negativeWords = GetNegativeWords(campaign, group, !isExactNegative);
                    if (negativeWords != null && negativeWords.Length > 0)
                    {
                        HashSet<string> exists = GetDupNegativeWords(negativeWords, group.ID);
                        if (exists.Count() > 0)
                        {
                            if (!dupNegativewordMap.ContainsKey(group)) dupNegativewordMap.Add(group, exists);
                        }
                    }
                }
            }

            // errMsg is left unchanged when there is no conflict.
            if (dupNegativewordMap.Count() == 0) return true;

            StringBuilder sbErr = new StringBuilder();
            //设定成广告系列否定时，广告系列会覆盖广告组。否则，广告组会覆盖广告系列
            if (!isExactNegative)
            {
                if (newObjType == NewObjectType.Always)
                {
                    sbErr.AppendLine(SR.Negative_Words_Message_Cover_Campaign_Negative);
                }
                else
                {
                    sbErr.AppendLine(SR.Negative_Words_Message_Cover_AdGroup_Negative);
                }

                sbErr.AppendLine(SR.Negative_Words_Message_NegativeWord);
            }
            else
            {
                if (newObjType == NewObjectType.Always)
                {
                    sbErr.AppendLine(SR.Negative_Words_Message_Cover_Campaign_Exact);
                }
                else
                {
                    sbErr.AppendLine(SR.Negative_Words_Message_Cover_AdGroup_Exact);
                }

                sbErr.AppendLine(SR.Negative_Words_Message_ExactNegativeWord);
            }

            int tipMsgLimit = 10;       //最多显示的否定词冲突提示信息个数
            int countNegativeWords = STController.Controller.NegativeWords.Count();
            int dupCount = 0;
            // Walks the entered words in input order, so conflicts are listed as typed. A word on
            // several targets gets one line, with up to 5 target names when "all" was selected.
            // After 10 conflicting words, the 11th adds "..." and stops, so 12 conflicts give 10
            // lines and "...".
            for (int i = 0; i < countNegativeWords; i++)
            {
                List<string> actions = new List<string>();
                foreach (var item in dupNegativewordMap)
                {
                    if (item.Value.Contains(STController.Controller.NegativeWords[i]))
                        actions.Add(item.Key.Name);
                }
                if (actions.Count() > 0)
                {
                    if (dupCount < tipMsgLimit)
                    {
                        sbErr.Append(STController.Controller.NegativeWords[i]);
                        if (isSelectdall) sbErr.AppendLine("(" + GetNamesText(actions, 5) + ")");
                        else sbErr.AppendLine();
                        dupCount++;
                    }
                    else
                    {
                        sbErr.AppendLine(MORE);
                        break;
                    }
                }
            }
            errMsg = sbErr.ToString();
            return false;
        }
        /// <summary>
        /// 获取某广告系列或广告组的否定词
        /// </summary>
        /// <param name="campaign">广告系列</param>
        /// <param name="adGroup">广告组</param>
        /// <param name="isExactNegative">是否精准否定词</param>
        private string[] GetNegativeWords(SEMObjectBase campaign, SEMObjectBase adGroup, bool isExactNegative)
        {
            string[] negativeWords = null;
            // Returns null when campaign is null. The casts throw InvalidCastException if the
            // objects are not PhoenixCampaign or PhoenixAdGroup.
            if (campaign != null)
            {
                if (adGroup == null ||
                    (adGroup != null && adGroup.Name == SR.ST_PARENT_SET_TO_CAMPAIGN))
                {
                    //设置到广告系列，有可能广告组数据未加载
                    if (!isExactNegative)
                    {
                        negativeWords = ((PhoenixCampaign)campaign).ExcludeWord;
                    }
                    else
                    {
                        negativeWords = ((PhoenixCampaign)campaign).ExactNegativeWord;
                    }
                }
                else
                {
                    if (!isExactNegative)
                    {
                        negativeWords = ((PhoenixAdGroup)adGroup).ExcludeWord;
                    }
                    else
                    {
                        negativeWords = ((PhoenixAdGroup)adGroup).ExactNegativeWord;
                    }
                }
            }
            return negativeWords;
        }

        private int GetValidNegativeWords(string[] negativeWords, long keyID)
        {
            // The target's existing words are lowercased before the call, and null stays null. The
            // returned count is what VerifyWordsCount compares with wordLimit. The controller's
            // ValidNegativeWords and SavedNegativeWordsNum are passed by ref for this keyID.
            return STReportUtil.GetValidNegativeWords(
                negativeWords == null ? null : negativeWords.Select(x => x.ToLower()).ToList(),
                STController.Controller.NegativeWords, ref STController.Controller.ValidNegativeWords, keyID, ref STController.Controller.SavedNegativeWordsNum);
        }

        private HashSet<string> GetDupNegativeWords(string[] exactNegativeWords, long keyID)
        {
            // Compares case-sensitively and collapses duplicates. For example, existing words
            // ["a","b","c"] with entered ["b","d"] return {"b"} and store ["a","c"] under keyID.
            HashSet<string> dedupWords = new HashSet<string>(exactNegativeWords);
            HashSet<string> exists = new HashSet<string>(STController.Controller.NegativeWords);
            exists.IntersectWith(dedupWords);
            dedupWords.ExceptWith(exists);

            // Replaces any earlier entry, so the last call for an ID wins.
            if (STController.Controller.DedupWords.ContainsKey(keyID))
            {
                STController.Controller.DedupWords[keyID] = dedupWords.ToList();
            }
            else
            {
                STController.Controller.DedupWords.Add(keyID, dedupWords.ToList());
            }

            return exists;
        }
        #endregion
        #region 事件
        private void CancelSetNegativewords(object sender, EventArgs e)
        {
            this.RemoveCtrSTSetNegativeword();
        }

        private void AddCtrSTSetNegativeword()
        {
            // Anchors the panel to the bottom edge: with a control height of 400 and a panel
            // height of 150 it is placed at y = 250, and BringToFront lays it over the existing
            // panes.
            ctrSTSetNegativeword.Location = new D.Point(0, this.Height - ctrSTSetNegativeword.Height);
            this.Controls.Add(ctrSTSetNegativeword);
            ctrSTSetNegativeword.BringToFront();
        }

        private void RemoveCtrSTSetNegativeword()
        {
            // Only detaches the panel; the instance is kept for reuse.
            if (this.Controls.Contains(ctrSTSetNegativeword))
            {
                this.Controls.Remove(ctrSTSetNegativeword);
            }
        }

        private void linkSet_LinkClicked(object sender, F.LinkLabelLinkClickedEventArgs e)
        {
            // The handlers and the click trace are added only once, when the panel is first
            // created; later clicks reuse it.
            if (ctrSTSetNegativeword == null)
            {
                ctrSTSetNegativeword = new CtrSTSetNagativeword(this.account, this.sourceParent);
                ctrSTSetNegativeword.CancelSetNegativewords += this.CancelSetNegativewords;
                ctrSTSetNegativeword.DelegateSetNegativewords += this.SetNegativewords;
                TraceUtils.GetInstance().TraceClickActionMain(TraceAction.SearchTermReport_Negative_Words_SetNegativeword);
            }

            bool isRecmPlans = false;
            long parentIdPlans = 0;
            bool isRecmUnits = false;
            long parentIdUnits = 0;
            // Checks the entered words against the recommended plans and units; a recommended
            // parent is preselected in the panel before it is shown.
            STController.Controller.GetRecmParent(out isRecmPlans, out parentIdPlans, STController.Controller.NegativeWords,STController.Controller.recmPlans);
            STController.Controller.GetRecmParent(out isRecmUnits, out parentIdUnits, STController.Controller.NegativeWords, STController.Controller.recmUnits);
            if (isRecmPlans)
            {
                this.ctrSTSetNegativeword.SetRecmPlanSelected(parentIdPlans);
            }
            if (isRecmUnits)
            {
                this.ctrSTSetNegativeword.SetRecmUnitSelected(parentIdUnits);
            }
            AddCtrSTSetNegativeword();
        }

        private void linkExport_LinkClicked(object sender, F.LinkLabelLinkClickedEventArgs e)
        {
            if (this.DelegateExportNegativewords != null)
            {
                // The click is traced only when a handler is assigned.
                TraceUtils.GetInstance().TraceClickActionMain(TraceAction.SearchTermReport_Negative_Words_Export);
                DelegateExportNegativewords();
            }
        }
        private void textKeyword_TextChanged(object sender, EventArgs e)
        {
            // Recounts the valid lines; the shared NegativeWords list is passed by ref, so the
            // checks read what this count was based on.
            wordNum = STReportUtil.GetValidInputLine(this.textKeyword.Lines, ref STController.Controller.NegativeWords);
            linkExport.Enabled = wordNum > 0;
            linkSet.Enabled = wordNum > 0;
            lblTitle.Text = SR.ST_NegativeKeywords_Selected(this.wordNum, this.wordLimit);
            // Turns the title red at 201 or more lines, the same condition under which
            // SetNegativewords refuses.
            if (wordNum > wordLimit) lblTitle.ForeColor = D.Color.Red;
            else lblTitle.ForeColor = lblTitleTextColor;
            if (OnNegativewordTextChanged != null) OnNegativewordTextChanged();
        }
        #endregion
    }
}
