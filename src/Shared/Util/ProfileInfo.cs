/*
 * Holds a single process-wide DisplayType setting in a static field that any code can read or set.
 */
namespace GarveRel.Shared.Util {
    public class ProfileInfo
    {
        #region Public properties

        private static DisplayType currentDisplayType;

        public static DisplayType CurrentDisplayType
        {
            get { return currentDisplayType; }
            set { currentDisplayType = value; }
        }

        #endregion
    }
}
