using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace GarveRel.Search.AdManagement.Properties
{
    /// <summary>
    /// Images of the application's windows, read once each from the PNG resources embedded in the
    /// assembly (GarveRel.Search.AdManagement.Properties.Images.&lt;name&gt;.png).
    /// </summary>
    internal static class Resources
    {
        private static readonly Dictionary<string, Bitmap> bitmaps = new Dictionary<string, Bitmap>();

        /// <summary>
        /// EnabledPlus (16x16).
        /// </summary>
        internal static Bitmap EnabledPlus
        {
            get { return GetBitmap("EnabledPlus"); }
        }

        /// <summary>
        /// Feedback Logo (120x60).
        /// </summary>
        internal static Bitmap Feedback_Logo
        {
            get { return GetBitmap("Feedback_Logo"); }
        }

        /// <summary>
        /// OfferSuggestions (16x16).
        /// </summary>
        internal static Bitmap OfferSuggestions
        {
            get { return GetBitmap("OfferSuggestions"); }
        }

        /// <summary>
        /// Search Cancel (16x16).
        /// </summary>
        internal static Bitmap Search_Cancel
        {
            get { return GetBitmap("Search_Cancel"); }
        }

        /// <summary>
        /// Search Default (16x16).
        /// </summary>
        internal static Bitmap Search_Default
        {
            get { return GetBitmap("Search_Default"); }
        }

        /// <summary>
        /// Slider Bump (8x8).
        /// </summary>
        internal static Bitmap Slider_Bump
        {
            get { return GetBitmap("Slider_Bump"); }
        }

        /// <summary>
        /// SplitArrowDown (7x4).
        /// </summary>
        internal static Bitmap SplitArrowDown
        {
            get { return GetBitmap("SplitArrowDown"); }
        }

        /// <summary>
        /// SplitArrowUp (7x4).
        /// </summary>
        internal static Bitmap SplitArrowUp
        {
            get { return GetBitmap("SplitArrowUp"); }
        }

        /// <summary>
        /// Update Title Done En (460x60).
        /// </summary>
        internal static Bitmap Update_Title_Done_En
        {
            get { return GetBitmap("Update_Title_Done_En"); }
        }

        /// <summary>
        /// Update Title Done Zh (460x60).
        /// </summary>
        internal static Bitmap Update_Title_Done_Zh
        {
            get { return GetBitmap("Update_Title_Done_Zh"); }
        }

        /// <summary>
        /// Update Title New En (460x60).
        /// </summary>
        internal static Bitmap Update_Title_New_En
        {
            get { return GetBitmap("Update_Title_New_En"); }
        }

        /// <summary>
        /// Update Title New Zh (460x60).
        /// </summary>
        internal static Bitmap Update_Title_New_Zh
        {
            get { return GetBitmap("Update_Title_New_Zh"); }
        }

        /// <summary>
        /// add selected (16x16).
        /// </summary>
        internal static Bitmap add_selected
        {
            get { return GetBitmap("add_selected"); }
        }

        /// <summary>
        /// add user (16x16).
        /// </summary>
        internal static Bitmap add_user
        {
            get { return GetBitmap("add_user"); }
        }

        /// <summary>
        /// arrow (16x16).
        /// </summary>
        internal static Bitmap arrow
        {
            get { return GetBitmap("arrow"); }
        }

        /// <summary>
        /// beidouDownHover (16x16).
        /// </summary>
        internal static Bitmap beidouDownHover
        {
            get { return GetBitmap("beidouDownHover"); }
        }

        /// <summary>
        /// beidouDownNormal (16x16).
        /// </summary>
        internal static Bitmap beidouDownNormal
        {
            get { return GetBitmap("beidouDownNormal"); }
        }

        /// <summary>
        /// beidouUpHover (16x16).
        /// </summary>
        internal static Bitmap beidouUpHover
        {
            get { return GetBitmap("beidouUpHover"); }
        }

        /// <summary>
        /// beidouUpNormal (16x16).
        /// </summary>
        internal static Bitmap beidouUpNormal
        {
            get { return GetBitmap("beidouUpNormal"); }
        }

        /// <summary>
        /// business desc (62x62).
        /// </summary>
        internal static Bitmap business_desc
        {
            get { return GetBitmap("business_desc"); }
        }

        /// <summary>
        /// choosed user (16x16).
        /// </summary>
        internal static Bitmap choosed_user
        {
            get { return GetBitmap("choosed_user"); }
        }

        /// <summary>
        /// delete user (16x16).
        /// </summary>
        internal static Bitmap delete_user
        {
            get { return GetBitmap("delete_user"); }
        }

        /// <summary>
        /// errorPic1 (80x30).
        /// </summary>
        internal static Bitmap errorPic1
        {
            get { return GetBitmap("errorPic1"); }
        }

        /// <summary>
        /// intro background (300x200).
        /// </summary>
        internal static Bitmap intro_background
        {
            get { return GetBitmap("intro_background"); }
        }

        /// <summary>
        /// keyword select (62x62).
        /// </summary>
        internal static Bitmap keyword_select
        {
            get { return GetBitmap("keyword_select"); }
        }

        /// <summary>
        /// objectTabSeparate (2x16).
        /// </summary>
        internal static Bitmap objectTabSeparate
        {
            get { return GetBitmap("objectTabSeparate"); }
        }

        /// <summary>
        /// pop default (12x12).
        /// </summary>
        internal static Bitmap pop_default
        {
            get { return GetBitmap("pop_default"); }
        }

        /// <summary>
        /// pop mouseover (12x12).
        /// </summary>
        internal static Bitmap pop_mouseover
        {
            get { return GetBitmap("pop_mouseover"); }
        }

        /// <summary>
        /// progress close (10x10).
        /// </summary>
        internal static Bitmap progress_close
        {
            get { return GetBitmap("progress_close"); }
        }

        /// <summary>
        /// progress close2 (10x10).
        /// </summary>
        internal static Bitmap progress_close2
        {
            get { return GetBitmap("progress_close2"); }
        }

        /// <summary>
        /// progress fail (16x16).
        /// </summary>
        internal static Bitmap progress_fail
        {
            get { return GetBitmap("progress_fail"); }
        }

        /// <summary>
        /// progress success (16x16).
        /// </summary>
        internal static Bitmap progress_success
        {
            get { return GetBitmap("progress_success"); }
        }

        /// <summary>
        /// question (16x16).
        /// </summary>
        internal static Bitmap question
        {
            get { return GetBitmap("question"); }
        }

        private static Bitmap GetBitmap(string name)
        {
            lock (bitmaps)
            {
                Bitmap bitmap;
                if (!bitmaps.TryGetValue(name, out bitmap))
                {
                    string resourceName = "GarveRel.Search.AdManagement.Properties.Images." + name + ".png";
                    using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream(resourceName))
                    {
                        // A copy is made so the bitmap does not depend on the stream after it is
                        // closed.
                        using (Bitmap loaded = new Bitmap(stream))
                        {
                            bitmap = new Bitmap(loaded);
                        }
                    }
                    bitmaps.Add(name, bitmap);
                }
                return bitmap;
            }
        }
    }
}
