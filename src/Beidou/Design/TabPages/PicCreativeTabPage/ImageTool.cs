/*
 * Keeps local image files for creatives in folders under LocationInstance.PathBeidouImage, laid
 * out as account ID, the ID of the creative's parent's parent, then ad group ID. UploadImage and
 * SetImageURI copy a chosen file into that folder, and SetIcon saves a bitmap there. When the
 * target name is taken, each appends an underscore and a number one greater than the largest
 * numeric suffix already in use. SetImage builds the creative's thumbnail from its local file. If
 * the creative only has an online URL, SetImage starts an asynchronous download, and
 * wc_DownloadFileCompleted calls SetImage again once the file is on disk. The static downloadIds
 * list is shared between these two, and UploadImage reports its result through the static
 * UpdateAdType and UpdateImageURI.
 */
#region using directives

using GarveRel.Beidou.Entity;
using GarveRel.LocationManagement;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.Swf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion using directives

namespace GarveRel.Beidou.Design.TabPages.PicCreativeTabPage
{
    using GarveRel.Beidou.Design.TabPages;

    public class ImageTool
    {
        public static Bitmap BlankImg = new Bitmap(1, 1);

        public static int IMG_WIDTH_HEIGHT = 50;

        /// <summary>
        /// Size limit in bytes for uploaded files. Flash files are rejected once their length
        /// reaches this value, while other images are rejected only when they exceed it.
        /// </summary>
        public static int IMG_MAX_SIZE = 55000;

        /// <summary>
        /// Shared placeholder used as the creative's Image for Flash creatives, since a swf is not
        /// decoded into a bitmap here.
        /// </summary>
        public static Bitmap FlashIcon = Properties.Resources.FlashIcon;

        public static Bitmap ImgDownloadFailedIcon = Properties.Resources.ImgDownloadFailed;

        /// <summary>
        /// IDs of creatives with a download in flight. SetImage adds an ID before starting a
        /// download, and the completion handler removes it on both success and failure, so repeated
        /// SetImage calls for the same creative start only one download at a time.
        /// </summary>
        private static List<long> downloadIds = new List<long>();

        #region 上传图片

        /// <summary>
        /// Used with Select to reduce each full path from Directory.GetFiles to its bare name, so
        /// the suffix parser below sees only a name like "banner_2".
        /// </summary>
        static Func<string, string> GetFileNameWithoutExtension = (string path) => { return Path.GetFileNameWithoutExtension(path); };

        //flashAd or imgAd
        public static bool UploadImage(BeidouCreative item, out string localFileName)
        {
            // Returns true only after the chosen file passes the size and dimension checks, has
            // been copied, and the creative's Image, Width and Height are set. Cancel, an
            // oversized file or an unlisted size all return false. localFileName receives the
            // chosen name without its extension as soon as a file is picked, even if the file is
            // later rejected.
            localFileName = null;
            FileStream myStream;
            // 设置过滤条件
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "创意素材 (*.gif;*.jpg;*.jpeg;*.swf)|*.gif;*.jpg;*.jpeg;*.swf";
            openFileDialog.RestoreDirectory = true;
            openFileDialog.FilterIndex = 1;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The stream is only opened and closed here; the file is read again by path below.
                if ((myStream = (FileStream)openFileDialog.OpenFile()) != null)
                {
                    myStream.Close();
                }
                var localFullPath = openFileDialog.FileName;
                // Despite its name this holds the file name with its extension, e.g. "banner.jpg",
                // and becomes the target name unless a collision renames it.
                var folderName = Path.GetFileName(localFullPath);
                localFileName = Path.GetFileNameWithoutExtension(localFullPath);
                var fileTail = Path.GetExtension(localFullPath);

                //拼接文件名
                long act_id = SEMObjectManagementManager.Manager.CurrentAccount.ID;
                // Relative folder such as "12\34\56". SetImageURI, SetIcon and ProduceImageURI
                // build the same layout, so all images of one ad group share one folder.
                string relativePath = Path.Combine(Path.Combine(act_id.ToString(), item.Parent.Parent.ID.ToString()), item.AdGroupID.ToString());
                string fullFolderPath = null;
                string fullImgURI = null;
                string destinationNameWithRelativePath = null;
                destinationNameWithRelativePath = Path.Combine(LocationInstance.PathBeidouImage, Path.Combine(relativePath, folderName));
                fullFolderPath = Path.Combine(LocationInstance.PathBeidouImage, relativePath);
                // A folder that has just been created cannot contain a clash, so the rename logic
                // only runs when the folder already existed.
                if (!Directory.Exists(fullFolderPath))
                {
                    Directory.CreateDirectory(fullFolderPath);
                }
                else
                {
                    if (File.Exists(destinationNameWithRelativePath))
                    {
                        #region 如果本地文件存在
                        // Example: the folder holds banner.jpg, banner_2.jpg and banner_x.gif, and
                        // all of them match "banner*". "banner" has no underscore and is skipped,
                        // "banner_2" gives 2, and "banner_x" fails to convert and becomes -1.
                        // maxNum ends at 2, so the new file is named banner_3.jpg. Suffixes are
                        // counted across all extensions.
                        List<string> files = Directory.GetFiles(fullFolderPath, localFileName + "*").ToList();
                        files = files.Select(GetFileNameWithoutExtension).ToList();
                        #region
                        // maxNum starts at 0, so if no numbered copy exists yet the first clash
                        // becomes name_1. Negative or non-numeric suffixes never raise it.
                        int num = 0, maxNum = 0;
                        foreach (var file in files)
                        {
                            int index = file.LastIndexOf('_');
                            // Names with no underscore, or with one at the very end, have no
                            // suffix to parse.
                            if (index == -1 || index == file.Length - 1) continue;
                            var num_str = file.Substring(index + 1, file.Length - index - 1);
                            try
                            {
                                num = Convert.ToInt32(num_str);
                            }
                            catch
                            {
                                num = -1;
                            }

                            if (num > maxNum) maxNum = num;
                        }
                        #endregion
                        maxNum++;
                        folderName = localFileName + "_" + maxNum + fileTail;
                        #endregion
                    }
                }
                // fullImgURI is relative to PathBeidouImage and is the value published through
                // UpdateImageURI. newFullPath is the absolute copy target.
                fullImgURI = Path.Combine(relativePath, folderName);
                var newFullPath = Path.Combine(LocationInstance.PathBeidouImage, fullImgURI);
                try
                {
                    var filePath = new FileInfo(localFullPath);
                    if (localFullPath != null)
                    {
                        if (fileTail == ".swf")
                        {
                            #region 文件为flash
                            SwfParser swfParser = null;
                            if (filePath.Length >= IMG_MAX_SIZE)
                            {
                                SageMessageBox.Show("文件不能超过55k,请重新选择文件");
                                return false;
                            }

                            // The swf's width and height must match one of the StandardFormat
                            // entries of the parent ad group, which is reached by casting
                            // item.Parent to BeidouAdGroup.
                            swfParser = new SwfParser(localFullPath);
                            //根据创意宽高和文件规格合法性的校验
                            if (!(item.Parent as BeidouAdGroup).StandardFormat.Contains(new Format(swfParser.Width, swfParser.Height)))
                            {
                                SageMessageBox.Show("尺寸规格不正确，请重新选择文件");
                                return false;
                            }

                            // The copy happens only after both checks pass, and it overwrites any
                            // file at the target, so a rejected file is never written into the
                            // folder.
                            File.Copy(localFullPath, newFullPath, true);
                            item.Image = FlashIcon;
                            item.Width = swfParser.Width;
                            item.Height = swfParser.Height;
                            // Written only on success and held statically. A caller reads it after
                            // a true return, and the value stays until the next successful upload.
                            UpdateAdType = BeidouCreativeType.Flash;
                            #endregion
                        }
                        else
                        {
                            #region 文件为普通图片
                            Image picture = null;
                            if (filePath.Length > IMG_MAX_SIZE)
                            {
                                SageMessageBox.Show("文件大小不能超过55k，请重新选择文件");
                                return false;
                            }

                            // Decoded once, both to read its size and to build the thumbnail.
                            picture = new Bitmap(localFullPath);
                            //根据创意宽高和文件规格合法性的校验
                            if (!(item.Parent as BeidouAdGroup).StandardFormat.Contains(new Format(picture.Width, picture.Height)))
                            {
                                SageMessageBox.Show("尺寸规格不正确，请重新选择文件");
                                return false;
                            }

                            File.Copy(localFullPath, newFullPath, true);

                            // The creative's Image is whatever AddImage returns for the decoded
                            // picture. The picture is disposed only afterwards, at the end of this
                            // branch.
                            item.Image = ImageManagement.Instance.AddImage(item, picture);

                            item.Width = picture.Width;
                            item.Height = picture.Height;
                            UpdateAdType = BeidouCreativeType.Image;
                            picture.Dispose();
                            #endregion
                        }

                        UpdateImageURI = fullImgURI;
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return false;
        }

        /// <summary>
        /// Type chosen by the last successful UploadImage: Flash for .swf, Image otherwise.
        /// </summary>
        public static BeidouCreativeType UpdateAdType { get; private set; }

        /// <summary>
        /// Relative URI of the file copied by the last successful UploadImage.
        /// </summary>
        public static string UpdateImageURI { get; private set; }

        #endregion

        #region 显示图片

        /// <summary>
        /// Does nothing unless the creative exists and has no Image yet, so repeated calls for rows
        /// already shown are cheap. An existing local file is decoded. A creative with only an
        /// online URL is downloaded when rowIndex is at least 0 and both parent levels are set. In
        /// every other case Image, Width, Height and Size are cleared.
        /// </summary>
        public static void SetImage(BeidouCreative imageCreative, int rowIndex)
        {
            if (imageCreative != null && imageCreative.Image == null)
            {
                // The local branch needs a stored URI, an existing file at ImageFullName, and no
                // earlier download failure flagged on the creative.
                if (!string.IsNullOrEmpty(imageCreative.ImageURI) && File.Exists(imageCreative.ImageFullName) &&!imageCreative.DownloadImgFailed)   //显示本地图片
                {
                    #region 显示本地图片
                    var fileInfo = new FileInfo(imageCreative.ImageFullName);
                    // Image and Mixed creatives are both decoded. Image creatives go through
                    // ImageManagement.Instance and Mixed ones through Instance_wordAd. The using
                    // block disposes the bitmap only after AddImage has returned.
                    if (imageCreative.AdType == BeidouCreativeType.Image || imageCreative.AdType == BeidouCreativeType.Mixed)
                    {
                        using (Image bitmap = new Bitmap(imageCreative.ImageFullName))
                        {
                            imageCreative.Image = imageCreative.AdType == BeidouCreativeType.Image ?
                                ImageManagement.Instance.AddImage(imageCreative, bitmap)
                                : ImageManagement.Instance_wordAd.AddImage_wordAd(imageCreative, bitmap);
                            imageCreative.Width = bitmap.Width;
                            imageCreative.Height = bitmap.Height;
                            imageCreative.Size = fileInfo.Length;
                        }
                    }
                    else if (imageCreative.AdType == BeidouCreativeType.Flash)
                    {
                        // For Flash, only the header dimensions are read, and the shared FlashIcon
                        // stands in for the picture.
                        var swfParser = new SwfParser(imageCreative.ImageFullName);
                        imageCreative.Image = FlashIcon;
                        imageCreative.Width = swfParser.Width;
                        imageCreative.Height = swfParser.Height;
                        imageCreative.Size = fileInfo.Length;
                    }
                    else  //文本链接对
                    {
                        // Any other ad type keeps no picture and reports zero size.
                        imageCreative.Image = null;
                        imageCreative.Width = 0;
                        imageCreative.Height = 0;
                        imageCreative.Size = 0;
                    }
                    #endregion
                }
                else if (rowIndex >= 0 && (string.IsNullOrEmpty(imageCreative.ImageURI) && !string.IsNullOrEmpty(imageCreative.ImageOnlineURL) &&
                     imageCreative.Parent != null && imageCreative.Parent.Parent != null))     //不存在本地图片并且图片文件不在本地 则去下载取回图片
                {
                    #region 下载获取图片
                    using (WebClient wc = new WebClient())
                    {
                        //将线上图片依照线上的图片类型存取在本机

                        string[] sufixArr = imageCreative.ImageOnlineURL.Split(new[] { '.' });
                        // The extension is the text after the last dot of the URL, e.g.
                        // ".../pic/123.gif" gives ".gif". Flash creatives always get ".swf".
                        string fileTail = "." + sufixArr[sufixArr.Length - 1];
                        if (imageCreative.AdType == BeidouCreativeType.Flash)
                        {
                            fileTail = ".swf";
                        }

                        // Gives a path named after the creative ID, e.g. "12\34\56\789.gif", and
                        // creates the folder if needed.
                        string imgURI = ProduceImageURI(imageCreative, fileTail);

                        // Skips the start when this creative already has a download pending.
                        if (!downloadIds.Contains(imageCreative.ID))
                        {
                            downloadIds.Add(imageCreative.ID);
                            wc.DownloadFileCompleted += wc_DownloadFileCompleted;
                            // The file is written straight to its final local path. The
                            // ThreadObject passed as UserState carries the creative, row, URI and
                            // extension to the completion handler.
                            wc.DownloadFileAsync(new Uri(imageCreative.ImageOnlineURL),
                             Path.Combine(LocationInstance.PathBeidouImage, imgURI), new ThreadObject(imageCreative, rowIndex, imgURI, fileTail));

                        }
                    }
                    #endregion
                }
                else
                {
                    imageCreative.Image = null;
                    imageCreative.Width = 0;
                    imageCreative.Height = 0;
                    imageCreative.Size = 0;
                }
            }
        }


        /// <summary>
        /// On success, saves the downloaded file's URI on the creative, clears its online URL and
        /// failure flag, frees its ID, then calls SetImage again. Because ImageURI is now set and
        /// the file exists, that call takes the local branch and builds the thumbnail.
        /// </summary>
        static void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)    //下载成功
            {
                var ThObj = e.UserState as ThreadObject;
                var imageCreative = ThObj.BeidouAd;
                if (imageCreative == null)
                {
                    return;
                }
                //更新至本地的imageURI
                SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(imageCreative, "ImageURI", ThObj.ImgURI);
                // With ImageOnlineURL empty, later SetImage calls no longer qualify for the
                // download branch.
                SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(imageCreative, "ImageOnlineURL", string.Empty);
                imageCreative.DownloadImgFailed = false;
                downloadIds.Remove(imageCreative.ID);
                SetImage(imageCreative, ThObj.RowIndex);
            }
            else     //下载失败
            {
                var ThObj = e.UserState as ThreadObject;
                var imageCreative = ThObj.BeidouAd;
                // The flag makes SetImage skip the local branch for this creative. Any partial
                // file is deleted, and errors during that deletion are ignored.
                imageCreative.DownloadImgFailed = true;
                try
                {
                    if (File.Exists(Path.Combine(LocationInstance.PathBeidouImage, ThObj.ImgURI)))
                    {
                        File.Delete(Path.Combine(LocationInstance.PathBeidouImage, ThObj.ImgURI));
                    }
                }
                catch (Exception) { }
                // Freeing the ID lets a later SetImage call start a fresh download.
                downloadIds.Remove(imageCreative.ID);
            }
        }




        #endregion

        /// <summary>
        /// Copies a file given by path into the creative's folder with the same renaming scheme as
        /// UploadImage, but without a dialog and without size or dimension checks. A failed copy is
        /// only logged, and ImageURI and AdType are still set.
        /// </summary>
        public static void SetImageURI(BeidouCreative item, string path)
        {
            // A null or empty path leaves the creative untouched.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            var localFullPath = path;
            var folderName = Path.GetFileName(localFullPath);
            var localFileName = Path.GetFileNameWithoutExtension(localFullPath);
            var fileTail = Path.GetExtension(localFullPath);

            //拼接文件名
            long act_id = SEMObjectManagementManager.Manager.CurrentAccount.ID;
            string relativePath = Path.Combine(Path.Combine(act_id.ToString(), item.Parent.Parent.ID.ToString()), item.AdGroupID.ToString());
            string fullFolderPath = null;
            string fullImgURI = null;
            string destinationNameWithRelativePath = null;
            destinationNameWithRelativePath = Path.Combine(LocationInstance.PathBeidouImage, Path.Combine(relativePath, folderName));
            fullFolderPath = Path.Combine(LocationInstance.PathBeidouImage, relativePath);
            if (!Directory.Exists(fullFolderPath))
            {
                Directory.CreateDirectory(fullFolderPath);
            }
            else
            {
                if (File.Exists(destinationNameWithRelativePath))
                {
                    #region 如果本地文件存在
                    // Same suffix scheme as UploadImage, e.g. photo.jpg and photo_4.jpg present
                    // gives photo_5.jpg.
                    List<string> files = Directory.GetFiles(fullFolderPath, localFileName + "*").ToList();
                    files = files.Select(GetFileNameWithoutExtension).ToList();
                    #region
                    int num = 0, maxNum = 0;
                    foreach (var file in files)
                    {
                        int index = file.LastIndexOf('_');
                        if (index == -1 || index == file.Length - 1) continue;
                        var num_str = file.Substring(index + 1, file.Length - index - 1);
                        try
                        {
                            num = Convert.ToInt32(num_str);
                        }
                        catch
                        {
                            num = -1;
                        }

                        if (num > maxNum) maxNum = num;
                    }
                    #endregion
                    maxNum++;
                    folderName = localFileName + "_" + maxNum + fileTail;
                    #endregion
                }
            }
            fullImgURI = Path.Combine(relativePath, folderName);
            var newFullPath = Path.Combine(LocationInstance.PathBeidouImage, fullImgURI);
            try
            {
                // Overwrites any file already at the target name.
                File.Copy(localFullPath, newFullPath, true);
            }
            catch (Exception ex)
            {
                LogUtil.Warn("img Copy failed:" + ex.Message);
            }
            if (localFullPath != null)
            {
                #region 文件为普通图片

                // Detail type 53700 makes the creative Mixed whatever the extension. Otherwise the
                // extension decides between Flash and Image.
                if ((int)item.ObjectDetailType == 53700)//图文ad。针对图文AD做出的修改
                {
                    item.AdType = BeidouCreativeType.Mixed;
                }
                else
                {
                    if (fileTail == ".swf")
                    {
                        item.AdType = BeidouCreativeType.Flash;
                    }
                    else
                    {
                        item.AdType = BeidouCreativeType.Image;
                    }
                }
                // Stored relative to PathBeidouImage; ImageFullName is what SetImage and
                // DelLocalImg check on disk.
                item.ImageURI = fullImgURI;
                #endregion
            }
        }


        // 保存系统图标至本地
        public static string SetIcon(BeidouCreative wordAd, Bitmap ori_icon, string fileEx, ImageFormat imgFormat)
        {

            // Saves a copy of the icon as the creative's ID plus fileEx in the given format,
            // returning its relative URI. Returns null when the icon is null or the save throws.
            // An existing 789.png leads to 789_1.png, and 789_1.png then to 789_2.png.
            if (ori_icon != null)
            {
                // The icon is saved from a copy made with CopyImage rather than from ori_icon
                // itself.
                Bitmap PngIcon = ImageTool.CopyImage(ori_icon);

                BeidouAdGroup adGroup = wordAd.Parent as BeidouAdGroup;
                long act_id = SEMObjectManagementManager.Manager.CurrentAccount.ID;
                string relativePath = Path.Combine(Path.Combine(act_id.ToString(), adGroup.Parent.ID.ToString()), wordAd.AdGroupID.ToString());
                string fullFolderPath = Path.Combine(LocationInstance.PathBeidouImage, relativePath);

                // 拼接名字
                string newName = wordAd.ID.ToString();
                string fileTail = fileEx;
                string folderName = newName + fileTail;
                string destinationNameWithRelativePath = Path.Combine(LocationInstance.PathBeidouImage, Path.Combine(relativePath, folderName));
                if (!Directory.Exists(fullFolderPath))
                {
                    Directory.CreateDirectory(fullFolderPath);
                }
                else
                {
                    if (File.Exists(destinationNameWithRelativePath))
                    {
                        #region
                        List<string> files = Directory.GetFiles(fullFolderPath, newName + "*").ToList();
                        files = files.Select(GetFileNameWithoutExtension).ToList();
                        #region
                        int num = 0, maxNum = 0;
                        foreach (var file in files)
                        {
                            int index = file.LastIndexOf('_');
                            if (index == -1 || index == file.Length - 1) continue;
                            var num_str = file.Substring(index + 1, file.Length - index - 1);
                            try
                            {
                                num = Convert.ToInt32(num_str);
                            }
                            catch
                            {
                                num = -1;
                            }

                            if (num > maxNum) maxNum = num;
                        }
                        #endregion
                        maxNum++;
                        folderName = newName + "_" + maxNum + fileTail;
                        #endregion
                    }
                }
                try
                {
                    // Any failure while saving yields null instead of a URI.
                    PngIcon.Save(Path.Combine(LocationInstance.PathBeidouImage, Path.Combine(relativePath, folderName)), imgFormat);
                    string imgURI = Path.Combine(relativePath, folderName);
                    return imgURI;
                }
                catch
                {
                    return null;
                }

            }
            else
            {
                return null;
            }

        }

        #region 推广跟踪的图片相关

        /// <summary>
        /// The copy goes through a GDI HBITMAP, so the result does not share state with the source.
        /// The Graphics object, the intermediate bitmap and (on Windows) the HBITMAP are released
        /// before returning.
        /// </summary>
        public static Bitmap CopyImage(Bitmap img)
        {
            Bitmap bitmap = new Bitmap(img.Width, img.Height);
            Graphics g = Graphics.FromImage(bitmap);
            g.DrawImage(img, 0, 0, new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
            g.Dispose();
            IntPtr hBitmap = bitmap.GetHbitmap();
            var image = Image.FromHbitmap(hBitmap);
            // FromHbitmap does not take ownership of the handle, so the GDI handle from GetHbitmap
            // has to be released separately.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                DeleteObject(hBitmap);
            bitmap.Dispose();
            return (Bitmap)image;
        }

        /// <summary>
        /// Scales the whole source into a width × height bitmap through the source and destination
        /// rectangles, so 100×40 drawn into 50×50 is stretched vertically. The result then goes
        /// through the same HBITMAP round trip as the other overload.
        /// </summary>
        public static Bitmap CopyImage(Bitmap img, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bitmap);
            g.DrawImage(img, new Rectangle(0, 0, width, height), new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
            g.Dispose();
            IntPtr hBitmap = bitmap.GetHbitmap();
            var image = Image.FromHbitmap(hBitmap);
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                DeleteObject(hBitmap);
            bitmap.Dispose();
            return (Bitmap)image;
        }

        // gdi32 exists on Windows only; elsewhere (Mono) the call has no such entry point.
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Builds the relative path for a downloaded image, named after the creative ID plus
        /// fileTail, and creates the folder. No collision suffix is added, so a later download for
        /// the same creative reuses the name. Any exception is logged and an empty string is
        /// returned.
        /// </summary>
        public static string ProduceImageURI(BeidouCreative beidouAd, string fileTail)
        {
            string imgURI;
            try
            {

                #region 拼接下载图片的路径，并放入imageURI字段

                string relativePath = null;
                string newFileName = null;
                string fullFolderPath = null;

                relativePath = Path.Combine(
                    Path.Combine(SEMObjectManagementManager.Manager.CurrentAccount.ID.ToString(), beidouAd.Parent.Parent.ID.ToString()),
                    beidouAd.AdGroupID.ToString()
                    );
                newFileName = beidouAd.ID.ToString() + fileTail;

                fullFolderPath = Path.Combine(LocationInstance.PathBeidouImage, relativePath);
                if (!Directory.Exists(fullFolderPath))
                {
                    Directory.CreateDirectory(fullFolderPath);
                }
                imgURI = Path.Combine(relativePath, newFileName);
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                imgURI = "";
            }
            return imgURI;
        }

        #endregion

        #region 图片删除

        /// <summary>
        /// Deletes the creative's local file only when the creative is not New, has no pending
        /// online URL, has image status Original, and the file exists. A failed delete is logged
        /// rather than thrown.
        /// </summary>
        public static void DelLocalImg(BeidouCreative ad)
        {
            if (ad.LocalStatus != SEMObjectStatus.New
                   && string.IsNullOrEmpty(ad.ImageOnlineURL)
                   && ad.ImageStatus == BeidouCreativeImageStatus.Original
                   && File.Exists(ad.ImageFullName))
            {
                try
                {
                    File.Delete(ad.ImageFullName);
                }
                catch (Exception ex)
                {
                    LogUtil.Warn(ex.Message);
                }
            }
        }

        /// <summary>
        /// A null or empty list is a no-op; each creative is checked separately by the single-item
        /// overload.
        /// </summary>
        public static void DelLocalImg(List<BeidouCreative> ads)
        {
            if (ads == null || ads.Count == 0)
            {
                return;
            }
            foreach (var item in ads)
            {
                DelLocalImg(item);
            }
        }

        #endregion
    }

    /// <summary>
    /// Carries the state of one download through WebClient's UserState from SetImage to
    /// wc_DownloadFileCompleted.
    /// </summary>
    public class ThreadObject
    {
        #region --对象

        public ThreadObject(BeidouCreative ad, int rowIndex, string imgUri, string fileTail)
        {
            BeidouAd = ad;
            RowIndex = rowIndex;
            ImgURI = imgUri;
            FileTail = fileTail;
        }

        /// <summary>
        /// 创意对象
        /// </summary>
        public BeidouCreative BeidouAd
        { get; set; }

        /// <summary>
        /// 创意的InidgoGridView中的行坐标。如果小于0，则说明只是重新下载图片并存储到本地，不做其他操作。
        /// </summary>
        public int RowIndex
        { get; set; }

        /// <summary>
        /// 所要处理的图片URI
        /// </summary>
        public string ImgURI
        { get; set; }

        /// <summary>
        /// 所需要处理的图片的后缀
        /// </summary>
        public string FileTail
        { get; set; }

        #endregion
    }
}
