/*
 * Base popup for filtering one grid column. The constructor stores the column condition, its index
 * and any conditions already applied. OK gives BuildCondition (overridden by subclasses) a new
 * list to fill, hands that list to FilterManager for the index, and closes the popup. It then logs
 * a click-trace id chosen from the column name and the current filter type. Cancel and the close
 * picture both close the popup without sending anything.
 */
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.FilterObjects;
using GarveRel.Search.AdManagement.Properties;
using GarveRel.Search.Presentation.EditorControl;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Filter
{
    public partial class ColunmnFilterControlBase : UserControl
    {
        /// <summary>
        /// Static cache shared by all instances. The key is the condition name joined with the
        /// current type string, and the value is the trace id. It is filled lazily on OK.
        /// </summary>
        private static Dictionary<string, int> EditorTraceMapper = new Dictionary<string, int>();

        /// <summary>
        ///基础过滤项
        /// </summary>
        private static Dictionary<string, int> basicFilterDict = new Dictionary<string, int>() {
            {"关键词名称",2300},
            {"关键词状态",2301},
            {"关键词出价",2304},
            {"关键词质量度",2305},
            {"关键词匹配模式",2306},
            {"关键词访问URL",2307},
            {"创意标题",2311},
            {"创意描述1",2312},
            {"创意描述2",2313},
            {"创意访问URL",2314},
            {"创意显示URL",2315},
            {"创意状态",2316},
            {"推广单元名称",2322},
            {"推广单元状态",2323},
            {"推广单元出价",2325},
            {"推广计划名称",2327},
            {"推广计划状态",2328},
            {"推广计划每日预算",2330},
            {"推广计划创意展现方式",2331},
            {"监控文件夹名称",2337},
            {"消费",2338},
            {"平均点击价格",2339},
            {"点击",2340},
            {"展现",2341},
            {"点击率",2342},
            {"转化",2343},
            {"千次展现消费",2344},
            {"创意默认访问URL",2314},
            {"创意默认显示URL",2315},
            {"投放设备",2500},
            {"移动出价比例",2501},
            {"关键词移动访问URL",2502},
            {"创意移动访问URL",2503},
            {"创意移动显示URL",2504}
        };

        /// <summary>
        /// Title text color, set in both constructors.
        /// </summary>
        private Color TextForeColor = Color.FromArgb(38, 58, 83);
        private Color BorderColor = Color.FromArgb(127, 174, 213);

        private Color BackgroudColor = Color.FromArgb(250, 250, 250);

        /// <summary>
        /// 单列过滤器条件
        /// </summary>
        protected PhoenixConditionObject phoenixCondition;
        /// <summary>
        /// Sets only the colors; condition, index and title are left unset.
        /// </summary>
        public ColunmnFilterControlBase()
        {
            InitializeComponent();
            lblTitle.ForeColor = TextForeColor;
            this.BackColor = BackgroudColor;
        }
        /// <summary>
        /// Keeps the arguments for btnOK_Click and subclasses, and uses the condition name as the
        /// popup title.
        /// </summary>
        public ColunmnFilterControlBase(PhoenixConditionObject phoenixCondition, int phoenixCondtionIndex, IEnumerable<ConditionObject> conditionObject)
        {
            InitializeComponent();
            this.phoenixCondition = phoenixCondition;
            this.phoenixCondtionIndex = phoenixCondtionIndex;
            existConditions = conditionObject;
            lblTitle.Text = phoenixCondition.Name;
            lblTitle.ForeColor = TextForeColor;
            this.BackColor = BackgroudColor;
        }

        /// <summary>
        /// Lets subclasses attach tooltips to their own controls through the designer-created
        /// ToolTip.
        /// </summary>
        protected ToolTip ToolTipItems
        {
            get { return toolTipItems; }
        }
        
        /// <summary>
        /// 列过滤控件所在的索引
        /// </summary>
        protected int phoenixCondtionIndex;

        /// <summary>
        /// 列过滤控件中已存在的过滤器
        /// </summary>
        protected IEnumerable<ConditionObject> existConditions;

        /// <summary>
        /// 列过滤控件形成的过滤器条件
        /// </summary>
        protected List<ConditionObject> columnFilterConditions;

        #region 事件方法
        /// <summary>
        /// 单击关闭列过滤控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox1_Click(object sender, System.EventArgs e)
        {
            // Closes the popup without building or sending conditions, so the column filter stays
            // as it was.
            PopupMenuTool.RemovePopup(this);
        }

        /// <summary>
        /// 单击取消列过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, System.EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
        }

        /// <summary>
        /// 单击设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // A new list on each click keeps conditions from an earlier click from carrying over.
            // If BuildCondition adds nothing, an empty list is passed on.
            columnFilterConditions = new List<ConditionObject>();

            BuildCondition();

            // The index chooses which column's filter is replaced, and it runs only after
            // BuildCondition has filled the list.
            FilterManager.Instance.SetColumnFilter(phoenixCondtionIndex, columnFilterConditions);

            PopupMenuTool.RemovePopup(this);

            string name = phoenixCondition.Name;
            string type = FilterManager.Instance._currentType.ToString();
            // The id is worked out once per name and type pair. Names in basicFilterDict get the
            // same id whatever the type; for example, "点击" with type Ad becomes key "点击Ad" with id
            // 2340.
            if (!EditorTraceMapper.Keys.Contains(name + type))
            {
                if (basicFilterDict.ContainsKey(name))
                {
                    EditorTraceMapper.Add(name + type, basicFilterDict[name]);
                }
                else if (phoenixCondition.Name.Equals("启用/暂停") && FilterManager.Instance._currentType.ToString().Equals("OrderItem"))
                {
                    EditorTraceMapper.Add("启用/暂停" + FilterManager.Instance._currentType.ToString(), 2303);
                }
                else if (phoenixCondition.Name.Equals("启用/暂停") && FilterManager.Instance._currentType.ToString().Equals("Ad"))
                {
                    EditorTraceMapper.Add("启用/暂停" + FilterManager.Instance._currentType.ToString(), 2317);
                }
                else if (phoenixCondition.Name.Equals("启用/暂停") && FilterManager.Instance._currentType.ToString().Equals("AdGroup"))
                {
                    EditorTraceMapper.Add("启用/暂停" + FilterManager.Instance._currentType.ToString(), 2324);
                }
                else if (phoenixCondition.Name.Equals("启用/暂停") && FilterManager.Instance._currentType.ToString().Equals("Campaign"))
                {
                    EditorTraceMapper.Add("启用/暂停" + FilterManager.Instance._currentType.ToString(), 2329);
                }
                else
                {
                    // Any other name, including "启用/暂停" with a different type, falls back to 2345.
                    EditorTraceMapper.Add(phoenixCondition.Name + FilterManager.Instance._currentType.ToString(), 2345);
                }
            }
            // The lookup always finds the key, since every branch above adds name + type.
            GarveRel.Shared.TraceManage.TraceUtils.GetInstance().TraceClickActionMain(EditorTraceMapper[name + type]);
        }

        /// <summary>
        /// Base version adds nothing. Overrides append to columnFilterConditions, which btnOK_Click
        /// sets up just before this call.
        /// </summary>
        protected virtual void BuildCondition()
        {
            
        }
        #endregion

        /// <summary>
        /// Swaps in the hover image of the close picture, and MouseLeave restores the default.
        /// </summary>
        private void pictureBox1_MouseHover(object sender, System.EventArgs e)
        {
            pictureBox1.Image = Resources.pop_mouseover;
        }

        private void pictureBox1_MouseLeave(object sender, System.EventArgs e)
        {
            pictureBox1.Image = Resources.pop_default;
        }
    }
}
