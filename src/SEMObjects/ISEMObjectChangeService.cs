using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Extends the designer change service with batch and multi-component notifications.
    /// </summary>
    public interface ISEMObjectChangeService : IComponentChangeService
    {
        // Summary:
        //     批量修改
        void StartBatchUpdate();
        /// <summary>
        /// Ends a batch opened by StartBatchUpdate. Calls should be paired.
        /// </summary>
        void FinishBatchUpdate();
        // Summary:
        //     是否批量编辑中
        bool IsBatchEdit { get; }

        /// <summary>
        /// BeginUpdate and EndUpdate are meant to be called as a pair.
        /// </summary>
        void BeginUpdate();
        void EndUpdate();

        /// <summary>
        /// True while change notifications should not be acted on.
        /// </summary>
        bool ChangeDisabled { get; }

        // Summary:
        // Occurs before a component is changing
        event ComponentsChangeEventHandler ComponentsChanging;
        // Summary:
        // Occurs after a components is changed
        event ComponentsChangeEventHandler ComponentsChanged;
        // Summary:
        // Occurs after a components is added to the container.
        event ComponentsEventHandler ComponentsAdded;
        // Summary:
        // Occurs when a components are being added to the container.
        event ComponentsEventHandler ComponentsAdding;
        // Summary:
        // Occurs after a components has been removed from a container.
        event ComponentsEventHandler ComponentsRemoved;
        // Summary:
        // Occurs when a components is being removed from the container.
        event ComponentsEventHandler ComponentsRemoving;
        // Summary:
        // Occurs after components are loaded.
        event ComponentsEventHandler ComponentsLoaded;

        /// <summary>
        /// Single-component notifications, matching the IComponentChangeService events.
        /// </summary>
        void OnComponentAdded(IComponent component);
        void OnComponentAdding(IComponent component);
        void OnComponentRename(IComponent component, string oldName, string newName);
        void OnComponentRemoved(IComponent component);
        void OnComponentRemoving(IComponent component);

        /// <summary>
        /// Raised before the members of several components change together.
        /// </summary>
        void OnComponentsChanging(IEnumerable components, MemberDescriptor member);
        void OnComponentsChanged(IEnumerable components, MemberDescriptor member, object newValue);
        /// <summary>
        /// Overload for a change expressed as a factor applied to the current value rather than a
        /// new absolute value.
        /// </summary>
        void OnComponentsChanged(IEnumerable components, MemberDescriptor member, double changeFactor);
        /// <summary>
        /// Overload that gives each component its own new value, in the same order as components.
        /// </summary>
        void OnComponentsChanged(IEnumerable components, MemberDescriptor member, IEnumerable newValues);
        void OnComponentsAdded(IEnumerable components);
        void OnComponentsAdding(IEnumerable components);
        void OnComponentsRemoved(IEnumerable components);
        void OnComponentsRemoving(IEnumerable components);
        void OnComponentsLoaded(IEnumerable components);
    }
}
