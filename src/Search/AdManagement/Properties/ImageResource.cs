using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace GarveRel.Search.AdManagement.Properties
{
    /// <summary>
    /// The tool bar and ribbon images, read once each from the PNG resources embedded in the
    /// assembly (GarveRel.Search.AdManagement.Properties.Images.&lt;name&gt;.png).
    /// </summary>
    internal static class ImageResource
    {
        private static readonly Dictionary<string, Bitmap> bitmaps = new Dictionary<string, Bitmap>();

        /// <summary>
        /// Beidou AdMaker (32x32).
        /// </summary>
        internal static Bitmap Beidou_AdMaker
        {
            get { return GetBitmap("Beidou_AdMaker"); }
        }

        /// <summary>
        /// Beidou CopyTool (32x32).
        /// </summary>
        internal static Bitmap Beidou_CopyTool
        {
            get { return GetBitmap("Beidou_CopyTool"); }
        }

        /// <summary>
        /// Beidou ExcludeSetting (32x32).
        /// </summary>
        internal static Bitmap Beidou_ExcludeSetting
        {
            get { return GetBitmap("Beidou_ExcludeSetting"); }
        }

        /// <summary>
        /// Beidou Search (32x32).
        /// </summary>
        internal static Bitmap Beidou_Search
        {
            get { return GetBitmap("Beidou_Search"); }
        }

        /// <summary>
        /// Beidou WordTool (32x32).
        /// </summary>
        internal static Bitmap Beidou_WordTool
        {
            get { return GetBitmap("Beidou_WordTool"); }
        }

        /// <summary>
        /// KeywordsAssemble 16x16 (16x16).
        /// </summary>
        internal static Bitmap KeywordsAssemble_16x16
        {
            get { return GetBitmap("KeywordsAssemble_16x16"); }
        }

        /// <summary>
        /// toolbar adv search 32 (32x32).
        /// </summary>
        internal static Bitmap toolbar_adv_search_32
        {
            get { return GetBitmap("toolbar_adv_search_32"); }
        }

        /// <summary>
        /// toolbar download 32 (32x32).
        /// </summary>
        internal static Bitmap toolbar_download_32
        {
            get { return GetBitmap("toolbar_download_32"); }
        }

        /// <summary>
        /// toolbar estimate keyword 16 (16x16).
        /// </summary>
        internal static Bitmap toolbar_estimate_keyword_16
        {
            get { return GetBitmap("toolbar_estimate_keyword_16"); }
        }

        /// <summary>
        /// toolbar floder 16 (16x16).
        /// </summary>
        internal static Bitmap toolbar_floder_16
        {
            get { return GetBitmap("toolbar_floder_16"); }
        }

        /// <summary>
        /// toolbar help 16 (16x16).
        /// </summary>
        internal static Bitmap toolbar_help_16
        {
            get { return GetBitmap("toolbar_help_16"); }
        }

        /// <summary>
        /// toolbar input 16 (16x16).
        /// </summary>
        internal static Bitmap toolbar_input_16
        {
            get { return GetBitmap("toolbar_input_16"); }
        }

        /// <summary>
        /// toolbar kt 32 (32x32).
        /// </summary>
        internal static Bitmap toolbar_kt_32
        {
            get { return GetBitmap("toolbar_kt_32"); }
        }

        /// <summary>
        /// toolbar local thesaurus 16 (16x16).
        /// </summary>
        internal static Bitmap toolbar_local_thesaurus_16
        {
            get { return GetBitmap("toolbar_local_thesaurus_16"); }
        }

        /// <summary>
        /// toolbar menu feedback 16 (16x16).
        /// </summary>
        internal static Bitmap toolbar_menu_feedback_16
        {
            get { return GetBitmap("toolbar_menu_feedback_16"); }
        }

        /// <summary>
        /// toolbar open user 32 (32x32).
        /// </summary>
        internal static Bitmap toolbar_open_user_32
        {
            get { return GetBitmap("toolbar_open_user_32"); }
        }

        /// <summary>
        /// toolbar output 16 (16x16).
        /// </summary>
        internal static Bitmap toolbar_output_16
        {
            get { return GetBitmap("toolbar_output_16"); }
        }

        /// <summary>
        /// toolbar plus in 32 (32x32).
        /// </summary>
        internal static Bitmap toolbar_plus_in_32
        {
            get { return GetBitmap("toolbar_plus_in_32"); }
        }

        /// <summary>
        /// toolbar seting (16x16).
        /// </summary>
        internal static Bitmap toolbar_seting
        {
            get { return GetBitmap("toolbar_seting"); }
        }

        /// <summary>
        /// toolbar upload 32 (32x32).
        /// </summary>
        internal static Bitmap toolbar_upload_32
        {
            get { return GetBitmap("toolbar_upload_32"); }
        }

        private static Bitmap GetBitmap(string name)
        {
            lock (bitmaps)
            {
                Bitmap bitmap;
                if (!bitmaps.TryGetValue(name, out bitmap))
                {
                    string resourceName = "GarveRel.Search.AdManagement.Properties.Images." + name + ".png";
                    using (Stream stream = typeof(ImageResource).Assembly.GetManifestResourceStream(resourceName))
                    {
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
