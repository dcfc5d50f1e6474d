/*
 * Wraps a SEMObjectCommandResult so its items can be enumerated with a service provider attached:
 * each item that is an IComponent gets a new site that forwards GetService to that provider.
 * Disposing the wrapper disposes the wrapped result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GarveRel.SEMObjects
{
    public sealed class CommandResultWrapper<T> : IDisposable where T : class
    {
        public CommandResultWrapper(SEMObjectCommandResult<T> result, IServiceProvider serviceProvider)
        {
            this.result = result;
            this.serviceProvider = serviceProvider;
        }

        public IEnumerable<T> Result
        {
            // An iterator, so nothing runs until enumeration, and every new enumeration assigns
            // fresh sites again. It reads result at that moment, so enumerate before Dispose,
            // which sets result to null.
            get
            {
                foreach (T item in this.result.Result)
                {
                    T yieldItem = item;
                    IComponent component = yieldItem as IComponent;
                    if (component != null)
                    {
                        component.Site = new TempObjectSite(component, this.serviceProvider);
                    }
                    yield return yieldItem;
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Setting result to null makes a second Dispose do nothing.
            if (disposing && this.result != null)
            {
                this.result.Dispose();
                this.result = null;
            }
        }

        private SEMObjectCommandResult<T> result;
        private IServiceProvider serviceProvider;

        /// <summary>
        /// A minimal ISite with no container and DesignMode false; its Name is the component's
        /// ToString, and assigning a name has no effect.
        /// </summary>
        private class TempObjectSite : ISite, IServiceProvider
        {
            public TempObjectSite(IComponent component, IServiceProvider serviceProvider)
            {
                this.serviceProvider = serviceProvider;
                this.component = component;
            }

            IComponent ISite.Component
            {
                get { return this.component; }
            }

            IContainer ISite.Container
            {
                get { return null; }
            }

            bool ISite.DesignMode
            {
                get { return false; }
            }

            string ISite.Name
            {
                get
                {
                    return this.component.ToString();
                }
                set
                {
                }
            }

            object IServiceProvider.GetService(Type serviceType)
            {
                return this.serviceProvider.GetService(serviceType);
            }

            private IServiceProvider serviceProvider;
            private IComponent component;
        }
    }
}
