using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Base of every editable object of the model. It is a component: the site it gets (from the
    /// services container or a command result) hands it the change service, through which every
    /// property change made with GetPropertyChanger is announced before and after it happens. It
    /// also keeps the link to the object that owns it (its parent).
    /// </summary>
    [Serializable]
    public abstract class SEMObjectComponent : IComponent
    {
        /// <summary>
        /// Guards the property descriptor cache; TypeDescriptor lookups are not safe to run from
        /// several threads at once.
        /// </summary>
        private static readonly object propertyLock = new object();
        private static readonly Dictionary<Type, PropertyDescriptorCollection> propertyCache =
            new Dictionary<Type, PropertyDescriptorCollection>();

        [NonSerialized]
        private ISite site;
        [NonSerialized]
        private ISEMObjectChangeService changeService;
        [NonSerialized]
        private SEMObjectComponent owner;

        [field: NonSerialized]
        public event EventHandler Disposed;

        /// <summary>
        /// Setting the site looks up the services again (see OnSiteChanged).
        /// </summary>
        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual ISite Site
        {
            get { return site; }
            set
            {
                site = value;
                OnSiteChanged();
            }
        }

        /// <summary>
        /// The object that owns this one (its parent), or null while it is not attached.
        /// </summary>
        protected SEMObjectComponent Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        /// <summary>
        /// The change service of the current site; null without a site.
        /// </summary>
        protected ISEMObjectChangeService ChangeService
        {
            get { return changeService; }
        }

        protected virtual void OnSiteChanged()
        {
            changeService = GetService<ISEMObjectChangeService>();
        }

        /// <summary>
        /// Asks the site for a service; null without a site or when the site lacks it.
        /// </summary>
        protected T GetService<T>() where T : class
        {
            if (site == null)
            {
                return null;
            }
            return site.GetService(typeof(T)) as T;
        }

        /// <summary>
        /// Called after a property changed through GetPropertyChanger, while change notification is
        /// on, so that the new value reaches the store. A plain component has no store; objects
        /// kept by the management service override this.
        /// </summary>
        protected virtual void UpdateObject(string propertyName, object propertyValue)
        {
        }

        /// <summary>
        /// Wrap a property assignment in a using block with the returned object: the change
        /// service hears OnComponentChanging now and OnComponentChanged when it is disposed.
        /// </summary>
        protected virtual IDisposable GetPropertyChanger(string propertyName, object property, object newValue)
        {
            return new PropertyChanger(this, propertyName, property, newValue);
        }

        /// <summary>
        /// Copies this object's values onto toObject and returns it. The base holds no values of
        /// its own to copy (site and owner stay with each object).
        /// </summary>
        protected virtual SEMObjectComponent CopyTo(SEMObjectComponent toObject, bool deepCopy)
        {
            return toObject;
        }

        /// <summary>
        /// Makes a new object of the same type (through its parameterless constructor, public or
        /// not) and copies this one onto it with CopyTo.
        /// </summary>
        protected virtual SEMObjectComponent InternalClone(bool deepClone)
        {
            SEMObjectComponent clone = (SEMObjectComponent)Activator.CreateInstance(GetType(), true);
            return CopyTo(clone, deepClone);
        }

        /// <summary>
        /// Display name of a property, for messages: its DisplayName, or the name itself when the
        /// type has no such property.
        /// </summary>
        public virtual string GetPropertyName(string property)
        {
            PropertyDescriptor descriptor = GetPropertyThreadSafe(this, property);
            return descriptor != null ? descriptor.DisplayName : property;
        }

        /// <summary>
        /// Property descriptor of the named property of component's type, or null when component
        /// is null or has no such property. Safe to call from any thread.
        /// </summary>
        public static PropertyDescriptor GetPropertyThreadSafe(object component, string propertyName)
        {
            if (component == null || propertyName == null)
            {
                return null;
            }

            lock (propertyLock)
            {
                PropertyDescriptorCollection properties;
                Type type = component.GetType();
                if (!propertyCache.TryGetValue(type, out properties))
                {
                    properties = TypeDescriptor.GetProperties(type);
                    propertyCache[type] = properties;
                }
                return properties.Find(propertyName, false);
            }
        }

        /// <summary>
        /// Leaves the container of the site, if any, and raises Disposed.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (site != null && site.Container != null)
                {
                    site.Container.Remove(this);
                }
                EventHandler handler = Disposed;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Announces one property change: OnComponentChanging when made, then on Dispose the store
        /// update (UpdateObject), OnComponentChanged and the changed-map record. While the change
        /// service is disabled (ChangeNotificationDisabler) nothing is announced or stored.
        /// </summary>
        protected class PropertyChanger : IDisposable
        {
            protected SEMObjectComponent owingObject;
            protected string propertyName;
            protected object oldValue;
            protected object newValue;
            private MemberDescriptor member;

            public PropertyChanger(SEMObjectComponent owingObject, string propertyName, object oldValue, object newValue)
            {
                this.owingObject = owingObject;
                this.propertyName = propertyName;
                this.oldValue = oldValue;
                this.newValue = newValue;
                StartPropertyChange();
            }

            private bool NotificationEnabled
            {
                get
                {
                    ISEMObjectChangeService service = owingObject.ChangeService;
                    return service == null || !service.ChangeDisabled;
                }
            }

            protected virtual void StartPropertyChange()
            {
                ISEMObjectChangeService service = owingObject.ChangeService;
                if (service != null && !service.ChangeDisabled)
                {
                    member = GetPropertyThreadSafe(owingObject, propertyName);
                    service.OnComponentChanging(owingObject, member);
                }
            }

            protected virtual void EndPropertyChange()
            {
                if (NotificationEnabled)
                {
                    owingObject.UpdateObject(propertyName, newValue);

                    ISEMObjectChangeService service = owingObject.ChangeService;
                    if (service != null)
                    {
                        if (member == null)
                        {
                            member = GetPropertyThreadSafe(owingObject, propertyName);
                        }
                        service.OnComponentChanged(owingObject, member, oldValue, newValue);
                    }
                }

                // Objects in use (they have a site) are recorded as changed for the caches, unless
                // a ChangedMapDisabler is active on this thread.
                if (owingObject.site != null && owingObject is SEMObjectBase)
                {
                    ChangedMapManager.Manager.OnPropertyChanged(owingObject);
                }
            }

            void IDisposable.Dispose()
            {
                EndPropertyChange();
            }
        }
    }
}
