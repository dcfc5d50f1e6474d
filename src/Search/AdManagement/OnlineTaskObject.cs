/*
 * Keeps two shared instances, one for download work and one for upload work. Each holds the
 * account, campaigns and ad groups a sync task is working on. Each instance is created on first
 * access, and the same object is returned afterwards.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement
{
    public sealed class OnlineTaskObject
    {
        private static OnlineTaskObject downloadTask;
        private static OnlineTaskObject uploadTask;
        private static readonly object syncObj = new object();
        public static OnlineTaskObject DownloadTask
        {
            get
            {
                // Creates the instance only while the field is null; later reads return the
                // existing object without taking the lock.
                if (downloadTask == null)
                {
                    lock (syncObj)
                    {
                        downloadTask = new OnlineTaskObject();
                    }
                }
                return downloadTask;
            }
        }

        /// <summary>
        /// Same pattern as DownloadTask, with its own field, so the upload and download tasks never
        /// share state.
        /// </summary>
        public static OnlineTaskObject UploadTask
        {
            get
            {
                if (uploadTask == null)
                {
                    lock (syncObj)
                    {
                        uploadTask = new OnlineTaskObject();
                    }
                }
                return uploadTask;
            }
        }

        public bool IsIncludedFolders { get; set; }

        public SEMAccountBase WorkAccount { get; set; }

        public IEnumerable<SEMCampaignBase> WorkCampaings { get; set; }

        public IEnumerable<SEMAdGroupBase> WorkAdGroups { get; set; }

        public List<SEMCampaignBase> SelectedCampaings { get; set; }
    }
}
