using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Beidou.Design.TabPages.PicCreativeTabPage
{
    internal class BeidouAdPropertyUpdate : SEMObjectPropertyUpdateBase
    {
        #region SEMObjectPropertyUpdateBase 成员

        /// <summary>
        /// Link and show URL updates are routed here, and only creatives whose unit-level
        /// CampDevice is All are kept. Any other property returns false so the base class handles
        /// it.
        /// </summary>
        protected override bool TryQeurySpecialUpdateData(IEnumerable<SEMObjectBase> semObjs, string propertyName, List<KeyValuePair<string, IEnumerable<SEMObjectBase>>> updateData)
        {
            if (propertyName.Equals(BeidouImageCreativeProperty.LinkUrl.ToString())
                || propertyName.Equals(BeidouImageCreativeProperty.ShowUrl.ToString()))
            {
                // The cast assumes every object is a BeidouCreative. Any other type makes the
                // as-cast null and throws here.
                var imageCreatives = semObjs.Where(o => (o as BeidouCreative).CampDevice == DeviceType.All).ToList();//注意：这里用的是单元device定向设备

                AddItem(updateData, propertyName, imageCreatives);

                return true;
            }

            return false;
        }
        #endregion

    }
}
