/*
 * Shows and edits the price of one or more selected BeidouTrade objects, next to read-only labels
 * for the trade path and its sub-trade names. Each of the single, multiple, none and all mode
 * overrides fills txtPrice and the labels, enables or disables input from the lock state, and most
 * of them finish with SetTradePriceStatus. Placeholder prices come from delegates wired in
 * BindControlData. These fall back from a trade's own price to its parent category trade's price
 * in the same ad group, then to the ad group price. Edits travel from txtPrice.ValueChanged
 * through PriceInput_ValueChanged into SetProperty, which filters the selection for price
 * properties, hands off to the base class and refreshes the controls. The ignoreEvent flag is
 * raised while controls are being filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.TraceManage;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages.TradeTabPage
{
    /// <summary>
    /// User control to show the trade property of sem objects.
    /// </summary>
    public class TradeEditor : SEMObjectGenericNoControlEditorBase
    {
        #region Fields

        private const int MaxHeight = 325;
        /// <summary>
        /// Height that RefreshControlLayout resets the control to.
        /// </summary>
        private const int MinHeight = 300;
        private System.ComponentModel.IContainer components;
        private PhoenixBaiduTextInputEditor txtPrice;
        private Label LBTrade;
        private Label LBPrice;
        private Label lblTradeValue;
        private Label lblUnit;
        private Label lblSubTrade;
        private Label lblSubTradeValue;

        #endregion

        #region ctor

        public TradeEditor()
        {
            InitializeComponent();
        }

        public TradeEditor(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
            : base(sourceSEMObjs, parentSource)
        {
            InitializeComponent();

            // Stretches the sub-trade label to the control width minus a fixed 316 pixels;
            // OnResize reapplies the same rule whenever the size changes.
            this.lblSubTradeValue.Width = this.Width - 316;

            // Binding must come after InitializeComponent because it uses txtPrice, which only
            // exists from that point; the parameterless constructor skips binding entirely.
            this.BindControlData();
        }

        public override void BindControlData()
        {
            // Each call adds its handlers again, so calling BindControlData a second time would
            // make every edit fire twice.
            this.txtPrice.ValueChanged += new Action<object, string, object>(PriceInput_ValueChanged);
            this.txtPrice.GotFocus += new EventHandler(txtTitle_GotFocus);
            this.txtPrice.FocusedCallback += new Action<string>(this.TextBoxFocusedCallback);
            this.txtPrice.LeavedCallback += new Action<string>(this.TextBoxLeavedCallback);
            // Accepted price range is 0 to 9999999; PriceInput_ValueChanged further turns zero
            // into null.
            this.txtPrice.MaxDouble = 9999999d;
            this.txtPrice.MinDouble = 0d;
            this.txtPrice.SetControlBaseValue(
                EditorMode.None,
                string.Empty,
                SR.Beidou_MultiSelected_Value,
                BeidouTradeProperty.Price.ToString(),
                6);
            // Overrides the designer's false setting so a cleared box can report null, which then
            // clears the stored price.
            this.txtPrice.AllowNullValue = true;

            // In single mode the same function supplies both the default value and the displayed
            // placeholder.
            this.txtPrice.GetSignDefaultValueFunc = GetTradeDefaultPrice;
            this.txtPrice.DefaultSingleDisplayFunction = GetTradeDefaultPrice;
            this.txtPrice.GetMultiDefaultValueFunc = GetMulTradeDefaultPrice;
            this.txtPrice.DefaultMultipleDisplayFunction = GetMulTradeDefaultPrice;

            // On leaving the box in multiple mode, the placeholder is recomputed from parent ad
            // group prices only.
            this.txtPrice.GetMultiDefaultValueLeaveFunc = GetMulTradeDefaultLeavePrice;

            this.ChildControlBehaveManagement(
                this.txtPrice);
        }

        protected void PriceInput_ValueChanged(object sender, string propertyName, object value)
        {
            // Non-positive prices are stored as null, so entering 0 removes the trade's own price
            // and its inherited default applies again. The cast expects value to be a boxed
            // double.
            if (value != null)
            {
                double price = (double)value;

                if (price <= 0d)
                {
                    value = null;
                }
            }

            this.SetProperty(propertyName, value);
            // The "PriceChanged" flag goes through the same filtered path as Price, so it lands on
            // exactly the objects whose price was written.
            this.SetProperty("PriceChanged", true);
            TraceUtils.GetInstance().TraceCommand(this.GetType().Name, propertyName);
        }

        /// <summary>
        /// Returns without writing when there is no selection. For Price and "PriceChanged" it
        /// writes only to objects that pass BeidouObjectUtils.IfSelectAllChild; every other
        /// property goes to the whole selection.
        /// </summary>
        protected override void SetProperty(object obj, string propertyName, object currentValue)
        {
            SelectedObject selObjs = selectObject as SelectedObject;
            if (selObjs == null || selObjs.SEMObjects == null || selObjs.SEMObjects.Count <= 0)
            {
                return;
            }

            SelectedObject selObjChanged = new SelectedObject();
            if (propertyName.Equals(BeidouTradeProperty.Price.ToString()) 
                || propertyName.Equals("PriceChanged"))
            {
                selObjChanged.SEMObjects = selObjs.SEMObjects
                    .Where(j => BeidouObjectUtils.IfSelectAllChild(j)).ToList();
            }
            else
            {
                selObjChanged.SEMObjects = selObjs.SEMObjects;
            }

            base.SetProperty(selObjChanged, propertyName, currentValue);
            // Controls are refreshed after every write, so each of the two calls in
            // PriceInput_ValueChanged triggers its own refresh.
            SetControlValue();
        }

        /// <summary>
        /// Builds the single-mode placeholder without reading the trade's own price. Example: a
        /// trade whose ParentCategoryID is 10 sits in an ad group priced 1.5 that also holds trade
        /// 10 priced 2; the result is "&lt;" + GetAdGroupPrice(2) + "&gt;". If trade 10 has no
        /// price or is absent, the ad group price is used. A non-trade object, or a top-level trade
        /// without an ad group parent, yields "&lt;0.00&gt;".
        /// </summary>
        private string GetTradeDefaultPrice(SEMObjectBase tr)
        {
            BeidouTrade trade = tr as BeidouTrade;
            BeidouAdGroup adgroup = null;

            if (trade != null)
            {
                if (trade.ParentCategoryID != null)
                {
                    if ((adgroup = trade.Parent as BeidouAdGroup) != null)
                    {
                        // Looks up the parent category among the ad group's trades by TradeID and
                        // takes the first match.
                        BeidouTrade refTrade = adgroup.AdgroupTrade.
                            Where(j => j.TradeID == trade.ParentCategoryID).FirstOrDefault();

                        if (refTrade != null)
                        {
                            if (refTrade.Price != null)
                            {
                                return "<" + BeidouObjectUtils.GetAdGroupPrice(refTrade.Price) + ">";
                            }
                        }

                        return "<" + BeidouObjectUtils.GetAdGroupPrice(adgroup.Price) + ">";
                    }
                    else
                    {
                        // A sub-level trade whose parent is not an ad group gets the localized
                        // default-price text instead of a bracketed value.
                        return SR.Keyword_Editor_MaxPrice_Default("0.00");
                    }
                }
                else
                {
                    if ((adgroup = trade.Parent as BeidouAdGroup) != null)
                    {
                        return "<" + BeidouObjectUtils.GetAdGroupPrice(adgroup.Price) + ">";
                    }
                }
            }

            return "<0.00>";
        }

        /// <summary>
        /// Finds each object's effective price and reports it only if all objects agree. The
        /// effective price is the trade's own price, else its parent category trade's price, else
        /// the ad group price, else 0. Example: effective prices 1.5 and 1.5 give "&lt;1.50&gt;",
        /// while 1.5 and 2 give "0.00" without brackets. A null list also gives "0.00".
        /// </summary>
        private string GetMulTradeDefaultPrice(IList<SEMObjectBase> semObjs)
        {
            if (semObjs == null)
            {
                return "0.00";
            }

            int itemsNumber = 0;
            double? basedPrice = null;
            BeidouAdGroup adgroup;
            double? requiredPrice = null;
            BeidouTrade trade = null;
            BeidouTrade refTrade = null;
            foreach (SEMObjectBase tr in semObjs)
            {
                trade = tr as BeidouTrade;

                if (trade != null && trade.Price != null)
                {
                    requiredPrice = trade.Price;
                }
                else
                {
                    // Reached when the object is not a trade or has no price of its own.
                    adgroup = tr.Parent as BeidouAdGroup;
                    if (adgroup == null)
                    {
                        requiredPrice = null;
                    }
                    else if (trade.ParentCategoryID != null)
                    {
                        refTrade = adgroup.AdgroupTrade.
                            Where(j => j.TradeID == trade.ParentCategoryID).FirstOrDefault();

                        // The parent category trade's price wins only when it has a value;
                        // otherwise the ad group price is used.
                        requiredPrice = refTrade != null && refTrade.Price.HasValue ? refTrade.Price : adgroup.Price;
                    }
                    else 
                    {
                        requiredPrice = adgroup.Price;
                    }
                    // Missing prices count as 0, so an object with no price anywhere matches one
                    // explicitly priced 0.
                    requiredPrice = requiredPrice == null ? 0d : requiredPrice;
                }

                // The first object sets the baseline, and every later one must equal it.
                if (itemsNumber++ == 0)
                {
                    basedPrice = requiredPrice;
                }
                else
                {
                    // Nullable comparison, so this is true when exactly one side is null as well
                    // as when the values differ.
                    if (basedPrice != requiredPrice)
                    {
                        return "0.00";
                    }
                }
            }

            // An empty list leaves basedPrice null and returns "<0.00>".
            return "<" +  (basedPrice == null ? ("0.00") : basedPrice.Value.ToString("0.00")) + ">";
        }

        /// <summary>
        /// Leave-time variant that ignores trade prices and compares only the parent ad group
        /// prices. Any object without an ad group parent gives "0.00", and any two differing prices
        /// give the multi-selected text. Otherwise the shared price comes back bracketed, such as
        /// "&lt;3.00&gt;".
        /// </summary>
        private string GetMulTradeDefaultLeavePrice(IList<SEMObjectBase> semObjs)
        {
            if (semObjs == null)
            {
                return "0.00";
            }

            BeidouAdGroup adgroup;
            double? basedPrice = null;
            double? requiredPrice = null;

            // The list must be non-empty here, because First() throws on an empty list.
            adgroup = semObjs.First().Parent as BeidouAdGroup;
            if (adgroup != null)
            {
                basedPrice = adgroup.Price;
            }

            foreach (SEMObjectBase keyword in semObjs)
            {
                if ((adgroup = keyword.Parent as BeidouAdGroup) == null)
                {
                    return "0.00";
                }

                requiredPrice = adgroup.Price;
                if (requiredPrice != basedPrice)
                {
                    return SR.Editor_MultiSelected_Value;
                }
            }

            return "<" + (basedPrice == null ? ("0.00") : basedPrice.Value.ToString("0.00")) + ">";
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateInputTextCount();
        }

        /// <summary>
        /// Updates the input state before the base class handles the property change.
        /// </summary>
        protected override void OnSEMObjectPropertyChanged()
        {
            UpdateInputTextCount();

            base.OnSEMObjectPropertyChanged();
        }

        #endregion

        #region Methods

        #region Event Action

        /// <summary>
        /// Clears the placeholder when the box gains focus, so typing does not append to the
        /// default text.
        /// </summary>
        private void txtTitle_GotFocus(object sender, System.EventArgs e)
        {
            if (this.txtPrice.Text == this.txtPrice.GetDefaultText())
            {
                this.txtPrice.Text = string.Empty;
            }
        }

        #endregion

        #region SingleMode

        /// <summary>
        /// Fills the editor from the active object, which is expected to be a BeidouTrade.
        /// </summary>
        protected override void SetSingleModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selObjs = this.selectObject as SelectedObject;

            BeidouTrade trade = selObjs.ActiveObject as BeidouTrade;

            this.txtPrice.SetSource(selObjs);

            // Shows "category>trade" for a sub-level trade, or just the name for a top-level one.
            this.lblTradeValue.Text = CombineTradeDes(trade.ParentCategoryName, trade.Name);
            this.lblSubTradeValue.Text = getAllSubTradeNameForSingleMode(trade);

            if (SEMObjectDesignUtils.IsLocked(trade))
            {
                this.SetControlStatus(false);
                this.SetLinkButtonStatus(false);
            }
            else
            {
                this.SetControlStatus(true);
                this.SetLinkButtonStatus(true);
            }

            this.ignoreEvent = false;

            // Runs after the lock check, so the Enabled value it assigns replaces the one set by
            // SetControlStatus.
            SetTradePriceStatus();
        }

        #endregion

        #region MultipleMode

        /// <summary>
        /// SetKeywordPrice is used here instead of SetSource. If even one locked object is in the
        /// selection, the inputs are disabled.
        /// </summary>
        protected override void SetMultipleModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selObjs = this.selectObject as SelectedObject;

            this.txtPrice.SetKeywordPrice(selObjs);

            this.lblTradeValue.Text = GetMultiModeTrade(selObjs);
            this.lblSubTradeValue.Text = getAllSubTradeNameForMultiMode(selObjs);
            if (selObjs.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                this.SetControlStatus(false);
                this.SetLinkButtonStatus(false);
            }
            else
            {
                this.SetControlStatus(true);
                this.SetLinkButtonStatus(true);
            }
            
            this.ignoreEvent = false;

            SetTradePriceStatus();
        }

        #endregion //MultipleMode

        /// <summary>
        /// Narrows the sub-trade label while the base class lays out, then restores the
        /// width-minus-316 rule. The null checks cover resizes raised before InitializeComponent
        /// has created the label.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (lblSubTradeValue != null)
            {
                lblSubTradeValue.Width = 10;
            }

            base.OnResize(e);

            if(lblSubTradeValue != null)
            {
                lblSubTradeValue.Width = this.Width - 316;
            }
        }

        #region NoneMode

        /// <summary>
        /// With nothing to edit, clears both labels and disables input; SetTradePriceStatus is not
        /// called.
        /// </summary>
        protected override void SetNoneModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selObjs = this.selectObject as SelectedObject;

            this.txtPrice.SetSource(selObjs);

            this.lblTradeValue.Text = null;
            this.lblSubTradeValue.Text = null;

            this.SetControlStatus(false);
            this.SetLinkButtonStatus(false);

            this.ignoreEvent = false;
        }

        #endregion

        #region AllMode

        /// <summary>
        /// Same steps as multiple mode, run for the whole set of objects.
        /// </summary>
        protected override void SetAllModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selObjs = this.selectObject as SelectedObject;

            SEMObjectBase obj = selObjs.ActiveObject;

            this.txtPrice.SetKeywordPrice(selObjs);

            this.lblTradeValue.Text = GetMultiModeTrade(selObjs);
            this.lblSubTradeValue.Text = getAllSubTradeNameForMultiMode(selObjs);
            if (selObjs.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                this.SetControlStatus(false);
                this.SetLinkButtonStatus(false);
            }
            else
            {
                this.SetControlStatus(true);
                this.SetLinkButtonStatus(true);
            }

            this.ignoreEvent = false;

            SetTradePriceStatus();
        }

        #endregion //AllMode


        #region Control Status

        /// <summary>
        /// When called from a non-UI thread, it re-queues itself on the UI thread through
        /// BeginInvoke.
        /// </summary>
        private void UpdateInputTextCount()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(UpdateInputTextCount));
            }
        }

        private void SetControlStatus(bool commonStatus)
        {
          this.txtPrice.Enabled = commonStatus;
          
            UpdateInputTextCount();
        }

        private void SetLinkButtonStatus(bool status)
        {
        }

        private void SetOldValueControl(string value)
        {
        }

        /// <summary>
        /// Keep control in its orign.
        /// </summary>
        private void RefreshControlLayout()
        {
            // Height is reset to MinHeight.
            this.Height = MinHeight;
        }
        #endregion

        /// <summary>
        /// Enum.Parse throws for names that are not BeidouTradeProperty members. Only Price maps to
        /// a control; any other member passes null to the base overload.
        /// </summary>
        public override void SelectedEditorControl(string propertyName)
        {
            BeidouTradeProperty advProperty = (BeidouTradeProperty)(Enum.Parse(typeof(BeidouTradeProperty), propertyName));
            Control control;
            switch (advProperty)
            {
                case BeidouTradeProperty.Price:
                    control = this.txtPrice;
                    break;
                default:
                    control = null;
                    break;
            }
            this.SelectedEditorControl(control);
        }


        #endregion //Methods
        #region Tools

        private void lblReplaceText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void lblAdvancedUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void lblAppendText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        public override void ShowAdvancedReplaceText()
        {
            lblReplaceText_LinkClicked(null, null);
        }

        public override void ShowAdvancedAppendText()
        {
            lblAppendText_LinkClicked(null, null);
        }

        public override void ShowAdvancedUrl()
        {
            lblAdvancedUrl_LinkClicked(null, null);
        }

        private void llbInsKeyTitle_Click(object sender, EventArgs e)
        {
            //插入关键词
            this.txtPrice.InputKeywordChar();
        }

        private void llbInsEntTitle_Click(object sender, EventArgs e)
        {
            //插入回车
            this.txtPrice.InputEnterChar();
        }
        #endregion

        #region tranc----
        /// <summary>
        /// Joins the two levels with "&gt;". Example: ("A", "B") gives "A&gt;B", (null, "B") gives
        /// "B", and ("A", "") gives "A".
        /// </summary>
        private string CombineTradeDes(string first, string sec)
        {
            if (string.IsNullOrEmpty(first))
            {
                return sec;
            }

            if (!string.IsNullOrEmpty(sec))
            {
                return first + ">" + sec;
            }
            else
            {
                return first;
            }
        }

        /// <summary>
        /// Each trade is split into a category level and a sub level; a top-level trade gives
        /// (Name, null). Each level turns into the multi-selected text once any object differs, and
        /// the method returns it outright once both levels differ. Example: A&gt;B and A&gt;C give
        /// CombineTradeDes("A", multi-selected text). Any non-trade object makes the result null.
        /// </summary>
        private string GetMultiModeTrade(SelectedObject selectObject)
        {
            if (selectObject == null || selectObject.SEMObjects == null || selectObject.SEMObjects.Count == 0)
            {
                return null;
            }

            int itemsNumber = 0;
            BeidouTrade currentTrade = null;
            string currentFirstTrade = null;
            string currentSecondTrade = null;
            string firstTrade = null;
            string secondTrade = null;
            bool isTheFirstTradeNotNormal = false;
            bool isTheSecondTradeNotNormal = false;

            foreach (SEMObjectBase currentSEMObj in selectObject.SEMObjects)
            {
                currentTrade = currentSEMObj as BeidouTrade;
                if (currentTrade != null)
                {
                    if (currentTrade.ParentCategoryID != null)
                    {
                        currentFirstTrade = currentTrade.ParentCategoryName;
                        currentSecondTrade = currentTrade.Name;
                    }
                    else
                    {
                        currentFirstTrade = currentTrade.Name;
                        currentSecondTrade = null;
                    }
                }
                else
                {
                    return null;
                }

                if (itemsNumber++ == 0)
                {
                    firstTrade = currentFirstTrade;
                    secondTrade = currentSecondTrade;
                }
                else
                {
                    // String != compares values, so equal names held in different instances still
                    // match.
                    if (firstTrade != currentFirstTrade)
                    {
                        if (!isTheFirstTradeNotNormal)
                        {
                            firstTrade = SR.Beidou_MultiSelected_Value;
                            isTheFirstTradeNotNormal = true;
                        }
                    }
                    if (secondTrade != currentSecondTrade)
                    {
                        if (!isTheSecondTradeNotNormal)
                        {
                            secondTrade = SR.Beidou_MultiSelected_Value;
                            isTheSecondTradeNotNormal = true;
                        }
                    }

                    if (isTheFirstTradeNotNormal)
                    {
                        if (isTheSecondTradeNotNormal)
                        {
                            return SR.Beidou_MultiSelected_Value;
                        }
                    }
                }
            }

            return CombineTradeDes(firstTrade, secondTrade);
        }

        /// <summary>
        /// Leaves Enabled unchanged for an empty selection. A single object is editable only if it
        /// passes IfSelectAllChild, and a multi-object selection is always enabled.
        /// </summary>
        private void SetTradePriceStatus()
        {
            SelectedObject  selectSEMOBJ = selectObject as SelectedObject;

            if (selectSEMOBJ == null || selectSEMOBJ.SEMObjects.Count == 0)
            {
                return ;
            }
            
            if (selectSEMOBJ.SEMObjects.Count == 1)
            {
                this.txtPrice.Enabled 
                    = BeidouObjectUtils.IfSelectAllChild(selectSEMOBJ.SEMObjects[0]);
                return;
            }
            
            this.txtPrice.Enabled = true;
        }

        /// <summary>
        /// 获取当前行业所有下属行业名称
        /// </summary>
        private string getAllSubTradeNameForSingleMode(BeidouTrade parentTrade)
        {
            // Gathers trades in the same ad group whose ParentCategoryID equals this trade's
            // TradeID, skipping those with New local status. It sorts them by id and joins their
            // TradeName values with a full-width comma. Example: children (30, "X") and (12, "Y")
            // give "Y，X". A trade without an ad group parent gives an empty string.
            BeidouAdGroup adgroup = parentTrade.Parent as BeidouAdGroup;
            string allSubTrades = string.Empty;

            if (adgroup == null)
            {
                return allSubTrades;
            }

            List<TradeToCompare> sortedSubTrades = new List<TradeToCompare>();
            TradeToCompare subTrade;
            foreach (var adgroupTrade in adgroup.AdgroupTrade)
            {
                if (adgroupTrade.ParentCategoryID == parentTrade.TradeID
                    && adgroupTrade.LocalStatus != SEMObjectStatus.New)
                {
                    subTrade = new TradeToCompare();
                    subTrade.tradeId = adgroupTrade.TradeID;
                    subTrade.tradeName = adgroupTrade.TradeName;
                    sortedSubTrades.Add(subTrade);
                }
            }
            // The order comes from TradeToCompare.CompareTo, which sorts by ascending tradeId.
            sortedSubTrades.Sort();

            if (sortedSubTrades.Count == 0)
            {
                return string.Empty;
            }

            int i;
            // Adds a separator after every name except the last, which is appended on its own
            // below.
            for (i = 0; i < sortedSubTrades.Count - 1; i++)
            {
                allSubTrades = allSubTrades + sortedSubTrades[i].tradeName + "，";
            }
            allSubTrades += sortedSubTrades[sortedSubTrades.Count - 1].tradeName;

            return allSubTrades;
        }

        /// <summary>
        /// 获取所选行业所有下属行业相同的名称
        /// </summary>
        private string getAllSubTradeNameForMultiMode(SelectedObject selectObject)
        {
            // Returns the sub-trade string when all selected trades produce the same one and the
            // multi-selected text as soon as any differs. It returns null for an empty selection
            // or any non-trade object.
            if (selectObject == null || selectObject.SEMObjects == null || selectObject.SEMObjects.Count == 0)
            {
                return null;
            }

            int itemsNumber = 0;
            BeidouTrade currentTrade = null;
            string currentSubTrades = null;
            string firstSubTrades = null;
            bool isTheFirstTradeNotNormal = false;

            foreach (SEMObjectBase currentSEMObj in selectObject.SEMObjects)
            {
                currentTrade = currentSEMObj as BeidouTrade;
                if (currentTrade != null)
                {
                    currentSubTrades = getAllSubTradeNameForSingleMode(currentTrade);
                }
                else
                {
                    return null;
                }

                if (itemsNumber++ == 0)
                {
                    firstSubTrades = currentSubTrades;
                }
                else
                {
                    if (firstSubTrades != currentSubTrades)
                    {
                        if (!isTheFirstTradeNotNormal)
                        {
                            firstSubTrades = SR.Beidou_MultiSelected_Value;
                            isTheFirstTradeNotNormal = true;
                        }
                    }

                    if (isTheFirstTradeNotNormal)
                    {
                        return SR.Beidou_MultiSelected_Value;
                    }
                }
            }

            return firstSubTrades;
        }
        #endregion

        #region Dispose

        /// <summary>
        /// The culture-change subscription is dropped whether or not disposing is true, before the
        /// base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.UnsubscribeCultureChangedEvent();

            base.Dispose(disposing);
        }

        #endregion //Dispose

        #region Designer Component Initialize

        #region Windows Form Designer generated code
        /// <summary>
        /// Several values set here, namely AllowNullValue, MaxDouble, MinDouble and the
        /// default-value delegates, are replaced later by BindControlData in the binding
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TradeEditor));
            this.LBTrade = new System.Windows.Forms.Label();
            this.LBPrice = new System.Windows.Forms.Label();
            this.lblTradeValue = new System.Windows.Forms.Label();
            this.txtPrice = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblSubTrade = new System.Windows.Forms.Label();
            this.lblSubTradeValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LBTrade
            // 
            resources.ApplyResources(this.LBTrade, "LBTrade");
            this.LBTrade.AutoEllipsis = true;
            this.LBTrade.BackColor = System.Drawing.Color.Transparent;
            this.LBTrade.ForeColor = System.Drawing.Color.DimGray;
            this.LBTrade.Name = "LBTrade";
            // 
            // LBPrice
            // 
            this.LBPrice.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.LBPrice, "LBPrice");
            this.LBPrice.Name = "LBPrice";
            // 
            // lblTradeValue
            // 
            this.lblTradeValue.AutoEllipsis = true;
            this.lblTradeValue.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTradeValue, "lblTradeValue");
            this.lblTradeValue.Name = "lblTradeValue";
            // 
            // txtPrice
            // 
            this.txtPrice.AllowNullValue = false;
            this.txtPrice.DefaultMultiDisplayText = null;
            this.txtPrice.DefaultSingleDisplayText = null;
            this.txtPrice.ForeColor = System.Drawing.Color.Black;
            this.txtPrice.GetMultiDefaultValueFunc = null;
            this.txtPrice.GetMultiDefaultValueLeaveFunc = null;
            this.txtPrice.GetSignDefaultValueFunc = null;
            resources.ApplyResources(this.txtPrice, "txtPrice");
            this.txtPrice.MaxByteLength = 0;
            this.txtPrice.MaxDouble = null;
            this.txtPrice.MinDouble = null;
            this.txtPrice.Name = "txtPrice";
            // 
            // lblUnit
            // 
            this.lblUnit.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // lblSubTrade
            // 
            this.lblSubTrade.AutoEllipsis = true;
            resources.ApplyResources(this.lblSubTrade, "lblSubTrade");
            this.lblSubTrade.BackColor = System.Drawing.Color.Transparent;
            this.lblSubTrade.ForeColor = System.Drawing.Color.DimGray;
            this.lblSubTrade.Name = "lblSubTrade";
            // 
            // lblSubTradeValue
            // 
            this.lblSubTradeValue.AutoEllipsis = true;
            this.lblSubTradeValue.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblSubTradeValue, "lblSubTradeValue");
            this.lblSubTradeValue.Name = "lblSubTradeValue";
            // 
            // TradeEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSubTradeValue);
            this.Controls.Add(this.lblSubTrade);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.lblTradeValue);
            this.Controls.Add(this.LBTrade);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.LBPrice);
            this.Name = "TradeEditor";
            this.BackColor = System.Drawing.Color.White;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion //Designer Component Initialize
    }

    
    /// <summary>
    /// Sort key for sub-trades, ordering them by tradeId; tradeName is carried along for display.
    /// </summary>
    class TradeToCompare:IComparable<TradeToCompare>
    {
        public long tradeId;
        public string tradeName;
        public int CompareTo(TradeToCompare other)
        {
            // A null other counts as greater, so non-null items sort before it.
            if (other == null)
            {
                return -1;
            }
            return this.tradeId.CompareTo(other.tradeId);
        }
    }
}
