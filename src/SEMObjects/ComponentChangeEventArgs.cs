/*
 * Event argument types for collection-based component notifications. The base type holds the
 * affected components as an untyped sequence, stored exactly as passed. The derived type adds the
 * changed member and at most one payload, chosen by constructor overload: a single new value, a
 * change factor or a sequence of new values. Payloads that were not passed keep their defaults of
 * null or 0.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace GarveRel.SEMObjects
{
    public class ComponentsEventArgs : EventArgs
    {
        public ComponentsEventArgs(IEnumerable components)
        {
            Components = components;
        }

        /// <summary>
        /// Virtual with a protected setter, so derived types may override or replace the stored
        /// sequence.
        /// </summary>
        public virtual IEnumerable Components { get; protected set; }
    }

    public class ComponentsChangeEventArgs : ComponentsEventArgs
    {
        public ComponentsChangeEventArgs(IEnumerable components, MemberDescriptor member)
            : base(components)
        {
            Member = member;
        }

        public ComponentsChangeEventArgs(IEnumerable components, MemberDescriptor member, object propertyValue)
            : base(components)
        {
            Member = member;
            PropertyValue = propertyValue;
        }

        public ComponentsChangeEventArgs(IEnumerable components, MemberDescriptor member, double changeFactor)
            : base(components)
        {
            Member = member;
            ChangeFactor = changeFactor;
        }

        public ComponentsChangeEventArgs(IEnumerable components, MemberDescriptor member, IEnumerable propertyValues)
            : base(components)
        {
            Member = member;
            PropertyValues = propertyValues;
        }

        public MemberDescriptor Member { get; private set; }

        public object PropertyValue { get; private set; }

        public IEnumerable PropertyValues { get; private set; }

        public double ChangeFactor { get; private set; }
    }
}
