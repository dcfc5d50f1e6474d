/*
 * Builds string keys for comparing keywords: the campaign, ad group and keyword names, each passed
 * through GetTrimLowerString and ended with a newline. A keyword has no other settings here, so
 * its update key equals its comparable key.
 */
using System;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    public class BeidouDuplicateQTWordManager : DuplicateManagerBase
    {
        public override string ComparableString(SEMObjectBase a)
        {
            BeidouQTWord word = (BeidouQTWord)a;
            // Both start as null, and concatenating a null string adds nothing, so missing
            // ancestor levels drop out of the key: keyword K under group G with no campaign gives
            // G, newline, K, newline.
            string parentParentName = null;
            string parentName = null;
            if (word.Parent != null)
            {
                parentName = BeidouObjectUtils.GetTrimLowerString(word.Parent.Name) + System.Environment.NewLine;
                if (word.Parent.Parent != null)
                {
                    parentParentName = BeidouObjectUtils.GetTrimLowerString(word.Parent.Parent.Name) + System.Environment.NewLine;
                }
            }
            return parentParentName + parentName + BeidouObjectUtils.GetTrimLowerString(word.Name) + System.Environment.NewLine;
        }

        public override string UpdatebleString(SEMObjectBase a)
        {
            BeidouQTWord word = (BeidouQTWord)a;
            // The cast still throws InvalidCastException for a non-keyword object before the key
            // is built.
            return ComparableString(a);
        }
    }
}
