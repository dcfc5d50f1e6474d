/*
 * Edits one filter condition as a single row with two modes: a compact outline, where a button
 * paints "index. property operator value" in colour, and a detail mode with a property combo box,
 * an operator combo box and a panel holding a value editor. Choosing a property looks up its
 * definition by display name, then InitOperatorControl fills the operator list and
 * InitValueControl swaps in a cached editor for that value type and resizes the row. GetElements
 * reads the row back into a ConditionObject, and SetConditionControl restores one by driving the
 * same selection path. The isInitControl flag keeps the control's own setup from raising
 * ControlBeenModified. The host reacts to ConditionRemoved and ChangeToDetailMode.
 */
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    public class BeidouAvatarFilterConditionControl : SageUserControl
    {
        /// <summary>
        /// Definition of the currently selected property, always taken from beidouConditionObject
        /// by the name shown in cbProperty; its OperatorType and ValueObject.ValueType drive which
        /// operators and which editor are shown.
        /// </summary>
        private BeidouConditionObject conditionObject = null;
        /// <summary>
        /// While true, controlBeenModified stays silent; it is true during both constructors and
        /// temporarily inside RefreshComponentsVisibility.
        /// </summary>
        private bool isInitControl = true;
        private UserControl currentControl = null;
        /// <summary>
        /// Value type of the editor now in pnlValue; null until InitValueControl first runs, and
        /// GetElements and SetValue read .Value, so they require a property to have been selected.
        /// </summary>
        private ValueObjectType? currentType = null;
        /// <summary>
        /// One editor per value type, created on first use and reused afterwards, so switching
        /// properties away and back keeps the values already entered for that type.
        /// </summary>
        private Dictionary<ValueObjectType, Control> dicControls = null;
        /// <summary>
        /// Zero-based position of this row; painting shows it plus one, so index 0 appears as "1.".
        /// </summary>
        public int conditionIndex = 0;
        private bool isShowOutline = true;
        /// <summary>
        /// Maps each display name to its definition; filled by InitCbproperty with Dictionary.Add,
        /// so a repeated name throws.
        /// </summary>
        private Dictionary<string, BeidouConditionObject> beidouConditionObject = new Dictionary<string, BeidouConditionObject>();
        /// <summary>
        /// Display names plus "-" separator entries; this list is the data source of cbProperty, so
        /// its indexes include the separators.
        /// </summary>
        private List<string> cbPropertyItems = new List<string>();
        private ToolTip buttonToolTip = new ToolTip();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbOperaor;
        private System.Windows.Forms.LinkLabel lblRemove;
        private System.Windows.Forms.Panel pnlValue;
        private System.Windows.Forms.ComboBox cbProperty;
        private System.Windows.Forms.Button outlineModeButton;
        private System.Windows.Forms.Label lblIndex;

        public event Action<BeidouAvatarFilterConditionControl> ConditionRemoved;
        public event Action<BeidouAvatarFilterConditionControl> ChangeToDetailMode;
        public event Action ControlBeenModified;

        /// <summary>
        /// Brushes for the outline text: grey index, orange-red property, blue operator, black
        /// value, and grey for the bottom border.
        /// </summary>
        static SolidBrush idxBrush = new SolidBrush(Color.FromArgb(153, 153, 153));
        static SolidBrush propertyBrush = new SolidBrush(Color.FromArgb(255, 63, 0));
        static SolidBrush operatorBrush = new SolidBrush(Color.FromArgb(55, 95, 146));
        static SolidBrush valueBrush = new SolidBrush(Color.FromArgb(0, 0, 0));
        static SolidBrush borderBrush = new SolidBrush(Color.FromArgb(187, 187, 187));

        /// <summary>
        /// Theme and images are resolved once, when the type is first used, and shared by every
        /// instance; the remove label uses the same image for all four states.
        /// </summary>
        private static GarveRel.Search.Presentation.Theme theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
        static Image lblAdd_Default_Image = theme.GetPixel16Image("Filter_AdvancedFilter_AddFilterCondition_Default.png");
        static Image lblAdd_MouseOver_Image = theme.GetPixel16Image("Filter_AdvancedFilter_AddFilterCondition_MouseOver.png");
        static Image lblAdd_Click_Image = theme.GetPixel16Image("Filter_AdvancedFilter_AddFilterCondition_Click.png");
        static Image lblAdd_Disable_Image = theme.GetPixel16Image("Filter_AdvancedFilter_AddFilterCondition_Disable.png");
        static Image lblRemove_Default_Image = theme.GetPixel16Image("Error_16.png");
        static Image lblRemove_MouseOver_Image = theme.GetPixel16Image("Error_16.png");
        static Image lblRemove_Click_Image = theme.GetPixel16Image("Error_16.png");
        static Image lblRemove_Disable_Image = theme.GetPixel16Image("Error_16.png");
        /// <summary>
        /// One-pixel grey pen for the separator rows drawn in the property drop-down.
        /// </summary>
        static Pen SeparateLine = new Pen(Color.FromArgb(187, 187, 187), 1);

        public int ConditionIndex
        {
            get { return conditionIndex; }
            // Refresh repaints both the row and the outline button, so the new number appears at
            // once.
            set { conditionIndex = value; Refresh(); }
        }

        /// <summary>
        /// Forwards editor and selection changes to the host, except during setup; the event is
        /// invoked without a null check, so the host must subscribe before any user change.
        /// </summary>
        public void controlBeenModified()
        {
            if (!isInitControl)
            {
                ControlBeenModified();
            }
        }

        public bool IsAnyTextCondition
        {
            get
            {
                // The local hides the field of the same name; true when the selected property has
                // no field value.
                var conditionObject = this.conditionObject as BeidouConditionObject;
                
                    return conditionObject.FieldObject.Value ==null;
                          
            }
        }

        public bool IsRemoveEnabled
        {
            // Changing Enabled fires lblRemove_EnabledChanged, which picks the matching image.
            set { lblRemove.Enabled = value; }
        }

        public bool IsShowOutline
        {
            get { return isShowOutline; }
            // Each change re-runs RefreshComponentsVisibility, so the row layout always matches
            // the mode.
            set
            {
                isShowOutline = value;
                RefreshComponentsVisibility();
            }
        }


        /// <summary>
        /// Index of the last accepted, non-separator property; cbProperty_SelectedIndexChanged uses
        /// it to step over separator rows.
        /// </summary>
        public int cbPropertyCurrentIndex = 0;

        /// <summary>
        /// InitializeComponent must come first because every later step touches the child controls;
        /// InitData then selects a default property, whose SelectedIndexChanged builds the operator
        /// list and value editor while isInitControl is still true, so no modified event escapes.
        /// </summary>
        public BeidouAvatarFilterConditionControl()
        {
            isInitControl = true;         
            InitializeComponent();
            lblRemove.Image = lblRemove_Default_Image;
            // Keeps the 16-pixel remove label at x 497, centred vertically; a 30-pixel row gives y
            // = (30 - 16) / 2 = 7.
            lblRemove.Location = new Point(497, (Size.Height - lblRemove.Size.Height) / 2);
            cbProperty.DropDownWidth = 195;
            IsShowOutline = true;
            InitData();
            SubscribeCultureChangedEvent();
            this.buttonToolTip.SetToolTip(this.outlineModeButton, SR.Filter_AdvancedFilter_OutlineButton_TOOlTip);
            isInitControl = false;
        }

        /// <summary>
        /// Runs the parameterless constructor first, then sets the flag again because
        /// SetConditionControl changes selections that would otherwise report a modification.
        /// </summary>
        public BeidouAvatarFilterConditionControl(ConditionObject conditionObject)
            : this()
        {
            isInitControl = true;
            SetConditionControl(conditionObject);
            isInitControl = false;
        }

      
        private void InitData()
        {
            // Builds cbPropertyItems and the name dictionary before the list is bound, so the
            // bound items already include the separators.
            this.InitCbproperty(BeidouFilterHelper.FilterObjects.FilterConditionCollection.AdvancedCollection);

            dicControls = new Dictionary<ValueObjectType, Control>();
            this.cbProperty.DataSource = cbPropertyItems;
            // Makes the drop-down four times as tall as the designer resources set, so more of the
            // long property list shows at once.
            cbProperty.DropDownHeight*=4;

            try
            {
                // Setting the index fires cbProperty_SelectedIndexChanged, which builds the
                // operator list and value editor; an out-of-range index is logged instead of
                // thrown.
                this.cbProperty.SelectedIndex = 5;
            }
            catch(Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }            
        }
        
        private void UnsubscribeCultureChangedEvent()
        {
            // Detaching matters because CultureChanger.Instance is a shared singleton whose event
            // would otherwise keep calling this control after disposal.
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// On a culture change, rebinds the same name list, goes back to the default property and
        /// rebuilds operators and editor; the names are not regenerated here.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            this.cbProperty.DataSource = cbPropertyItems;
            try
            {
                this.cbProperty.SelectedIndex = 5;
            }
            catch (Exception ex)
            {
               ExceptionHandler.LogError(ex);
            }

            // The lookup throws KeyNotFoundException if the selected text is not a dictionary key,
            // such as a "-" separator.
            conditionObject = beidouConditionObject[cbProperty.SelectedItem.ToString()];
            InitOperatorControl();
            InitValueControl();
        }


        private void InitOperatorControl()
        {

            // Operator types outside these three leave the previous data source in place.
            switch (conditionObject.AttributeObject.OperatorType)
            {
                case OperatorType.ListProperty:
                    this.cbOperaor.DataSource = BeidouFilterHelper.FilterObjects.OperatorType.ListProperty;
                    break;
                case OperatorType.NumericProperty:
                    this.cbOperaor.DataSource = BeidouFilterHelper.FilterObjects.OperatorType.NumericProperty;
                    break;
                case OperatorType.TextProperty:
                    this.cbOperaor.DataSource = BeidouFilterHelper.FilterObjects.OperatorType.TextProperty;
                    break;

            }
            // Name is what the user sees, and Value becomes SelectedValue, which GetElements casts
            // to FilterComparer.
            cbOperaor.DisplayMember = "Name"; 
            cbOperaor.ValueMember = "Value"; 
        }

        /// <summary>
        /// Finds the operator entry whose Value equals the comparer, searching only the list for
        /// the current property's OperatorType; it returns null when nothing matches, so
        /// conditionObject must already be the restored property.
        /// </summary>
        private ObjectBase GetOperatorByFilterComparer(SEMObjects.FilterComparer filterComparer)
        {
            switch (conditionObject.AttributeObject.OperatorType)
            {
                case OperatorType.ListProperty:
                    return BeidouFilterHelper.FilterObjects.OperatorType.ListProperty.FirstOrDefault((oper) => (SEMObjects.FilterComparer)oper.Value == filterComparer);

                case OperatorType.NumericProperty:
                    return BeidouFilterHelper.FilterObjects.OperatorType.NumericProperty.FirstOrDefault((oper) => (SEMObjects.FilterComparer)oper.Value == filterComparer);

                case OperatorType.TextProperty:
                    return BeidouFilterHelper.FilterObjects.OperatorType.TextProperty.FirstOrDefault((oper) => (SEMObjects.FilterComparer)oper.Value == filterComparer);

            }
            return null;
        }

        /// <summary>
        /// Pushes a stored value into the current editor according to currentType: enum editors get
        /// a sequence, currency is rounded to two decimals, text uses ToString; other types are
        /// ignored.
        /// </summary>
        private void SetValue(object obj)
        {
            switch (currentType.Value)
            {

                case ValueObjectType.CreativeStatus:
                case ValueObjectType.AdGroupDisplayType:
                case ValueObjectType.AdGroupExcludeGenderType:
                case ValueObjectType.AdGroupTargetRangeType:
                case ValueObjectType.AdGroupTargetType:
                case ValueObjectType.EditingStatus:
                case ValueObjectType.ValidationStatus:
                case ValueObjectType.QTWordDisplayStatus:
                case ValueObjectType.AdGroupStatus:
                case ValueObjectType.CampaignStatus:
                case ValueObjectType.ImageCreativeSize:
                case ValueObjectType.Paused:
                    (currentControl as BeidouFilterConditionValueEnumControl).SetValues(obj as IEnumerable<object>);
                    break;
                case ValueObjectType.Currency:                
                    (currentControl as FilterConditionValueCurrencyControl).Value = ToDouble(obj,2);
                    break;
                case ValueObjectType.AnyText:
                case ValueObjectType.Text:
                    (currentControl as FilterConditionValueTextControl).Value = obj.ToString();
                    break;


            }
        }

        /// <summary>
        /// Rounds to the given number of decimals; for example, "3.14159" with 2 gives 3.14. If
        /// parsing fails, TryParse leaves result at 0, so 0 is returned.
        /// </summary>
        private static double ToDouble(object value, int decimals)
        {
            double result;
            // TryParse reads value.ToString() with the current culture, so a decimal separator
            // that does not match the culture fails parsing.
            if (double.TryParse(value.ToString(), out result))
            {
                result = Math.Round(result, decimals);
            }
            return result;
        }
     

        private void InitValueControl()
        {
            // Rebuilds only when the value type changes or no editor exists yet, so switching
            // between two properties of the same type keeps the editor and its contents.
            if (conditionObject.ValueObject.ValueType != currentType || !currentType.HasValue)
            {
                if (currentControl != null)
                {
                    // The old editor is only taken off the panel; it stays in dicControls for
                    // reuse.
                    pnlValue.Controls.Remove(currentControl);
                }

                currentType = conditionObject.ValueObject.ValueType;
                switch (conditionObject.ValueObject.ValueType)
                {
                    case ValueObjectType.CreativeStatus:
                    case ValueObjectType.AdGroupDisplayType:
                    case ValueObjectType.AdGroupExcludeGenderType:
                    case ValueObjectType.AdGroupTargetRangeType:
                    case ValueObjectType.AdGroupTargetType:
                    case ValueObjectType.EditingStatus:
                    case ValueObjectType.ValidationStatus:
                    case ValueObjectType.Paused:
                    case ValueObjectType.CampaignStatus:
                    case ValueObjectType.AdGroupStatus:
                    case ValueObjectType.QTWordDisplayStatus:
                    case ValueObjectType.ImageCreativeSize:
                        {
                            IEnumerable<ObjectBase> collection = null;
                            BeidouFilterConditionValueEnumControl control = null;

                            if (dicControls.ContainsKey(currentType.Value))
                            {
                                control = dicControls[currentType.Value] as BeidouFilterConditionValueEnumControl;
                                // A cached editor keeps its own option list, so the collection is
                                // not fetched again.
                                collection = control.Collection;
                            }
                            else
                            {
                                collection = GetCollectionByValueType(currentType.Value);

                                control = new BeidouFilterConditionValueEnumControl(collection);
                                control.Dock = DockStyle.Fill;
                                dicControls.Add(conditionObject.ValueObject.ValueType, control);

                            }
                            // Sixteen pixels per option; 5 options give 80, so the panel becomes
                            // 108 and the row 113 pixels high.
                            int width = collection.Count() * 16;

                            control.ValueBeenModified += controlBeenModified;
                            currentControl = control;
                            pnlValue.Controls.Add(control);
                            // Changing Height raises SizeChanged, which re-centres the remove
                            // label.
                            pnlValue.Height = 28 + width;
                            Height = 33 + width;
                        }

                        break;

                    case ValueObjectType.Currency:
                        FilterConditionValueCurrencyControl currencyControl = null;
                        if (dicControls.ContainsKey(currentType.Value))
                        {
                            currencyControl = dicControls[currentType.Value] as FilterConditionValueCurrencyControl;
                        }
                        else
                        {
                            currencyControl = new FilterConditionValueCurrencyControl();
                            currencyControl.Dock = DockStyle.Fill;
                            dicControls.Add(currentType.Value, currencyControl);
                        }
                        currencyControl.ValueBeenModified += controlBeenModified;
                        currentControl = currencyControl;
                        pnlValue.Controls.Add(currencyControl);
                        // Currency and text editors get fixed heights instead of one derived from
                        // an option count.
                        pnlValue.Height = 24;
                        Height = 32;
                        break;
                   
                    case ValueObjectType.AnyText:
                    case ValueObjectType.Text:
                        FilterConditionValueTextControl multiTextControl = null;
                        if (dicControls.ContainsKey(currentType.Value))
                        {
                            multiTextControl = dicControls[currentType.Value] as FilterConditionValueTextControl;
                        }
                        else
                        {
                            multiTextControl = new FilterConditionValueTextControl();
                            multiTextControl.Dock = DockStyle.Fill;
                            dicControls.Add(currentType.Value, multiTextControl);
                        }
                        multiTextControl.ValueBeenModified += controlBeenModified;
                        currentControl = multiTextControl;
                        pnlValue.Controls.Add(multiTextControl);
                        currentControl = multiTextControl;
                        pnlValue.Height = 95;
                        Height = 103;
                        break;
                }
            }
        }

        /// <summary>
        /// Maps each enum-like value type to its option list; display type uses the advanced list,
        /// image size uses the extended list, and every other type yields null.
        /// </summary>
        private IEnumerable<ObjectBase> GetCollectionByValueType(ValueObjectType type)
        {
            switch (type)
            {

                case ValueObjectType.CreativeStatus:
                    return BeidouFilterHelper.FilterObjects.ValueType.CreativeStatus;
                case ValueObjectType.AdGroupDisplayType:
                    return BeidouFilterHelper.FilterObjects.ValueType.AdGroupDisplayType_Advanced;
                case ValueObjectType.AdGroupExcludeGenderType:
                    return BeidouFilterHelper.FilterObjects.ValueType.AdGroupExcludeGenderType;
                case ValueObjectType.AdGroupTargetRangeType:
                    return BeidouFilterHelper.FilterObjects.ValueType.AdGroupTargetRangeType;
                case ValueObjectType.AdGroupTargetType:
                    return BeidouFilterHelper.FilterObjects.ValueType.AdGroupTargetType;
                case ValueObjectType.EditingStatus:
                    return BeidouFilterHelper.FilterObjects.ValueType.EditingStatus;
                case ValueObjectType.ValidationStatus:
                    return BeidouFilterHelper.FilterObjects.ValueType.ValidationStatus;
                case ValueObjectType.Paused:
                    return BeidouFilterHelper.FilterObjects.ValueType.Paused;
                case ValueObjectType.CampaignStatus:
                    return BeidouFilterHelper.FilterObjects.ValueType.CampaignStatus;
                case ValueObjectType.AdGroupStatus:
                    return BeidouFilterHelper.FilterObjects.ValueType.AdGroupStatus;
                case ValueObjectType.QTWordDisplayStatus:
                    return BeidouFilterHelper.FilterObjects.ValueType.QTWordDisplayStatus;
                case ValueObjectType.ImageCreativeSize:
                    return BeidouFilterHelper.FilterObjects.ValueType.ExtendImageCreativeSize;
            }
            return null;
        }


        /// <summary>
        /// Builds a list holding one ConditionObject from the cached editor for currentType, the
        /// selected property's field value and the selected operator; types outside the cases give
        /// an empty list, and a null currentType throws.
        /// </summary>
        public IEnumerable<ConditionObject> GetElements()
        {
            List<ConditionObject> conditionList = new List<ConditionObject>();
            ConditionObject condition = null;
            switch (currentType.Value)
            {

                case ValueObjectType.Currency:
                    var currencyControl = dicControls[currentType.Value] as FilterConditionValueCurrencyControl;
                
                    // SelectedValue comes from the ValueMember set in InitOperatorControl; the
                    // cast fails if no operator is selected.
                    condition = new ConditionObject { ValueObjectType = currentType.Value, PropertyName = conditionObject.FieldObject.Value, Operator = (GarveRel.SEMObjects.FilterComparer)cbOperaor.SelectedValue, Value = currencyControl.Value };
                    conditionList.Add(condition);
                    break;

                case ValueObjectType.CreativeStatus:
                case ValueObjectType.AdGroupDisplayType:
                case ValueObjectType.AdGroupExcludeGenderType:
                case ValueObjectType.AdGroupTargetRangeType:
                case ValueObjectType.AdGroupTargetType:
                case ValueObjectType.EditingStatus:
                case ValueObjectType.ValidationStatus:
                case ValueObjectType.QTWordDisplayStatus:
                case ValueObjectType.AdGroupStatus:
                case ValueObjectType.CampaignStatus:
                case ValueObjectType.ImageCreativeSize:
                case ValueObjectType.Paused:
                    var control = dicControls[currentType.Value] as BeidouFilterConditionValueEnumControl;
                    var values = control.GetValues();
                    condition = new ConditionObject { ValueObjectType = currentType.Value, PropertyName = conditionObject.FieldObject.Value, Operator = (GarveRel.SEMObjects.FilterComparer)cbOperaor.SelectedValue, Value = values };
                    conditionList.Add(condition);
                    break;

                case ValueObjectType.AnyText:
                    {
                        var multiTextControl1 = dicControls[currentType.Value] as FilterConditionValueTextControl;
                        condition = new ConditionObject { ValueObjectType = currentType.Value, PropertyName = conditionObject.FieldObject.Value, Operator = (GarveRel.SEMObjects.FilterComparer)cbOperaor.SelectedValue, Value = multiTextControl1.Value };
                        conditionList.Add(condition);
                    }
                    break;
                case ValueObjectType.Text:
                    {
                        var multiTextControl1 = dicControls[currentType.Value] as FilterConditionValueTextControl;
                        condition = new ConditionObject { ValueObjectType = currentType.Value, PropertyName = conditionObject.FieldObject.Value, Operator = (GarveRel.SEMObjects.FilterComparer)cbOperaor.SelectedValue, Value = multiTextControl1.Value };
                        conditionList.Add(condition);
                    }
                    break;
            }
            return conditionList;
        }

        /// <summary>
        /// Restores a saved condition by driving the same controls a user would; a null condition
        /// is ignored.
        /// </summary>
        public void SetConditionControl(ConditionObject conditionObject)
        {
            if (conditionObject != null)
            {
                // A text condition with no property name is given the keyword text property so the
                // lookup below can find a match.
                if (conditionObject.PropertyName == null && conditionObject.ValueObjectType == ValueObjectType.Text)
                {
                    conditionObject.PropertyName = PhoenixManagementObjects.PhoenixKeywordProperty.Text.ToString();
                }
                // Setting SelectedItem fires cbProperty_SelectedIndexChanged, which rebuilds
                // operators and the editor; the operator and value steps must follow it. A
                // PropertyName with no match makes FirstOrDefault return null, and .Name then
                // throws.
                this.cbProperty.SelectedItem = BeidouFilterHelper.FilterObjects.FilterConditionCollection.AdvancedCollection.FirstOrDefault(con => con.FieldObject.Value == conditionObject.PropertyName).Name;
                this.cbOperaor.SelectedItem = GetOperatorByFilterComparer(conditionObject.Operator);
                SetValue(conditionObject.Value);
            }
        }

        private void RefreshComponentsVisibility()
        {
            // Saves the flag and forces it on, so size and visibility changes made here never
            // report a modification, then puts back whatever it was.
            bool oldIsInitControl = isInitControl;
            isInitControl = true;

            SuspendLayout();
            // Outline mode shows only the summary button; detail mode shows the combo boxes, value
            // panel and index label. The remove label is left visible in both.
            outlineModeButton.Visible = isShowOutline;
            cbProperty.Visible = !isShowOutline;
            cbOperaor.Visible = !isShowOutline;
            pnlValue.Visible = !isShowOutline;
            lblIndex.Visible = !isShowOutline;
            ResumeLayout();

            SuspendLayout();
            if (isShowOutline)
            {
                // Outline rows are always 30 pixels high; detail height is left as
                // InitValueControl last set it.
                Height = 30;
                buttonToolTip.Active = false;
                buttonToolTip.Active = true;                
            }
            ResumeLayout();

            isInitControl = oldIsInitControl;
        }

        /// <summary>
        /// Only in outline mode: asks the host to switch to detail mode, then re-centres the remove
        /// label for the new height.
        /// </summary>
        private void outlineModeButton_Click(object sender, EventArgs e)
        {
            if (isShowOutline)
            {
                ChangeToDetailMode(this);
                lblRemove.Location = new Point(497, (Size.Height - lblRemove.Size.Height) / 2);
            }
        }

        private void cbOperaor_SelectedIndexChanged(object sender, EventArgs e)
        {
            controlBeenModified();
        }
        /// <summary>
        /// Draws the outline summary left to right with 2-pixel gaps: index, property, operator,
        /// value, each in its own brush.
        /// </summary>
        private void outlineModeButton_Paint(object sender, PaintEventArgs e)
        {
            float width = 475;
            float offside = 2;
            string idxStr = (conditionIndex + 1).ToString() + ".";
            string propertyStr = "";
            propertyStr = cbProperty.SelectedItem.ToString();
            string operatorStr = null;
            if (cbOperaor.SelectedItem is GarveRel.Beidou.Design.FilterObjects.ObjectBase)
            {
                operatorStr = (cbOperaor.SelectedItem as GarveRel.Beidou.Design.FilterObjects.ObjectBase).Name;
            }
            string valueStr = getValueStr();
            string ellipsisStr = "...";
            // Tahoma 9 is used both for measuring and for drawing, so the computed widths match
            // the text drawn.
            Font font = new Font("Tahoma", 9);
            SizeF idxSize = e.Graphics.MeasureString(idxStr, font);
            SizeF propertySize = e.Graphics.MeasureString(propertyStr, font);
            SizeF operatorSize = e.Graphics.MeasureString(operatorStr, font);
            SizeF valueSize = e.Graphics.MeasureString(valueStr, font);
            SizeF defalutSize = e.Graphics.MeasureString(ellipsisStr, font);
            float idxWidth = idxSize.Width;
            float propertyWidth = propertySize.Width;
            float operatorWidth = operatorSize.Width;
            float valueWidth = valueSize.Width;
            float defaultWidth = defalutSize.Width;
            float idxHeight = idxSize.Height;
            // Centres the text vertically in the row by its measured height.
            float idxPointY = (Height - idxHeight) / 2;
            float textLenth = offside * 4 + idxWidth + propertyWidth + operatorWidth + valueWidth;
            // When the text is wider than 475, the value is cut one character at a time until it
            // fits before a trailing "...", drawn flush with the right edge. With index 15,
            // property 120, operator 60 and "..." 15, the value may use 475 - (8 + 15 + 120 + 60 +
            // 15) = 257 pixels.
            if (textLenth > width)
            {
                float valueLenth = width - (offside * 4 + idxWidth + propertyWidth + operatorWidth + defaultWidth);
                while (e.Graphics.MeasureString(valueStr, font).Width > valueLenth)
                {
                    valueStr = valueStr.Remove(valueStr.Length - 1);
                }
                valueStr = valueStr.Trim();

                e.Graphics.DrawString(ellipsisStr, font, valueBrush, width - defaultWidth, idxPointY);
            }           
            e.Graphics.DrawString(idxStr, font, idxBrush, offside, idxPointY);
            e.Graphics.DrawString(propertyStr, font, propertyBrush, offside * 2 + idxWidth, idxPointY);
            e.Graphics.DrawString(operatorStr, font, operatorBrush, offside * 3 + idxWidth + propertyWidth, idxPointY);
            e.Graphics.DrawString(valueStr, font, valueBrush, offside * 4 + idxWidth + propertyWidth + operatorWidth, idxPointY);
        }


        /// <summary>
        /// Each repaint updates the index label from conditionIndex and draws a grey line along the
        /// bottom edge of the row.
        /// </summary>
        private void AvatarFilterConditionControl_Paint(object sender, PaintEventArgs e)
        {
                lblIndex.Text = (conditionIndex + 1).ToString() + ".";
                Pen borderPen = new Pen(borderBrush, 2);

                Point startPoint = new Point(0, this.Height);
                Point endPoint = new Point(this.Width, this.Height);
                e.Graphics.DrawLine(borderPen, startPoint, endPoint);
        }

        /// <summary>
        /// Converts the current editor's value to display text by editor type; it returns null when
        /// the editor matches none of these types.
        /// </summary>
        private string getValueStr()
        {
            string valueStr = null;
            if (currentControl is FilterConditionValueCurrencyControl)
            {
                valueStr = Convert.ToString((currentControl as FilterConditionValueCurrencyControl).Value);
            }
            else if (currentControl is BeidouFilterConditionValueEnumControl)
            {
                valueStr = (currentControl as BeidouFilterConditionValueEnumControl).GetValueStr();
            }
            else if (currentControl is FilterConditionValueNumberControl)
            {
                valueStr = Convert.ToString((currentControl as FilterConditionValueNumberControl).Value);
            }
            else if (currentControl is FilterConditionValuePercentControl)
            {
                valueStr = Convert.ToString((currentControl as FilterConditionValuePercentControl).Value);
            }
            else if (currentControl is FilterConditionValueTextControl)
            {
                valueStr = (currentControl as FilterConditionValueTextControl).getStrValue();
            }
            return valueStr;
        }

        private void lblRemove_Click(object sender, EventArgs e)
        {
            // Focus is taken first, and the event fires only if focus arrived and the host
            // subscribed; the modified notification follows the removal.
            lblRemove.Focus();
            if (lblRemove.Focused && ConditionRemoved != null)
            {
                ConditionRemoved(this);
                controlBeenModified();
            }
        }

        private void AvatarFilterConditionControl_SizeChanged(object sender, EventArgs e)
        {
            // InitValueControl changes Height for each value type, so the remove label is
            // re-centred on every resize.
            lblRemove.Location = new Point(497, (Size.Height - lblRemove.Size.Height) / 2);
        }

        private void lblRemove_MouseDown(object sender, MouseEventArgs e)
        {
            lblRemove.Image = lblRemove_Click_Image;
            lblRemove.Focus();
        }

        private void lblRemove_MouseLeave(object sender, EventArgs e)
        {
            lblRemove.Image = lblRemove_Default_Image;
        }

        private void lblRemove_MouseHover(object sender, EventArgs e)
        {
            lblRemove.Image = lblRemove_MouseOver_Image;
        }

        private void lblRemove_EnabledChanged(object sender, EventArgs e)
        {
            if (lblRemove.Enabled)
            {
                lblRemove.Image = lblRemove_Default_Image;
            }
            else
            {
                lblRemove.Image = lblRemove_Disable_Image;
            }
        }

       

        /// <summary>
        /// Steps over "-" rows: arriving from the row above moves one further down, arriving from
        /// below moves one further up, and any other jump goes back to the last accepted index.
        /// From index 3, selecting separator 4 gives 3 == 4 - 1, so index 5 is selected.
        /// </summary>
        private void cbProperty_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbProperty.SelectedItem.ToString().StartsWith("-"))
            {
                if (cbPropertyCurrentIndex == cbProperty.SelectedIndex - 1)
                {
                    // Setting SelectedIndex re-enters this handler, which processes the new row;
                    // this outer call then finishes with the same selection.
                    cbProperty.SelectedIndex += 1;
                }
                else if (cbPropertyCurrentIndex == cbProperty.SelectedIndex + 1)
                {
                    cbProperty.SelectedIndex -= 1;
                }
                else
                {
                    cbProperty.SelectedIndex = cbPropertyCurrentIndex;
                }
 
            }
            this.conditionObject = beidouConditionObject[cbProperty.SelectedItem.ToString()];
            InitOperatorControl();
            InitValueControl();
            controlBeenModified();
            // Owner drawing is switched on only while the mouse moves over the combo box, so it is
            // turned back off once a choice is made.
            cbProperty.DrawMode = DrawMode.Normal;
            cbPropertyCurrentIndex = cbProperty.SelectedIndex;
        }


        /// <summary>
        /// Adds every definition, then inserts "-" separators; each index counts earlier inserts,
        /// so the final list has separators at 4, 8, 16, 22 and 25. The last insert needs at least
        /// 21 definitions, or it throws ArgumentOutOfRangeException, and a second call throws on
        /// duplicate names.
        /// </summary>
        public void InitCbproperty(List<BeidouConditionObject> conditions)
        {
            foreach (BeidouConditionObject buc in conditions)
            {
                cbPropertyItems.Add(buc.Name);
                beidouConditionObject.Add(buc.Name, buc);
            }

            cbPropertyItems.Insert(4, "-");
            cbPropertyItems.Insert(8, "-");
            cbPropertyItems.Insert(16, "-");
            cbPropertyItems.Insert(22, "-");
            cbPropertyItems.Insert(25, "-");
        }

        private void cbProperty_DrawItem(object sender, DrawItemEventArgs e)
        {
            cbProperty.SuspendLayout();
            Brush itemColor = new SolidBrush(Color.Black);
            Font itemWords = cbProperty.Font;

            // Separator rows are drawn as a line across the middle of the item, from x 5 to
            // DropDownWidth minus 20 (175 with a width of 195); other rows get a normal background
            // and black text.
            if (cbPropertyItems[e.Index].StartsWith("-"))
            {
                Point startPoint = new Point(5, e.Bounds.Y + cbProperty.ItemHeight / 2);
                Point endPoint = new Point(cbProperty.DropDownWidth - 20, e.Bounds.Y + cbProperty.ItemHeight / 2);

                e.Graphics.DrawLine(SeparateLine, startPoint, endPoint);
            }
            else
            {
               e.DrawBackground();

                e.Graphics.DrawString(cbPropertyItems[e.Index], itemWords, itemColor, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));

            }
            cbProperty.ResumeLayout();
        }

        private void cbProperty_DropDownClosed(object sender, EventArgs e)
        {
            // Closing on a separator puts back the current property's name, which fires
            // SelectedIndexChanged again.
            if (cbProperty.SelectedItem.ToString().StartsWith("-"))
            {
                cbProperty.SelectedItem = conditionObject.Name;
                return;
            }
            else 
            {
                 // With a plain string list and no ValueMember, SelectedValue is the selected name
                 // itself, so it works as the dictionary key.
                 conditionObject = beidouConditionObject[cbProperty.SelectedValue.ToString()];
                InitOperatorControl();
                InitValueControl();
                controlBeenModified();
                cbProperty.DrawMode = DrawMode.Normal;
                cbPropertyCurrentIndex=cbProperty.SelectedIndex;
            }
        }

        private void cbProperty_MouseMove(object sender, MouseEventArgs e)
        {
               cbProperty.DrawMode = DrawMode.OwnerDrawFixed;
        }

        private void cbProperty_MouseLeave(object sender, EventArgs e)
        {
            cbProperty.DrawMode = DrawMode.Normal; 
        }


        /// <summary>
        /// The culture handler is detached even when disposing is false, because the singleton
        /// would otherwise keep referencing this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies sizes and positions from resources and wires every
        /// event handler used above; the row is fixed at 560 pixels wide with a minimum height of
        /// 30.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BeidouAvatarFilterConditionControl));
            this.cbOperaor = new System.Windows.Forms.ComboBox();
            this.lblRemove = new System.Windows.Forms.LinkLabel();
            this.pnlValue = new System.Windows.Forms.Panel();
            this.cbProperty = new System.Windows.Forms.ComboBox();
            this.outlineModeButton = new System.Windows.Forms.Button();
            this.lblIndex = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbOperaor
            // 
            this.cbOperaor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOperaor.FormattingEnabled = true;
            resources.ApplyResources(this.cbOperaor, "cbOperaor");
            this.cbOperaor.Name = "cbOperaor";
            this.cbOperaor.SelectedIndexChanged += new System.EventHandler(this.cbOperaor_SelectedIndexChanged);
            // 
            // lblRemove
            // 
            resources.ApplyResources(this.lblRemove, "lblRemove");
            this.lblRemove.BackColor = System.Drawing.Color.Transparent;
            this.lblRemove.MaximumSize = new System.Drawing.Size(16, 16);
            this.lblRemove.MinimumSize = new System.Drawing.Size(16, 16);
            this.lblRemove.Name = "lblRemove";
            this.lblRemove.MouseLeave += new System.EventHandler(this.lblRemove_MouseLeave);
            this.lblRemove.Click += new System.EventHandler(this.lblRemove_Click);
            this.lblRemove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblRemove_MouseDown);
            this.lblRemove.MouseHover += new System.EventHandler(this.lblRemove_MouseHover);
            this.lblRemove.EnabledChanged += new System.EventHandler(this.lblRemove_EnabledChanged);
            // 
            // pnlValue
            // 
            resources.ApplyResources(this.pnlValue, "pnlValue");
            this.pnlValue.Name = "pnlValue";
            // 
            // cbProperty
            // 
            this.cbProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProperty.DropDownWidth = 300;
            this.cbProperty.FormattingEnabled = true;
            resources.ApplyResources(this.cbProperty, "cbProperty");
            this.cbProperty.Name = "cbProperty";
            this.cbProperty.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbProperty_DrawItem);
            this.cbProperty.SelectedIndexChanged += new System.EventHandler(this.cbProperty_SelectedIndexChanged);
            this.cbProperty.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cbProperty_MouseMove);
            this.cbProperty.MouseLeave += new System.EventHandler(this.cbProperty_MouseLeave);
            this.cbProperty.DropDownClosed += new System.EventHandler(this.cbProperty_DropDownClosed);
            // 
            // outlineModeButton
            // 
            resources.ApplyResources(this.outlineModeButton, "outlineModeButton");
            this.outlineModeButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.outlineModeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.outlineModeButton.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.outlineModeButton.FlatAppearance.BorderSize = 0;
            this.outlineModeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            this.outlineModeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.outlineModeButton.Name = "outlineModeButton";
            this.outlineModeButton.UseVisualStyleBackColor = false;
            this.outlineModeButton.Paint += new System.Windows.Forms.PaintEventHandler(this.outlineModeButton_Paint);
            this.outlineModeButton.Click += new System.EventHandler(this.outlineModeButton_Click);
            // 
            // lblIndex
            // 
            resources.ApplyResources(this.lblIndex, "lblIndex");
            this.lblIndex.BackColor = System.Drawing.Color.Transparent;
            this.lblIndex.Name = "lblIndex";
            // 
            // BeidouAvatarFilterConditionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblIndex);
            this.Controls.Add(this.lblRemove);
            this.Controls.Add(this.outlineModeButton);
            this.Controls.Add(this.pnlValue);
            this.Controls.Add(this.cbOperaor);
            this.Controls.Add(this.cbProperty);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.MaximumSize = new System.Drawing.Size(560, 0);
            this.MinimumSize = new System.Drawing.Size(560, 30);
            this.Name = "BeidouAvatarFilterConditionControl";
            this.StyleName = "Filter_AdcanedFilterCondition_Control";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AvatarFilterConditionControl_Paint);
            this.SizeChanged += new System.EventHandler(this.AvatarFilterConditionControl_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
