using GarveRel.Search.AdManagement.Properties;

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// The small close mark of a removable tab: a three-state image button (normal, pointer over,
    /// pressed) that raises ButtonClick when clicked.
    /// </summary>
    public class CloseButton : ThreeStateButton
    {
        /// <summary>
        /// The close mark drawn on the selected tab.
        /// </summary>
        public static CloseButton CreateSelectedTabCloseButton()
        {
            CloseButton button = new CloseButton();
            button.ImageNormal = Resources.pop_default;
            button.ImageHover = Resources.pop_mouseover;
            button.ImagePushDown = Resources.pop_mouseover;
            button.BackColor = System.Drawing.Color.Transparent;
            return button;
        }
    }
}
