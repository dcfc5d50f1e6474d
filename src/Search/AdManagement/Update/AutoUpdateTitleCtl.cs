/*
 * A user control whose background image is the update banner. SetUpdateTitleImg picks one of four
 * images from the current thread culture and from whether an update exists, and it runs on the UI
 * thread through the same Invoke pattern as the content control.
 */
using System;
using System.Windows.Forms;
using GarveRel.AutoUpdate;
using GarveRel.Shared;
using GarveRel.LocationManagement;
using System.Threading;
using GarveRel.OptionConfig;
namespace GarveRel.Search.AdManagement.Update
{
    public partial class AutoUpdateTitleCtl : UserControl
    {
        public AutoUpdateTitleCtl()
        {
            InitializeComponent();
        }

        private void UpdateUI(Action function)
        {
            if (InvokeRequired)
            {
                Invoke(function);
            }
            else
            {
                function();
            }
        }

        public void SetUpdateTitleImg(bool hasNoUpdate)
        {
            UpdateUI(() =>
                {
                    // This is an exact match, so any culture other than "en-US", including
                    // "en-GB", gets the Zh images. The culture read is that of the thread running
                    // the lambda, which is the UI thread after Invoke.
                    if (System.Threading.Thread.CurrentThread.CurrentCulture.ToString().Equals("en-US"))
                    {
                        if (hasNoUpdate)
                        {
                            BackgroundImage = Properties.Resources.Update_Title_Done_En;
                            // These returns leave only the lambda, which keeps the Zh branch below
                            // from overwriting the image.
                            return;
                        }
                        else
                        {
                            BackgroundImage = Properties.Resources.Update_Title_New_En;
                            return;
                        }
                    }

                    if (hasNoUpdate)
                    {
                        BackgroundImage = Properties.Resources.Update_Title_Done_Zh;
                    }
                    else
                    {
                        BackgroundImage = Properties.Resources.Update_Title_New_Zh;
                    } 
                });
        }

    }
}
