/*
 * Exports the image files used by the image creatives of an ExportSource into a zip file that the
 * user picks, with one folder per campaign and one subfolder per ad group. Export first walks the
 * campaigns and ad groups and builds a map from each image path to its folder. HashSetName makes
 * each folder name safe for a file name and unique among its siblings. The map is then written
 * into the archive inside a TaskRunner action that reports weighted progress and checks for
 * cancellation between steps. The class is used through a single instance that is created when
 * first needed.
 */
namespace GarveRel.Search.AdManagement.Beidou
{
    using GarveRel.Beidou.Design;
    using GarveRel.Beidou.Entity;
    using GarveRel.PhoenixManagementObjects.Design;
    using GarveRel.SEMObjectManagement;
    using GarveRel.SEMObjects;
    using GarveRel.Search.AdManagement;
    using GarveRel.SEMObjects.Design;
    using GarveRel.Search.Presentation;
    using GarveRel.Shared;
    using GarveRel.Shared.ProgressTask;
    using static GarveRel.Shared.TaskRunner;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    public class BeidouImageExport
    {
        private static BeidouImageExport _instance;

        private BeidouImageExport()
        {
        }

        /// <summary>
        /// The instance is created on the first read and the same object is returned after that.
        /// </summary>
        public static BeidouImageExport Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BeidouImageExport();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 压缩包内文件夹名（不能有重名，并去除非法字符）
        /// </summary>
        /// <param name="hset"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private string HashSetName(HashSet<string> hset, string name, bool isCam)
        {
            // Suffixes add up rather than replace each other: with "A" and "A_1" already in the
            // set, "A" becomes "A_1", which is taken, and then "A_1_2", which is stored and
            // returned.
            int i = 0;
            // Names are cleaned before the duplicate check, so two names that differ only in
            // removed characters still count as duplicates. The default string comparer is
            // case-sensitive, so "a" and "A" are both kept.
            name = this.ReplaceBadCharOfFileName(name, isCam);
            while (hset.Contains(name))
            {
                i++;
                name = name + "_" + i;
            }
            hset.Add(name);
            return name;
        }

        private string ReplaceBadCharOfFileName(string fileName, bool isCam)
        {
            // Removes each of the nine characters that Windows forbids in file names, so for
            // example "Q1: Sale?" becomes "Q1 Sale".
            string res = fileName;
            res = res.Replace("\\", string.Empty);
            res = res.Replace("/", string.Empty);
            res = res.Replace(":", string.Empty);
            res = res.Replace("*", string.Empty);
            res = res.Replace("?", string.Empty);
            res = res.Replace("\"", string.Empty);
            res = res.Replace("<", string.Empty);
            res = res.Replace(">", string.Empty);
            res = res.Replace("|", string.Empty);
            // A name that is empty, or made only of forbidden characters, gets a fixed placeholder
            // name; isCam picks the campaign placeholder or the ad group placeholder.
            if (string.IsNullOrEmpty(res))
            {
                if (isCam)
                {
                    res = "未命名推广计划";
                }
                else
                {
                    res = "未命名推广组";
                }
            }
            return res;
        }

        public bool? Export(ExportSource source)
        {
            // null means the dialog was cancelled or the run stopped before finishing, true means
            // the archive was written, and false means an exception was caught.
            bool? res = null;

            // Each key is an image file path and its value is the folder inside the archive,
            // "campaign\group", built with Path.Combine.
            Dictionary<string, string> imgFileDirs = new Dictionary<string, string>();

            HashSet<string> campSet = new HashSet<string>();
            HashSet<string> adgroupSet = new HashSet<string>();
            // The default name is the account name, a fixed middle part and a 14-digit timestamp;
            // the dialog adds the .zip extension.
            string fileName = SEMObjectManagementManager.Manager.CurrentAccount.Name + "_WM图片_" + DateTime.Now.ToString("yyyyMMddHHmmss");
            using (SaveFileDialog savedlg = new SaveFileDialog())
            {
                imgFileDirs.Clear();
                savedlg.Filter = " zip files(*.zip)|*.zip";
                savedlg.FileName = fileName;
                savedlg.Title = "导出图片";
                if (savedlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        BeidouAdGroup adgroup = null;
                        TaskRunner.TaskRunnerInstance.RunAction2(() =>
                        {
                            TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                            // Progress weights: the first 0.1 is marked done at once, 0.1 covers
                            // the scan, 0.1 covers creating the archive, and 0.6 is split across
                            // the images, making 0.9 in total.
                            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
                            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));
                            ProgressTask ptSeek = TaskRunner.TaskRunnerInstance.AddProgressTask(0.1);
                            string firstDir = string.Empty;
                            string secondDir = string.Empty;
                            foreach (SEMCampaignBase campaign in source.GetCampaigns<SEMCampaignBase>())//遍历推广计划
                            {
                                if (TaskRunner.TaskRunnerInstance.IsCancelPending)
                                {
                                    return;
                                }
                                // Campaign folder names are unique across the whole export, but
                                // the ad group set is cleared for each campaign, so ad group
                                // folders are only unique within their own campaign.
                                firstDir = this.HashSetName(campSet, campaign.Name, true);
                                adgroupSet.Clear();
                                foreach (SEMAdGroupBase group in source.GetAdGroups<SEMAdGroupBase>(campaign))//遍历推广组
                                {
                                    adgroup = group as BeidouAdGroup;
                                    secondDir = this.HashSetName(adgroupSet, group.Name, false);
                                    foreach (BeidouImageCreative creative in adgroup.ImageCreatives)//遍历创意
                                    {
                                        // Only creatives that have an image path and an empty
                                        // UrlParameter are exported.
                                        if (!string.IsNullOrEmpty(creative.ImageFullName)
                                            && string.IsNullOrEmpty(creative.UrlParameter))
                                        {
                                            // The image path is the key, so an image used more than
                                            // once is exported into the first group folder that
                                            // uses it.
                                            if (!imgFileDirs.ContainsKey(creative.ImageFullName))
                                            {
                                                imgFileDirs.Add(creative.ImageFullName, Path.Combine(firstDir, secondDir));
                                            }
                                        }
                                    }
                                    // Cancellation is checked after each ad group; returning here
                                    // happens before any archive is created, so res stays null.
                                    if (TaskRunner.TaskRunnerInstance.IsCancelPending)
                                    {
                                        return;
                                    }
                                }
                            }
                            TaskRunner.TaskRunnerInstance.EndProgressTask(ptSeek);

                            ZipStorer zip = ZipStorer.Create(savedlg.FileName, string.Empty);
                            // UTF-8 entry names keep non-ASCII folder names, such as the
                            // placeholder names, readable in the archive.
                            zip.EncodeUTF8 = true;
                            ptSeek = TaskRunner.TaskRunnerInstance.AddProgressTask(0.1);
                            TaskRunner.TaskRunnerInstance.EndProgressTask(ptSeek);

                            // Each image gets an equal share of 0.6, so 3 images take 0.2 each.
                            // With no images the share is infinite but never used, because the
                            // loop does not run and an empty archive is written.
                            double every = 0.6 / imgFileDirs.Count;
                            foreach (KeyValuePair<string, string> pair in imgFileDirs)
                            {
                                if (TaskRunner.TaskRunnerInstance.IsCancelPending)
                                {
                                    // The archive is closed before it is deleted so that its file
                                    // handle is released and the deletion can go ahead.
                                    zip.Close();
                                    if (File.Exists(savedlg.FileName))
                                    {
                                        File.Delete(savedlg.FileName);
                                    }
                                    return;
                                }
                                ptSeek = TaskRunner.TaskRunnerInstance.AddProgressTask(every);
                                // A path that no longer exists on disk is skipped, but it still
                                // uses its share of progress.
                                if (File.Exists(pair.Key))
                                {
                                    // The entry path is the mapped folder plus the source file's
                                    // own name.
                                    zip.AddFile(ZipStorer.Compression.Deflate, pair.Key, Path.Combine(pair.Value, Path.GetFileName(pair.Key)), string.Empty);
                                }
                                TaskRunner.TaskRunnerInstance.EndProgressTask(ptSeek);
                            }
                            zip.Close();
                            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                            TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                            // res becomes true only after the archive is closed and all progress
                            // levels are ended.
                            res = true;
                        }, true, true, "正在导出图片", 0, true, "导出图片");
                    }
                    catch (Exception err)
                    {
                        // Only the stack trace is logged; the caller just gets false.
                        LogUtil.Error(err.StackTrace);
                        return false;
                    }
                    // Returns whatever res holds once RunAction2 returns.
                    return res;
                }
                return null;
            }
        }
    }
}
