/*
 * Base class for management managers that resolve services from the IServiceProvider passed to the
 * constructor. The change service is looked up on first access to ChangeService and then cached.
 */
using System;

using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    public abstract class SEMManagementManagerBase
    {
        protected IServiceProvider serviceProvider;

        protected ISEMObjectChangeService changeService;
        internal ISEMObjectChangeService ChangeService
        {
            get
            {
                // Double-checked lock. Only the first caller to find the field null resolves the
                // service. If the provider returns null, every later access repeats the lookup.
                if (changeService == null)
                {
                    lock (this)
                    {
                        if (changeService == null)
                        {
                            changeService = GetService<ISEMObjectChangeService>();
                        }
                    }
                }

                return changeService;
            }
        }

        protected SEMManagementManagerBase(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        protected T GetService<T>() where T : class
        {
            // A null result from the provider stays null. A registered object of the wrong type
            // throws InvalidCastException here.
            T service = (T)serviceProvider.GetService(typeof(T));

            return service;
        }
    }
}
