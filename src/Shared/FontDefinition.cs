/*
 * Lists the four fonts the program relies on, two of them read from SR properties; each get builds
 * a new list, so callers may modify it.
 */
using System.Collections.Generic;

namespace GarveRel.Shared
{
    static class FontDefinition
    {
        public static List<string> AllFontNames
        {
            get
            {
                return new List<string>
                {
                    SR.Font_SimSun,
                    SR.Font_Yahei,
                    "Tahoma",
                    "Microsoft Sans Serif"
                };
            }

        }
    }
}
