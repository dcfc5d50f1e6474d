/*
 * Pairs a package item with its result item in a plain holder that has no behaviour of its own.
 */
using GarveRel.PhoenixManagementObjects.AO.Online;

namespace GarveRel.SEMObjectManagement.AO
{
    internal class AOItem
    {
        public AoPackageItem PackageItem { get; set; }

        public AbsResItem AbsResItem { get; set; }
    }
}
