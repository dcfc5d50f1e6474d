/*
 * Shows a one-row picker for keyword-suggestion groups: four group labels, plus a "search
 * keywords" label that swaps with a text box, Search and Cancel/Clear buttons, and an edit
 * picture. Activate calls ResetControlShowing, which reads the current ideas, relabels and lays
 * out the row, and picks a group type. SetAddwordsType is the one place that switches the type. It
 * toggles which search widgets are visible, rebuilds currentIdea, raises SelectedIdeaChanged with
 * the suggestion for that type, and marks the idea as viewed. The ignoreEvent flag stops the
 * reentrant call that SetIdeaVisited triggers through ResetControlShowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Shared;
using GarveRel.Shared.TraceManage;
using System.Data;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public class AddWordsGroupCtrl : UserControl
    {
        private Label lblHotSearch;
        private Label lblPatential;
        private Label lblTrade;
        private Label lblQuality;
        private Label lblSearch;

        private TextBox txtInput;
        private EditorButton btnSearch;
        private EditorButton btnCancel;
        private PictureBox picEdit;

        /// <summary>
        /// Selected group; Unknown means ResetControlShowing must choose one by priority. Its enum
        /// value doubles as an idea ID: the code casts IDs to AddWordsType and uses GetHashCode of
        /// the value as an ID.
        /// </summary>
        private AddWordsType currentAddwordsType;

        /// <summary>
        /// 推荐的种子项改变事件
        /// </summary>
        public event EventHandler<IdeaChangeEventArgs> SelectedIdeaChanged;

        /// <summary>
        /// 管理搜索关键词数据信息
        /// </summary>
        private SearchWordModel searchWordManager;
        
        /// <summary>
        /// 界面上当前的种子项
        /// </summary>
        private AOIdeaBase currentIdea;

        /// <summary>
        /// 忽略消息；
        /// </summary>
        private bool ignoreEvent = false;

        private IContainer components = null;

        public AddWordsGroupCtrl()
        {
            InitializeComponent();
            InitControl();
            // Reset replaces this model, so any earlier search result is dropped when the refresh
            // manager clears search words.
            searchWordManager = new SearchWordModel();
            // The delegate may be invoked from outside the UI thread, which is why Reset marshals
            // through Invoke.
            AORefreshManager.Instance.ClearSearchWords = () => { Reset(); };
        }

        /// <summary>
        /// 窗体被激活
        /// </summary>
        public void Activate()
        {
            ResetControlShowing();
        }

        private void Reset()
        {
            Action actionReset = () =>
            {
                // Going back to Unknown makes the next Activate pick a group again by data
                // priority rather than keep the old one.
                currentAddwordsType = AddWordsType.Unknown;
                searchWordManager = new SearchWordModel();
                lblSearch.Visible = true;
                btnSearch.Visible = false;
                btnCancel.Visible = false;
                picEdit.Visible = false;
                txtInput.Visible = false;

                txtInput.Text = "";
                lblSearch.Text = SR.AO_AddWords_SearchKeywords;

                // lblSearch is left out because it is reset separately above to visible with the
                // default caption.
                Label[] labels = new Label[] { lblHotSearch, lblPatential, lblQuality, lblTrade };
                foreach (Label label in labels)
                {
                    label.Enabled = true;
                    label.Cursor = System.Windows.Forms.Cursors.Hand;
                }

            };

            // Marshals the UI changes onto the control's thread when called from another thread.
            if (this.InvokeRequired)
                this.Invoke(actionReset);
            else
                actionReset();
        }

        #region 属性
        /// <summary>
        /// 当前存放在界面上的种子项；
        /// 若当前种子项为null，则自动生成一个种子项对象
        /// </summary>
        public AOIdeaBase CurrentIdea
        {
            get
            {
                if (currentIdea == null)
                {
                    // The generated idea is cached, so later reads return the same object until
                    // SetAddwordsType or GetSuggestion replaces it.
                    currentIdea = GetDefaultIdea();
                }

                return currentIdea;
            }
        }
        #endregion

        #region 控件初始化，控件事件处理
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControl()
        {
            lblHotSearch = CreateLabel(AddWordsType.HotSearch, "lblHotSearch");
            lblPatential = CreateLabel(AddWordsType.Patential, "lblPatential");
            lblQuality = CreateLabel(AddWordsType.Quality, "lblQuality");
            lblTrade = CreateLabel(AddWordsType.Trade, "lblTrade");

            // Every label gets a non-Unknown type here. That matters because SetAddwordsType and
            // Lable_Click cast each label's Tag to AddWordsType.
            lblSearch = CreateLabel(AddWordsType.Search, "lblSearch");
            lblSearch.AutoSize = true;
            lblSearch.Text = SR.AO_AddWords_SearchKeywords;

            txtInput = new TextBox();
            txtInput.Name = "txtInput";
            txtInput.Size = new Size(100, 20);
            txtInput.Visible = false;
            // Caps a search term at 63 characters.
            txtInput.MaxLength = 63;

            btnSearch = new EditorButton();
            btnSearch.Name = "btnSearch";
            btnSearch.Text = SR.AO_AddWords_Search;
            btnSearch.Visible = false;
            btnSearch.Size = new Size(55, 24);
            btnSearch.TextAlign = ContentAlignment.MiddleCenter;
            btnSearch.Font = new Font("Tahoma", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnSearch.UseVisualStyleBackColor = true;
            // Stays disabled until inputTextChanged sees non-blank text.
            btnSearch.Enabled = false;

            btnCancel = new EditorButton();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = SR.AO_AddWords_Search_Cancel;
            btnCancel.Visible = false;
            btnCancel.Size = new Size(55, 24);
            btnCancel.TextAlign = ContentAlignment.MiddleCenter;
            btnCancel.Font = new Font("Tahoma", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnCancel.UseVisualStyleBackColor = true;

            picEdit = new PictureBox();
            picEdit.Name = "picEdit";
            picEdit.Size = new Size(15, 15);
            picEdit.Visible = false;
            // The edit picture swaps between this image and the hover image in the MouseHover and
            // MouseLeave handlers.
            picEdit.Image = GetDefaultEditImage();

            this.Controls.Add(lblHotSearch);
            this.Controls.Add(lblPatential);
            this.Controls.Add(lblTrade);
            this.Controls.Add(lblQuality);
            this.Controls.Add(lblSearch);
            this.Controls.Add(txtInput);
            this.Controls.Add(btnSearch);
            this.Controls.Add(btnCancel);
            this.Controls.Add(picEdit);

            InitEventHandler();
        }

        /// <summary>
        /// 初始化控件事件
        /// </summary>
        private void InitEventHandler()
        {
            lblHotSearch.Click += new EventHandler(Lable_Click);
            lblPatential.Click += new EventHandler(Lable_Click);
            lblQuality.Click += new EventHandler(Lable_Click);
            lblTrade.Click += new EventHandler(Lable_Click);

            lblSearch.Click += new EventHandler(Lable_Click);

            txtInput.TextChanged += new EventHandler(inputTextChanged);
            txtInput.KeyDown += new KeyEventHandler(inputText_KeyDown);
            btnSearch.Click += new EventHandler(SearchButton_Click);
            btnCancel.Click += new EventHandler(CancleButton_Click);
            picEdit.Click += new EventHandler(picEdit_Click);
            picEdit.MouseHover += new EventHandler(picEdit_MouseHover);
            picEdit.MouseLeave += new EventHandler(picEdit_MouseLeave);
        }
        #endregion

        #region 私有函数
        /// <summary>
        /// 重新显示界面上的控件
        /// </summary>
        private void ResetControlShowing()
        {
            // Counts and "new" flags come from the ideas under the current filter. The hot,
            // potential, quality and trade labels read the ideas with IDs 501, 502, 503 and 504.
            // If an ID is absent, its count stays 0 and its flag false.
            AOIdeaManager ideaManager = AOIdeaEngine.Instance.CurrentAOIdeaManager;
            List<AOIdeaBase> allIdeas = ideaManager.GetAllIdeas(AOSourceObject.Instance.CurrentAOFilter);
            int hotCount = 0; bool hotNew = false;
            int ptCount = 0; bool ptNew = false;
            int tradeCount = 0; bool tradeNew = false;
            int qualityCount = 0; bool qualityNew = false;
            if (allIdeas != null)
            {
                foreach (AOIdeaBase a in allIdeas)
                {
                    if (a.ID == 501)
                    {
                        hotCount = a.DataItems.Count;
                        hotNew = a.IsNew;
                    }
                    if (a.ID == 502)
                    {
                        ptCount = a.DataItems.Count;
                        ptNew = a.IsNew;
                    }
                    if (a.ID == 503)
                    {
                        qualityCount = a.DataItems.Count;
                        qualityNew = a.IsNew;
                    }
                    if (a.ID == 504)
                    {
                        tradeCount = a.DataItems.Count;
                        tradeNew = a.IsNew;
                    }
                }
            }

            lblHotSearch.Text = GetString(SR.AO_AddWords_HotSearch, hotNew);
            lblPatential.Text = GetString(SR.AO_AddWords_Patential, ptNew);
            lblQuality.Text = GetString(SR.AO_AddWords_Quality, qualityNew);
            lblTrade.Text = GetString(SR.AO_AddWords_Trade, tradeNew);

            // The label is re-read from resources only while it shows one of the two default
            // captions. Once a search has run it holds the user's term, which must survive.
            if (lblSearch.Text.Equals("搜索关键词") || lblSearch.Text.Equals("Search Words"))
            {
                lblSearch.Text = SR.AO_AddWords_SearchKeywords;
            }

            btnSearch.Text = SR.AO_AddWords_Search;

            // Keeps the button's current mode across a language change. A Cancel caption in either
            // language becomes localized Cancel, and anything else becomes localized Clear.
            if (btnCancel.Text.Equals("取消") || btnCancel.Text.Equals("Cancel"))
            {
                btnCancel.Text = SR.AO_AddWords_Search_Cancel;
            }
            else
            {
                btnCancel.Text = SR.AO_AddWords_Search_Clear;
            }

            // Lays out left to right, each control placed after its predecessor's right edge. For
            // example, lblHotSearch at X=20 with width 80 puts lblPatential at 20+80+25=125.
            int y = 10;
            int x = 25;
            lblHotSearch.Location = new Point(20, y);

            lblPatential.Location = GetLocation(lblHotSearch, x, y);
            lblTrade.Location = GetLocation(lblPatential, x, y);
            lblQuality.Location = GetLocation(lblTrade, x, y);
            lblSearch.Location = GetLocation(lblQuality, x, y);
            // The text box sits at the same X as lblSearch because only one of the two is shown at
            // a time.
            txtInput.Location = GetLocation(lblQuality, x, y - 5);
            btnSearch.Location = GetLocation(txtInput, 6, y - 7);
            btnCancel.Location = GetLocation(btnSearch, 5, y - 7);
            picEdit.Location = GetLocation(lblSearch, 5, y - 3);

            // An incoming idea with NoAutoRelation selects its own group. It is then cleared so it
            // applies only once.
            if (AOSourceObject.Instance.CurrentAOIdea != null && AOSourceObject.Instance.CurrentAOIdea.PackageType == AOPackageType.NoAutoRelation)
            {
                currentAddwordsType = (AddWordsType)AOSourceObject.Instance.CurrentAOIdea.ID;
                AOSourceObject.Instance.CurrentAOIdea = null;
            }
            // Priority when nothing is selected: hot, potential, trade, quality, then search. This
            // is the same order GetRank gives.
            if (currentAddwordsType == AddWordsType.Unknown)
            {
                if (hotCount > 0)
                {
                    SetAddwordsType(AddWordsType.HotSearch);
                    return;
                }
                else if (ptCount > 0)
                {
                    SetAddwordsType(AddWordsType.Patential);
                    return;
                }
                else if (tradeCount > 0)
                {
                    SetAddwordsType(AddWordsType.Trade);
                    return;
                }
                else if (qualityCount > 0)
                {
                    SetAddwordsType(AddWordsType.Quality);
                    return;
                }
                else
                {
                    SetAddwordsType(AddWordsType.Search);
                    return;
                }
            }
            else if (currentAddwordsType != AddWordsType.Search)
            {
                SetAddwordsType(currentAddwordsType);
            }            
        }
        /// <summary>
        /// 更新控件状态；改变推荐的种子项
        /// </summary>
        /// <param name="addWordsType"></param>
        private void SetAddwordsType(AddWordsType addWordsType)
        {
            // Guards against reentry. SetIdeaVisited calls ResetControlShowing, which would
            // otherwise call back into this method while it is still running.
            if (!ignoreEvent)
            {
                ignoreEvent = true;
                try
                {
                    currentAddwordsType = addWordsType;

                    if (addWordsType == AddWordsType.Search)
                    {
                        // True only when the default caption is showing, so clicking it opens the
                        // text box for typing. Otherwise, as after SearchButton_Click has hidden
                        // the label and set it to the term, the label and edit picture are shown
                        // instead.
                        bool isCancel = lblSearch.Visible && lblSearch.Text.Equals(SR.AO_AddWords_SearchKeywords);
                        lblSearch.Visible = !isCancel;
                        picEdit.Visible = !isCancel;
                        txtInput.Visible = isCancel;
                        btnSearch.Visible = isCancel;
                        btnCancel.Visible = isCancel;

                        if (isCancel)
                        {
                            txtInput.Focus();
                            btnCancel.Text = SR.AO_AddWords_Search_Cancel;
                        }
                    }
                    else
                    {
                        txtInput.Visible = false;
                        btnSearch.Visible = false;
                        btnCancel.Visible = false;

                        // Leaving Search copies a searched term back into the text box, so
                        // reopening the editor shows it.
                        if (!lblSearch.Text.Equals(SR.AO_AddWords_SearchKeywords))
                        {
                            txtInput.Text = lblSearch.Text;
                        }
                        else
                        {
                            txtInput.Text = "";
                        }
                        lblSearch.Visible = true;
                        picEdit.Visible = !lblSearch.Text.Equals(SR.AO_AddWords_SearchKeywords);
                    }

                    // The fresh default idea carries the new type's ID. GetSuggestion replaces it
                    // only when real data is found.
                    currentIdea = GetDefaultIdea();
                    Label[] labels = new Label[] { lblHotSearch, lblPatential, lblQuality, lblTrade, lblSearch };
                    bool isCurrent;
                    foreach (Label label in labels)
                    {
                        // Disables the label for the active type so it cannot be re-clicked, and
                        // shows the default cursor on it.
                        isCurrent = (AddWordsType)label.Tag == addWordsType;
                        label.Enabled = !isCurrent;
                        label.Cursor = isCurrent ? System.Windows.Forms.Cursors.Default : System.Windows.Forms.Cursors.Hand;
                    }

                    if (SelectedIdeaChanged != null)
                    {
                        // GetSuggestion runs here and may replace currentIdea before
                        // SetIdeaVisited reads it.
                        SelectedIdeaChanged(this, new IdeaChangeEventArgs(GetSuggestion()));
                    }

                    SetIdeaVisited(currentIdea);
                }
                catch (Exception ex)
                {
                     // Only the message is logged. The finally block still clears the guard, so
                     // later switches keep working.
                     LogUtil.Error(ex.Message);
                }
                finally
                {
                    ignoreEvent = false;
                }
            }
        }

        /// <summary>
        /// 获得推荐的种子项
        /// </summary>
        /// <returns></returns>
        private AOIdeaBase GetSuggestion()
        {
            AOIdeaBase idea = null;
            if (currentAddwordsType == AddWordsType.Search)//搜索关键词
            {
                // 获得搜索关键词数据；当推荐的种子项为null时，采用默认的种子项
                idea = searchWordManager.GetSearchSuggestion(txtInput.Text.Trim());
            }
            else
            {
                AOIdeaManager ideaManager = AOIdeaEngine.Instance.CurrentAOIdeaManager;
                List<AOIdeaBase> allIdeas = ideaManager.GetAllIdeas(AOSourceObject.Instance.CurrentAOFilter);
                // The group's idea is the one whose ID equals the enum value.
                idea = allIdeas.Find(x => (x.ID == currentAddwordsType.GetHashCode()));
            }

            // With no matching idea, the default built in SetAddwordsType stays current.
            if (idea != null)
                currentIdea = idea;

            return currentIdea;
        }

        /// <summary>
        /// 创建Label
        /// </summary>
        /// <param name="addWordsType"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private Label CreateLabel(AddWordsType addWordsType, string name)
        {
            Label lbl = new Label();
            lbl.Name = name;
            lbl.ForeColor = Color.Blue;
            lbl.Cursor = System.Windows.Forms.Cursors.Hand;
            if (AddWordsType.Unknown != addWordsType)
            {
                // Unknown labels get no Tag. The casts in SetAddwordsType and Lable_Click need a
                // Tag, so the shown callers always pass a real type.
                lbl.Tag = addWordsType;
            }
            lbl.AutoSize = true;

            return lbl;
        }

        /// <summary>
        /// 获得搜索关键词的显示文本
        /// </summary>
        /// <param name="origial"></param>
        /// <param name="isNew"></param>
        /// <returns></returns>
        private string GetString(string origial, bool isNew)
        {
            if (!isNew)
                return origial;

            // For example, "Hot" with isNew true becomes "Hot(new)".
            return string.Format("{0}({1})", origial, "new");
        }

        /// <summary>
        /// 获得控件坐标
        /// </summary>
        /// <param name="prev"></param>
        /// <param name="interval"></param>
        /// <param name="loc_Y"></param>
        /// <returns></returns>
        private Point GetLocation(Control prev, int interval, int loc_Y)
        {
            return new Point(prev.Location.X + prev.Width + interval, loc_Y);
        }

        /// <summary>
        /// 设置种子项已被查看
        /// </summary>
        /// <param name="idea"></param>
        private void SetIdeaVisited(AOIdeaBase idea)
        {
            // Only new ideas are marked, and the idea with ID 505 is excluded. Marking refreshes
            // the ribbon and this row, so "(new)" disappears from its label.
            if (idea != null && idea.ID != 505 && idea.IsNew)
            {
                AOSourceObject.Instance.SetAOIdeaViewed(idea);//设置为已查看
                AORefreshManager.Instance.OnRefreshRibbon();//触发RibbonBar上Add Words按钮事件；更新按钮状态
                ResetControlShowing();//更新自身控件
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// 事件——类型选择状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Lable_Click(object sender, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            if (me.Button == System.Windows.Forms.MouseButtons.Right)
            {
                return;
            }
            // Each label's Tag holds its own type, so one handler serves all five labels.
            SetAddwordsType((AddWordsType)(sender as Label).Tag);

            // The tag's numeric value is what gets traced.
            int tag = (int)(AddWordsType)(sender as Label).Tag;
            TraceUtils.GetInstance().TraceAODetail(tag);
        }

        /// <summary>
        /// 事件——搜索关键词文本框输入字符改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void inputTextChanged(object sender, EventArgs e)
        {
            // Blank or whitespace-only input keeps Search disabled.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtInput.Text.Trim());
        }

        /// <summary>
        /// 事件——输入框键盘按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void inputText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter && (!string.IsNullOrEmpty(txtInput.Text.Trim())))
            {
                // Enter reuses the button handler. The blank check is repeated inside the handler.
                SearchButton_Click(null, EventArgs.Empty); 
            }            
        }

        /// <summary>
        /// 事件——点击搜索按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtInput.Text.Trim()))
            {
                return;
            }

            // Stops before any fetch when AOUtil.VerifiedPassword returns false.
            if (!AOUtil.VerifiedPassword())
            {
                return;
            }

            // The return value is ignored. The outcome is read from IsFailed, IsCanceled and
            // LastResult on the model.
            searchWordManager.GetSearchSuggestion(txtInput.Text.Trim());
            if (searchWordManager.IsFailed)
            {
                SageMessageBox.Show(SR.AO_AddWords_Get_Suggestion_Fail, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A canceled fetch returns silently and leaves the text box open.
            if (searchWordManager.IsCanceled)
            {
                return;
            }

            // An empty result only informs the user. The term is still shown and Search is still
            // selected.
            if (searchWordManager.LastResult == null || searchWordManager.LastResult.DataItems.Count == 0)
            {
                SageMessageBox.Show(SR.AO_Get_Search_Keywords_Empty, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            lblSearch.Text = txtInput.Text.Trim();
            // Placed after lblSearch.Text is set, so the picture follows the new auto-sized width.
            picEdit.Location = GetLocation(lblSearch, 10, 11);
            // lblSearch is hidden at this point, so SetAddwordsType takes its non-editing path and
            // shows the term with the edit picture.
            SetAddwordsType(AddWordsType.Search);
        }

        /// <summary>
        /// 事件——搜索关键词取消按钮
        /// 清除或者取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancleButton_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
//如果要取消搜索,先获得种子第一天非空的种子项,根据这个种子项找到对应的label选择
            AOIdeaBase idea = GetFirstNotEmptyIdea();
            AddWordsType addWordsType = AddWordsType.Search;
            if (idea != null)
            {
                addWordsType = (AddWordsType)idea.ID;
            }
            txtInput.Text = "";
            txtInput.Visible = false;
            picEdit.Visible = false;
            btnCancel.Visible = false;
            btnSearch.Visible = false;
            lblSearch.Visible = true;
            // The default caption must be restored before SetAddwordsType, because its Search
            // branch tests for it.
            lblSearch.Text = SR.AO_AddWords_SearchKeywords;

            if (btn.Text.Equals(SR.AO_AddWords_Search_Cancel))
            {
                SetAddwordsType(addWordsType);
            }
            else
            {
                SetAddwordsType(addWordsType);
            }

        }

        /// <summary>
        /// 获得第一个不为空的种子项
        /// </summary>
        /// <returns></returns>
        private AOIdeaBase GetFirstNotEmptyIdea()
        {
            // Reads the same filtered idea list as ResetControlShowing.
            List<AOIdeaBase> allIdeas = AOIdeaEngine.Instance.CurrentAOIdeaManager.GetAllIdeas(AOSourceObject.Instance.CurrentAOFilter);
            // Ideas with IDs outside 501–504 get rank 0 and are skipped, as are empty ones.
            // OrderBy is stable, so equal ranks keep their list order.
            var ideas = allIdeas.Where(x => GetRank(x) > 0 && x.DataItems.Count > 0).OrderBy(x => GetRank(x));
            if (ideas != null && ideas.Count() > 0)
                return ideas.ElementAt(0);
            return null;
        }

        /// <summary>
        /// 获得默认的种子项
        /// </summary>
        /// <returns></returns>
        private AOIdeaBase GetDefaultIdea()
        {
            // A placeholder idea with no data. Its ID comes from the selected type, so
            // SetIdeaVisited and listeners can still tell the group.
            AOIdeaBase idea = new AOKeywordIdea();
            idea.ID = currentAddwordsType.GetHashCode();
            idea.PackageType = AOPackageType.NoAutoRelation;
            idea.OptimizeType = OptimizeType.Unknown;
            idea.SuggestType = SuggestType.SearchWordPackage;
            return idea;
        }

        /// <summary>
        /// 按推荐词的顺序获得linkLabel下的项
        /// </summary>
        /// <param name="idea"></param>
        /// <returns></returns>
        private int GetRank(AOIdeaBase idea)
        {
            // Gives the display priority. For example, ID 504 ranks 3, ahead of 503 at 4, matching
            // the label order hot, potential, trade, quality.
            switch (idea.ID)
            {
                case 501: return 1;
                case 502: return 2;
                case 504: return 3;
                case 503: return 4;
            }
            return 0;
        }

        /// <summary>
        /// 事件——编辑按钮按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picEdit_Click(object sender, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            if (me.Button == System.Windows.Forms.MouseButtons.Right)
            {
                return;
            }
            // With a searched term shown, this takes the non-editing path. The lines below then
            // override the visibility to open the editor.
            SetAddwordsType(AddWordsType.Search);

            txtInput.Visible = true;
            btnSearch.Visible = true;
            btnCancel.Visible = true;
            picEdit.Visible = false;
            lblSearch.Visible = false;
            txtInput.Focus();
            // Selects the existing term so typing replaces it.
            txtInput.SelectAll();

            // In editing from a term, the button clears instead of cancels.
            btnCancel.Text = SR.AO_AddWords_Search_Clear;
        }

        /// <summary>
        /// 事件——编辑按钮鼠标移过
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picEdit_MouseHover(object sender, EventArgs e)
        {
            picEdit.Image = GetMouseHoverEditImage();
        }

        /// <summary>
        /// 事件——编辑按钮鼠标移开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picEdit_MouseLeave(object sender, EventArgs e)
        {
            picEdit.Image = GetDefaultEditImage();
        }

        /// <summary>
        /// 获得默认的编辑状态的图片
        /// </summary>
        /// <returns></returns>
        private Image GetDefaultEditImage()
        {
            // Both images come from a shared dictionary keyed by ContextMenuImage.
            return SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Edit];
        }

        /// <summary>
        /// 获得鼠标移过的编辑状态的图片
        /// </summary>
        /// <returns></returns>
        private Image GetMouseHoverEditImage()
        {
            return SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Edit_2];
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only components is disposed here. Child controls in Controls are disposed by the
            // base UserControl.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the control's own name, scale mode and 999×30 size. The child controls are
        /// built in InitControl.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AddWordsGroupCtrl";
            this.Size = new Size(999, 30);
            this.ResumeLayout(false);
        }
    }
}
