using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design.EditTool.AdvancedEditObject.ReplaceText
{
    /// <summary>
    /// Offers bulk replace on the keyword text of QT words.
    /// </summary>
    class ReplaceTextQt : AdvancedReplaceTextObject<BeidouQTWord>
    {
        public override bool IsReproducible()
        {
            return true;
        }

        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            return  new List<EditPropertyObject>()
            {
                new EditPropertyObject("关键词", BeidouQTWordProperty.QTWordName.ToString()),
            };
        }

        /// <summary>
        /// No property here is a URL, so the list is empty.
        /// </summary>
        protected override IEnumerable<string> GetNeedHttpPrefixUrlProperties()
        {
            return new List<string>();
        }

        /// <summary>
        /// When a copy is needed every word is kept; otherwise only words with a local status of
        /// Original (synchronized) are kept. That filtered list is materialized at once.
        /// </summary>
        protected override IEnumerable<SEMObjectBase> GetAvailableSemObjs(IEnumerable<SEMObjectBase> semObjs, string property, bool needCopy)
        {
            if (needCopy)
            {
                return semObjs;
            }
            return semObjs.Where(o => o.LocalStatus == SEMObjectStatus.Original).ToList();
        }

        protected override string GetAvailableProperty(string property)
        {
            return property;
        }
    }
}
