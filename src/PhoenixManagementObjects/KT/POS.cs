/*
 * Maps integer part-of-speech codes received from KT to a fixed set of shared POS instances, and
 * back to the code or a localized display text. Instances come only from the private constructor
 * for the six static fields, and GetKeywordPOS hands back those same objects rather than creating
 * new ones. Unknown and None both display as an empty string.
 */
using System.Linq;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.KT
{
    public class POS
    {
        /// <summary>
        /// The initial -1 is always overwritten by the constructor and equals Unknown's code.
        /// </summary>
        private int typeCode = -1;
        public static POS Unknown = new POS(-1);
        public static POS None = new POS(0);
        public static POS Noun = new POS(1);
        public static POS VO = new POS(2);
        public static POS Statement = new POS(3);
        public static POS Interrogative = new POS(4);

        private POS(int code)
        {
            typeCode = code;
        }

        /// <summary>
        /// Get POS according to POS code got from KT
        /// </summary>
        public static POS GetKeywordPOS(int posCode)
        {
            switch (posCode)
            {
                case 0:
                    return None;
                case 1:
                    return Noun;
                case 2:
                    return VO;
                case 3:
                    return Statement;
                case 4:
                    return Interrogative;
                default:
                    // Any other code, such as 7 or -5, yields the shared Unknown instance, whose
                    // GetPOSCode then returns -1, not the code passed in.
                    return Unknown;
            }
        }

        /// <summary>
        /// get POS Code
        /// </summary>
        public int GetPOSCode()
        {
            return typeCode;
        }

        /// <summary>
        /// For UI display
        /// </summary>
        public string GetPOSText()
        {
            switch (typeCode)
            {
                case -1:
                    return string.Empty;
                case 0:
                    return string.Empty;
                case 1:
                    return SR.Keyword_POS_Noun;
                case 2:
                    return SR.Keyword_POS_VO;
                case 3:
                    return SR.Keyword_POS_Statement;
                case 4:
                    return SR.Keyword_POS_Interrogative;
                default:
                    return string.Empty;
            }
        }
    }
}
