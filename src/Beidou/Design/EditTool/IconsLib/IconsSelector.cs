using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design.EditTool.IconsLib
{
    /// <summary>
    /// A row of icons to choose from for a text creative (ImgSelector each). In Single mode only
    /// the first icon is shown; in IconsLib mode all of them. Selectors joined with FriendWith
    /// form one choice: selecting an icon in one clears the selection of the others. Choosed
    /// reports the chosen picture and its path, or null for the "no icon" selector
    /// (SetControlState with isNoIcon).
    /// </summary>
    public class IconsSelector : UserControl
    {
        private const int ItemSize = 64;
        private const int ItemGap = 6;
        private readonly List<ImgSelector> items = new List<ImgSelector>();
        private readonly List<IconsSelector> friends = new List<IconsSelector>();
        private bool isNoIcon;

        /// <summary>
        /// (picture, path) of the icon the user chose; null picture for "no icon".
        /// </summary>
        public event Action<Image, string> Choosed;

        public IconsSelector()
        {
            this.Size = new Size(ItemSize, ItemSize);
            this.BackColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// Replaces the icons shown. paths, when given, holds the file of each image.
        /// </summary>
        public void SetControlState(PicContainerShowMode mode, List<Image> images, bool isNoIcon, List<string> paths = null)
        {
            this.isNoIcon = isNoIcon;
            this.SuspendLayout();
            foreach (ImgSelector item in this.items)
            {
                this.Controls.Remove(item);
                item.Dispose();
            }
            this.items.Clear();
            int count = images == null ? 0 : (mode == PicContainerShowMode.Single ? Math.Min(1, images.Count) : images.Count);
            for (int i = 0; i < count; i++)
            {
                string path = paths != null && i < paths.Count ? paths[i] : null;
                ImgSelector item = new ImgSelector(images[i], path);
                item.Location = new Point(i * (ItemSize + ItemGap), 0);
                item.Size = new Size(ItemSize, ItemSize);
                item.Choosed += this.OnItemChoosed;
                this.items.Add(item);
                this.Controls.Add(item);
            }
            this.Size = new Size(Math.Max(count, 1) * (ItemSize + ItemGap) - ItemGap, ItemSize);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Joins this selector and the other into one choice.
        /// </summary>
        public void FriendWith(IconsSelector other)
        {
            if (other == null || other == this)
            {
                return;
            }
            if (!this.friends.Contains(other))
            {
                this.friends.Add(other);
            }
            if (!other.friends.Contains(this))
            {
                other.friends.Add(this);
            }
        }

        /// <summary>
        /// Selects the (first) icon of this selector and clears the others of the choice, without
        /// raising Choosed.
        /// </summary>
        public void SelectImg()
        {
            Select(this.items.Count > 0 ? this.items[0] : null);
        }

        private void OnItemChoosed(object sender, EventArgs e)
        {
            ImgSelector item = (ImgSelector)sender;
            Select(item);
            if (this.Choosed != null)
            {
                this.Choosed(this.isNoIcon ? null : item.Image, this.isNoIcon ? null : item.ImagePath);
            }
        }

        private void Select(ImgSelector chosen)
        {
            foreach (ImgSelector item in this.items)
            {
                item.Selected = item == chosen;
            }
            foreach (IconsSelector friend in this.friends)
            {
                friend.ClearSelection();
            }
        }

        private void ClearSelection()
        {
            foreach (ImgSelector item in this.items)
            {
                item.Selected = false;
            }
        }
    }
}
