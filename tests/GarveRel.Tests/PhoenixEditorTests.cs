/*
 * Drives the Phoenix property editors the way a user would. Each test sets a source, calls
 * SetControlValue to fill the controls, then changes a combo box or text box. The Recording
 * subclasses override SetProperty, so every write lands in a list in call order instead of on the
 * object. The tests can then assert the property names, the converted values and the order of
 * writes. The layout tests dock editors in a shown Form of fixed client size, so that docking and
 * layout really run before control bounds are compared.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using Xunit;

namespace GarveRel.Tests
{
    public class PhoenixEditorTests
    {
        // The editors hand their writes to SetProperty; these record them instead of storing.
        private sealed class RecordingCampaignEditor : PhoenixCampaignEditor
        {
            /// <summary>
            /// Holds writes in the order SetProperty received them. Tests compare the whole list,
            /// so an extra, missing or reordered write fails them.
            /// </summary>
            public readonly List<KeyValuePair<string, object>> Written = new List<KeyValuePair<string, object>>();

            protected override void SetProperty(object obj, string propertyName, object currentValue)
            {
                Written.Add(new KeyValuePair<string, object>(propertyName, currentValue));
            }
        }

        private sealed class RecordingAccountEditor : PhoenixAccountEditor
        {
            public readonly List<KeyValuePair<string, object>> Written = new List<KeyValuePair<string, object>>();

            protected override void SetProperty(object obj, string propertyName, object currentValue)
            {
                Written.Add(new KeyValuePair<string, object>(propertyName, currentValue));
            }
        }

        private sealed class RecordingKeywordEditor : PhoenixKeywordEditor
        {
            public readonly List<KeyValuePair<string, object>> Written = new List<KeyValuePair<string, object>>();

            /// <summary>
            /// The keyword tests never call SetSource, so the selection has to reach the editor
            /// through this constructor.
            /// </summary>
            public RecordingKeywordEditor(SelectedObject source) : base(source, null)
            {
            }

            protected override void SetProperty(object obj, string propertyName, object currentValue)
            {
                Written.Add(new KeyValuePair<string, object>(propertyName, currentValue));
            }
        }

        [Fact]
        public void PickingPausedAndAMatchTypeInTheKeywordEditorWritesTheKeyword()
        {
            // The match type starts at KEYWORD_MATCHTYPE[0], so choosing index 2 later is a real
            // change and produces a write.
            PhoenixOrderItem keyword = new PhoenixOrderItem { ID = 1, Keyword = "running shoes", Pause = false, MatchType = PhoenixObjectUtils.GetKeywordType(PhoenixObjectUtils.KEYWORD_MATCHTYPE[0]) };
            SelectedObject selected = new SelectedObject(null, new List<SEMObjectBase> { keyword });
            using (RecordingKeywordEditor editor = new RecordingKeywordEditor(selected))
            {
                // Fills the controls from the keyword first; index changes made after this are
                // what the editor reports as edits.
                editor.SetControlValue();
                List<ComboBox> combos = new List<ComboBox>();
                // Breadth-first walk over every nested container, collecting each ComboBox so that
                // it can be picked out by Name regardless of which panel holds it.
                Queue<Control> open = new Queue<Control>(new Control[] { editor });
                while (open.Count > 0)
                    foreach (Control c in open.Dequeue().Controls) { open.Enqueue(c); if (c is ComboBox) combos.Add((ComboBox)c); }
                // Setting SelectedIndex runs the change handling directly. Index 1 of cbPaused is
                // expected to write Pause as true.
                combos.Single(c => c.Name == "cbPaused").SelectedIndex = 1;
                combos.Single(c => c.Name == "cbMatchType").SelectedIndex = 2;

                // Expects exactly two writes, Pause before MatchType, matching the order in which
                // the combo boxes were changed. The match type value is the one GetKeywordType
                // gives for index 2.
                Assert.Equal(new[]
                {
                    new KeyValuePair<string, object>("Pause", (object)true),
                    new KeyValuePair<string, object>("MatchType", (object)PhoenixObjectUtils.GetKeywordType(PhoenixObjectUtils.KEYWORD_MATCHTYPE[2])),
                }, editor.Written);
            }
        }

        [Fact]
        public void TheKeywordEditorShowsTheKeywordAndWritesAnEnteredPriceAsANumber()
        {
            PhoenixOrderItem keyword = new PhoenixOrderItem { ID = 1, Keyword = "running shoes", Price = 1.2 };
            using (RecordingKeywordEditor editor = new RecordingKeywordEditor(new SelectedObject(null, new List<SEMObjectBase> { keyword })))
            {
                editor.SetControlValue();
                // Find with searchAllChildren set to true looks through nested panels. Single
                // fails the test if the name is missing or appears twice.
                SEMObjectInputTypePropertyEditor price = (SEMObjectInputTypePropertyEditor)editor.Controls.Find("txtPrice", true).Single();
                Assert.Equal("running shoes", editor.Controls.Find("txtKeywordName", true).Single().Text);
                // The price 1.2 is shown with two decimals, as "1.20".
                Assert.Equal("1.20", price.Text);

                price.Text = "2.5";
                // ReportCurrentValue pushes the typed text through the editor. The recorded value
                // must be the double 2.5, not the string "2.5".
                price.ReportCurrentValue();

                Assert.Equal(new[] { new KeyValuePair<string, object>("Price", 2.5d) }, editor.Written);
            }
        }

        // One keyword shows the PC URL row too: the mobile URL row then lies under it, its box
        // beside its label, and the editor is tall enough for both rows.
        [Fact]
        public void TheKeywordEditorShowsTheMobileUrlBoxInItsRowUnderThePcUrl()
        {
            PhoenixOrderItem keyword = new PhoenixOrderItem { ID = 1, Keyword = "running shoes", Price = 1.2 };
            using (var form = new Form { ClientSize = new System.Drawing.Size(1072, 600) })
            using (RecordingKeywordEditor editor = new RecordingKeywordEditor(new SelectedObject(null, new List<SEMObjectBase> { keyword })))
            {
                // Docked at the bottom of a 1072 by 600 form, as the editors sit in the main
                // window.
                editor.Dock = DockStyle.Bottom;
                form.Controls.Add(editor);
                // The form must be shown for layout to run; bounds read before this would not
                // reflect docking.
                form.Show();
                // Fills the controls after the form is shown, so the rows made visible for a
                // single keyword are laid out in a live form.
                editor.SetControlValue();
                Control pcUrl = editor.Controls.Find("txtLinkUrl", true).Single(), mobileUrl = editor.Controls.Find("txtMLinkUrl", true).Single();
                // Both URL boxes start at the same left edge, so the mobile box sits in the same
                // column as the PC box.
                Assert.Equal(pcUrl.Left, mobileUrl.Left);
                // The mobile box must start below the bottom of the PC box and lie wholly inside
                // its parent's client area. The failure message prints both rectangles.
                Assert.True(mobileUrl.Top > pcUrl.Bottom && mobileUrl.Parent.ClientRectangle.Contains(mobileUrl.Bounds), mobileUrl.Bounds + " in " + mobileUrl.Parent.ClientRectangle);
            }
        }

        [Fact]
        public void ACampaignBudgetEnteredInTheEditorIsWrittenAsANumber()
        {
            // The campaign hangs under account 7 so that campaign.Parent can be passed as the
            // selection's parent below.
            PhoenixCampaign campaign = new PhoenixCampaign(new PhoenixAccount(7)) { CampaignName = "Summer sandals", Budget = 100 };
            using (RecordingCampaignEditor editor = new RecordingCampaignEditor())
            {
                editor.SetSource(new SelectedObject(campaign.Parent, new List<SEMObjectBase> { campaign }));
                editor.SetControlValue();
                // Searches only direct children (Controls, not Find), picking the box by its
                // PropertyName.
                SEMObjectInputTypePropertyEditor budget = editor.Controls.OfType<SEMObjectInputTypePropertyEditor>()
                    .Single(box => box.PropertyName == "Budget");
                // A budget of 100 is displayed with two decimals.
                Assert.Equal("100.00", budget.Text);

                budget.Text = "120";
                budget.ReportCurrentValue();

                // The text "120" must be written as the double 120, not as text.
                Assert.Equal(new[] { new KeyValuePair<string, object>("Budget", 120d) }, editor.Written);
            }
        }

        [Fact]
        public void ChoosingNoLimitForTheAccountClearsItsBudgetAfterTheType()
        {
            // BUDGET_DAY is used both as the account's BudgetType value and as a combo index, as
            // the check on SelectedIndex below shows.
            PhoenixAccount account = new PhoenixAccount(7) { BudgetType = PhoenixAccount.BUDGET_DAY, Budget = 300 };
            using (RecordingAccountEditor editor = new RecordingAccountEditor())
            {
                editor.SetSource(new SelectedObject(null, new List<SEMObjectBase> { account }));
                editor.SetControlValue();
                // The account editor is expected to have exactly one ComboBox among its direct
                // children.
                ComboBox budgetType = editor.Controls.OfType<ComboBox>().Single();
                Assert.Equal(PhoenixAccount.BUDGET_DAY, budgetType.SelectedIndex);

                // Choosing NO_LIMIT must write two values: the type first, then Budget set to
                // null.
                budgetType.SelectedIndex = PhoenixAccount.NO_LIMIT;

                Assert.Equal(new[]
                {
                    new KeyValuePair<string, object>("BudgetType", PhoenixAccount.NO_LIMIT),
                    new KeyValuePair<string, object>("Budget", null),
                }, editor.Written);
            }
        }

        // The editors below the grid take their places from their .resx: docked under a grid in
        // the editor pane of the main window, each shows its controls inside it and apart.
        [Fact]
        public void PhoenixEditorsShowTheirControlsApart()
        {
            // Each editor is built with null arguments, so only its designed layout is checked,
            // with no data filled in.
            Control[] editors = { new PhoenixAdGroupEditor(null, null), new PhoenixFolderEditor(null, null), new PhoenixKeywordEditor(null, null),
                new PhoenixUnionAdEditor(null, null), new GarveRel.PhoenixManagementObjects.Design.Dashboard.AccountOverview() };
            foreach (Control editor in editors)
            {
                using (var form = new Form { ClientSize = new System.Drawing.Size(1072, 600) })
                {
                    // The grid fills the rest of the form, as in the main window, so the
                    // bottom-docked editor keeps its own height.
                    form.Controls.Add(new DataGridView { Dock = DockStyle.Fill });
                    editor.Dock = DockStyle.Bottom;
                    form.Controls.Add(editor);
                    form.Show();
                    // Only visible direct children are checked; hidden controls may share a place
                    // with visible ones.
                    Control[] shown = editor.Controls.Cast<Control>().Where(c => c.Visible).ToArray();
                    // Every visible control must lie inside the editor's client rectangle. Every
                    // pair is checked once, since j starts after i, and must not overlap.
                    for (int i = 0; i < shown.Length; i++)
                    {
                        Assert.True(editor.ClientRectangle.Contains(shown[i].Bounds), editor.Name + ": " + shown[i].Name + " " + shown[i].Bounds);
                        for (int j = i + 1; j < shown.Length; j++)
                            Assert.False(shown[i].Bounds.IntersectsWith(shown[j].Bounds), editor.Name + ": " + shown[i].Name + " / " + shown[j].Name);
                    }
                }
            }
        }
    }
}
