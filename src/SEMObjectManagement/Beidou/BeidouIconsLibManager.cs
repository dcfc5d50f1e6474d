/*
 * Keeps a per-account library of 60 by 60 icon images in a folder named after the current account
 * ID, holding thumbnails and file paths in two parallel lists ordered newest first. The lists load
 * lazily on the first read of AllImages, which runs the disk scan on the TaskRunner and waits for
 * it. The scan prunes old files and deletes any that cannot be read or have the wrong size.
 * Saving, moving and deleting change the files and keep both lists aligned index for index.
 * Instance hands out one manager per current account and replaces it, disposing the old
 * thumbnails, when the account changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using GarveRel.LocationManagement;
using System.IO;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using System.Threading;
using GarveRel.SEMObjectManagement.Beidou;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.SEMObjectManagement.Beidou
{
    public class BeidouIconsLibManager
    {
        /// <summary>
        /// Thumbnail i in allImgs belongs to file path i in allPaths, newest first; every change
        /// must keep the two lists aligned.
        /// </summary>
        List<Image> allImgs;
        List<string> allPaths;
        public long accountId { get; set; }
        /// <summary>
        /// Creates an empty list when nothing is loaded yet but does not read the disk; paths are
        /// filled only as part of loading AllImages.
        /// </summary>
        public List<string> AllPaths
        {
            get
            {
                if (this.allPaths == null)
                    this.allPaths = new List<string> { };
                return this.allPaths;
            }
        }
        /// <summary>
        /// The first read blocks until the disk scan in GetImgsFromIconsLib finishes, then returns
        /// the cached list.
        /// </summary>
        public List<Image> AllImages
        {
            get
            {
                if (this.allImgs == null)
                    this.allImgs = this.GetImgsFromIconsLib();
                return this.allImgs;
            }
        }
        /// <summary>
        /// Returns the shared newest thumbnail when the library is loaded; otherwise it opens the
        /// newest file as a new Bitmap, which the caller then owns. It logs the path and returns
        /// null if that file cannot be opened.
        /// </summary>
        public Image LastImage
        {
            get
            {
                if (this.allImgs != null && this.allImgs.Count > 0)
                    return this.allImgs[0];
                if (!string.IsNullOrEmpty(this.LastPath))
                {
                    try
                    {
                        return new Bitmap(this.LastPath);

                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.LogError(ex);
                        LogUtil.Error("Path:" + this.LastPath);
                        return null;

                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Returns the first cached path, or otherwise the newest file by name on disk, or null
        /// when the folder is empty.
        /// </summary>
        public string LastPath
        {
            get
            {
                if (this.allPaths != null && this.allPaths.Count > 0)
                    return this.allPaths[0];
                return GetLastPath();
            }
        }
        /// <summary>
        /// Built from the account that is current at the time of the call, not from the accountId
        /// property.
        /// </summary>
        private string myLibPath
        {
            get
            {
                return Path.Combine(LocationInstance.PathBeidouIconsLib, SEMObjectManagementManager.Manager.CurrentAccount.ID.ToString());
            }
        }
        public void SaveIntoLib(Bitmap img)
        {
            this.SaveIntoLib(img, img.RawFormat);
        }
        public void SaveIntoLib(Bitmap img, ImageFormat imgFormat)
        {
            EnsureLibDir();
            // The timestamp down to milliseconds makes file names sort in save order, which the
            // newest-first loading relies on; the file gets a .jpg extension whatever imgFormat
            // is.
            string pref = System.DateTime.Now.ToString("yyyMMddHHmmssfff");
            string imgpath = Path.Combine(this.myLibPath, pref + ".jpg");
            img.Save(imgpath, imgFormat);
            // The lists are updated only when already loaded; otherwise the next load finds the
            // new file on disk. The copy goes to the front to keep the newest-first order.
            if (this.allImgs != null && this.allPaths != null)
            {
                this.allImgs.Insert(0, ImageTool.CopyImage(img, 60, 60));
                this.allPaths.Insert(0, imgpath);
            }
        }

        /// <summary>
        /// Saves img as a new file with a fresh timestamp and deletes the old file, so it becomes
        /// the newest entry. It expects the library to be loaded and path to be in AllPaths.
        /// </summary>
        public void MoveToLastest(string path, Bitmap img)
        {
            if (!File.Exists(path))
                return;
            // The format is read before the old file is deleted, and the new file is written
            // before that deletion.
            ImageFormat imgf = this.GetImageFormat(path);
            if (File.Exists(path))
            {
                int i = this.allPaths.IndexOf(path);
                this.allImgs.RemoveAt(i);
                this.allPaths.Remove(path);
                this.SaveIntoLib(img, imgf);
                File.Delete(path);
            }
        }

        /// <summary>
        /// Opens the file only to read its RawFormat and disposes the Bitmap at once, which
        /// releases the file. Returns null when the file cannot be read as an image.
        /// </summary>
        public ImageFormat GetImageFormat(string path)
        {
            try
            {
                Bitmap bt = new Bitmap(path);
                ImageFormat foramt = null;
                foramt = bt.RawFormat;
                bt.Dispose();
                return foramt;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Removes the path and the thumbnail at the same index, disposes the Bitmap passed in,
        /// then deletes the file. Throws when the file does not exist.
        /// </summary>
        public void DelFromLib(Bitmap img, string filePath)
        {
            if (File.Exists(filePath))
            {
                int i = this.allPaths.IndexOf(filePath);
                this.allPaths.Remove(filePath);
                if (i != -1)
                    this.allImgs.RemoveAt(i);
                img.Dispose();
                File.Delete(filePath);
            }
            else
            {
                throw new Exception("no img in icons lib");
            }
        }

        /// <summary>
        /// Asks for a target with a save dialog and copies the file there, overwriting any existing
        /// file. Nothing happens if the dialog is cancelled, and it throws when the source file
        /// does not exist.
        /// </summary>
        public void ExportFromLib(Bitmap img, string filePath)
        {
            if (File.Exists(filePath))
            {
                var sfd = new System.Windows.Forms.SaveFileDialog();
                sfd.Filter = " 图片文件(*.jpg)|*.jpg";
                sfd.FilterIndex = 2;
                sfd.RestoreDirectory = true;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    string saveFileName = sfd.FileName.ToString();
                    File.Copy(filePath, saveFileName, true);

                    SageMessageBox.Show("导出成功.");
                }
            }
            else
            {
                throw new Exception("no img in icons lib");
            }
        }
        private void EnsureLibDir()
        {
            if (!Directory.Exists(this.myLibPath))
            {
                Directory.CreateDirectory(this.myLibPath);
            }
        }
        /// <summary>
        /// Scans the folder on a TaskRunner task while the calling thread waits on
        /// autoEventLoading, then returns the thumbnails the task collected.
        /// </summary>
        private List<Image> GetImgsFromIconsLib()
        {
            EnsureLibDir();
            List<Image> imgs = new List<Image>();
            AutoResetEvent autoEventLoading = new AutoResetEvent(false);
            TaskRunner.TaskRunnerInstance.RunFunction(
                (param) =>
                { 
                    TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                    TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
                    TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));

                    try
                    {
                    List<string> files = Directory.GetFiles(this.myLibPath).ToList<string>();
                    files.Sort();
                    this.allPaths = new List<string>();
                    if (files.Count > 0)
                    {
                        // Above 100 files only the newest 100 by name are loaded, and above 200
                        // the oldest ones are deleted down to 200. For example, with 250 files the
                        // oldest 50 are deleted, the newest 100 are loaded, and 100 stay on disk
                        // unloaded.
                        if (files.Count > 100)
                        {
                            List<string> delFile = new List<string> { };
                            if (files.Count > 200)
                            {
                                delFile = files.GetRange(0, files.Count - 200);
                            }

                            files = files.GetRange(files.Count - 100, 100);
                            foreach (string filePath in delFile)
                            {
                                try
                                {
                                    File.Delete(filePath);
                                }
                                catch
                                { 
                                }
                            }
                        }
                        Bitmap img = null;
                        Image wimg = null;

                        // Walks from the newest file back to the oldest so both lists come out
                        // newest first. Any file that fails to open or is not exactly 60 by 60 is
                        // deleted from disk.
                        for (int i = files.Count - 1; i >= 0; i--)
                        {
                            try
                            {
                                img = null;
                                img = new Bitmap(files[i]);
                                if (img.Width != 60 || img.Height != 60)
                                {
                                    throw new Exception("Not match size");
                                }
                                // A copy is kept so the Bitmap opened from the file can be
                                // disposed, which releases the file.
                                wimg = ImageTool.CopyImage(img, 60, 60);
                                imgs.Add(wimg);
                                this.allPaths.Add(files[i]);
                                img.Dispose();
                            }
                            catch
                            {
                                if (img != null)
                                {
                                    img.Dispose();
                                }
                                File.Delete(files[i]);
                            }
                        }
                    }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.LogError(ex);
                    }
                    finally
                    {
                        // Signalled on every path, so WaitOne always returns.
                        autoEventLoading.Set();
                    }
                    TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                    TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                    return null;
                }, null, false, true, true);
            // Blocks until the task sets the event in its finally block.
            autoEventLoading.WaitOne();
            
            return imgs;
        }

        /// <summary>
        /// Same newest-by-name rule as the loader, read straight from disk; the folder is created
        /// if missing.
        /// </summary>
        private String GetLastPath()
        {
            if (!Directory.Exists(this.myLibPath))
            {
                Directory.CreateDirectory(this.myLibPath);
            }


            List<string> files = Directory.GetFiles(this.myLibPath).ToList<string>();
            files.Sort();
            if (files.Count <= 0)
                return null;
            return files[files.Count - 1];
        }

        /// <summary>
        /// Disposes every cached thumbnail and drops both lists, so the next read of AllImages
        /// loads again from disk.
        /// </summary>
        public void ClearLib()
        {
            if (this.allImgs != null)
            {
                this.allImgs.ForEach(j => j.Dispose());
                this.allImgs.Clear();
                this.allImgs = null;
            }
            if (this.allPaths != null)
            {
                this.allPaths.Clear();
                this.allPaths = null;
            }
        }

        private static BeidouIconsLibManager instance;

        /// <summary>
        /// Uses account ID 0 when there is no current account. A new manager replaces the old one
        /// whenever the current account ID differs, and the old thumbnails are disposed first. This
        /// getter takes no lock.
        /// </summary>
        public static BeidouIconsLibManager Instance
        {
            get
            {
                long acid = 0;
                if (SEMObjectManagementManager.Manager.CurrentAccount != null)
                {
                    acid = SEMObjectManagementManager.Manager.CurrentAccount.ID;
                }
                if (instance == null || instance.accountId != acid)
                {
                    if (instance != null)
                    {
                        instance.ClearLib();
                    }
                    instance = new BeidouIconsLibManager();
                    instance.accountId = acid;
                }

                return instance;
            }
        }
    }
}
