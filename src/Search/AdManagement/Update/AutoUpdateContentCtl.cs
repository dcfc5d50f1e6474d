/*
 * A WinForms user control that reports auto-update status with a headline label, an optional
 * local-version label, an embedded browser for release notes and a link to version details. Its
 * three public setters switch the display between update-available, no-update and update-succeeded
 * states. Each one sends its work through UpdateUI, so it can be called from a worker thread.
 * Navigation errors are logged and swallowed, so the label texts are still set when a page fails
 * to load.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using GarveRel.Shared;
using GarveRel.LocationManagement;
using System.Text;

namespace GarveRel.Search.AdManagement.Update
{
    public partial class AutoUpdateContentCtl : UserControl
    {
        private const string VERSION_URL = "http://blog.example/archive/tag/editor%E7%89%88%E6%9C%AC%E8%AF%B4%E6%98%8E";
        /// <summary>
        /// Base release-notes page; SetUpdateContentString loads it bare or with version query
        /// parameters appended.
        /// </summary>
        private const string UPDATE_VERSION_URL = "http://update.example/editor/update_version.html";
        public AutoUpdateContentCtl()
        {
            InitializeComponent();
            try
            {
                // Starts the browser on a blank page, so nothing remote is shown until a setter
                // picks a page.
                webBrowserUpdateInfo.Url = new Uri("about:blank");
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }
        private void linkLblVersion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The details page opens through Process.Start, outside the embedded browser.
            Process.Start(VERSION_URL);
        }

        /// <summary>
        /// Invoke is synchronous, so a background caller waits until the action has run on the UI
        /// thread; on the UI thread the action runs directly.
        /// </summary>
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

        public void SetUpdateContentString(string newStringVersion)
        {
            // A null or empty version selects the generic update-available view: the local-version
            // label is hidden and the page is loaded without a query.
            if (String.IsNullOrEmpty(newStringVersion))
            {
                UpdateUI(() =>
                    {
                        lblLocalVersion.Visible = false;
                        webBrowserUpdateInfo.Visible = true;//更新说明需要显示html文档
                        try
                        {
                            webBrowserUpdateInfo.Url = new Uri(UPDATE_VERSION_URL);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.LogError(ex);
                        }
                        lblNewVersion.Text = SR.Update_UpdateAvailable;
                        linkLblVersion.Text = SR.Update_ShowVersionDetail;
                    });
                return;
            }

            UpdateUI(() =>
            {
                lblLocalVersion.Visible = true;
                webBrowserUpdateInfo.Visible = true;//更新说明需要显示html文档
                // For version "2.1.0" this builds UPDATE_VERSION_URL?version=2.1.0&oldversion=
                // followed by Versions.Build; both values are appended without escaping.
                StringBuilder sbUrl = new StringBuilder();
                sbUrl.Append(UPDATE_VERSION_URL);
                sbUrl.Append("?version=");//当前显示的在线更新的版本
                sbUrl.Append(newStringVersion);
                sbUrl.Append("&oldversion=");
                sbUrl.Append(Versions.Build);//当前的版本号
                try
                {
                    // A malformed address makes the Uri constructor throw; the error is logged and
                    // the labels below are still set.
                    webBrowserUpdateInfo.Url = new Uri(sbUrl.ToString());
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                }

                lblNewVersion.Text = SR.Update_LatestVersion(newStringVersion);
                lblLocalVersion.Text = SR.Update_CurrentVersion(Versions.Build);
                linkLblVersion.Text = SR.Update_ShowVersionDetail;
            });
        }


        public void SetNoUpdateContentString()
        {
            UpdateUI(() =>
                {
                    lblLocalVersion.Visible = false;
                    // With no update there are no notes to show, so the browser is hidden.
                    webBrowserUpdateInfo.Visible = false;
                    lblNewVersion.Text = SR.Update_NoNewUpdate(Versions.Build, "\r\n");
                    linkLblVersion.Text = SR.Update_ShowVersionDetail;
                });
        }

        public void SetUpdateSuccess(string oldVersionString)
        {
            UpdateUI(() =>
                {
                    lblLocalVersion.Visible = false;
                    webBrowserUpdateInfo.Visible = true;//更新说明需要显示html文档
                    try
                    {
                        webBrowserUpdateInfo.Navigate("file://" + LocationInstance.FullNameVersionHtml);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.LogError(ex);
                    }
                    lblNewVersion.Text = SR.Update_UpdateSuccess(Versions.DisplayVersionNumber.Substring(0, Versions.DisplayVersionNumber.LastIndexOf('.')));
                    linkLblVersion.Text = SR.Update_ShowVersionDetail;
                });
        }

    }
}
