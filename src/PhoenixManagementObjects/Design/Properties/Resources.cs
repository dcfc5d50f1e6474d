/*
 * Loads PNG images embedded in this assembly on demand and caches each one in a static Bitmap
 * field. Every property reads its backing field and calls LoadBitmap with the full manifest
 * resource name only while that field is still null. After that it stores and returns the same
 * instance on every later read. LoadBitmap opens the resource stream, decodes it and hands back a
 * separate copy, so the cached bitmaps keep no stream open. No code here ever disposes or resets
 * the cached fields.
 */
using System.Drawing;
using System.IO;

namespace GarveRel.PhoenixManagementObjects.Design.Properties
{
    /// <summary>
    /// Images of the Phoenix editor controls, read from the resources embedded in the assembly.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Backing field for help. It is null until the property is first read, then holds the
        /// single Bitmap that every caller receives. Because that instance is shared, a caller that
        /// disposes it leaves the cache holding a disposed image.
        /// </summary>
        private static Bitmap _help;

        /// <summary>
        /// Help mark beside the schedule grid (16x16).
        /// </summary>
        internal static Bitmap help
        {
            get
            {
                // This null check is the only guard. Once a load succeeds, the resource is never
                // read again. If LoadBitmap throws, the field stays null and the next read tries
                // again.
                if (_help == null)
                {
                    // The string must match the manifest resource name exactly, including case,
                    // because GetManifestResourceStream finds nothing for any other spelling.
                    _help = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.help.png");
                }
                // The cached instance itself is returned, not a copy, so any change a caller makes
                // to its pixels is seen by every later caller.
                return _help;
            }
        }

        /// <summary>
        /// Like each field here, this one is filled on its own. Reading GreenImage does not load
        /// the other schedule images.
        /// </summary>
        private static Bitmap _greenImage;

        /// <summary>
        /// Schedule cell that is not selected (16x16).
        /// </summary>
        internal static Bitmap GreenImage
        {
            get
            {
                if (_greenImage == null)
                {
                    _greenImage = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.GreenImage.png");
                }
                return _greenImage;
            }
        }

        private static Bitmap _garyImage;

        /// <summary>
        /// Schedule cell that is selected (16x16).
        /// </summary>
        internal static Bitmap GaryImage
        {
            get
            {
                if (_garyImage == null)
                {
                    // The resource name repeats the property's spelling, so renaming the embedded
                    // file means changing this string as well.
                    _garyImage = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.GaryImage.png");
                }
                return _garyImage;
            }
        }

        private static Bitmap _sugImage;

        /// <summary>
        /// Schedule cell that is recommended (16x16).
        /// </summary>
        internal static Bitmap SugImage
        {
            get
            {
                if (_sugImage == null)
                {
                    _sugImage = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.SugImage.png");
                }
                return _sugImage;
            }
        }

        private static Bitmap _errorPic1;

        /// <summary>
        /// Verification-code image shown when the code could not be loaded (80x20).
        /// </summary>
        internal static Bitmap errorPic1
        {
            get
            {
                if (_errorPic1 == null)
                {
                    _errorPic1 = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.errorPic1.png");
                }
                return _errorPic1;
            }
        }

        private static Bitmap _img_1319115604_refresh;

        /// <summary>
        /// Refresh button (16x16).
        /// </summary>
        internal static Bitmap _1319115604_refresh
        {
            get
            {
                if (_img_1319115604_refresh == null)
                {
                    _img_1319115604_refresh = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties._1319115604_refresh.png");
                }
                return _img_1319115604_refresh;
            }
        }

        private static Bitmap _splitArrowUp;

        /// <summary>
        /// Arrow of an expanded splitter (40x11).
        /// </summary>
        internal static Bitmap SplitArrowUp
        {
            get
            {
                if (_splitArrowUp == null)
                {
                    _splitArrowUp = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.SplitArrowUp.png");
                }
                return _splitArrowUp;
            }
        }

        private static Bitmap _splitArrowDown;

        /// <summary>
        /// Arrow of a collapsed splitter (40x11).
        /// </summary>
        internal static Bitmap SplitArrowDown
        {
            get
            {
                if (_splitArrowDown == null)
                {
                    _splitArrowDown = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.SplitArrowDown.png");
                }
                return _splitArrowDown;
            }
        }

        /// <summary>
        /// The Chinese and English refresh images are separate resources. Nothing here chooses
        /// between them by culture, and each is loaded only when its own property is read.
        /// </summary>
        private static Bitmap _dashboard_refresh_ch;

        /// <summary>
        /// Refresh link, Chinese text (100x26).
        /// </summary>
        internal static Bitmap Dashboard_refresh_ch
        {
            get
            {
                if (_dashboard_refresh_ch == null)
                {
                    _dashboard_refresh_ch = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.Dashboard_refresh_ch.png");
                }
                return _dashboard_refresh_ch;
            }
        }

        private static Bitmap _dashboard_refresh_us;

        /// <summary>
        /// Refresh link, English text (100x26).
        /// </summary>
        internal static Bitmap Dashboard_refresh_us
        {
            get
            {
                if (_dashboard_refresh_us == null)
                {
                    _dashboard_refresh_us = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.Dashboard_refresh_us.png");
                }
                return _dashboard_refresh_us;
            }
        }

        private static Bitmap _kR_Loading;

        /// <summary>
        /// Loading mark (16x16).
        /// </summary>
        internal static Bitmap KR_Loading
        {
            get
            {
                if (_kR_Loading == null)
                {
                    _kR_Loading = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.KR_Loading.png");
                }
                return _kR_Loading;
            }
        }

        /// <summary>
        /// The 'Updated' variants differ in width (50x20 and 56x20), so a caller switching between
        /// them cannot assume one fixed size.
        /// </summary>
        private static Bitmap _updated_cn;

        /// <summary>
        /// 'Updated' mark, Chinese text (50x20).
        /// </summary>
        internal static Bitmap Updated_cn
        {
            get
            {
                if (_updated_cn == null)
                {
                    _updated_cn = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.Updated_cn.png");
                }
                return _updated_cn;
            }
        }

        private static Bitmap _updated_en;

        /// <summary>
        /// 'Updated' mark, English text (56x20).
        /// </summary>
        internal static Bitmap Updated_en
        {
            get
            {
                if (_updated_en == null)
                {
                    _updated_en = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.Updated_en.png");
                }
                return _updated_en;
            }
        }

        /// <summary>
        /// cost_rate_up, cost_rate_down and cost_rate_none are loaded independently. Showing one
        /// state caches only that image.
        /// </summary>
        private static Bitmap _cost_rate_up;

        /// <summary>
        /// Cost rate went up (16x16).
        /// </summary>
        internal static Bitmap cost_rate_up
        {
            get
            {
                if (_cost_rate_up == null)
                {
                    _cost_rate_up = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.cost_rate_up.png");
                }
                return _cost_rate_up;
            }
        }

        private static Bitmap _cost_rate_down;

        /// <summary>
        /// Cost rate went down (16x16).
        /// </summary>
        internal static Bitmap cost_rate_down
        {
            get
            {
                if (_cost_rate_down == null)
                {
                    _cost_rate_down = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.cost_rate_down.png");
                }
                return _cost_rate_down;
            }
        }

        private static Bitmap _cost_rate_none;

        /// <summary>
        /// Cost rate unchanged (16x16).
        /// </summary>
        internal static Bitmap cost_rate_none
        {
            get
            {
                if (_cost_rate_none == null)
                {
                    _cost_rate_none = LoadBitmap("GarveRel.PhoenixManagementObjects.Design.Properties.cost_rate_none.png");
                }
                return _cost_rate_none;
            }
        }

        /// <summary>
        /// Opens the named resource from the assembly that declares Resources, decodes it and
        /// returns a new Bitmap, which the calling property's field then owns. If the name matches
        /// no resource, the stream is null and the Bitmap constructor throws, so a wrong name shows
        /// up on the first read of that property and not before.
        /// </summary>
        private static Bitmap LoadBitmap(string resourceName)
        {
            // The using blocks dispose both the stream and the decoded bitmap when the method
            // returns or throws, leaving only the copy alive.
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream(resourceName))
            {
                // A copy is made so the bitmap does not depend on the stream after it is closed.
                using (Bitmap bitmap = new Bitmap(stream))
                {
                    // The copy takes the decoded image's width and height, so a 40x11 arrow stays
                    // 40x11. This copy, not the decoded bitmap, is what leaves the method.
                    return new Bitmap(bitmap);
                }
            }
        }
    }
}
