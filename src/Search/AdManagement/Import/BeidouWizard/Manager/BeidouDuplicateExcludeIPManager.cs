/*
 * Builds the text key used to spot duplicate Beidou excluded-IP entries during import, and uses
 * the same key to match entries for update.
 */
namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    using System;
    using GarveRel.Beidou.Design;
    using GarveRel.Beidou.Entity;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design;


    /// <summary>
    /// 北斗否定IP地址查重比较器类
    /// </summary>
    public class BeidouDuplicateExcludeIPManager : DuplicateManagerBase
    {
        /// <summary>
        /// 实现查重可比较字符串的抽象方法
        /// </summary>
        /// <param name="a">否定IP地址类实例</param>
        /// <returns></returns>
        public override string ComparableString(SEMObjectBase a)
        {
            // The cast throws InvalidCastException for any object that is not a BeidouExcludeIp.
            var me = (BeidouExcludeIp)a;
            string cStr = null;
            string gStr = null;
            // A missing parent or grandparent leaves its part null, and null adds nothing to the
            // concatenation. An IP with no group therefore keys only on its own name.
            if (me.Parent != null)
            {
                gStr = BeidouObjectUtils.GetTrimLowerString(me.Parent.Name) + Environment.NewLine;
                if (me.Parent.Parent != null)
                {
                    cStr = BeidouObjectUtils.GetTrimLowerString(me.Parent.Parent.Name) + Environment.NewLine;
                }
            }
            // Each part ends in a newline, so splitting the same characters differently between
            // the names cannot produce the same key.
            return cStr + gStr + BeidouObjectUtils.GetTrimLowerString(me.Name)+Environment.NewLine ;
        }

        /// <summary>
        /// 实现查重可修改字符串的摘要方法
        /// </summary>
        /// <param name="a">否定IP地址类的实例</param>
        /// <returns></returns>
        public override string UpdatebleString(SEMObjectBase a)
        {
            // Because this returns the comparable key, two entries count as the same for update
            // exactly when they count as duplicates.
            return this.ComparableString(a);
        }
    }
}
