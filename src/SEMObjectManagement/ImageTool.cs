/*
 * Manages creative image files and bitmaps. DelImage queues each existing image file for deletion
 * and releases the creative's in-memory bitmap. The CopyImage overload that takes a creative picks
 * a free numbered file name in the target ad group's folder, queues the copy, and returns the
 * relative path at once. Both methods hand a ThreadObject to MyThreadWork on the thread pool: a
 * non-empty toPath means copy with overwrite, and an empty one means delete. Because this work is
 * asynchronous, the file may not exist yet when the method returns. The Bitmap overload redraws an
 * image at a given size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Entity; using System.IO; using System.Threading; using GarveRel.LocationManagement; using GarveRel.Shared; using System.Drawing;

namespace GarveRel.SEMObjectManagement
{
    public class ImageTool
    {
        /// <summary>
        /// This single callback is used for both queued deletes and queued copies.
        /// </summary>
        public static WaitCallback waitCallback = new WaitCallback(MyThreadWork);
        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="items"></param>
        public static bool DelImage(List<BeidouCreative> items)
        {
            // Nothing to delete counts as success; every path through this method returns true.
            if (items == null || items.Count == 0)
            {
                return true;
            }
            try
            {
                foreach (var item in items)
                {
                    //先刪文件
                    if (File.Exists(item.ImageFullName))
                    {
                        // Only the deletion is queued here; the file disappears later on a pool
                        // thread.
                        ThreadPool.QueueUserWorkItem(waitCallback, new ThreadObject(item.ImageFullName, null));
                    }
                    //再release内存
                    if (item.AdType != BeidouCreativeType.Flash)
                    {
                        // Flash creatives are skipped here: they show the one shared flash icon,
                        // not a bitmap of their own to dispose.
                        item.Image.Dispose();
                    }
                    // Image is cleared for every creative, including Flash ones, whose bitmap is
                    // not disposed.
                    item.Image = null;
                }
            }
            catch
            {
                return true;
            }

            return true;
        }

        /// <summary>
        /// 复制创意的时候，需要把图片也copy过去。
        /// 注意：不copy文件，而是把源地址copy过去。这样，用户重新编辑时，就可以重新编辑了，否则不能修改。
        /// 返回图片在Image文件下的 相对路径
        /// </summary>
        /// <param name="item"></param>
        /// <param name="parent"></param>
        public static string CopyImage(BeidouCreative item, BeidouAdGroup parent)
        {
            if (item == null || parent == null) return null;
            var accountId =
                SEMObjectManagementManager.Manager.CurrentAccount.ID;
            // Relative folder account/campaign/ad group, for example 7/15/42; the returned image
            // path is relative to the Beidou image root in the same way.
            var pathTo = Path.Combine(Path.Combine(accountId.ToString(), parent.CampaignId.ToString()), parent.ID.ToString());
            var oldName = Path.GetFileNameWithoutExtension(item.ImageFullName);
            var extension = Path.GetExtension(item.ImageFullName);
            var folderNameTo = Path.Combine(LocationInstance.PathBeidouImage, pathTo);
            string imagePath5To = null;
            string imagePath3To = null;
            //如果文件夹不存在，就创建一个
            if (!Directory.Exists(folderNameTo))
            {
                Directory.CreateDirectory(folderNameTo);
            }
            //如果文件存在
            if (!string.IsNullOrEmpty(item.ImageFullName) && File.Exists(item.ImageFullName))
            {
                //找最大的图片后缀
                var newNames = Directory.GetFiles(folderNameTo, oldName + "*").ToList();
                newNames = newNames.Select(each => Path.GetFileNameWithoutExtension(each)).ToList();
                // Finds the highest numeric suffix among files that start with the source name.
                // For example, with banner.jpg, banner_1.jpg and banner_3.png present, the
                // suffixes are 1 and 3, so the copy is named banner_4.jpg.
                int intIndex = 0;
                int maxIndex = 0;
                foreach (var n in newNames)
                {
                    var last = n.LastIndexOf('_');
                    // Names without an underscore, or ending in one, are ignored; a suffix that
                    // does not parse counts as -1 and never raises the maximum.
                    if (last != -1 && last != n.Length - 1)
                    {
                        var suffix = n.Substring(last + 1, n.Length - last - 1);
                        try
                        {
                            intIndex = Convert.ToInt32(suffix);
                        }
                        catch
                        {
                            intIndex = -1;
                        }
                        if (intIndex > maxIndex)
                        {
                            maxIndex = intIndex;
                        }
                    }
                }
                // With no numbered file in the folder, the first copy gets the suffix _1.
                maxIndex++;
                imagePath5To = Path.Combine(pathTo, oldName + "_" + maxIndex + extension);
            }
            else
            {
                //图片地址不存在
                if (string.IsNullOrEmpty(item.ImageFullName))
                {
                    return null;
                }
                // The source file is absent, so its original file name is kept with no collision
                // check; the queued copy then fails quietly in the worker.
                imagePath5To = Path.Combine(pathTo, Path.GetFileName(item.ImageFullName));
            }
            // Absolute destination used for the copy, while the relative imagePath5To is what
            // callers receive.
            imagePath3To = Path.Combine(LocationInstance.PathBeidouImage, imagePath5To);
            try
            {
                ThreadPool.QueueUserWorkItem(waitCallback, new ThreadObject(item.ImageFullName, imagePath3To));
                // The path is returned as soon as the copy is queued, before the file has been
                // written.
                return imagePath5To;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Runs on a pool thread. A non-empty toPath copies and overwrites any existing target,
        /// while a null or empty toPath deletes fromPath; any I/O error is swallowed.
        /// </summary>
        public static void MyThreadWork(object obj)
        {
            var threadObj = obj as ThreadObject;
            if (threadObj != null)
            {
                try
                {
                    if (!string.IsNullOrEmpty(threadObj.toPath))
                    {
                        File.Copy(threadObj.fromPath, threadObj.toPath, true);
                    }
                    else
                    {
                        File.Delete(threadObj.fromPath);
                    }
                }
                catch { }
            }
        }






        /// <summary>
        /// 按指定的宽高复制图片
        /// </summary>
        /// <param name="img"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static Bitmap CopyImage(Bitmap img, int width, int height)
        {
            // The whole source image is scaled into a width by height canvas.
            var bitmap = new Bitmap(width, height);
            var g = Graphics.FromImage(bitmap);
            g.DrawImage(img, new Rectangle(0, 0, width, height), new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
            g.Dispose();
            // The result is built through a GDI bitmap handle, released (on Windows) with the
            // intermediate bitmap and graphics objects.
            IntPtr hBitmap = bitmap.GetHbitmap();
            // A new Image is created from the handle, so it does not depend on the bitmap disposed
            // below.
            Image image = Image.FromHbitmap(hBitmap);
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                DeleteObject(hBitmap);
            bitmap.Dispose();
            // The caller owns the returned bitmap, and the source img is left undisposed.
            var newBitmap = (Bitmap)image;
            return newBitmap;
        }

        // gdi32 exists on Windows only; elsewhere (Mono) the call has no such entry point.
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
    }

    /// <summary>
    /// threadObject对象
    /// </summary>
    public class ThreadObject
    {
        /// <summary>
        /// 原图片
        /// </summary>
        public string fromPath { get; set; }

        /// <summary>
        /// 目标图片
        /// 如果该值为null，则删除原图片
        /// </summary>
        public string toPath { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="fpath"></param>
        /// <param name="tpath"></param>
        public ThreadObject(string fpath, string tpath)
        {
            fromPath = fpath;
            // MyThreadWork treats an empty toPath like null, so either one causes fromPath to be
            // deleted.
            toPath = tpath;
        }
    }
}
