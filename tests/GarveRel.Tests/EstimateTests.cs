/*
 * Tests the estimate keyword store, a single shared instance, and the dialogs and tool built on
 * it. Each test clears the store or puts back what it changed, because state left on the instance
 * reaches the next test. The merge test runs the dialog's private click handler on an STA thread
 * of its own. That thread sets a control of its own as the posting control of
 * WindowsFormsSynchronizationContext and as owner of the DialogService, and afterwards restores
 * the earlier values found by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Estimate;
using GarveRel.Search.AdManagement.Estimate;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation;
using Xunit;

namespace GarveRel.Tests
{
    public class EstimateTests
    {
        [Fact]
        public void EditsGoToTheEstimateCopyUntilMergedAndRemoved()
        {
            var store = EstimateKeywordManagement.Instance;
            // The shared store may still hold keywords from an earlier test.
            store.Clear();
            var adGroup = new PhoenixAdGroup { ID = 2001, ParentID = 1001, Name = "unit", MaxPrice = 1.5 };
            var keyword = new PhoenixOrderItem { ID = 3001, ParentID = 2001, Keyword = "flowers", Price = 0.8 };
            keyword.Parent = adGroup;
            var reported = new List<SEMObjectBase>();
            // Records each object the store reports as updated.
            System.Action<SEMObjectBase, string, object> handler = (obj, name, value) => reported.Add(obj);
            store.UpdateSEMObject += handler;
            try
            {
                store.AddEstimateKeyword(keyword);
                // The second add of the same keyword leaves one copy, which Single below requires.
                store.AddEstimateKeyword(keyword);
                SEMObjectBase copy = store.EstimateKeywordsView.Single();

                store.UpdateObjects(new[] { copy }, PhoenixKeywordProperty.Price.ToString(), (double?)1.2);

                Assert.True(store.IsChanged);
                Assert.Equal(1.2, ((PhoenixOrderItem)copy).Price);
                // The original keeps 0.8: the update went only to the copy.
                Assert.Equal(0.8, keyword.Price);
                Assert.Same(copy, reported.Single());

                // Removing the copy also drops its original and clears IsChanged.
                store.Remove(new List<SEMObjectBase> { copy });
                Assert.False(store.IsChanged);
                Assert.Empty(store.EstimateKeywordsView);
                Assert.Empty(store.OriginalKeywords);
            }
            finally
            {
                // Unsubscribed so the handler does not stay on the shared store.
                store.UpdateSEMObject -= handler;
                store.Clear();
            }
        }

        // A merge whose update fails (here the account's store is a file that is not a database)
        // ends the wait and the failure reaches the merge button, as in the program: on a thread
        // of its own whose control owns the progress dialog (see ImportTests.ExportSummary).
        [Fact]
        public void AFailedMergeReachesTheMergeButtonInsteadOfHangingTheDialog()
        {
            var store = EstimateKeywordManagement.Instance;
            store.Clear();
            var user = new PhoenixUser("estimate-tests", "pass");
            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(file, "not a database, not a database, not a database, not a database");
            // The text file stands as the account's database, so the merge's update fails on
            // opening it.
            GarveRel.DataAccess.ConnectionManager.AddDBFullName(user, DatabaseType.Account, file);
            var keyword = new PhoenixOrderItem { ID = 3001, ParentID = 2001, Keyword = "flowers", Price = 0.8 };
            // The account carries the user whose database was registered, reached from the keyword
            // through ad group and campaign.
            var campaign = new PhoenixCampaign { ID = 1001, Name = "plan", Parent = new PhoenixAccount(user, 6201) };
            keyword.Parent = new PhoenixAdGroup { ID = 2001, ParentID = 1001, Name = "unit", Parent = campaign };
            store.AddEstimateKeyword(keyword);
            // A price change gives the merge something to write.
            store.UpdateObjects(store.EstimateKeywordsView.ToList(), PhoenixKeywordProperty.Price.ToString(), (double?)1.2);
            // The dialog is made without its constructor, so no form is built; only its merge
            // handler is called.
            var dialog = (BatchEstimate)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(BatchEstimate));
            // An object whose constructor never ran is kept from being finalized.
            GC.SuppressFinalize(dialog);
            // A private static field of the synchronization context, read and written by
            // reflection.
            FieldInfo posting = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
            var services = (Dictionary<Type, IPresentationService>)typeof(PresentationServiceContainer).GetField("services", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // The previous posting control and dialog service are kept to be put back.
            object earlier = posting.GetValue(null);
            IPresentationService earlierDialogs;
            services.TryGetValue(typeof(DialogService), out earlierDialogs);
            Exception failure = null;
            var thread = new Thread(() =>
            {
                // Created on this thread so its handle belongs here, where the progress dialog and
                // completion are posted.
                var anchor = new Control();
                anchor.CreateControl();
                posting.SetValue(null, anchor);
                services[typeof(DialogService)] = new DialogService(anchor.Handle);
                try
                {
                    typeof(BatchEstimate).GetMethod("btnMerge_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                }
                catch (TargetInvocationException e)
                {
                    // Invoke wraps the handler's exception; the inner one is the failure.
                    failure = e.InnerException;
                }
                // Restored on the same thread before it ends.
                posting.SetValue(null, earlier);
                services.Remove(typeof(DialogService));
                if (earlierDialogs != null)
                    services.Add(typeof(DialogService), earlierDialogs);
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            try
            {
                // Thirty seconds; a merge that still waits fails here instead of hanging the run.
                Assert.True(thread.Join(30000), "the merge button still waits");
                // failure?.Message is null when nothing was thrown, and Contains then fails.
                Assert.Contains("not a database", failure?.Message);
            }
            finally
            {
                store.Clear();
                GarveRel.DataAccess.ConnectionManager.RemoveDBFullName(user, DatabaseType.Account);
                System.IO.File.Delete(file);
            }
        }

        // Each estimate dialog forwards the store's changes to the account while it is open; once
        // disposed it no longer listens (every dialog opened in a session stayed on the store).
        [Fact]
        public void ADisposedEstimateDialogNoLongerListensToTheStore()
        {
            var store = EstimateKeywordManagement.Instance;
            // The backing delegate of the store's UpdateSEMObject event, read by reflection.
            FieldInfo listeners = typeof(EstimateKeywordManagement).GetField("UpdateSEMObject", BindingFlags.NonPublic | BindingFlags.Instance);
            object before = listeners.GetValue(store);
            try
            {
                var keyword = new PhoenixOrderItem { ID = 3001, ParentID = 2001, Keyword = "flowers", Price = 0.8 };
                keyword.Parent = new PhoenixAdGroup { ID = 2001, ParentID = 1001, Name = "unit", MaxPrice = 1.5 };
                // The dialog subscribes while built and is disposed at once.
                new BatchEstimate(new GarveRel.SEMObjects.Design.SelectedObject(keyword.Parent, new List<SEMObjectBase> { keyword }), new GarveRel.SEMObjects.Design.QuickEditorSourceObject()).Dispose();

                // An equal delegate means the dialog took off every handler it added.
                Assert.Equal(before, listeners.GetValue(store));
            }
            finally
            {
                // Put back even if the dialog left a handler, so the store is as it was.
                listeners.SetValue(store, before);
                store.Clear();
            }
        }

        // The estimate tool opens on all regions: the region code looked up by its "all
        // locations" text in the region list.
        [Fact]
        public void EstimateToolStartsOnAllRegions()
        {
            using (var tool = new EstimateTool())
            {
                // The private region link field is read by reflection from the tool's designer
                // fields.
                var regions = (System.Windows.Forms.LinkLabel)typeof(EstimateTool).GetField("RegionTargetsEdit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(tool);
                // The link's Tag holds the chosen region codes, expected here as a single entry.
                Assert.Equal(new[] { "0" }, (string[])regions.Tag);
            }
        }
    }
}
