/*
 * Tests the SEM object model: child collections of SEMObjectBase that write to an
 * ISEMObjectManagement store and announce their changes through an ISEMObjectChangeService, both
 * found through the object's ISite. It covers loading children when they are first read, Reload,
 * property changes, account folders and deep cloning. It also covers workgroups that run detail
 * works and collect or fail on their results, property validators, UploadError and the
 * serialization of SearchEngineException. The doubles Store and Changes record every call as a
 * string, so each test compares the exact order of calls the model makes. Only objects given a
 * Site through Sited or new Site reach the doubles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    public class SEMObjectsTests
    {
        #region test doubles

        /// <summary>
        /// Minimal concrete object: a Phoenix campaign whose children are ad groups, so its child
        /// collection loads through GetObjects with PhoenixAdGroup. The Name setter runs the
        /// assignment inside GetPropertyChanger with the old and new value; for a sited object this
        /// gives the Changing/Changed notices and the store Update seen in the tests.
        /// </summary>
        private class TestObject : SEMObjectBase
        {
            private string name;

            public TestObject() { }

            public TestObject(long id, string name) : base(id) { this.name = name; }

            /// <summary>
            /// The validation test expects this display name, not "Name", in the exception message.
            /// </summary>
            [DisplayName("Object name")]
            public override string Name
            {
                get { return name; }
                set { using (GetPropertyChanger("Name", name, value)) { name = value; } }
            }

            public override SEMObjectType ObjectType { get { return SEMObjectType.Campaign; } }
            public override SearchEngineType SearchEngineID { get { return SearchEngineType.Phoenix; } }
            public override SEMObjectDetailType ObjectDetailType { get { return SEMObjectDetailType.PhoenixCampaign; } }
            public override SEMObjectDetailType ChildObjectDetailType { get { return SEMObjectDetailType.PhoenixAdGroup; } }
            public override SEMObjectDetailType ParentObjectDetailType { get { return SEMObjectDetailType.PhoenixAccount; } }
            public override bool IsDuplicateWithObject(SEMObjectBase semObject) { return false; }
        }

        /// <summary>
        /// Account double whose children are campaigns; the folder test shows folders are loaded
        /// separately as PhoenixFolder objects.
        /// </summary>
        private class TestAccount : SEMAccountBase
        {
            public override string Name { get; set; }
            public override SearchEngineType SearchEngineID { get { return SearchEngineType.Phoenix; } }
            public override SEMObjectDetailType ObjectDetailType { get { return SEMObjectDetailType.PhoenixAccount; } }
            public override SEMObjectDetailType ChildObjectDetailType { get { return SEMObjectDetailType.PhoenixCampaign; } }
            public override SEMObjectDetailType ParentObjectDetailType { get { return SEMObjectDetailType.PhoenixUser; } }
            public override bool IsDuplicateWithObject(SEMObjectBase semObject) { return false; }
        }

        /// <summary>
        /// Store double: GetObjects returns all of Stored as one chunk whatever the detail type,
        /// start or count, with both totals equal to the row count. The write methods only record a
        /// line such as "Create C in P", and the remaining lookups return null.
        /// </summary>
        private class Store : ISEMObjectManagement
        {
            public readonly List<string> Calls = new List<string>();
            public readonly List<SEMObjectBase> Stored = new List<SEMObjectBase>();
            public readonly List<SEMObjectBase> Deleted = new List<SEMObjectBase>();

            public SEMObjectBase GetParent(SEMObjectBase child) { return null; }
            public SEMObjectBase GetObject(SEMObjectBase parent, long parentID, SEMObjectDetailType parentDetailType) { return null; }
            public SEMObjectBase GetObject(long id, SEMObjectDetailType detailType) { return null; }

            public SEMObjectResultChunk<SEMObjectBase> GetObjects(SEMObjectBase parent, SEMObjectDetailType objectType, int start, int count)
            {
                Calls.Add("GetObjects " + objectType + " " + start + " " + count);
                // Copies Stored, so objects added to the store later do not appear in a chunk that
                // was already returned.
                List<SEMObjectBase> rows = Stored.ToList();
                return new SEMObjectResultChunk<SEMObjectBase>(rows.Count, rows.Count, rows, null);
            }

            public SEMObjectResultChunk<SEMObjectBase> GetObjects(SEMObjectBase parent, IEnumerable<long> ids, SEMObjectDetailType objectType) { return null; }
            public IEnumerable<SEMObjectValidationResult> GetObjectValidationErrors(SEMObjectBase semObject) { return null; }
            public void SetObjectValidationErrors(SEMObjectBase semObject, IEnumerable<SEMObjectValidationResult> errors) { }
            public void UpdateObject(SEMObjectBase semObject, string propertyName, object propertyValue) { Calls.Add("Update " + propertyName + "=" + propertyValue); }
            public void CreateObject(SEMObjectBase parent, SEMObjectBase child) { Calls.Add("Create " + child.Name + " in " + parent.Name); }
            public void CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> children) { Calls.Add("CreateBatch " + string.Join(",", children.Select(c => c.Name))); }
            public void DeleteObjects(SEMObjectBase semObject, string filter, SEMObjectDetailType objectType) { Calls.Add("Delete " + semObject.Name); }
            public void DeleteObjects(IEnumerable<SEMObjectBase> semObjects) { Calls.Add("DeleteBatch " + string.Join(",", semObjects.Select(c => c.Name))); }
            public void EnsureDataLoaded() { }
        }

        /// <summary>
        /// Change-service double that records single and batch notices; its events accept and
        /// ignore handlers. BeginUpdate and EndUpdate keep a nesting count, and ChangeDisabled is
        /// true while any BeginUpdate is unmatched: two Begin calls and one End leave the count at
        /// 1, still disabled.
        /// </summary>
        private class Changes : ISEMObjectChangeService
        {
            public readonly List<string> Calls = new List<string>();
            private int updateCount;

            private static string Names(IEnumerable components)
            {
                return string.Join(",", components.Cast<SEMObjectBase>().Select(c => c.Name));
            }

            public void StartBatchUpdate() { }
            public void FinishBatchUpdate() { }
            public bool IsBatchEdit { get { return false; } }
            public void BeginUpdate() { updateCount++; }
            public void EndUpdate() { updateCount--; }
            public bool ChangeDisabled { get { return updateCount > 0; } }

            public event ComponentsChangeEventHandler ComponentsChanging { add { } remove { } }
            public event ComponentsChangeEventHandler ComponentsChanged { add { } remove { } }
            public event ComponentsEventHandler ComponentsAdded { add { } remove { } }
            public event ComponentsEventHandler ComponentsAdding { add { } remove { } }
            public event ComponentsEventHandler ComponentsRemoved { add { } remove { } }
            public event ComponentsEventHandler ComponentsRemoving { add { } remove { } }
            public event ComponentsEventHandler ComponentsLoaded { add { } remove { } }
            public event ComponentEventHandler ComponentAdded { add { } remove { } }
            public event ComponentEventHandler ComponentAdding { add { } remove { } }
            public event ComponentChangedEventHandler ComponentChanged { add { } remove { } }
            public event ComponentChangingEventHandler ComponentChanging { add { } remove { } }
            public event ComponentEventHandler ComponentRemoved { add { } remove { } }
            public event ComponentEventHandler ComponentRemoving { add { } remove { } }
            public event ComponentRenameEventHandler ComponentRename { add { } remove { } }

            public void OnComponentAdded(IComponent component) { Calls.Add("Added " + ((SEMObjectBase)component).Name); }
            public void OnComponentAdding(IComponent component) { Calls.Add("Adding " + ((SEMObjectBase)component).Name); }
            public void OnComponentRename(IComponent component, string oldName, string newName) { }
            public void OnComponentRemoved(IComponent component) { Calls.Add("Removed " + ((SEMObjectBase)component).Name); }
            public void OnComponentRemoving(IComponent component) { Calls.Add("Removing " + ((SEMObjectBase)component).Name); }
            public void OnComponentChanging(object component, MemberDescriptor member) { Calls.Add("Changing " + member.Name); }
            public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue) { Calls.Add("Changed " + member.Name + " " + oldValue + "->" + newValue); }
            public void OnComponentsChanging(IEnumerable components, MemberDescriptor member) { }
            public void OnComponentsChanged(IEnumerable components, MemberDescriptor member, object newValue) { }
            public void OnComponentsChanged(IEnumerable components, MemberDescriptor member, double changeFactor) { }
            public void OnComponentsChanged(IEnumerable components, MemberDescriptor member, IEnumerable newValues) { }
            public void OnComponentsAdded(IEnumerable components) { Calls.Add("AddedBatch " + Names(components)); }
            public void OnComponentsAdding(IEnumerable components) { Calls.Add("AddingBatch " + Names(components)); }
            public void OnComponentsRemoved(IEnumerable components) { Calls.Add("RemovedBatch " + Names(components)); }
            public void OnComponentsRemoving(IEnumerable components) { Calls.Add("RemovingBatch " + Names(components)); }
            public void OnComponentsLoaded(IEnumerable components) { }
        }

        /// <summary>
        /// Hands out the store for ISEMObjectManagement and the change double for
        /// ISEMObjectChangeService; any other service and the container are null.
        /// </summary>
        private class Site : ISite
        {
            private readonly IComponent component;
            private readonly Store store;
            private readonly Changes changes;

            public Site(IComponent component, Store store, Changes changes)
            {
                this.component = component;
                this.store = store;
                this.changes = changes;
            }

            public IComponent Component { get { return component; } }
            public IContainer Container { get { return null; } }
            public bool DesignMode { get { return false; } }
            public string Name { get; set; }

            public object GetService(Type serviceType)
            {
                if (serviceType == typeof(ISEMObjectManagement)) return store;
                if (serviceType == typeof(ISEMObjectChangeService)) return changes;
                return null;
            }
        }

        /// <summary>
        /// Every sited object gets id 1, which the add test then expects as the child's ParentID.
        /// </summary>
        private static TestObject Sited(string name, Store store, Changes changes)
        {
            TestObject obj = new TestObject(1, name);
            obj.Site = new Site(obj, store, changes);
            return obj;
        }

        #endregion

        [Fact]
        public void AddingAChildCreatesItInTheStoreAndLinksItsParent()
        {
            Store store = new Store();
            Changes changes = new Changes();
            TestObject parent = Sited("P", store, changes);
            TestObject child = new TestObject(2, "C");

            parent.Children.Add(child);

            Assert.Same(parent, child.Parent);
            Assert.Equal(1L, child.ParentID);
            // The first access to Children loads them with start 0 and count -1 before the child
            // is created, so the load comes first in the log.
            Assert.Equal(new[] { "GetObjects " + SEMObjectDetailType.PhoenixAdGroup + " 0 -1", "Create C in P" }, store.Calls);
            // Adding is announced twice, before and after, around the store call.
            Assert.Equal(new[] { "Adding C", "Added C" }, changes.Calls);
        }

        // A copied ad group is given a new trade list; a trade added to it is created in the store.
        [Fact]
        public void AnAdGroupsNewTradeListCreatesTheTradesAddedToIt()
        {
            Store store = new Store();
            Changes changes = new Changes();
            var group = new GarveRel.Beidou.Entity.BeidouAdGroup { ID = 1, Name = "G" };
            group.Site = new Site(group, store, changes);
            // A new collection owned by the group replaces its trade list; the add below must
            // still reach the group's store.
            group.AdgroupTrade = new SEMObjectCollection<GarveRel.Beidou.Entity.BeidouTrade>(group);
            // The trade's name comes from the entry in the engine's trade dictionary, so the
            // assertions use trade.Name rather than a literal; the key must exist in that
            // dictionary.
            var trade = new GarveRel.Beidou.Entity.BeidouTrade { TradeID = 260, Trade = GarveRel.Beidou.Manager.BeidouTradeEngine.Instance.StaticTradeDict[260] };

            group.AdgroupTrade.Add(trade);

            Assert.Contains("Create " + trade.Name + " in G", store.Calls);
            Assert.Equal(new[] { "Adding " + trade.Name, "Added " + trade.Name }, changes.Calls);
        }

        [Fact]
        public void RemovingAChildDeletesItAndAMissingOneChangesNothing()
        {
            Store store = new Store();
            Changes changes = new Changes();
            TestObject parent = Sited("P", store, changes);
            TestObject child = new TestObject(2, "C");
            parent.Children.Add(child);
            // Clears the logs so only the calls made by the removals are compared.
            store.Calls.Clear();
            changes.Calls.Clear();

            // An object that is not in the collection returns false and reaches neither double;
            // the logs below show only C's removal.
            Assert.False(parent.Children.Remove(new TestObject(3, "X")));
            Assert.True(parent.Children.Remove(child));

            Assert.Equal(new[] { "Delete C" }, store.Calls);
            Assert.Equal(new[] { "Removing C", "Removed C" }, changes.Calls);
            Assert.Empty(parent.Children);
        }

        [Fact]
        public void AddRangeAndClearAreAnnouncedAsOneBatchWithTheirElements()
        {
            Store store = new Store();
            Changes changes = new Changes();
            TestObject parent = Sited("P", store, changes);

            // AddRange and Clear each use the batch store calls and batch notices, listing the
            // elements in order, rather than one call per element.
            parent.Children.AddRange(new SEMObjectBase[] { new TestObject(2, "A"), new TestObject(3, "B") });
            parent.Children.Clear();

            Assert.Equal(new[] { "GetObjects " + SEMObjectDetailType.PhoenixAdGroup + " 0 -1", "CreateBatch A,B", "DeleteBatch A,B" }, store.Calls);
            Assert.Equal(new[] { "AddingBatch A,B", "AddedBatch A,B", "RemovingBatch A,B", "RemovedBatch A,B" }, changes.Calls);
        }

        [Fact]
        public void NothingReachesTheServicesWhileNotificationIsDisabledOrTheCollectionUpdates()
        {
            Store store = new Store();
            Changes changes = new Changes();
            TestObject parent = Sited("P", store, changes);
            // Reading Count forces the first load, so its GetObjects call is cleared away before
            // the suppressed changes below.
            parent.Children.Count.ToString();
            store.Calls.Clear();

            // Inside the disabler neither the add nor the rename reaches a double, yet the rename
            // takes effect, as "Create C in Q" later shows.
            using (new ChangeNotificationDisabler(changes))
            {
                parent.Children.Add(new TestObject(2, "A"));
                parent.Name = "Q";
            }
            // While the collection itself is updating, the add of B is also kept from both
            // doubles.
            parent.Children.BeginUpdate();
            parent.Children.Add(new TestObject(3, "B"));
            parent.Children.EndUpdate();
            parent.Children.Add(new TestObject(4, "C"));

            Assert.Equal(new[] { "Create C in Q" }, store.Calls);
            Assert.Equal(new[] { "Adding C", "Added C" }, changes.Calls);
            // All three adds took place in the collection, including the two that were never
            // reported.
            Assert.Equal(3, parent.Children.Count);
        }

        [Fact]
        public void ChildrenAreLoadedFromTheStoreOnFirstReadAndAgainAfterReload()
        {
            Store store = new Store();
            Changes changes = new Changes();
            TestObject parent = Sited("P", store, changes);
            TestObject stored = new TestObject(5, "S");
            store.Stored.Add(stored);

            // The first read fills the collection from the store and sets the stored object's
            // Parent.
            Assert.Equal(new SEMObjectBase[] { stored }, parent.Children.ToArray());
            Assert.Same(parent, stored.Parent);

            store.Stored.Add(new TestObject(6, "T"));
            // A later addition to the store is not seen until Reload, which queries the store
            // again; the log shows two loads in all.
            Assert.Single(parent.Children);
            parent.Children.Reload();
            Assert.Equal(new[] { "S", "T" }, parent.Children.Select(c => c.Name));
            Assert.Equal(2, store.Calls.Count(c => c.StartsWith("GetObjects")));
        }

        [Fact]
        public void AReloadWithoutAStoreKeepsTheElements()
        {
            // Without a Site there is no store, so Reload keeps the elements already added.
            TestObject parent = new TestObject(1, "P");
            parent.Children.Add(new TestObject(2, "A"));
            parent.Children.Reload();
            Assert.Single(parent.Children);
        }

        [Fact]
        public void APropertyChangeIsAnnouncedAndStored()
        {
            Store store = new Store();
            Changes changes = new Changes();
            TestObject obj = Sited("old", store, changes);

            obj.Name = "new";

            // The property change is announced with the member name and the old and new value,
            // then written to the store once.
            Assert.Equal(new[] { "Changing Name", "Changed Name old->new" }, changes.Calls);
            Assert.Equal(new[] { "Update Name=new" }, store.Calls);
        }

        [Fact]
        public void AccountFoldersLoadAsFolderChildrenAndCount()
        {
            Store store = new Store();
            TestAccount account = new TestAccount { Name = "A" };
            account.Site = new Site(account, store, new Changes());
            // Store returns Stored for any type, so this TestObject is served as a folder.
            store.Stored.Add(new TestObject(7, "F"));

            // Counting folders loads them with PhoenixFolder, start 0 and count -1, and nothing
            // else is fetched.
            Assert.Equal(1, account.FoldersCount);
            Assert.Equal(new[] { "GetObjects PhoenixFolder 0 -1" }, store.Calls);
            // For an account, Campaigns is the same collection as Children.
            Assert.Same(account.Children, account.Campaigns);
        }

        [Fact]
        public void DeepCloneCopiesTheChildrenIntoANewCollection()
        {
            TestObject parent = new TestObject(1, "P");
            TestObject child = new TestObject(2, "C");
            parent.Children.Add(child);

            // A deep clone is marked New and gets its own child collection holding copies, not the
            // original child.
            TestObject copy = (TestObject)parent.Clone(true);

            Assert.Equal("P", copy.Name);
            Assert.Equal(SEMObjectStatus.New, copy.LocalStatus);
            Assert.NotSame(parent.Children, copy.Children);
            Assert.Equal("C", copy.Children.Single().Name);
            Assert.NotSame(child, copy.Children.Single());
        }

        #region workgroups

        /// <summary>
        /// Detail work whose report request succeeds, fails with codes or is impossible, according
        /// to failure; the wait and download steps do nothing, and InitParameter sets the result
        /// the group later collects.
        /// </summary>
        private class Work : DetailWorkBase
        {
            private readonly string name;
            private readonly int failure;

            // failure: 0 succeeds, 1 fails with error codes, 2 is impossible.
            public Work(string name, int failure, DetailWorkCondition condition) : base(condition)
            {
                this.name = name;
                this.failure = failure;
            }

            public override string Name { get { return name; } }
            protected override string WorkName { get { return name; } }
            protected override void InitParameter() { Result = new ReportResult(SEMObjectPerformanceType.PerfPhoenixAccount, DistributionTypes.All); }
            protected override void SendReportRequest()
            {
                // These two codes are the ones the failure test expects on the group exception.
                if (failure == 1) ThrowErrorException(new List<int> { 901, 902 });
                if (failure == 2) ThrowImpossibleException();
            }
            protected override void WaitReportBuild() { }
            protected override void DownloadReport() { }
        }

        /// <summary>
        /// Workgroup that builds one Work per entry in failures, all sharing the group's condition.
        /// </summary>
        private class Group : WorkgroupBase
        {
            private readonly int[] failures;

            public Group(WorkgroupCondition condition, params int[] failures) : base(condition) { this.failures = failures; }

            public override string Name { get { return "G"; } }
            protected override List<DetailWorkBase> GetDetailWorks()
            {
                // The index names each work, so failures 1, 0 give W0 failing with codes and W1
                // succeeding.
                return failures.Select((f, i) => (DetailWorkBase)new Work("W" + i, f, tCondition)).ToList();
            }
        }

        private static WorkgroupCondition Condition()
        {
            // A Phoenix report condition on an unsited account, covering the two days before today
            // up to today.
            return new WorkgroupCondition(WorkgroupType.PhoenixReport, new TestAccount(), DateTime.Today.AddDays(-2), DateTime.Today, "report");
        }

        [Fact]
        public void AWorkgroupCollectsTheResultsOfItsWorks()
        {
            Group group = new Group(Condition(), 0, 0, 0);
            ReportResultGroup ended = null;
            int steps = 0;
            // The counter is raised under a lock so that events raised from several threads at
            // once lose no counts.
            group.ProcessChanged += (s, e) => { lock (group) steps++; };
            group.ProcessEnded += (s, e) => ended = ((WorkgroupEndedArgs)e).ActualResult;

            group.Start();

            Assert.Same(group.ResultGroup, ended);
            Assert.Equal(3, ended.Results.Count());
            // Three works produce six progress events, two per work in this run.
            Assert.Equal(6, steps);
        }

        [Fact]
        public void FailedWorksFailTheGroupWithTheirNamesAndTheFirstErrorCodes()
        {
            WorkgroupCondition condition = Condition();
            // W0 fails and W1 succeeds; the group exception carries the shared condition, W0's
            // codes and W0's name.
            Group group = new Group(condition, 1, 0);
            ProgressFailedArgs failed = null;
            group.ProcessFailed += (s, e) => failed = e;

            WorkgroupFailedException ex = Assert.Throws<WorkgroupFailedException>(() => group.Start());

            Assert.Same(condition, ex.Condition);
            Assert.Equal(new[] { 901, 902 }, ex.ErrorCodes);
            Assert.Contains("W0", ex.Message);
            // The ProcessFailed handler receives the same exception instance that Start throws.
            Assert.Same(ex, failed.Exception);
        }

        [Fact]
        public void AnImpossibleWorkMakesTheGroupImpossibleForItsCondition()
        {
            WorkgroupCondition condition = Condition();
            // Only W1 is impossible, so only its name is listed on the exception.
            Group group = new Group(condition, 0, 2);

            WorkgroupImpossibleException ex = Assert.Throws<WorkgroupImpossibleException>(() => group.Start());

            Assert.Same(condition, ex.Condition);
            Assert.Equal(new[] { "W1" }, ex.DetailWorkNames);
        }

        [Fact]
        public void AWorkCancelledBeforeItStartsFailsAsAUserCancel()
        {
            Work work = new Work("W", 0, Condition());
            // Cancelling before Start makes Start throw a failure marked as a user cancel that
            // names the work.
            work.Cancel();

            FailedException ex = Assert.Throws<FailedException>(() => work.Start());

            Assert.True(ex.IsUserCanceled);
            Assert.Contains("W", ex.Message);
        }

        [Fact]
        public void AWorkgroupWithNoWorksEndsInsteadOfWaitingForever()
        {
            // No failures means no works; the group must still end and raise ProcessEnded.
            Group group = new Group(Condition());
            bool ended = false;
            group.ProcessEnded += (s, e) => ended = true;

            // Runs on a background thread and joins with a ten-second limit, so a hang fails the
            // test rather than blocking the run, and a stuck thread does not keep the process
            // alive.
            System.Threading.Thread thread = new System.Threading.Thread(group.Start) { IsBackground = true };
            thread.Start();

            Assert.True(thread.Join(10000));
            Assert.True(ended);
        }

        #endregion

        /// <summary>
        /// Validator that accepts only a non-empty Name; a failure yields one error naming the
        /// checked property.
        /// </summary>
        private class NameValidator : SEMObjectBaseValidator
        {
            public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
            {
                return TryValidate(semComponent, "Name", ((SEMObjectBase)semComponent).Name, out result);
            }

            public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
            {
                // The value is cast to string, so this validator is only used with string values.
                bool valid = !string.IsNullOrEmpty((string)propertyValue);
                result = valid ? Enumerable.Empty<SEMObjectValidationResult>()
                    : new SEMObjectValidationResult[] { new SEMObjectValidationError("empty", semComponent, propertyName) };
                return valid;
            }
        }

        [Fact]
        public void AFailedPropertyValidationThrowsWithThePropertysDisplayName()
        {
            TestObject obj = new TestObject(1, "");

            // Validate throws when TryValidate fails, and the message uses the display name
            // "Object name" taken from the attribute.
            SEMObjectValidationException ex = Assert.Throws<SEMObjectValidationException>(
                () => new NameValidator().Validate(obj, "Name", ""));

            Assert.Contains("Object name", ex.Message);
            Assert.Same(obj, ex.ValidationErrors.Single().ValidateObject);
            // A non-empty value passes without throwing.
            new NameValidator().Validate(obj, "Name", "ok");
        }

        [Fact]
        public void AnUploadErrorWhoseTextNamesAWordWithTheCodeMarkerIsBuilt()
        {
            // Built from the text alone, the error has the single code 0 and keeps the text
            // unchanged as its message.
            UploadError error = new UploadError("Keyword promo_code is too long");

            Assert.Equal(new[] { 0 }, error.code);
            Assert.Equal("Keyword promo_code is too long", error.Message);
        }

        [Fact]
        public void ASearchEngineExceptionKeepsItsErrorsAcrossSerialization()
        {
            SearchEngineException ex = new SearchEngineException();
            // Adds one error mapped to the list of objects it concerns.
            ex.AddError(new SearchEngineError { ErrorCode = 901, Message = "Budget too low" }, new SearchEngineErrorObject { Id = 7, Name = "Spring" });

            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // Round-trips through BinaryFormatter to show the error map survives serialization and
            // deserialization.
            formatter.Serialize(stream, ex);
            stream.Position = 0;
            SearchEngineException copy = (SearchEngineException)formatter.Deserialize(stream);

            KeyValuePair<SearchEngineError, List<SearchEngineErrorObject>> error = copy.Errors.Single();
            Assert.Equal(901, error.Key.ErrorCode);
            Assert.Equal("Spring", error.Value.Single().Name);
        }
    }
}
