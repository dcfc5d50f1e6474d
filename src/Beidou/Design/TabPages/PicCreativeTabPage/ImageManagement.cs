/*
 * Caches creative images by creative ID in a store capped at 50 entries and returns a thumbnail
 * for each image added. Two lazily created shared instances each keep their own separate cache.
 * When the cap is passed, the oldest entry's image is disposed and its creative's Image is
 * cleared. The thumbnail's shape depends on whether the call was made for an image ad or a word
 * ad.
 */
using System;
using GarveRel.Beidou.Entity;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Design.TabPages.PicCreativeTabPage
{
    public class ImageManagement
    {
        private ImageManagement() { }
        private static ImageManagement instance;
        public static ImageManagement Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ImageManagement();
                }
                return instance;
            }
        }
        private static ImageManagement instance_wordAd;
        public static ImageManagement Instance_wordAd
        {
            get
            {
                if (instance_wordAd == null)
                {
                    instance_wordAd = new ImageManagement();
                }
                return instance_wordAd;
            }
        }

        private Dictionary<long, Image> Images = new Dictionary<long, Image>();
        private Dictionary<Int64, BeidouCreative> ads = new Dictionary<Int64, BeidouCreative>();
        /// <summary>
        /// Records insertion order. It is kept in step with both dictionaries, so dequeuing always
        /// yields the oldest cached ID.
        /// </summary>
        private Queue<Int64> ids = new Queue<Int64>();
        private int MAX_COUNT = 50;
        public Image AddImage(BeidouCreative ad, Image img)
        {
            return AddImage(ad, img, SEMObjectType.ImageAd);
        }

        public Image AddImage_wordAd(BeidouCreative ad, Image img)
        {
            return AddImage(ad, img, SEMObjectType.WordAd);
        }

        private Image AddImage(BeidouCreative ad, Image img,SEMObjectType type)
        {
            // A repeated ID keeps the image first stored for it. The new img is not cached, but
            // its thumbnail is still returned.
            long id = ad.ID;
            if (!Images.ContainsKey(id))
            {
                Images.Add(id, img);
                ids.Enqueue(id);
                ads.Add(id, ad);
            }
            // Each call adds at most one ID, so evicting a single entry keeps the count at 50.
            if (ids.Count > MAX_COUNT)
            {
                long oldestID = ids.Dequeue();
                BeidouCreative oldestAd=null;
                Image oldestImg=null;
                if (Images.ContainsKey(oldestID))
                {
                    oldestImg=Images[oldestID];
                    Images.Remove(oldestID);
                    // Disposing releases the evicted image's GDI+ resources once it leaves the
                    // cache.
                    oldestImg.Dispose();
                }
                if (ads.ContainsKey(oldestID))
                {
                    oldestAd = ads[oldestID];
                    ads.Remove(oldestID);
                    // Clears the creative's reference to the image that was just disposed.
                    oldestAd.Image = null;
                }
            }
            if (type == SEMObjectType.ImageAd)
            {
                // Keeps the aspect ratio at height 50. For example, a 300x150 image gives a 100x50
                // thumbnail.
                return img.GetThumbnailImage((int)((double)img.Width / img.Height * 50), 50, null, IntPtr.Zero);
            }
            else
            {
                // Word-ad thumbnails are always 60x60, whatever the source proportions.
                return img.GetThumbnailImage(60, 60, null, IntPtr.Zero);
            }
        }
    }
}
