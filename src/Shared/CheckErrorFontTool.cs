/*
 * Probes every font in FontDefinition.AllFontNames by creating it at 9 points in regular, bold and
 * italic, and returns the names whose creation throws; an empty list means every font could be
 * created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarveRel.Shared
{
    static class CheckErrorFontTool
    {
        public static List<string> CheckNeedInstallFont()
        {
            var errorFontNameList = new List<string>();
            foreach (var fontName in FontDefinition.AllFontNames)
            {
                try
                {
                    var regularFont = new Font(fontName, 9, FontStyle.Regular);
                    var boldFont = new Font(fontName, 9, FontStyle.Bold);
                    var italicFont = new Font(fontName, 9, FontStyle.Italic);
                    
                }
                catch(Exception )
                {
                    // A name is added once, at the first style that throws.
                    errorFontNameList.Add(fontName);
                }
            }
            return errorFontNameList;
        }
    }
}
