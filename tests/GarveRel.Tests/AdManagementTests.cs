using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Search.AdManagement;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.AdManagement.Startup.Idle;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design.Performance;
using Xunit;

namespace GarveRel.Tests
{
    public class AdManagementTests
    {
        private static readonly Assembly Product = typeof(EditorSplitContainer).Assembly;

        // SR and Properties.Resources are internal: read through reflection.
        private static object ReadStatic(string typeName, string member, params object[] args)
        {
            Type type = Product.GetType(typeName, true);
            if (args.Length == 0)
            {
                return type.GetProperty(member, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null, null);
            }
            return type.GetMethod(member, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, args);
        }

        [Fact]
        public void StringsComeFromTheEmbeddedResourcesAndFormatTheirArguments()
        {
            Assert.Equal("MessageBox Caption Error", ReadStatic("GarveRel.Search.AdManagement.SR", "MessageBox_Caption_Error"));
            Assert.Contains("http://example.test", (string)ReadStatic("GarveRel.Search.AdManagement.SR", "Browser_Error", "http://example.test"));
        }

        [Fact]
        public void ImagesLoadFromTheEmbeddedPngs()
        {
            var image = (Bitmap)ReadStatic("GarveRel.Search.AdManagement.Properties.Resources", "pop_default");
            Assert.Equal(new Size(12, 12), image.Size);
        }

        private class TestSplitContainer : EditorSplitContainer
        {
            public Rectangle ToggleRect { get { return arrowButtonRect; } }

            public void PaintNow()
            {
                using (var bitmap = new Bitmap(Width, Height))
                using (var g = Graphics.FromImage(bitmap))
                {
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                }
            }

            public void PressAt(Point point)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
            }
        }

        [Fact]
        public void ToggleButtonFoldsTheLeftPanelAndRestoresTheFavoriteWidth()
        {
            var split = new TestSplitContainer { Size = new Size(400, 200), Panel1MinSize = 0 };
            split.FavoriteDistance = 150;
            split.PaintNow();
            bool hiddenSeenByHandler = false;
            split.MouseDown += (s, e) => hiddenSeenByHandler = split.IsHideLeftPanel;

            Point toggle = new Point(split.ToggleRect.X + 2, split.ToggleRect.Y + 2);
            split.PressAt(toggle);
            Assert.True(hiddenSeenByHandler);
            Assert.Equal(0, split.SplitterDistance);
            Assert.True(split.IsSplitterFixed);

            split.PaintNow();
            split.PressAt(new Point(split.ToggleRect.X + 2, split.ToggleRect.Y + 2));
            Assert.False(split.IsHideLeftPanel);
            Assert.Equal(150, split.SplitterDistance);
            Assert.False(split.IsSplitterFixed);
        }

        [Fact]
        public void IdleHandlerRunsOnceWithItsSenderAndArguments()
        {
            object sender = new object();
            EventArgs args = new EventArgs();
            int calls = 0;
            IdleManager.PostEventHandler((s, e) =>
            {
                Assert.Same(sender, s);
                Assert.Same(args, e);
                calls++;
            }, sender, args);

            Application.RaiseIdle(EventArgs.Empty);
            Application.RaiseIdle(EventArgs.Empty);
            Assert.Equal(1, calls);
        }

        private class TestButton : ThreeStateButton
        {
            public void Press(MouseButtons button, Point down, Point up)
            {
                OnMouseDown(new MouseEventArgs(button, 1, down.X, down.Y, 0));
                OnMouseUp(new MouseEventArgs(button, 1, up.X, up.Y, 0));
            }
        }

        [Theory]
        [InlineData(MouseButtons.Left, 5, 1)]
        [InlineData(MouseButtons.Right, 5, 0)]
        [InlineData(MouseButtons.Left, 50, 0)]
        public void ButtonClickNeedsALeftPressReleasedOnTheButton(MouseButtons button, int releaseX, int expectedClicks)
        {
            var b = new TestButton { Size = new Size(16, 16) };
            int clicks = 0;
            b.ButtonClick += (s, e) => clicks++;
            b.Press(button, new Point(5, 5), new Point(releaseX, 5));
            Assert.Equal(expectedClicks, clicks);
        }

        [Fact]
        public void DisabledCheckBoxCellKeepsItsValue()
        {
            using (var grid = new DataGridView())
            {
                grid.Columns.Add(new EditorDataGridViewCheckBoxColumn());
                grid.AllowUserToAddRows = false;
                grid.Rows.Add(true);
                var cell = (EditorDataGridViewCheckBoxCell)grid.Rows[0].Cells[0];
                cell.Enabled = false;
                cell.Value = false;
                Assert.Equal(true, cell.Value);
                cell.Enabled = true;
                cell.Value = false;
                Assert.Equal(false, cell.Value);
            }
        }

        [Fact]
        public void ConfirmBarLinksFilterTheRecentDownloadAndConfirmTheChanges()
        {
            var bar = PhoenixConfirmChangeControl.Instance;
            var kinds = new System.Collections.Generic.List<DownloadRecentType>();
            int confirmed = 0;
            bar.Filter += kinds.Add;
            bar.ConfirmChanged += (s, e) => confirmed++;
            MethodInfo click = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (Control child in bar.Controls[0].Controls)
            {
                if (child is LinkLabel)
                {
                    click.Invoke(child, new object[] { new LinkLabelLinkClickedEventArgs(null) });
                }
            }
            Assert.Equal(new[] { DownloadRecentType.New, DownloadRecentType.Success, DownloadRecentType.Modified }, kinds.ToArray());
            Assert.Equal(1, confirmed);
        }

        private class AccountTree : AdObjectThreeStateTree
        {
            public void Show(IEnumerable<SEMObjectBase> users) { LoadAdObjects((TreeNode)null, users); }
        }

        [Fact]
        public void ObjectTreeShowsTheCurrentBeidouAccount()
        {
            var user = new BeidouUser("tree-user", "pass");
            var account = new BeidouAccount(user, 8101) { Name = "beidou account" };
            user.Children.Add(account);
            SEMObjectManagementManager.Manager.CurrentUser = user;
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            try
            {
                using (var tree = new AccountTree())
                {
                    tree.Show(new SEMObjectBase[] { user });

                    Assert.Same(account, tree.AccountsTreeView.Nodes[0].Tag);
                }
            }
            finally
            {
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                SEMObjectManagementManager.Manager.CurrentUser = null;
            }
        }

        [Fact]
        public void BeidouTreeShowsACampaignAddedUnderTheAccountAsATopNode()
        {
            // A backup import or copy adds campaigns under the account, which has no node of its own.
            var account = new BeidouAccount(new BeidouUser("tree-user", "pass"), 8102);
            var campaign = new BeidouCampaign { ID = -1, Name = "imported", Parent = account };
            var changes = (ISEMObjectChangeService)SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService));
            using (var tree = new BeidouObjectTree())
            {
                tree.CreateControl();
                changes.OnComponentsAdded(new SEMObjectBase[] { campaign });

                Assert.NotNull(tree.FindObjectTreeNode(campaign, true));
            }
        }
    }
}
