using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// The top-level tab control of the Phoenix main panel (account management, optimization,
    /// data analysis): the 35-pixel tab row with a 3-pixel dark line under it, as the other main
    /// panels use, in the default top-level style.
    /// </summary>
    class PhoenixTabControl : TopLevelStyleTabControl
    {
        //顶层Tab的高度
        private const int TOP_TAB_HEIGHT = 35;
        //蓝色线条的下装饰线的高度
        private const int DARK_LINE_HEIGHT = 3;

        public PhoenixTabControl()
            : base(TOP_TAB_HEIGHT, DARK_LINE_HEIGHT)
        {
        }
    }
}
