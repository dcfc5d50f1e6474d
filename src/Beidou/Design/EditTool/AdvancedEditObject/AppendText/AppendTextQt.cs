/*
 * Supplies the append-text editor for keywords, with a single editable property (the keyword name)
 * and no URL needing an HTTP prefix. Objects are filtered by local status only when no copy is
 * requested.
 */
#region

using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

#endregion

namespace GarveRel.Beidou.Design.EditTool.AdvancedEditObject.AppendText
{
    class AppendTextQt : AdvancedAppendTextObject<BeidouQTWord>
    {
        public override bool IsReproducible()
        {
            return true;
        }

        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            return new List<EditPropertyObject>()
                {
                    new EditPropertyObject("关键词", BeidouQTWordProperty.QTWordName.ToString()),
                };
        }

        protected override IEnumerable<string> GetNeedHttpPrefixUrlProperties()
        {
            return new List<string>();
        }

        /// <summary>
        /// With needCopy every object passes unfiltered. Otherwise only objects whose LocalStatus
        /// is Normal are kept, and they are collected into a list at once rather than deferred.
        /// </summary>
        protected override IEnumerable<SEMObjectBase> GetAvailableSemObjs(IEnumerable<SEMObjectBase> semObjs, string property, bool needCopy)
        {
            if (needCopy)
            {
                return semObjs;
            }
            else
            {
                return semObjs.Where(o => o.LocalStatus == SEMObjectStatus.Normal).ToList();
            }
        }

        protected override string GetAvailableProperty(string property)
        {
            return property;
        }
    }
}
