/*
 * Shared, lazily created renderer for ad preview HTML, built from the template resource named by
 * TemplateName.
 */
namespace GarveRel.Beidou.Design.BaseControl.BeidouObjectToPreview
{
    internal class BeidouAdToPreview : BeidouAdToPreviewBase
    {
        public BeidouAdToPreview() : base()
        {
        }

        private static BeidouAdToPreview instance;
        public static BeidouAdToPreview Instance
        {
            get
            {
                if (instance == null)
                {
                    // Uses double-checked locking on the base class's static singletonLock; the
                    // public setter replaces the instance directly.
                    lock (singletonLock)
                    {
                        if (instance == null)
                        {
                            instance = new BeidouAdToPreview();
                        }
                    }
                }
                return instance;
            }
            set { instance = value; }
        }

        protected override string TemplateName
        {
            get { return @"GarveRel.Beidou.Design.BaseControl.BeidouObjectToPreview.BeidouAdTemplate.zhCN.htm"; }
        }

        protected override string GetAdPreviewCore(string template, string title, string imgPath, string des1, string des2, string showURL, string linkURL)
        {
            // Placeholders {0} to {5} receive, in this order, the title, image path, first and
            // second description, show URL and link URL, so the template must use that numbering.
            return string.Format(template, title, imgPath, des1, des2, showURL, linkURL);

        }
    }
}
