/*
 * Keeps named images grouped by size. Images of exactly 16×16 or 32×32 go into two 32-bit
 * ImageLists, and any other size is kept as a Bitmap in NonstandardImages. Every name map is
 * case-insensitive. The two per-size dictionaries map a name to the position its image took in the
 * matching list, which callers use as an index into Pixel16ImageList or Pixel32ImageList. Images
 * come from a file or an embedded resource. Icons are added through Icon, and other bitmaps go
 * through AddBitMap, which on Windows builds a 32-bit DIB section so the alpha channel survives.
 * Dispose releases the lists and the nonstandard bitmaps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation
{
    internal class Images : IDisposable
    {
        Dictionary<string, int> pixel16ImageIndex;
        Dictionary<string, int> pixel32ImageIndex;


        [DllImport("comctl32.dll")]
        static extern bool ImageList_Add(IntPtr hImageList, IntPtr hBitmap, IntPtr hMask);

        [DllImport("kernel32.dll")]
        static extern bool RtlMoveMemory(IntPtr dest, IntPtr source, int dwcount);

        [DllImport("gdi32.dll")]
        static extern IntPtr CreateDIBSection(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPStruct)] BITMAPINFO pbmi,
            uint iUsage, out IntPtr ppvBits, IntPtr hSection, uint dwOffset);

        /// <summary>
        /// Mirrors the Win32 BITMAPINFOHEADER field by field, followed by one colour entry, and is
        /// marshalled by reference into CreateDIBSection.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        class BITMAPINFO
        {
            public int biSize;
            public int biWidth;
            public int biHeight;
            public short biPlanes;
            public short biBitCount;
            public int biCompression;
            public int biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public int biClrUsed;
            public int biClrImportant;
            public int colors;
        }

        public Images()
        {
            Pixel16ImageList = new ImageList();
            Pixel16ImageList.ImageSize = new Size(16, 16);
            Pixel16ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;

            Pixel32ImageList = new ImageList();
            Pixel32ImageList.ImageSize = new Size(32, 32);
            Pixel32ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;

            NonstandardImages = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);

            pixel16ImageIndex = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            pixel32ImageIndex = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        }

        ~Images()
        {
            Dispose(false);
        }

        /// <summary>
        /// Only the disposing path releases anything. The finalizer calls this with false, which
        /// frees nothing.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (disposing)
            {
                Pixel16ImageList.Dispose();
                Pixel16ImageList = null;

                Pixel32ImageList.Dispose();
                Pixel32ImageList = null;

                pixel16ImageIndex.Clear();
                pixel16ImageIndex = null;

                pixel32ImageIndex.Clear();
                pixel32ImageIndex = null;

                foreach (string key in NonstandardImages.Keys)
                {
                    Image image = NonstandardImages[key];
                    image.Dispose();
                    image = null;
                }
            }
        }

        public int Count
        {
            get
            {
                return pixel16ImageIndex.Count + pixel32ImageIndex.Count + NonstandardImages.Count;
            }
        }
        public string[] ImageNames
        {
            get
            {
                // Keys from the 16-pixel, 32-pixel and nonstandard maps are copied in turn into
                // one array sized by Count, with index marking the next free slot.
                string[] names = new string[Count];
                int index = 0;

                if (pixel16ImageIndex.Count > 0)
                {
                    pixel16ImageIndex.Keys.CopyTo(names, index);
                    index += pixel16ImageIndex.Count;
                }

                if (pixel32ImageIndex.Count > 0)
                {
                    pixel32ImageIndex.Keys.CopyTo(names, index);
                    index += pixel32ImageIndex.Count;
                }

                if (NonstandardImages.Count > 0)
                    NonstandardImages.Keys.CopyTo(names, index);

                if (index > 0)
                    Array.Sort<string>(names);

                return names;
            }
        }

        public ImageList Pixel16ImageList
        {
            get;
            private set;
        }

        public ImageList Pixel32ImageList
        {
            get;
            private set;
        }

        public Dictionary<string, Image> NonstandardImages
        {
            get;
            private set;
        }

        public void AddFromFile(string name, string fileName)
        {
            Bitmap bitmap = null;
            if (System.IO.File.Exists(fileName))
            {
                ImageList list = null;
                bitmap = new Bitmap(fileName);
                if ((bitmap.Width == 16) && (bitmap.Height == 16))
                {
                    list = Pixel16ImageList;
                    // The index recorded is the dictionary count before the image is added. This
                    // matches the image's position in the list only as long as each entry adds
                    // exactly one image. A duplicate name throws here, before anything is added to
                    // the list.
                    pixel16ImageIndex.Add(name, pixel16ImageIndex.Count);
                }
                else if ((bitmap.Width == 32) && (bitmap.Height == 32))
                {
                    list = Pixel32ImageList;
                    pixel32ImageIndex.Add(name, pixel32ImageIndex.Count);
                }

                if (list != null)
                {
                    // An icon file is reloaded through Icon so the list receives the icon's own
                    // image data rather than the Bitmap decoding of it.
                    if (bitmap.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Icon.Guid)
                    {
                        Icon icon = new Icon(fileName);
                        list.Images.Add(System.Drawing.Icon.FromHandle(icon.Handle));
                        icon.Dispose();
                    }
                    else
                    {
                        AddBitMap(list, bitmap);
                    }
                    bitmap.Dispose();
                }
                else
                {
                    // Here the Bitmap is not disposed. It stays open and is owned by
                    // NonstandardImages until Dispose.
                    NonstandardImages.Add(name, bitmap);
                }
            }
        }

        public void AddFromResource(string name, string resourceName, System.Reflection.Assembly assembly)
        {
            System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName);
            ImageList list = null;
            Bitmap bitmap = new Bitmap(stream);
            if ((bitmap.Width == 16) && (bitmap.Height == 16))
            {
                list = Pixel16ImageList;
                pixel16ImageIndex.Add(name, pixel16ImageIndex.Count);
            }
            else if ((bitmap.Width == 32) && (bitmap.Height == 32))
            {
                list = Pixel32ImageList;
                pixel32ImageIndex.Add(name, pixel32ImageIndex.Count);
            }
            if (list != null)
            {
                if (bitmap.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Icon.Guid)
                {
                    // The Bitmap constructor has already read the stream, so it is rewound before
                    // Icon reads it again.
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    Icon icon = new Icon(stream);
                    list.Images.Add(System.Drawing.Icon.FromHandle(icon.Handle));
                    icon.Dispose();
                }
                else
                {
                    AddBitMap(list, bitmap);
                }
                bitmap.Dispose();
            }
            else
            {
                // GDI+ needs a stream-backed Bitmap's stream to stay open. A copy is stored so
                // that the original and the stream can both be disposed below.
                NonstandardImages.Add(name, new Bitmap(bitmap));
                bitmap.Dispose();
            }
            stream.Dispose();
        }

        public int GetPixel16ImageIndex(string name)
        {
            // Returns -1 for an unknown name. WinForms uses the same value for an ImageIndex that
            // shows no image.
            if (pixel16ImageIndex.ContainsKey(name))
                return pixel16ImageIndex[name];
            else
                return -1;
        }

        public int GetPixel32ImageIndex(string name)
        {
            if (pixel32ImageIndex.ContainsKey(name))
                return pixel32ImageIndex[name];
            else
                return -1;
        }

        private void AddBitMap(ImageList imageList, Bitmap bitmap)
        {
            // comctl32/gdi32 exist on Windows only; elsewhere the managed image list takes a copy
            // of the bitmap, alpha included.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                imageList.Images.Add(new Bitmap(bitmap));
                return;
            }
            IntPtr pBmp;
            IntPtr pBits;
            BITMAPINFO bmi = new BITMAPINFO();

            // A biSize of 40 is the size of BITMAPINFOHEADER. The default biCompression of 0 means
            // uncompressed RGB, and 32 bits per pixel keeps alpha.
            bmi.biSize = 40;
            bmi.biBitCount = 32;
            bmi.biPlanes = 1;
            bmi.biWidth = bitmap.Width;
            bmi.biHeight = bitmap.Height;

            // A positive biHeight makes a bottom-up DIB, so the bitmap is flipped vertically first
            // and its top row ends up at the top. The flip changes the caller's bitmap in place,
            // and both callers dispose it afterwards.
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);

            // A null device context with usage 0 (RGB colours) returns the DIB handle and, through
            // pBits, a pointer to its pixel memory.
            pBmp = CreateDIBSection(new IntPtr(0), bmi, 0, out pBits, new IntPtr(0), 0);

            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            System.Drawing.Imaging.BitmapData bitmapdata = bitmap.LockBits(rect,
                System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // At 32 bits per pixel, the locked stride equals the DIB row size. For a 16×16 image
            // that is 64 bytes per row, so 1024 bytes are copied.
            RtlMoveMemory(pBits, bitmapdata.Scan0, (bitmap.Height * bitmapdata.Stride));

            bitmap.UnlockBits(bitmapdata);

            // No mask is passed, and the list's 32-bit colour depth takes transparency from the
            // alpha channel.
            ImageList_Add(imageList.Handle, pBmp, new IntPtr(0));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
