/*
 * Implements ISEMObjectConversion by passing every ConvertTo overload unchanged to one conversion
 * engine, chosen when the manager is built. The engine stays fixed for the manager's lifetime, and
 * each overload returns exactly what the engine returns, with no checks or copying of its own.
 */
using System;
using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// The conversion service of one editor: every call goes to the conversion engine of the
    /// search engine the service container was built for (Phoenix or Beidou).
    /// </summary>
    internal sealed class SEMObjectConversionManager : ISEMObjectConversion
    {
        private readonly ISEMObjectConversionEngine engine;

        /// <summary>
        /// Any search engine other than Phoenix or Beidou throws here, so a constructed manager
        /// always holds an engine and the forwarding methods never see a null one.
        /// </summary>
        public SEMObjectConversionManager(SearchEngineType engineType)
        {
            switch (engineType)
            {
                case SearchEngineType.Phoenix:
                    engine = new PhoenixObjectConversionEngine();
                    break;
                case SearchEngineType.Beidou:
                    engine = new BeidouObjectConversionEngine();
                    break;
                default:
                    throw new ArgumentOutOfRangeException("engineType", engineType, "No conversion engine for this search engine.");
            }
        }

        /// <summary>
        /// The overloads differ only in what they pass on: one object or many, with or without a
        /// target detail type, and in the last overload a parent object as well.
        /// </summary>
        public SEMObjectBase ConvertTo(SEMObjectBase fromObject, bool includeChildren)
        {
            return engine.ConvertTo(fromObject, includeChildren);
        }

        public IEnumerable<SEMObjectBase> ConvertTo(IEnumerable<SEMObjectBase> fromObjects, bool includeChildren)
        {
            return engine.ConvertTo(fromObjects, includeChildren);
        }

        public SEMObjectBase ConvertTo(SEMObjectBase fromObject, SEMObjectDetailType targetType, bool includeChildren)
        {
            return engine.ConvertTo(fromObject, targetType, includeChildren);
        }

        public IEnumerable<SEMObjectBase> ConvertTo(IEnumerable<SEMObjectBase> fromObjects, SEMObjectDetailType targetType, bool includeChildren)
        {
            return engine.ConvertTo(fromObjects, targetType, includeChildren);
        }

        public IEnumerable<SEMObjectBase> ConvertTo(IEnumerable<SEMObjectBase> fromObjects, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            return engine.ConvertTo(fromObjects, toParent, targetType, includeChildren);
        }
    }
}
