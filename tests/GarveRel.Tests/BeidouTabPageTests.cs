using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarveRel.Beidou.Design.TabPages.CampaignTabPage;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridView;
using Xunit;

namespace GarveRel.Tests
{
    public class BeidouTabPageTests
    {
        // The Beidou campaign tab builds its grid when first activated; a right click on a row
        // shows the campaign menu in the Beidou menu style.
        [Fact]
        public void CampaignTabRowMenuIsTheBeidouCampaignMenu()
        {
            using (var form = new Form())
            // (a source of its own: the shared one holds what earlier tests chose)
            using (var page = new BeidouGenericTabPage(new QuickEditorSourceObject { CurrentViewMode = SEMViewMode.Beidou }, SEMObjectType.Campaign, SEMObjectDetailType.BeidouCampaign))
            {
                form.Controls.Add(page);
                form.Show();
                page.ActiveControl();
                CampaignGridViewControl grid = Assert.IsType<CampaignGridViewControl>(page.PageGridView);
                grid.GridView.RowCount = 1;

                var click = new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0));
                typeof(EditorGridView).GetMethod("GridView_CellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { grid.GridView, click });

                SageContextMenuStrip menu = Assert.IsType<SageContextMenuStrip>(grid.ContentContextMenuStrip);
                Assert.Equal("BeidouContextMenu", menu.StyleName);
                object addItem = typeof(CampaignGridViewControl).GetField("addMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
                Assert.Contains(addItem, menu.Items.Cast<object>());
                menu.Close();
            }
        }

        // The mode a click in the account tree sets is the one the page factory builds the
        // account's pages for, and a campaign made the parent shows its ad groups' page; the
        // monitor tree's mode gets the folder and monitor pages.
        [Fact]
        public void TheAccountTreeGetsItsPagesAndAParentShowsItsChildren()
        {
            var source = new QuickEditorSourceObject { CurrentViewMode = SEMViewMode.Grid };
            using (var form = new Form())
            {
                var pane = new SEMObjectEditorPane(source);
                form.Controls.Add(pane);
                form.Show();
                source.CurrentParent = new GarveRel.PhoenixManagementObjects.PhoenixCampaign();
                pane.SetParent();
                Assert.Equal(new[] { SEMObjectType.OrderItem, SEMObjectType.Ad, SEMObjectType.AdGroup, SEMObjectType.Campaign, SEMObjectType.Account },
                    pane.CurrentPages.Select(page => page.PageType).ToArray());
                Assert.Equal(SEMObjectType.AdGroup, pane.CurrentPage.PageType);
            }
            source.CurrentViewMode = SEMViewMode.MonitorView;
            Assert.Equal(new[] { SEMObjectType.Folder, SEMObjectType.Monitor },
                SEMObjectTabPageFactory.GetTabPages(source).Select(page => page.PageType).ToArray());
        }

        // In the Beidou view the editor pane builds the Beidou pages: every page of the editor and
        // of the exclusion editor (and every sub page of the network and creative pages) opens
        // with its grid.
        [Fact]
        public void BeidouEditorPanesOpenEveryPage()
        {
            var source = new QuickEditorSourceObject { CurrentViewMode = SEMViewMode.Beidou };
            bool wasPhoenix = SEMObjectServicesContainer.IsPhoenixEditor;
            SEMObjectServicesContainer.IsPhoenixEditor = false;
            try
            {
                using (var form = new Form())
                {
                    var pane = new SEMObjectEditorPane(source);
                    var excludePane = new SEMObjectEditorPane(source, true);
                    form.Controls.Add(pane);
                    form.Controls.Add(excludePane);
                    form.Show();
                    pane.SetParent();
                    excludePane.SetParent();
                    Assert.Equal(6, pane.CurrentPages.Length);
                    Assert.Equal(5, excludePane.CurrentPages.Length);
                    foreach (SEMObjectTabPageBase page in pane.CurrentPages.Concat(excludePane.CurrentPages))
                    {
                        page.ActiveControl();
                        Assert.NotNull(page.PageGridView);
                        var multi = page as BeidouMultiSubTabPage;
                        if (multi != null)
                        {
                            foreach (SEMObjectTabPageBase sub in multi.SubTabPage.CurrentPages)
                            {
                                sub.ActiveControl();
                                Assert.NotNull(sub.PageGridView);
                            }
                        }
                    }
                }
            }
            finally
            {
                SEMObjectServicesContainer.IsPhoenixEditor = wasPhoenix;
            }
        }

        // The Beidou editors take their places from their .resx: docked under the grid of their
        // page, each shows its controls inside it and apart from one another.
        [Fact]
        public void BeidouEditorsShowTheirControlsApart()
        {
            SEMObjectType[] types = { SEMObjectType.AdGroup, SEMObjectType.ImageAd, SEMObjectType.WordAd, SEMObjectType.SiteAdd,
                SEMObjectType.Trade, SEMObjectType.DisplaySite, SEMObjectType.Interest, SEMObjectType.ExcludeInterest, SEMObjectType.SiteDel };
            SEMObjectDetailType[] details = { SEMObjectDetailType.BeidouAdGroup, SEMObjectDetailType.BeidouImageAd, SEMObjectDetailType.BeidouWordAd,
                SEMObjectDetailType.BeidouSiteAdd, SEMObjectDetailType.BeidouTrade, SEMObjectDetailType.BeidouDisplaySite,
                SEMObjectDetailType.BeidouInterest, SEMObjectDetailType.BeidouExcludeInterest, SEMObjectDetailType.BeidouExcludeSite };
            bool wasPhoenix = SEMObjectServicesContainer.IsPhoenixEditor;
            SEMObjectServicesContainer.IsPhoenixEditor = false;
            try
            {
                for (int t = 0; t < types.Length; t++)
                {
                    using (var form = new Form { ClientSize = new System.Drawing.Size(1062, 700) })
                    using (var page = new BeidouGenericTabPage(new QuickEditorSourceObject { CurrentViewMode = SEMViewMode.Beidou }, types[t], details[t]))
                    {
                        page.Dock = DockStyle.Fill;
                        form.Controls.Add(page);
                        form.Show();
                        page.ActiveControl();
                        Control editor = page.PageEditor;
                        Control[] shown = editor.Controls.Cast<Control>().Where(c => c.Visible).ToArray();
                        for (int i = 0; i < shown.Length; i++)
                        {
                            Assert.True(editor.ClientRectangle.Contains(shown[i].Bounds), types[t] + ": " + shown[i].Name + " " + shown[i].Bounds);
                            for (int j = i + 1; j < shown.Length; j++)
                                Assert.False(shown[i].Bounds.IntersectsWith(shown[j].Bounds), types[t] + ": " + shown[i].Name + " / " + shown[j].Name);
                        }
                    }
                }
            }
            finally
            {
                SEMObjectServicesContainer.IsPhoenixEditor = wasPhoenix;
            }
        }

        // An entry typed into a creative, keyword, site, exclusion or campaign editor's box is stored under the
        // property the box edits: every box of those editors names a property of its object.
        [Fact]
        public void CreativeEditorBoxesEditTheirCreativesProperties()
        {
            bool wasPhoenix = SEMObjectServicesContainer.IsPhoenixEditor;
            SEMObjectServicesContainer.IsPhoenixEditor = false;
            try
            {
                foreach (var kind in new[] { new { Type = SEMObjectType.WordAd, Detail = SEMObjectDetailType.BeidouWordAd, Creative = typeof(GarveRel.Beidou.Entity.BeidouWordCreative) },
                    new { Type = SEMObjectType.ImageAd, Detail = SEMObjectDetailType.BeidouImageAd, Creative = typeof(GarveRel.Beidou.Entity.BeidouImageCreative) },
                    new { Type = SEMObjectType.QTWord, Detail = SEMObjectDetailType.BeidouQTWord, Creative = typeof(GarveRel.Beidou.Entity.BeidouQTWord) },
                    new { Type = SEMObjectType.SiteAdd, Detail = SEMObjectDetailType.BeidouSiteAdd, Creative = typeof(GarveRel.Beidou.Entity.BeidouSite) },
                    new { Type = SEMObjectType.QtWordDel, Detail = SEMObjectDetailType.BeidouExcludeWord, Creative = typeof(GarveRel.Beidou.Entity.BeidouExcludeWord) },
                    new { Type = SEMObjectType.SiteDel, Detail = SEMObjectDetailType.BeidouExcludeSite, Creative = typeof(GarveRel.Beidou.Entity.BeidouExcludeSite) },
                    new { Type = SEMObjectType.ExcludeIp, Detail = SEMObjectDetailType.BeidouExcludeIp, Creative = typeof(GarveRel.Beidou.Entity.BeidouExcludeIp) },
                    new { Type = SEMObjectType.Campaign, Detail = SEMObjectDetailType.BeidouCampaign, Creative = typeof(GarveRel.Beidou.Entity.BeidouCampaign) } })
                {
                    using (var form = new Form())
                    using (var page = new BeidouGenericTabPage(new QuickEditorSourceObject { CurrentViewMode = SEMViewMode.Beidou }, kind.Type, kind.Detail))
                    {
                        form.Controls.Add(page);
                        form.Show();
                        page.ActiveControl();
                        var boxes = Boxes(page.PageEditor).ToArray();
                        Assert.NotEmpty(boxes);
                        foreach (SEMObjectInputTypePropertyEditor box in boxes)
                            Assert.True(!string.IsNullOrEmpty(box.PropertyName) && kind.Creative.GetProperty(box.PropertyName) != null, kind.Type + ": " + box.Name + " edits '" + box.PropertyName + "'");
                    }
                }
            }
            finally
            {
                SEMObjectServicesContainer.IsPhoenixEditor = wasPhoenix;
            }
        }

        // A Beidou object's box shows the object's value: its GetValue names no such property, so the
        // box reads the property of that name, as the store's update writes it.
        [Fact]
        public void ABeidouCreativesBoxShowsItsValue()
        {
            var creative = new GarveRel.Beidou.Entity.BeidouWordCreative { Title = "Light running shoes" };
            using (var box = new SEMObjectInputTypePropertyEditor { PropertyName = "Title" })
            {
                box.SetSource(new SelectedObject(null, new System.Collections.Generic.List<SEMObjectBase> { creative }));
                Assert.Equal("Light running shoes", box.Text);
            }
        }

        // The Beidou dialogs' replace text, append text and URL tools read a creative's title and link through
        // its property (its GetValue names none), so each finds the creative and gives its new value; replace
        // text with "copy" ticked writes the new title into the copy through its property too.
        [Fact]
        public void BeidouEditToolsChangeACreativesTitleAndLink()
        {
            var creative = new GarveRel.Beidou.Entity.BeidouWordCreative { Title = "Light running shoes", LinkUrl = "http://alice-shop.example/run" };
            var selected = new SelectedObject(null, new System.Collections.Generic.List<SEMObjectBase> { creative });
            System.Collections.Generic.List<SEMObjectBase> objects;
            System.Collections.Generic.List<string> values;
            string property;
            using (var replace = new GarveRel.Beidou.Design.EditTool.BeidouAdvancedReplaceTextDialog(selected))
            using (var append = new GarveRel.Beidou.Design.EditTool.BeidouAdvancedAppendTextDialog(selected))
            using (var url = new GarveRel.Beidou.Design.EditTool.BeidouAdvancedReplaceUrlDialog(selected))
            {
                FormReading.Field<IAdvancedReplaceText>(replace, "_replaceTextObject").RunReplaceText(selected.SEMObjects, "Title",
                    new System.Text.RegularExpressions.Regex("running"), "trail", out objects, out property, out values);
                Assert.Equal(new[] { "Light trail shoes" }, values);
                Assert.Equal("Light trail shoes", ((GarveRel.Beidou.Entity.BeidouWordCreative)FormReading.Field<IAdvancedReplaceText>(replace, "_replaceTextObject")
                    .CopyAndReplaceSEMOBjects(selected.SEMObjects, new[] { "Title" }, new System.Text.RegularExpressions.Regex("running"), "trail").Single()).Title);
                FormReading.Field<IAdvancedAppendText>(append, "appendTextObject").RunAppendText(selected.SEMObjects, "Title", "New ", true, out objects, out property, out values);
                Assert.Equal(new[] { "New Light running shoes" }, values);
                FormReading.Field<IAdvancedReplaceUrl>(url, "_replaceUrlObject").QueryAppendUrlSemObjs(selected.SEMObjects, "LinkUrl", "?from=bd", out objects, out property, out values);
                Assert.Equal(new[] { "http://alice-shop.example/run?from=bd" }, values);
            }
        }

        // Under a campaign the Beidou ad group page lists its ad groups and can be used (its
        // editor opens the interest and other dialogs after the account check); under the account
        // it is disabled.
        [Fact]
        public void BeidouAdGroupPageWorksUnderACampaign()
        {
            var source = new QuickEditorSourceObject { CurrentViewMode = SEMViewMode.Beidou };
            bool wasPhoenix = SEMObjectServicesContainer.IsPhoenixEditor;
            SEMObjectServicesContainer.IsPhoenixEditor = false;
            try
            {
                using (var form = new Form())
                {
                    var pane = new SEMObjectEditorPane(source);
                    form.Controls.Add(pane);
                    form.Show();
                    source.CurrentParent = new GarveRel.Beidou.Entity.BeidouAccount();
                    pane.SetParent();
                    SEMObjectTabPageBase adGroups = pane.CurrentPages.Single(page => page.PageType == SEMObjectType.AdGroup);
                    pane.UpdateTabPageStatus();
                    Assert.False(adGroups.Enabled);
                    source.CurrentParent = new GarveRel.Beidou.Entity.BeidouCampaign();
                    pane.UpdateTabPageStatus();
                    Assert.True(adGroups.Enabled);
                    adGroups.ActiveControl();
                    Assert.NotNull(Assert.IsType<GarveRel.Beidou.Design.TabPages.BeidouAdGroupEditor>(adGroups.PageEditor).ConfirmAccount);
                    Assert.All(Boxes(adGroups.PageEditor), box => Assert.NotNull(typeof(GarveRel.Beidou.Entity.BeidouAdGroup).GetProperty(box.PropertyName ?? "")));
                }
            }
            finally
            {
                SEMObjectServicesContainer.IsPhoenixEditor = wasPhoenix;
            }
        }

        // After a keyword report is downloaded on an ad group, the ad group's keyword page shows the performance
        // columns: the ad group (a level above its keywords) listing its keywords is the report's level.
        [Fact]
        public void KeywordPageShowsThePerformanceColumnsOfTheAdGroupsReport()
        {
            var group = new GarveRel.Beidou.Entity.BeidouAdGroup { ID = 20201 };
            var source = new QuickEditorSourceObject { CurrentViewMode = SEMViewMode.Beidou, CurrentParent = group };
            using (var form = new Form())
            using (var page = new BeidouGenericTabPage(source, SEMObjectType.QTWord, SEMObjectDetailType.BeidouQTWord))
            {
                form.Controls.Add(page);
                form.Show();
                GarveRel.Beidou.Manager.BeidouSourceObject.Instance.OpenBeidouPerfMode(group, SEMObjectDetailType.BeidouQTWord, System.DateTime.Today.AddDays(-7), System.DateTime.Today);
                try
                {
                    page.ActiveControl();
                    Assert.True(((EditorGridView)page.PageGridView).GridView.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "展现次数").Visible);
                }
                finally
                {
                    GarveRel.Beidou.Manager.BeidouSourceObject.Instance.CloseBeidouPerfMode();
                }
            }
        }

        // The ad group editor's pause combo shows a selected group's state.
        [Fact]
        public void AdGroupEditorPauseComboShowsTheGroupsState()
        {
            var group = new GarveRel.Beidou.Entity.BeidouAdGroup { Pause = true };
            using (var form = new Form())
            using (var editor = new GarveRel.Beidou.Design.TabPages.BeidouAdGroupEditor(null, new QuickEditorSourceObject { CurrentViewMode = SEMViewMode.Beidou }))
            {
                form.Controls.Add(editor);
                form.Show();
                editor.RefreshControl(new SelectedObject(null, new System.Collections.Generic.List<SEMObjectBase> { group }));
                Assert.Equal(GarveRel.Beidou.Design.BeidouObjectUtils.GetPaused(true), editor.Controls["cbPaused"].Text);
            }
        }

        // The text creative editor's byte count follows what is typed into the title (here of two creatives alike).
        [Fact]
        public void TextCreativeTitleCountFollowsTyping()
        {
            var creatives = new System.Collections.Generic.List<SEMObjectBase> { new GarveRel.Beidou.Entity.BeidouWordCreative { Title = "Light running shoes" },
                new GarveRel.Beidou.Entity.BeidouWordCreative { Title = "Light running shoes" } };
            using (var form = new Form())
            using (var editor = new GarveRel.Beidou.Design.TabPages.TextCreativeTabPage.TextCreativeEditor(null, new QuickEditorSourceObject { CurrentViewMode = SEMViewMode.Beidou }))
            {
                form.Controls.Add(editor);
                form.Show();
                editor.RefreshControl(new SelectedObject(null, creatives));
                Assert.Equal("19/28", editor.Controls.Find("lblTitleCount", true).Single().Text);
                editor.Controls.Find("txtTitle", true).Single().Text = "Trail";
                Assert.Equal("5/28", editor.Controls.Find("lblTitleCount", true).Single().Text);
            }
        }

        // The site editor's URL box stays editable for a site changed in this session, as for an unchanged one.
        [Fact]
        public void SiteEditorKeepsTheUrlOfAChangedSiteEditable()
        {
            var site = new GarveRel.Beidou.Entity.BeidouSite { URL = "www.example.com", LocalStatus = SEMObjectStatus.Changed };
            using (var form = new Form())
            using (var editor = new GarveRel.Beidou.Design.TabPages.GroupMarketPages.SiteTabPage.SiteEditor(null, new QuickEditorSourceObject { CurrentViewMode = SEMViewMode.Beidou }))
            {
                form.Controls.Add(editor);
                form.Show();
                editor.RefreshControl(new SelectedObject(null, new System.Collections.Generic.List<SEMObjectBase> { site }));
                Assert.False(((TextBox)editor.Controls.Find("txtSite", true).Single()).ReadOnly);
            }
        }

        // A site row whose ad group is not loaded shows its address, and selecting it offers no removal from the excluded sites.
        [Fact]
        public void SiteGridShowsTheUrlOfASiteWithoutItsAdGroup()
        {
            using (var form = new Form())
            using (var grid = new SitesGridView(new GarveRel.Beidou.Entity.BeidouSite { URL = "www.example.com" }))
            {
                form.Controls.Add(grid);
                form.Show();
                grid.ShowSEMObjects(null);
                Assert.Equal("www.example.com", grid.GridView.Rows[0].Cells["URL"].Value);
                Assert.Equal("<0.00>", grid.GridView.Rows[0].Cells["Price"].Value);
                grid.GridView.Rows[0].Selected = true;
                Assert.False(grid.CanDelFromExclude());
            }
        }

        // A refresh that brings a new site onto the row a published site had leaves the new
        // site's address editable.
        [Fact]
        public void SiteGridKeepsTheUrlOfANewSiteEditableOnAPublishedSitesRow()
        {
            using (var form = new Form())
            using (var grid = new SitesGridView(
                new GarveRel.Beidou.Entity.BeidouSite { URL = "www.a.com", LocalStatus = SEMObjectStatus.Original },
                new GarveRel.Beidou.Entity.BeidouSite { URL = "www.b.com", LocalStatus = SEMObjectStatus.New }))
            {
                form.Controls.Add(grid);
                form.Show();
                grid.ShowSEMObjects(null);
                Assert.Equal("www.a.com", grid.GridView.Rows[0].Cells["URL"].Value);
                Assert.True(grid.GridView.Rows[0].Cells["URL"].ReadOnly);

                grid.Sites.Reverse();
                grid.RefreshGrid();

                Assert.Equal("www.b.com", grid.GridView.Rows[0].Cells["URL"].Value);
                Assert.False(grid.GridView.Rows[0].Cells["URL"].ReadOnly);
            }
        }

        // An exclusion read from the store has no catalogue interest: its row on the ad group's
        // exclusion page shows its name and a dash for its sub-interests.
        [Fact]
        public void ExclusionGridShowsAnExclusionWithoutACatalogueInterest()
        {
            var group = new GarveRel.Beidou.Entity.BeidouAdGroup { ID = 100 };
            using (var form = new Form())
            using (var grid = new ExclusionsGridView(new GarveRel.Beidou.Entity.BeidouExcludeInterest(group) { InterestID = 7, Name = "Sports" }))
            {
                form.Controls.Add(grid);
                form.Show();
                grid.ShowSEMObjects(null);
                Assert.Equal("Sports", grid.GridView.Rows[0].Cells["ParentInterestName"].Value);
                Assert.Equal("-", grid.GridView.Rows[0].Cells["Name"].Value);
            }
        }

        private class SitesGridView : GarveRel.Beidou.Design.TabPages.GroupMarketPages.SiteTabPage.SiteGridView
        {
            public readonly System.Collections.Generic.List<SEMObjectBase> Sites;
            public SitesGridView(params SEMObjectBase[] sites) { Sites = sites.ToList(); }
            protected override void LoadCollection(string orderBy) { SEMObjectCollection = new SEMObjectVirtualCollection<SEMObjectBase>(Sites.ToArray()); }
        }

        private class ExclusionsGridView : GarveRel.Beidou.Design.TabPages.InterestTabPages.InterestDelGridView
        {
            private readonly SEMObjectBase[] exclusions;
            public ExclusionsGridView(params SEMObjectBase[] exclusions) { this.exclusions = exclusions; }
            protected override void LoadCollection(string orderBy) { SEMObjectCollection = new SEMObjectVirtualCollection<SEMObjectBase>(exclusions); }
        }

        private static System.Collections.Generic.IEnumerable<SEMObjectInputTypePropertyEditor> Boxes(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is SEMObjectInputTypePropertyEditor) yield return (SEMObjectInputTypePropertyEditor)c;
                foreach (var d in Boxes(c)) yield return d;
            }
        }
    }
}
