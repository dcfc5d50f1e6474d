using System;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Schema;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using GarveRel.Shared;


namespace GarveRel.SEMObjects
{
  [Serializable]
  public abstract class SEMObjectBase : SEMObjectComponent, IComparable<SEMObjectBase>
	{
		protected long id = -1;
		protected long parentID = -1;
		protected SEMObjectStatus status = SEMObjectStatus.New;
		[NonSerialized()]
		public SEMObjectSimplePerfBase SimplePerformance;

		private const string Connector = "->";

		private object nativeObject;
		private ISEMObjectManagement managementService;
		private IEnumerable<SEMObjectValidationResult> validationErrors;

		/// <summary> 
		/// SEMObject children
		/// </summary>
		[NonSerialized()]
		private SEMObjectCollection<SEMObjectBase> children;
		private DateTime lastUpdateTime = DateTime.Now;

		protected SEMObjectStates state;
		private SEMObjectServerStatus serverStatus;
		private bool isServerDeleted;
		private long? trackingId;

		protected SEMObjectBase()
			: this(-1)
		{
		}

		protected SEMObjectBase(long id)
		{
			this.id = id;
		}

		/// <summary>
		/// Constructs a T SEMObject array
		/// </summary>
		public static T[] GetSEMObjectArrayFromNativeOBject<T>(object[] nativeObjects)
			where T : SEMObjectBase, new()
		{
			if(nativeObjects == null || nativeObjects.Length <= 0)
				return null;

			T[] semObjects = new T[nativeObjects.Length];
			for(int i = 0;i < nativeObjects.Length;i ++) {
				semObjects[i] = new T();
				semObjects[i].NativeObject = nativeObjects[i];
			}

			return semObjects;

		}

		#region abstract members
    /// <summary>
    /// Gets or sets SEMObject name
    /// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public abstract string Name {
			get;
			set;
		}

    /// <summary>
    /// Gets the object type of SEMObject
    /// </summary>
		public abstract SEMObjectType ObjectType {
			get;
		}

    /// <summary>
    /// Gets the search engine which this SEMObject belongs
    /// </summary>
		public abstract SearchEngineType SearchEngineID {
			get;
		}

    /// <summary>
    /// Gets the object detail type of SEMObject
    /// </summary>
		public abstract SEMObjectDetailType ObjectDetailType {
			get;
		}

    /// <summary>
    /// Gets the child object detail type of SEMObject
    /// </summary>
		public abstract SEMObjectDetailType ChildObjectDetailType {
			get;
		}

    /// <summary>
    /// Gets the parent object detail type of SEMObject
    /// </summary>
		public abstract SEMObjectDetailType ParentObjectDetailType {
			get;
		}

    /// <summary>
    /// Whether SEMObject is a duplicate of the supplied SEMObject
    /// </summary>
    /// <param name="semObject">The SEMObject to compare with</param>
		public abstract bool IsDuplicateWithObject(SEMObjectBase semObject);
		#endregion "abstract members"

		#region public properties
		/// <summary>
    /// Gets or sets SEMObject unique id 
		/// </summary>
		[Browsable(false)]
		public virtual long ID {
			get { return id; }
			set { id = value; }
		}

    /// <summary>
    /// Gets or sets SEMObject's parent SEMObject unique id  
    /// </summary>
		[Browsable(false)]
		public virtual long ParentID {
			get {
				return parentID;
			}
			set {
				parentID = value;
				// Setting a parent id that no longer matches the attached owner detaches it, so
				// the next read of Parent reloads the parent by the new id. Owner is checked first
				// because Parent would otherwise try to load one.
				if(Owner != null && Parent.ID != parentID)
					Owner = null;
			}
		}

    /// <summary>
    /// Gets or sets SEMObject's parent SEMObject
    /// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public virtual SEMObjectBase Parent {
			get {
				// Reading Parent can call the management service to load the parent, so walking up
				// the tree may trigger lookups.
				EnsureParent();
				return (SEMObjectBase)Owner;
			}
			set {
				// The id is synced before Owner is assigned so that the ParentID setter compares
				// against the old owner and may clear it, then the new owner is set. A null value
				// clears the owner but keeps ParentID, so EnsureParent can reload it later.
				if(value != null && value.ID != this.ParentID)
					this.ParentID = value.ID;
				this.Owner = value;
			}
		}

    /// <summary>
    /// Gets SEMObject name unique identifier
    /// </summary>
		[XmlIgnore]
    [Browsable(false)]
		public string IdentityName {
      get { return SearchEngineID + ":" + Name; }
		}

    /// <summary>
    /// Get the account id.
    /// </summary>
		[Browsable(false)]
		public long AccountId {
			get;
			set;
		}

    /// <summary>
    /// The syntax validation service of the object's site; null without a site or without one registered.
    /// </summary>
		public ISEMObjectSyntaxValidation SyntaxValidation {
			get { return GetService<ISEMObjectSyntaxValidation>(); }
		}

    /// <summary>
    /// Gets or sets children duplicate helper
    /// </summary>
		public ISEMObjectDuplicateHelper ChildrenDuplicateHelper {
			get;
			set;
		}

		/// <summary>
    /// Gets the name of the SEMObject type
		/// </summary>
		public virtual string SEMObjectTypeName {
			get {
				if(this.SearchEngineID == SearchEngineType.Phoenix)
					return SEMObjectUtils.GetObjectTypeText(ObjectType);
				else
					return SEMObjectUtils.GetBeidouObjectTypeText(ObjectType);
			}
		}

    /// <summary>
    /// Gets the full name of SEMObject
    /// </summary>
		public virtual string FullName {
			get {
				string fullName = this.Name;

				// Only parents whose type ranks above AdGroup get prefixed, joined with "->"; for
				// example a parent named "A" and a child "B" give "A->B". At or below AdGroup the
				// name stands alone.
				if(this.Parent != null)
					if(this.Parent.ObjectType > SEMObjectType.AdGroup)
						fullName = this.Parent.FullName + Connector + fullName;
					else
						fullName = this.Name;

				return fullName;
			}
		}

    /// <summary>
    /// Whether SEMObject children is populated
    /// </summary>
		public virtual bool IsChildrenPopulated {
			get {
				return (children != null);
			}
		}

    /// <summary>
    /// Gets whether SEMObject has no children
    /// </summary>
		public virtual bool IsLeafObject {
			get {
				return false;
			}
		}

		public virtual long? TrackingId {
			get {
				return trackingId;
			}
			set {
				trackingId = value;
			}
		}

		public bool IsTracking {
			get {
				return this.trackingId.HasValue;
			}
		}

		public virtual bool HasChangedChild {
			get;
			set;
		}

    /// <summary>
    /// Gets the children associated with the SEMObject
    /// </summary>
		[Browsable(false)]
    [XmlArrayItem(typeof(SEMObjectBase), ElementName = "Child")]
		public virtual SEMObjectCollection<SEMObjectBase> Children {
			get {
				EnsureChildren();
				return children;
			}
			set {
				// The handlers are unhooked from the old collection before the swap, so edits to
				// it no longer reach the management or change service through this object.
				if(children != null) {
					children.CollectionChanging -= new CollectionChangeEventHandler(this.OnChildrenCollectionChanging);
					children.CollectionChanged -= new CollectionChangeEventHandler(this.OnChildrenCollectionChanged);
					children.CollectionBatchChanging -= new CollectionBatchChangeEventHandler(this.OnChildrenCollectionBatchChanging);
					children.CollectionBatchChanged -= new CollectionBatchChangeEventHandler(this.OnChildrenCollectionBatchChanged);
					//To disable removal from old fields
					children.Parent = null;
				}
				children = value;
				// The new collection is hooked up here; assigning null leaves children null, so
				// the next read of Children creates a fresh collection.
				OnNewChildrenCollection();
			}
		}

    /// <summary>
    /// Gets or sets the last update time
    /// </summary>
		public virtual DateTime LastUpdateTime {
			get {
				return lastUpdateTime;
			}
			set {
				lastUpdateTime = value;
			}
		}

    /// <summary>
    /// Gets whether SEMObject can revert to its original state 
    /// </summary>
		public virtual bool CanRevert {
			get {
				return (this.LocalStatus != SEMObjectStatus.Original);
			}
		}

    /// <summary>
    /// Gets or sets SEMObject local editing status
    /// </summary>
		public virtual SEMObjectStatus LocalStatus {
			get {
				return status;
			}
			set {
				// Raising a change only when the value differs keeps unchanged assignments from
				// being reported to the management service.
				if(status != value) {
					using(GetPropertyChanger("LocalStatus", status, value)) {
						status = value;
					}
				}
			}
		}

    /// <summary>
    /// Gets or sets SEMObject status on the server 
    /// </summary>
		public virtual SEMObjectServerStatus ServerStatus {
			get {
				return serverStatus;
			}
			set {
				// The server status change is wrapped so it is not recorded in the changed map,
				// while the property change itself is still raised.
				using(new ChangedMapDisabler()) {
					using(GetPropertyChanger("ServerStatus", serverStatus, value)) {
						serverStatus = value;
					}
				}
			}
		}

		public virtual DownloadRecentUpdatesFilter DownloadRecentFilter {
			get {
				// The order matters: a server-modified object with local edits is a conflict; a
				// server-new one with local edits is not; a server delete always counts as
				// downloaded, as does an original local copy whose server status is not New.
				if(SEMObjectServerStatus.Modified == this.serverStatus && SEMObjectStatus.Original != this.LocalStatus)
					return DownloadRecentUpdatesFilter.Conflict;
				else if(SEMObjectServerStatus.New == this.serverStatus && SEMObjectStatus.Original != this.LocalStatus)
					return DownloadRecentUpdatesFilter.NoConflict;
				else if(SEMObjectServerStatus.Deleted == this.serverStatus || (SEMObjectServerStatus.New != this.serverStatus && SEMObjectStatus.Original == this.LocalStatus))
					return DownloadRecentUpdatesFilter.Downloaded_From_Baidu;
				else
					return DownloadRecentUpdatesFilter.Nothing;
			}
		}

		public virtual SEMObjectStates LocalState {
			get {
				return state;
			}
			set {
				using(GetPropertyChanger("LocalState", state, value)) {
					state = value;
				}
			}
		}

		[Browsable(false)]
		public virtual object NativeObject {
			get {
				return nativeObject;
			}
			set {
				nativeObject = value;
			}
		}

		[XmlIgnore]
		public virtual IEnumerable<SEMObjectValidationResult> ValidationErrors {
			get {
				EnsureValidationErrors();
				return validationErrors;
			}
			set {
				validationErrors = value;
			}
		}

		protected virtual ISEMObjectManagement ManagementService {
			get {
				return managementService;
			}
		}

		public virtual bool IsServerDeleted {
			get {
				return isServerDeleted;
			}
		}

		#endregion "public properties"

		public virtual string DuplicateKey {
			get {
				// A null or empty name gives an empty key, so all unnamed objects share one
				// duplicate key.
				if(String.IsNullOrEmpty(Name))
					return "";

				// The key is lowercased so names differing only by case count as duplicates;
				// ToLower uses the current culture.
				return Name.ToLower();
			}
		}

		/// <summary>
		/// Gets hash code for cache
		/// </summary>
		public virtual long CacheHashCode {
			get {
				return ID;
			}
		}

		public virtual List<SEMObjectBase> Monitors {
			get;
			set;
		}

		[XmlIgnore]
		public virtual int? MonitorsCount {
			get {
				// Returns 0, never null, when no monitors are set.
				return Monitors == null ? 0 : Monitors.Count;
			}
		}

		[XmlIgnore]
		public int CacheFilterNumber {
			get;
			set;
		}

		#region public methods
    /// <summary>
    /// Remove SEMObject from parent
    /// </summary>
		public virtual void RemoveFromParent()
		{
			// The owner is checked before reading Parent so this never triggers a parent lookup;
			// removal only happens when the parent's children are already loaded.
			if(Owner != null && Parent.IsChildrenPopulated)
				Parent.Children.Remove(this);
		}

    /// <summary>
    /// Gets whether the supplied object is a child of SEMObject
    /// </summary>
    /// <param name="child">The SEMOBjectBase object</param>
		public virtual bool HasChild(SEMObjectBase child)
		{
			// Reads Children only when already populated, so no collection is created just to
			// answer this.
			return IsChildrenPopulated && this.Children.Contains(child);
		}

    /// <summary>
    /// Adds child objects
    /// </summary>
    /// <param name="children">The child objects</param>
		public virtual void AddChildren(
			IEnumerable<SEMObjectBase> children)
		{
			// Children are only added to a populated collection; otherwise the call does nothing,
			// so callers must not rely on it to create one.
			if(IsChildrenPopulated) {
				this.Children.AddRange(children);
			}
		}

    /// <summary>
    /// Gets the collection which owns SEMObject
    /// </summary>
		public virtual IEnumerable<SEMObjectBase> GetOwningCollection()
		{
			// Returns null when there is no loaded owner or when this object is not in its
			// parent's children.
			if(Owner != null && Parent.IsChildrenPopulated && Parent.Children.Contains(this))
				return Parent.Children;

			return null;
		}

    /// <summary>
    /// Whether SEMObject has error state
    /// </summary>
		public virtual bool ObjectHasError()
		{
			// Each flag is tested on its own, so any one of these bits set marks an error
			// regardless of other bits.
			return ((this.LocalState & SEMObjectStates.InvalidOperationError) == SEMObjectStates.InvalidOperationError
				|| (this.LocalState & SEMObjectStates.NameIsEmpty) == SEMObjectStates.NameIsEmpty
				|| (this.LocalState & SEMObjectStates.CanNotAddCreativeDuplicateDomain) == SEMObjectStates.CanNotAddCreativeDuplicateDomain
				|| (this.LocalState & SEMObjectStates.SyntaxValidationFail) == SEMObjectStates.SyntaxValidationFail);
		}

		/// <summary>
    /// Whether SEMObject has validation error state
    /// </summary>
		public virtual bool ObjectHasValidationError()
		{
			return ((this.LocalState & SEMObjectStates.SyntaxValidationFail) == SEMObjectStates.SyntaxValidationFail);
		}

		/// <summary>
		/// Whether SEMObject has validation warning state
		/// </summary>
		public virtual bool ObjectHasValidationWarning()
		{
			return ((this.LocalState & SEMObjectStates.SyntaxWarning) == SEMObjectStates.SyntaxWarning);
		}

    /// <summary>
    /// Whether SEMObject is descendant of a SEMObject
    /// </summary>
    /// <param name="ancestor">The ancestor SEMObject</param>
		public bool IsDescendantOf(SEMObjectBase ancestor)
		{
			// Walks up through Parent, which may load each ancestor; the object itself does not
			// count as its own ancestor.
			for(SEMObjectBase current = Parent; current != null; current = current.Parent) {
				if(current == ancestor)
					return true;
			}

			return false;
		}

    /// <summary>
    /// Gets whether SEMObject and its children have Editor error state
    /// </summary>
    public virtual bool HasErrorState()
    {
      // Warnings count as error state here, unlike ObjectHasError.
      if (ObjectHasValidationWarning() || ObjectHasError())
        return true;

      // Reading Children creates the collection when absent, so this recursion can allocate
      // collections across the subtree.
      foreach (SEMObjectBase child in Children) {
        if (child.HasErrorState())
          return true;
      }

      return false;
    }

    /// <summary>
    /// Gets whether SEMObject has child objects or itself has been changed
    /// </summary>
    public virtual bool HasChangeState()
    {
      if (LocalStatus != SEMObjectStatus.Original)
      {
        return true;
      }

      // Any non-Original status in the object or any descendant reports a change.
      foreach (SEMObjectBase child in Children) {
        if (child.HasChangeState())
          return true;
      }

      return false;
    }

    /// <summary>
    /// Gets the parent by specify the parent type
    /// </summary>
    /// <typeparam name="T">The type of parent SEMObject</typeparam>
    /// <returns>Parent</returns>
		public T GetParentByParentType<T>() where T : SEMObjectBase
		{
			Type parentType = typeof(T);
			for(SEMObjectBase semObject = this.Parent; semObject != null; semObject = semObject.Parent) {
				Type objType = semObject.GetType();
				// IsAssignableFrom already covers the equal-type case; the match may also be a
				// subclass of T. The object itself is never returned.
				if(objType == parentType || parentType.IsAssignableFrom(objType))
					return (T)semObject;
			}

			return null;
		}

    /// <summary>
    /// Gets parent of SEMObject that has the supplied SEMObject type
    /// </summary>
    /// <param name="parentType">The parent SEMObject type</param>
		public SEMObjectBase GetParentByParentType(SEMObjectType parentType)
		{
			// Unlike the generic overload, the object itself is returned when it already has the
			// requested type.
			if(this.ObjectType == parentType)
				return this;

			for(SEMObjectBase semObject = this.Parent; semObject != null; semObject = semObject.Parent) {
				if(parentType == semObject.ObjectType)
					return semObject;
			}

			return null;
		}

    /// <summary>
    /// Returns a String that represents the current Object 
    /// </summary>
		public override string ToString()
		{
			return this.Name;
		}

    /// <summary>
    /// Returns the hash code of the current Object
    /// </summary>
    public override int GetHashCode()
    {
      return GetSEMObjectHashCode(ID, ObjectDetailType);
    }

    /// <summary>
    /// Gets hashcode from the supplied id and detail type
    /// </summary>
	  public static int GetSEMObjectHashCode(long id, SEMObjectDetailType type)
    {
      // The concatenated string is never null, so this always hashes the text "type_id"; for
      // example type 3 and id 42 hash "3_42". Objects with id -1 and the same detail type share a
      // hash.
      return ((int)type).ToString(CultureInfo.InvariantCulture)+"_"+id.ToString(CultureInfo.InvariantCulture) ==
        null ? 0 : (((int)type).ToString(CultureInfo.InvariantCulture)+
        "_"+id.ToString(CultureInfo.InvariantCulture)).GetHashCode();
    }

		#endregion "public methods"

		#region protected methods

		protected override void OnSiteChanged()
		{
			base.OnSiteChanged();
			// The management service is looked up again whenever the site changes; with no site it
			// can be null, and all calls through it are then skipped.
			managementService = GetService<ISEMObjectManagement>();
		}

		protected override void UpdateObject(String propertyName, object propertyValue)
		{
			if(ManagementService != null) {
				ManagementService.UpdateObject(this, propertyName, propertyValue);
			}
		}

		protected override IDisposable GetPropertyChanger(
			string propertyName, object property, object newValue)
		{
			return new SEMObjectPropertyChanger(this, propertyName, property, newValue);

		}

		private class SEMObjectPropertyChanger : SEMObjectComponent.PropertyChanger
		{

			public SEMObjectPropertyChanger(SEMObjectComponent owingObject, string propertyName, object oldValue, object newValue)
				: base(owingObject, propertyName, oldValue, newValue)
			{ }

			protected override void StartPropertyChange()
			{
				base.StartPropertyChange();
			}

      protected override void EndPropertyChange()
      {
        base.EndPropertyChange();
      }

			private void SyntaxValidation_ValidationError(object sender, SEMObjectValidationEventArgs e)
			{
				if(e.Cancel == false) {
					if(e.ErrorCount > 0) {
						SEMObjectBase owner = (SEMObjectBase)this.owingObject;
						// Errors and warnings are OR-ed into the state field directly, so setting
						// them raises no property change.
						owner.state = owner.state | SEMObjectStates.SyntaxValidationFail;
					}
					if(e.WarningCount > 0) {
						SEMObjectBase owner = (SEMObjectBase)this.owingObject;
						owner.state = owner.state | SEMObjectStates.SyntaxWarning;
					}
				}
			}

		}//SEMObjPropChanger

    /// <summary>
    /// Copies all of the base class properties from this instance to the specified SEMObjectBase object
    /// </summary>
    /// <returns>The newly created SEMObjectBase object</returns>
		public virtual SEMObjectBase Clone()
		{
			return Clone(false);
		}

    /// <summary>
    /// Copies all of the base class properties from this instance and its children to the specified SEMObjectBase object
    /// </summary>
    /// <param name="deepClone">True indicate deep-clone, otherwise clone without children</param>
    /// <returns>The newly created SEMObjectBase object</returns>
		public virtual SEMObjectBase Clone(bool deepClone)
		{
			return (SEMObjectBase)InternalClone(deepClone);
		}

		/// <summary>
		/// copies the value of this object to another object with the same type.
		/// </summary>
		/// <param name="toObject">the object to copy the value onto</param>
		public virtual SEMObjectBase CopyValue(SEMObjectBase toObject)
		{
			// Only exact runtime type matches are allowed; a subclass or base type throws.
			if(toObject.GetType() == this.GetType()) {
				toObject.Name = this.Name;

				toObject.LastUpdateTime = this.LastUpdateTime;
				// Unlike CopyTo, the source's local status is copied as is.
				toObject.LocalStatus = this.LocalStatus;
				toObject.trackingId = this.trackingId;
				return toObject;
			} else
				throw new ApplicationException(SR.CopyNotSupportedError(this.GetType().Name, toObject.GetType().Name));
		}

    /// <summary>
    /// Copy SEMObject properties and no children
    /// </summary>
    /// <param name="toObject">The new SEMObject</param>
    /// <returns>The target SEMObject</returns>
		public virtual SEMObjectBase CopyTo(SEMObjectBase toObject)
		{
			return CopyTo(toObject, false);
		}

    /// <summary>
    /// Copy SEMObject properties and children
    /// </summary>
    /// <param name="toObject">The new SEMObject</param>
    /// <param name="deepCopy">True indicate deep copy, otherwise copy without children</param>
    /// <returns>The target SEMObject</returns>
		public virtual SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
		{
			// Copying onto itself returns at once, so it never resets its own status to New.
			if(object.ReferenceEquals(this, toObject))
				return this;

			if(toObject.GetType() == this.GetType()) {

				toObject.ID = this.ID;
				toObject.AccountId = this.AccountId;
				toObject.ParentID = this.ParentID;
				toObject.Name = this.Name;
				toObject.LastUpdateTime = this.LastUpdateTime;
				toObject.LocalState = this.LocalState;
				// The copy is always marked New whatever the source status, so it is treated as an
				// unsaved object.
				toObject.LocalStatus = SEMObjectStatus.New;
				toObject.trackingId = this.trackingId;
				if(Parent != null) {
					// The copy points to the same parent object but is not added to its children.
					toObject.Parent = Parent;
				}
				// Reading Children creates the collection when absent, so the null test is always
				// false; a deep copy always replaces the target's children with a clone.
				if(deepCopy && Children != null)
					toObject.Children = Children.Clone(deepCopy);
				return toObject;
			} else
				throw new ApplicationException(SR.CopyNotSupportedError(this.GetType().Name, toObject.GetType().Name));
		}

		protected override SEMObjectComponent CopyTo(SEMObjectComponent toObject, bool deepCopy)
		{
			return CopyTo((SEMObjectBase)toObject, deepCopy);
		}

		protected virtual void EnsureChildren()
		{
			if(children == null) {
				// Double-checked under a lock on this instance so that only one collection is
				// created and hooked up.
				lock(this) {
					// Leaf objects get an empty collection with no handlers attached, so changes
					// to it reach neither service.
					if(IsLeafObject) {
						children = SEMObjectCollection<SEMObjectBase>.GetEmptyCollection(this);
					} else {
						children = new SEMObjectCollection<SEMObjectBase>(this);
						OnNewChildrenCollection();
					}
				}
			}
		}
		/// <summary>
		/// Ensures that SEMObject parent is loaded locally
		/// </summary>
		protected virtual void EnsureParent()
		{
			if(Owner == null) {
				lock(this) {
					// Id -1 means no parent, and nothing is loaded. A lookup by id is tried first,
					// and a lookup by object only if that finds nothing.
					if(Owner == null && ParentID != -1) {
						if(ManagementService != null)
							Owner = ManagementService.GetObject(this.ParentID, ParentObjectDetailType);

						if(Owner == null && ManagementService != null)
							Owner = ManagementService.GetParent(this);
					}
				}
			}
		}

		protected virtual void EnsureValidationErrors()
		{
			if(validationErrors == null) {
				lock(this) {
					// Without a management service this stays null, so ValidationErrors can return
					// null.
					if(validationErrors == null && ManagementService != null) {
						validationErrors = ManagementService.GetObjectValidationErrors(this);
					}
				}
			}
		}

		protected virtual void UpdateValidationErrors(IEnumerable<SEMObjectValidationResult> errors)
		{
			if(ManagementService != null) {
				// Errors are pushed to the service only while change notification is enabled, but
				// the local copy is always updated.
				if(ChangeService == null || !ChangeService.ChangeDisabled) {
					ManagementService.SetObjectValidationErrors(this, errors);
				}
			}

			this.validationErrors = errors;
		}

		protected virtual void OnNewChildrenCollection()
		{
			if(children != null) {
				children.CollectionChanging += new CollectionChangeEventHandler(this.OnChildrenCollectionChanging);
				children.CollectionChanged += new CollectionChangeEventHandler(this.OnChildrenCollectionChanged);
				children.CollectionBatchChanging += new CollectionBatchChangeEventHandler(this.OnChildrenCollectionBatchChanging);
				children.CollectionBatchChanged += new CollectionBatchChangeEventHandler(this.OnChildrenCollectionBatchChanged);

			}
		}

		private void OnChildrenCollectionChanging(object sender, CollectionChangeEventArgs e)
		{
			OnSEMObjectCollectionChanging<SEMObjectBase>(children, e);
		}

		private void OnChildrenCollectionChanged(object sender, CollectionChangeEventArgs e)
		{
			OnSEMObjectCollectionChanged<SEMObjectBase>(children, e);
		}

		private void OnChildrenCollectionBatchChanging(object sender, CollectionBatchChangeEventArgs e)
		{
			OnSEMObjectCollectionBatchChanging<SEMObjectBase>(children, e);
		}

		private void OnChildrenCollectionBatchChanged(object sender, CollectionBatchChangeEventArgs e)
		{
			OnSEMObjectCollectionBatchChanged<SEMObjectBase>(children, e);
		}

		protected virtual void OnSEMObjectCollectionChanging<T>(SEMObjectCollection<T> collection, CollectionChangeEventArgs e)
			where T : SEMObjectBase
		{
			// Creation and deletion on the service happen before the collection changes, and only
			// while change notification is enabled; with no change service the service calls still
			// run.
			if(ChangeService == null || !ChangeService.ChangeDisabled) {
				SEMObjectBase semObject = (SEMObjectBase)e.Element;
				if(e.Action == CollectionChangeAction.Add) {
					if(ChangeService != null) {
						ChangeService.OnComponentAdding(semObject);
					}
					if(ManagementService != null) {
						ManagementService.CreateObject(this, semObject);
					}
				} else if(e.Action == CollectionChangeAction.Remove) {
					if(ChangeService != null) {
						ChangeService.OnComponentRemoving(semObject);
					}
					if(ManagementService != null) {
						// Notifications are turned off during delete so that deletions the service
						// makes do not raise a second round of remove events.
						using(new ChangeNotificationDisabler(ChangeService)) {
							ManagementService.DeleteObjects(semObject, null, semObject.ObjectDetailType);
						}
					}
				} else if(e.Action == CollectionChangeAction.Refresh) {
					// A single Refresh is handled as a batch, which the batch handler treats as
					// removing the whole collection.
					OnSEMObjectCollectionBatchChanging<T>(collection, new CollectionBatchChangeEventArgs(CollectionChangeAction.Refresh, collection));
				}
			}
		}

		protected virtual void OnSEMObjectCollectionChanged<T>(SEMObjectCollection<T> collection, CollectionChangeEventArgs e)
			where T : SEMObjectBase
		{
			// Unlike the Changing handlers, nothing happens here without a change service.
			if(ChangeService != null && !ChangeService.ChangeDisabled) {
				SEMObjectBase semObject = (SEMObjectBase)e.Element;
				if(e.Action == CollectionChangeAction.Add) {
					ChangeService.OnComponentAdded(semObject);
				} else if(e.Action == CollectionChangeAction.Remove) {
					ChangeService.OnComponentRemoved(semObject);
				} else if(e.Action == CollectionChangeAction.Refresh) {
					OnSEMObjectCollectionBatchChanged<T>(collection, new CollectionBatchChangeEventArgs(CollectionChangeAction.Refresh, collection));
				}
			}
		}

		protected virtual void OnSEMObjectCollectionBatchChanging<T>(SEMObjectCollection<T> collection, CollectionBatchChangeEventArgs e)
			where T : SEMObjectBase
		{
			if(ChangeService == null || !ChangeService.ChangeDisabled) {
				if(e.Action == CollectionChangeAction.Add) {
					if(ChangeService != null) {
						ChangeService.OnComponentsAdding(e.Elements);
					}
					if(ManagementService != null) {
						ManagementService.CreateObjects(this, new EnumerableUpConverter<T, SEMObjectBase>((IEnumerable<T>)e.Elements));
					}
				} else if((e.Action == CollectionChangeAction.Remove) || (e.Action == CollectionChangeAction.Refresh)) {
					if(ChangeService != null) {
						ChangeService.OnComponentsRemoving(e.Elements);
					}
					if(ManagementService != null) {
						using(new ChangeNotificationDisabler(ChangeService)) {
							ManagementService.DeleteObjects(new EnumerableUpConverter<T, SEMObjectBase>((IEnumerable<T>)e.Elements));
						}
					}
				}
			}
		}

		protected virtual void OnSEMObjectCollectionBatchChanged<T>(SEMObjectCollection<T> collection, CollectionBatchChangeEventArgs e)
			where T : SEMObjectBase
		{
			if(ChangeService != null && !ChangeService.ChangeDisabled) {
				if(e.Action == CollectionChangeAction.Add) {
					ChangeService.OnComponentsAdded(e.Elements);
				} else if(
					e.Action == CollectionChangeAction.Remove ||
					e.Action == CollectionChangeAction.Refresh) {
					ChangeService.OnComponentsRemoved(e.Elements);
				}
			}
		}

		#endregion "protected methods"

		/// <summary>
		/// gets all the ISEMObjectCollection associated with this SEMObject.  This includes
		/// the ISEMObjectCollection's even if they are not populated.
		/// </summary>
		/// <returns>all SEMObjectCollections</returns>
		public virtual IEnumerable<IEnumerable<SEMObjectBase>> GetAllChildrenCollections()
		{
			// Reading Children here creates the collection if needed, so the result always holds
			// one collection.
			return new IEnumerable<SEMObjectBase>[] { Children };
		}

    /// <summary>
    /// Gets all the children associated with this SEMObject
    /// </summary>
		public virtual IEnumerable<IEnumerable<SEMObjectBase>> GetRealAllChildrenCollections()
		{
			return this.GetAllChildrenCollections();
		}

    /// <summary>
    /// Reloads all children for this SEMObject
    /// </summary>
		public virtual void ReloadAllChildren()
		{
			Children.Reload();
		}

    /// <summary>
    /// Gets or sets performance
    /// </summary>
		public SEMObjectSimplePerfBase Performance {
			get;
			set;
		}

    #region IComparable<SEMObjectBase> Members

    public int CompareTo(SEMObjectBase other)
    {
      // A null own name sorts first; two null names compare equal.
      if (Name == null)
      {
        return (other != null && other.Name == null) ? 0 : -1;
      }

      if (other == null)
      {
        return -1;
      }

      // Uses culture-sensitive string comparison; a null other name sorts after this name.
      return Name.CompareTo(other.Name);
    }

    #endregion

    /// <summary>
    /// Try get SEMObject ancestor based on the supplied type
    /// </summary>
    /// <param name="type">The object type</param>
    /// <param name="id">The object ID</param>
    /// <returns>True indicated find, otherwise false</returns>
	  public bool TryGetAncestor(SEMObjectType type, out long id)
    {
      id = -1;
      for (SEMObjectBase current = this.Parent; current != null; current = current.Parent)
      {
        if (current.ObjectType.Equals(type))
        {
          id = current.id;
          return true;
        }
      }

      return false;
    }
		
    public virtual bool GetValue(string propertyName, out object value)
    {
      SEMObjectBaseProperty property;
      try
      {
        // An unknown name makes Enum.Parse throw; the error is logged and false is returned.
        // Enum.Parse also accepts numeric strings.
        property = (SEMObjectBaseProperty)Enum.Parse(typeof(SEMObjectBaseProperty), propertyName);
        switch (property)
        {
          case SEMObjectBaseProperty.ID:
            value = ID;
            break;
          case SEMObjectBaseProperty.ParentID:
            value = ParentID;
            break;
          case SEMObjectBaseProperty.Name:
            value = Name;
            break;
          case SEMObjectBaseProperty.HasChangedChild:
            value = HasChangedChild;
            break;
          case SEMObjectBaseProperty.LocalStatus:
            value = LocalStatus;
            break;
          case SEMObjectBaseProperty.LocalState:
            value = LocalState;
            break;
          default:
            value = null;
            return false;
        }
        return true;
      }
      catch (Exception error)
      {
        ExceptionHandler.LogError(error);
        value = null;
        return false;
      }
    }

    public virtual bool SetValue(string propertyName, object value)
    {
      try
      {
        Type type = typeof (SEMObjectBaseProperty);
        // Checked first so an unknown name returns false without an exception; only exact,
        // case-sensitive names pass.
        if (!Enum.IsDefined(type, propertyName)) return false;
        SEMObjectBaseProperty property = (SEMObjectBaseProperty)Enum.Parse(type, propertyName);
        switch (property)
        {
          // ID and ParentID fall to the default case, so they are read-only here. A null or
          // wrong-typed value throws and is silently turned into false.
          case SEMObjectBaseProperty.Name:
            Name = value.ToString();
            break;
          case SEMObjectBaseProperty.HasChangedChild:
            HasChangedChild = (bool)value;
            break;
          case SEMObjectBaseProperty.LocalStatus:
            LocalStatus = (SEMObjectStatus)value;
            break;
          case SEMObjectBaseProperty.LocalState:
            LocalState = (SEMObjectStates)value;
            break;
          default:
            return false;
        }
        return true;
      }
      catch
      {
      }
      return false;
    }

    public virtual bool CanUpdate(string propertyName)
    {
      return true;
    }

    /// <summary>
    /// This method will create a new instance of SEMObject, and copy all value from current one to new one by CopyValue() method.
    /// For those kind of SEMObject which can be created new except default keyword (Keyword object).
    /// In summary, we use CreateNew() method to create a new SEMObject by supplying a default value, while use clone() to copy all the value.
    /// </summary>
    public virtual SEMObjectBase CreateNew()
    {
      // The base returns null; only types that override this can be created new.
      return null;
    }
  }
}//end namespace
