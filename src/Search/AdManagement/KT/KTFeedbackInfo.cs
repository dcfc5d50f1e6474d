/*
 * Keeps a static database-load failure flag and current user shared across the process; Reset sets
 * them back to false and null.
 */
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.KT
{
    public class KTFeedbackInfo
    {
        public static bool IsDBLoadFailed { get; set; }
        public static SEMUserBase CurrentUser { get; set; }

        public static void Reset()
        {
            IsDBLoadFailed = false;
            CurrentUser = null;
        }
    }
}
