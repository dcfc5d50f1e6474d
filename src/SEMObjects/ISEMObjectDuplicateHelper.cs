/*
 * Disposable helper that answers whether a given object has a duplicate.
 */
using System;

namespace GarveRel.SEMObjects
{
    public interface ISEMObjectDuplicateHelper : IDisposable
    {
        bool HasDuplicate(SEMObjectBase semObj);
    }
}
