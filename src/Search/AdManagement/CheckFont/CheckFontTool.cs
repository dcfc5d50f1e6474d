using GarveRel.Shared;

namespace GarveRel.Search.AdManagement.CheckFont
{
    /// <summary>
    /// At start-up, checks that the fonts the program draws with can be created, and lists the
    /// missing ones to the user (who has to install them).
    /// </summary>
    public static class CheckFontTool
    {
        public static void ShowCheckFontForm()
        {
            var errorFontNameList = CheckErrorFontTool.CheckNeedInstallFont();
            if (errorFontNameList != null && errorFontNameList.Count > 0)
            {
                using (var form = new FontErrorForm())
                {
                    form.SetFontNameList(errorFontNameList);
                    form.ShowDialog();
                }
            }
        }
    }
}
