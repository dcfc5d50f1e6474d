/*
 * Checks a mobile bid ratio against the range reported by MobilePhoenixManager and shows an error
 * dialog when the ratio falls outside it.
 */
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;

namespace GarveRel.PhoenixManagementObjects.Design
{
    internal class MobilePriceRatioUtility
    {
        public const string DISABLED_MOBILE_PRICE_RATIO_TEXT = "-";
        public static bool ValidateInRatioRange(double value)
        {
            double minRatio, maxRatio;
            MobilePhoenixManager.Manager.GetBidRatioRange(out minRatio, out maxRatio);
            // Bounds are inclusive, and NaN fails both tests. For a range of 0.1 to 10, the value
            // 12 is reported as 12, 0.10 and 10.00, and false is returned.
            bool inRange = value <= maxRatio && value >= minRatio;
            if (!inRange) SageMessageBox.Show(
                SR.MobilePriceRatio_ValueOutOfRange(string.Format("{0}", value), string.Format("{0:0.00}", minRatio), string.Format("{0:0.00}", maxRatio)),
                SR.MessageBox_Caption_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            return inRange;
        }
    }
}
