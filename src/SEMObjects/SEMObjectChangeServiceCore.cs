/*
 * Thread-aware hub for component change notifications. Callers raise events through the On*
 * methods, which pass the stored handler chain to InvokeDelegate unless the calling thread has
 * notifications switched off. There are two event families: collection-based events, and
 * single-component events that implement IComponentChangeService. Each family is stored in private
 * delegate fields that ClearAllEvent resets. Suppression and batch mode are nesting counts kept
 * per thread, so each Begin/End or Start/Finish pair must be made on one thread and may nest.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Threading;

namespace GarveRel.SEMObjects
{
    public sealed class SEMObjectChangeServiceCore : ISEMObjectChangeService, IComponentChangeService
    {
        #region Component and Components Change events

        #region Members
        /// <summary>
        /// Handler chains for the collection-based events. The event accessors below combine
        /// handlers into these fields and remove them, and the matching On* methods read them.
        /// </summary>
        private ComponentsEventHandler componentsAdded;
        private ComponentsEventHandler componentsAdding;
        private ComponentsEventHandler componentsRemoved;
        private ComponentsEventHandler componentsRemoving;
        private ComponentsChangeEventHandler componentsChanging;
        private ComponentsChangeEventHandler componentsChanged;
        private ComponentsEventHandler componentsLoaded;
        private ComponentsEventHandler componentsLoading;
        #endregion
        #region Legacy Members
        /// <summary>
        /// Handler chains for the IComponentChangeService events, stored and raised the same way as
        /// the collection-based ones.
        /// </summary>
        private ComponentEventHandler componentAdded;
        private ComponentEventHandler componentAdding;
        private ComponentEventHandler componentRemoved;
        private ComponentEventHandler componentRemoving;
        private ComponentRenameEventHandler componentRename;
        private ComponentChangedEventHandler componentChanged;
        private ComponentChangingEventHandler componentChanging;
        #endregion

        #region Public members to clear all events
        /// <summary>
        /// Drops every subscriber of all fifteen events at once. A chain already handed to
        /// InvokeDelegate still runs to the end, and later On* calls find null fields and return
        /// without raising anything.
        /// </summary>
        public void ClearAllEvent()
        {
            componentsAdded = null;
            componentsAdding = null;
            componentsRemoved = null;
            componentsRemoving = null;
            componentsChanging = null;
            componentsChanged = null;
            componentsLoaded = null;
            componentsLoading = null;
            componentAdded = null;
            componentAdding = null;
            componentRemoved = null;
            componentRemoving = null;
            componentRename = null;
            componentChanged = null;
            componentChanging = null;
        }
        #endregion

        #region Private members to invoke delegate
        /// <summary>
        /// Raises a handler chain synchronously, with the given sender and argument array. The
        /// marshalling decision looks only at method.Target, which for a multicast delegate is the
        /// target of the last handler added. The whole chain therefore runs either on that object's
        /// thread or on the calling thread, and runs directly when that last handler is static.
        /// DynamicInvoke wraps exceptions thrown by a handler in TargetInvocationException.
        /// </summary>
        private static void InvokeDelegate(Delegate method
            , params object[] args)
        {
            // The On* methods check for null too, so this guard only matters when no handler is
            // subscribed.
            if (method == null)
                return;
            ISynchronizeInvoke synchronizer = method.Target as ISynchronizeInvoke;
            if (synchronizer != null)
            {
                if (synchronizer.InvokeRequired)
                {
                    // Invoke blocks until the target's thread has run the chain, so the On* method
                    // still returns only after every handler has finished.
                    synchronizer.Invoke(method, args);
                }
                else
                {
                    method.DynamicInvoke(args);
                }
            }
            else
            {
                method.DynamicInvoke(args);
            }
        }
        #endregion

        #region Update, BatchUpdate

        /// <summary>
        /// Per-thread nesting depth of BeginUpdate calls. A thread has an entry only while its
        /// depth is above zero, and ChangeDisabled reads this table.
        /// </summary>
        private Dictionary<Thread, int> updateCountLookup = new Dictionary<Thread, int>();

        /// <summary>
        /// Per-thread nesting depth of StartBatchUpdate calls, kept the same way and read only by
        /// IsBatchEdit.
        /// </summary>
        private Dictionary<Thread, int> batchUpdateCountLookup = new Dictionary<Thread, int>();

        // 增加ThreadID在Dictionary中的值
        private static void IncrementUpdateCount(IDictionary<Thread, int> countLookup)
        {
            // Locks on the dictionary itself, the same object the ChangeDisabled and IsBatchEdit
            // getters lock, so updates and reads from different threads do not interleave. A
            // missing entry reads as zero, so the first call on a thread stores 1 and a nested
            // call stores 2.
            int count;

            lock (countLookup)
            {
                count = 0;
                countLookup.TryGetValue(Thread.CurrentThread, out count);

                countLookup[Thread.CurrentThread] = count + 1;
            }
        }

        // 减少ThreadID在Dictionary中的值
        private static void DecrementUpdateCount(IDictionary<Thread, int> countLookup)
        {
            // Removing the entry at depth 1 restores the missing-means-zero state. A call with no
            // entry does nothing, so the depth never drops below zero. Example: two BeginUpdate
            // calls store 2, the first EndUpdate stores 1, and the second removes the thread.
            int count;
            lock (countLookup)
            {
                count = 0;

                if (countLookup.TryGetValue(Thread.CurrentThread, out count))
                {
                    // 如果Value大于1则ThreadID的值减1
                    // 如果Value等于1则删除ThreadID
                    if (count > 1)
                    {
                        countLookup[Thread.CurrentThread] = count - 1;
                    }
                    else
                    {
                        countLookup.Remove(Thread.CurrentThread);
                    }
                }
            }
        }

        // ChangeService的批量修改功能
        public void StartBatchUpdate()
        {
            // Only counts nesting for the current thread. No event is raised or suppressed because
            // of it.
            IncrementUpdateCount(batchUpdateCountLookup);
        }

        public void FinishBatchUpdate()
        {
            DecrementUpdateCount(batchUpdateCountLookup);
        }

        // 禁用/启用ChangeService的变化通知
        public void BeginUpdate()
        {
            // Suppression is per thread: after BeginUpdate on one thread, On* calls made from
            // other threads still raise their events. Each call needs a matching EndUpdate on the
            // same thread, since the depth is keyed on Thread.CurrentThread.
            IncrementUpdateCount(updateCountLookup);
        }

        public void EndUpdate()
        {
            DecrementUpdateCount(updateCountLookup);
        }

        /// <summary>
        /// True while the calling thread's BeginUpdate depth is above zero. Every On* method checks
        /// this and skips raising when it is set, so suppressed notifications are dropped, not
        /// queued.
        /// </summary>
        public bool ChangeDisabled
        {
            get
            {
                bool disabled;

                lock (updateCountLookup)
                {
                    int count = 0;
                    updateCountLookup.TryGetValue(Thread.CurrentThread, out count);

                    disabled = count > 0;
                }

                return disabled;
            }
        }

        /// <summary>
        /// True while the calling thread's StartBatchUpdate depth is above zero.
        /// </summary>
        public bool IsBatchEdit
        {
            get
            {
                bool batching;

                lock (batchUpdateCountLookup)
                {
                    int count = 0;
                    batchUpdateCountLookup.TryGetValue(Thread.CurrentThread, out count);

                    batching = count > 0;
                }

                return batching;
            }
        }

        #endregion

        #region Public events

        #region Components events and methods
        #region Public Events of ExecutionEngine
        /// <summary>
        /// These accessors keep handlers in the private fields declared above, which is where
        /// ClearAllEvent and the On* methods find them.
        /// </summary>
        public event ComponentsEventHandler ComponentsAdded
        {
            add { componentsAdded += value; }
            remove { componentsAdded -= value; }
        }

        public event ComponentsEventHandler ComponentsAdding
        {
            add { componentsAdding += value; }
            remove { componentsAdding -= value; }
        }

        public event ComponentsChangeEventHandler ComponentsChanged
        {
            add { componentsChanged += value; }
            remove { componentsChanged -= value; }
        }

        public event ComponentsChangeEventHandler ComponentsChanging
        {
            add { componentsChanging += value; }
            remove { componentsChanging -= value; }
        }

        public event ComponentsEventHandler ComponentsRemoved
        {
            add { componentsRemoved += value; }
            remove { componentsRemoved -= value; }
        }

        public event ComponentsEventHandler ComponentsRemoving
        {
            add { componentsRemoving += value; }
            remove { componentsRemoving -= value; }
        }

        public event ComponentsEventHandler ComponentsLoaded
        {
            add { componentsLoaded += value; }
            remove { componentsLoaded -= value; }
        }
        public event ComponentsEventHandler ComponentsLoading
        {
            add { componentsLoading += value; }
            remove { componentsLoading -= value; }
        }
        #endregion
        #region Public Mehods of ExecutionEngine

        /// <summary>
        /// Each collection-based On* method follows the same pattern. When a handler exists and
        /// this thread has not disabled changes, it wraps the caller's sequence, uncopied and
        /// unenumerated, in fresh event args, then raises the chain with this service as sender.
        /// </summary>
        public void OnComponentsAdded(IEnumerable components)
        {
            if (componentsAdded != null && !ChangeDisabled)
            {
                InvokeDelegate(componentsAdded, new object[] {
                    this, new ComponentsEventArgs(components)} );
            }
        }

        public void OnComponentsAdding(IEnumerable components)
        {
            if (componentsAdding != null && !ChangeDisabled)
            {
                InvokeDelegate(componentsAdding, new object[] { this
                        , new ComponentsEventArgs(components) });
            }
        }

        public void OnComponentsRemoved(IEnumerable components)
        {
            if (componentsRemoved != null && !ChangeDisabled)
            {
                InvokeDelegate(componentsRemoved, new object[] { this
                        , new ComponentsEventArgs(components) });
            }
        }

        public void OnComponentsRemoving(IEnumerable components)
        {
            if (componentsRemoving != null && !ChangeDisabled)
            {
                InvokeDelegate(componentsRemoving, new object[] { this
                        , new ComponentsEventArgs(components) });
            }
        }

        public void OnComponentsLoaded(IEnumerable components)
        {
            if (componentsLoaded != null && !ChangeDisabled)
            {
                InvokeDelegate(componentsLoaded, new object[] { this
                        , new ComponentsEventArgs(components) });
            }
        }

        public void OnComponentsLoading(IEnumerable components)
        {
            if (componentsLoading != null && !ChangeDisabled)
            {
                InvokeDelegate(componentsLoading, new object[] { this
                        , new ComponentsEventArgs(components) });
            }
        }

        /// <summary>
        /// Built with the two-argument constructor, so handlers see PropertyValue and
        /// PropertyValues as null and ChangeFactor as 0.
        /// </summary>
        public void OnComponentsChanging(IEnumerable components, MemberDescriptor member)
        {
            if (componentsChanging != null && !ChangeDisabled)
            {
                InvokeDelegate(componentsChanging, new object[] { this
                        , new ComponentsChangeEventArgs(components, member) });
            }
        }

        /// <summary>
        /// The three ComponentsChanged overloads share one handler chain, and which payload
        /// property is set shows which overload raised it. An argument whose static type is string
        /// binds to the IEnumerable overload, not this one, and an int binds to the double
        /// overload.
        /// </summary>
        public void OnComponentsChanged(IEnumerable components, MemberDescriptor member, object newValue)
        {
            if (componentsChanged != null && !ChangeDisabled)
            {
                InvokeDelegate(componentsChanged, new object[] { this
                        , new ComponentsChangeEventArgs(components, member, newValue) });
            }
        }

        public void OnComponentsChanged(IEnumerable components, MemberDescriptor member, double changeFactor)
        {
            if (componentsChanged != null && !ChangeDisabled)
            {
                InvokeDelegate(componentsChanged, new object[] { this
                        , new ComponentsChangeEventArgs(components, member, changeFactor) });
            }
        }


        public void OnComponentsChanged(IEnumerable components, MemberDescriptor member, IEnumerable newValues)
        {
            if (componentsChanged != null && !ChangeDisabled)
            {
                InvokeDelegate(componentsChanged, new object[] { this
                        , new ComponentsChangeEventArgs(components, member, newValues) });
            }
        }
        #endregion
        #endregion

        #region Other public events

        #region Implement IComponentChangeService interface to DesignService
        #region Public Events of DesignService
        /// <summary>
        /// These events keep the framework's handler signatures. They are raised only through the
        /// On* methods below, with this service as sender.
        /// </summary>
        public event ComponentEventHandler ComponentAdded
        {
            add { componentAdded += value; }
            remove { componentAdded -= value; }
        }

        public event ComponentEventHandler ComponentAdding
        {
            add { componentAdding += value; }
            remove { componentAdding -= value; }
        }

        public event ComponentChangedEventHandler ComponentChanged
        {
            add { componentChanged += value; }
            remove { componentChanged -= value; }
        }

        public event ComponentChangingEventHandler ComponentChanging
        {
            add { componentChanging += value; }
            remove { componentChanging -= value; }
        }

        public event ComponentEventHandler ComponentRemoved
        {
            add { componentRemoved += value; }
            remove { componentRemoved -= value; }
        }

        public event ComponentEventHandler ComponentRemoving
        {
            add { componentRemoving += value; }
            remove { componentRemoving -= value; }
        }

        public event ComponentRenameEventHandler ComponentRename
        {
            add { componentRename += value; }
            remove { componentRename -= value; }
        }
        #endregion
        #region Public Mehods of DesignService

        /// <summary>
        /// Forwards oldValue and newValue unchanged in ComponentChangedEventArgs. Nothing here
        /// compares them, so an unchanged value still raises the event.
        /// </summary>
        public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue)
        {
            if (componentChanged != null && !ChangeDisabled)
            {
                InvokeDelegate(componentChanged, new object[] { this
                        , new ComponentChangedEventArgs(component, member, oldValue, newValue) });
            }
        }

        /// <summary>
        /// Nothing here tracks the pairing with OnComponentChanged. Suppression is checked
        /// separately for each call, so a BeginUpdate between the two drops only the second.
        /// </summary>
        public void OnComponentChanging(object component, MemberDescriptor member)
        {
            if (componentChanging != null && !ChangeDisabled)
            {
                InvokeDelegate(componentChanging, new object[] { this
                        , new ComponentChangingEventArgs(component, member) });
            }
        }

        public void OnComponentAdded(IComponent component)
        {
            if (componentAdded != null && !ChangeDisabled)
            {
                InvokeDelegate(componentAdded, new object[] { this
                        , new ComponentEventArgs(component) });
            }
        }

        public void OnComponentAdding(IComponent component)
        {
            if (componentAdding != null && !ChangeDisabled)
            {
                InvokeDelegate(componentAdding, new object[] { this
                        , new ComponentEventArgs(component) });
            }
        }

        /// <summary>
        /// Forwards the old and new names as given; no name is checked or stored here.
        /// </summary>
        public void OnComponentRename(IComponent component, string oldName, string newName)
        {
            if (componentRename != null && !ChangeDisabled)
            {
                InvokeDelegate(componentRename, new object[] { this
                        , new ComponentRenameEventArgs(component, oldName, newName) });
            }
        }

        public void OnComponentRemoved(IComponent component)
        {
            if (componentRemoved != null && !ChangeDisabled)
            {
                InvokeDelegate(componentRemoved, new object[] { this
                        , new ComponentEventArgs(component) });
            }
        }

        public void OnComponentRemoving(IComponent component)
        {
            if (componentRemoving != null && !ChangeDisabled)
            {
                InvokeDelegate(componentRemoving, new object[] { this
                        , new ComponentEventArgs(component) });
            }
        }
        #endregion
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
