/*
 * Tests the keyword research controls. It covers the query service's fallback when no password is
 * set, the result grid's selection handling, and the seed-word control's empty-input message and
 * its layout. Static hooks on KRUtil are replaced for a test and restored afterwards. The
 * message-box test runs the query on its own STA thread while the test thread polls
 * Application.OpenForms to read the box and close it. Private fields and methods are reached
 * through FormReading or reflection.
 */
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.PhoenixManagementObjects.KR;
using Xunit;

namespace GarveRel.Tests
{
    public class KRQueryTests
    {
        [Fact]
        public void KeywordQueryWithoutAPasswordShowsThePasswordMessageInsteadOfQuerying()
        {
            var oldCheck = KRUtil.CheckUserPassword;
            // CheckUserPassword is a static delegate, so the stub affects every caller. Finally
            // puts the saved delegate back.
            KRUtil.CheckUserPassword = () => false;
            try
            {
                using (var service = new KRKeywordQueryService())
                {
                    service.SetQueryKeywords(new[] { "flowers" });
                    service.DoQuery(false);
                    var panel = service.Controls.OfType<Panel>().Single();
                    // Exactly one child of the service's panel may be visible, and it must be the
                    // no-password page.
                    var shown = panel.Controls.Cast<Control>().Where(c => c.Visible).ToArray();
                    Assert.IsType<KRKeywordQueryFailedWithoutPSD>(Assert.Single(shown));
                }
            }
            finally
            {
                KRUtil.CheckUserPassword = oldCheck;
            }
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 0)]
        public void KeywordResultsKeepTheSelectionOnlyWhenTheAdvancedSettingsChanged(bool isAdvanceChanged, int selectedAfter)
        {
            // TargetParent is static, so it is nulled to keep any value left by an earlier test
            // out of this one.
            KRUtil.TargetParent = null;
            using (var control = new KRKeywordQuerySucceed())
            {
                control.SetKRQueryResults(new[] { new KRUserResult { Word = "a" }, new KRUserResult { Word = "b" } }, false);
                var grid = control.Controls.OfType<DataGridView>().Single();
                // Row 1 holds "b".
                grid.Rows[1].Selected = true;

                // In the new results "b" moves to row 0. With true, one row stays selected and it
                // is row 0 ("b"); with false, no row is selected.
                control.SetKRQueryResults(new[] { new KRUserResult { Word = "b" }, new KRUserResult { Word = "c" } }, isAdvanceChanged);

                Assert.Equal(selectedAfter, control.GetSelectedRowCount());
                Assert.Equal(isAdvanceChanged, grid.Rows[0].Selected);
            }
        }

        [Fact]
        public void AQueryWithoutASeedWordIsRefusedWithAMessage()
        {
            string[] asked = null;
            string shown = null;
            // The query runs on a thread of its own (a quit message another test leaves on its thread
            // would end the message box's loop at once); another thread reads the box and closes it.
            var user = new System.Threading.Thread(() =>
            {
                var query = new GarveRel.Search.AdManagement.KR.KRQueryTypeCtl();
                // asked stays null unless the control hands seed words to this delegate.
                query.DoKeywordSeedQuery = words => asked = words;
                // The seed box holds only a comma and spaces, with no word in it.
                FormReading.Field<TextBox>(query, "txtSeedWords").Text = " , ";
                query.GetType().GetMethod("QuerySeedWords", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(query, null);
            }) { IsBackground = true };
            user.SetApartmentState(System.Threading.ApartmentState.STA);
            user.Start();
            // Polls up to 100 times, 100 ms apart (about 10 seconds), for a visible
            // SageMessageBox.
            for (int i = 0; i < 100 && shown == null; i++)
            {
                System.Threading.Thread.Sleep(100);
                var box = Application.OpenForms.OfType<GarveRel.Search.Presentation.Controls.SageMessageBox>().FirstOrDefault(f => f.Visible);
                if (box != null)
                {
                    shown = FormReading.Descendants(box).OfType<Label>().First().Text;
                    // Close is marshalled with BeginInvoke onto the box's own thread, since a form
                    // must be closed on the thread that created it. Closing the box lets the query
                    // thread return.
                    box.BeginInvoke(new System.Action(box.Close));
                }
            }

            // The query thread must finish within 10 seconds, and it must have done so without
            // handing any words to DoKeywordSeedQuery.
            Assert.True(user.Join(10000));
            Assert.Null(asked);
            Assert.Equal("Kt keywords empty info", shown);
        }

        // The recommendation form lays the seed box and the query button out once, after adding the
        // control to its panel but before the tab page has its width: the box stayed 65 wide.
        [Fact]
        public void TheSeedBoxAndTheQueryButtonSpanTheSeedPageOnceItHasItsWidth()
        {
            var query = new GarveRel.Search.AdManagement.KR.KRQueryTypeCtl { Dock = DockStyle.Fill };
            using (var form = new Form { ClientSize = new System.Drawing.Size(698, 64) })
            {
                form.Controls.Add(query);
                // ResetSize runs after the control is added to the form but before Show, while the
                // control has not yet taken its final width.
                query.ResetSize();
                form.Show();
                Button button = FormReading.Field<Button>(query, "btnQuery");
                // Both gaps are 6 pixels: the button ends 6 short of its parent's client width,
                // and the seed box ends 6 left of the button.
                Assert.Equal(button.Parent.ClientSize.Width - 6, button.Right);
                Assert.Equal(button.Left - 6, FormReading.Field<TextBox>(query, "txtSeedWords").Right);
            }
        }
    }
}
