/*
 * Hosts a save/export toolbar and an exit button, and turns their clicks into calls on delegates
 * that the host assigns. Each main button click sends a default match type with false as its
 * second argument. Each drop-down item sends its own match type with true. Every save and export
 * handler shares one guard flag and lock, so a second save or export cannot start while a callback
 * is still running. AdjustFormLayout grows or shrinks the panel and moves the exit button by the
 * same amount.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    public partial class KRSaveCtl : UserControl
    {
        /// <summary>
        /// Lock object shared by all seven save and export handlers; it is always used together
        /// with ignoreEvent.
        /// </summary>
        private Object instanceLock = new Object();
        /// <summary>
        /// Set to true while a save or export callback runs. Monitor locks are reentrant on the
        /// same thread, so the lock alone would not stop a click the UI thread handles while a
        /// callback is still running; this flag does.
        /// </summary>
        bool ignoreEvent;

        /// <summary>
        /// Host callbacks stored as public delegate fields. While a field is null, clicking the
        /// matching button does nothing.
        /// </summary>
        public Action OnExitClicked;
        /// <summary>
        /// Runs just before OnExportClicked, inside the same guard. It is skipped when
        /// OnExportClicked is null.
        /// </summary>
        public Action BeforeExportClicked;
        public Action<PhoenixManagementObjects.KR.MatchType, bool> OnExportClicked;
        public Action<com.phoenix.v2.KeywordTypeMatchType, bool> OnSaveClicked;

        /// <summary>
        /// InitializeComponent builds the controls and wires the click handlers before InitData
        /// clears the guard flag.
        /// </summary>
        public KRSaveCtl()
        {
            InitializeComponent();
            InitData();
        }

        private void InitData()
        {
            ignoreEvent = false;
        }

        /// <summary>
        /// Exit is forwarded without the ignoreEvent guard, so it still works while a save or
        /// export is running.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            if (OnExitClicked != null)
                OnExitClicked();
        }

        /// <summary>
        /// Main export button. The flag is checked before the lock as a cheap early exit and
        /// checked again after the lock is taken. The handler sets the flag, runs
        /// BeforeExportClicked, then calls OnExportClicked(BroadMatch, false).
        /// </summary>
        private void btnExport_ButtonClick(object sender, EventArgs e)
        {
            if (this.OnExportClicked != null && !this.ignoreEvent)
            {
                lock (instanceLock)
                {
                    if (!ignoreEvent)
                    {
                        try
                        {
                            this.ignoreEvent = true;
                            // If BeforeExportClicked throws, OnExportClicked is skipped and the
                            // exception is logged in the catch below.
                            if (this.BeforeExportClicked != null)
                            {
                                BeforeExportClicked();
                            }
                            this.OnExportClicked(PhoenixManagementObjects.KR.MatchType.BroadMatch, false);
                        }
                        catch (Exception ex)
                        {
                            // Any exception from the callbacks is logged and swallowed, so it
                            // never reaches the WinForms event loop.
                            LogUtil.Fatal(ex.ToString());
                        }
                        finally
                        {
                            // Cleared in finally so the buttons respond again even after a
                            // callback fails.
                            this.ignoreEvent = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the first export drop-down item: same sequence as the main export button, but
        /// sends BroadMatch with true.
        /// </summary>
        private void btnExport_AbroadMatch_Click(object sender, EventArgs e)
        {
            if (this.OnExportClicked != null && !this.ignoreEvent)
            {
                lock (instanceLock)
                {
                    if (!ignoreEvent)
                    {
                        try
                        {
                            this.ignoreEvent = true;
                            if (this.BeforeExportClicked != null)
                            {
                                BeforeExportClicked();
                            }
                            this.OnExportClicked(PhoenixManagementObjects.KR.MatchType.BroadMatch, true);
                        }
                        catch (Exception ex)
                        {
                            LogUtil.Fatal(ex.ToString());
                        }
                        finally
                        {
                            this.ignoreEvent = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the second export drop-down item: same sequence, but sends PhraseMatch with
        /// true.
        /// </summary>
        private void btnExport__PhraseMatch_Click(object sender, EventArgs e)
        {
            if (this.OnExportClicked != null && !this.ignoreEvent)
            {
                lock (instanceLock)
                {
                    if (!ignoreEvent)
                    {
                        try
                        {
                            this.ignoreEvent = true;
                            if (this.BeforeExportClicked != null)
                            {
                                BeforeExportClicked();
                            }
                            this.OnExportClicked(PhoenixManagementObjects.KR.MatchType.PhraseMatch, true);
                        }
                        catch (Exception ex)
                        {
                            LogUtil.Fatal(ex.ToString());
                        }
                        finally
                        {
                            this.ignoreEvent = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the third export drop-down item: despite the ExactMatch handler name, it sends
        /// PreciseMatch with true.
        /// </summary>
        private void btnExport__ExactMatch_Click(object sender, EventArgs e)
        {
            if (this.OnExportClicked != null && !this.ignoreEvent)
            {
                lock (instanceLock)
                {
                    if (!ignoreEvent)
                    {
                        try
                        {
                            this.ignoreEvent = true;
                            if (this.BeforeExportClicked != null)
                            {
                                BeforeExportClicked();
                            }
                            this.OnExportClicked(PhoenixManagementObjects.KR.MatchType.PreciseMatch, true);
                        }
                        catch (Exception ex)
                        {
                            LogUtil.Fatal(ex.ToString());
                        }
                        finally
                        {
                            this.ignoreEvent = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the whole save split button on or off, including its drop-down. The ignoreEvent
        /// guard works separately from this setting.
        /// </summary>
        public void SetSaveEnable(bool enabled)
        {
            this.btnSaveKeyword.Enabled = enabled;
        }

        /// <summary>
        /// Turns the whole export split button on or off, including its drop-down.
        /// </summary>
        public void SetExportEnable(bool enabled)
        {
            this.btnExportSelectedKeyword.Enabled = enabled;
        }

        /// <summary>
        /// Main save button. It uses the same guard as export but has no before-step, and calls
        /// OnSaveClicked(AbroadMatch, false).
        /// </summary>
        private void btnSaveKeyword_ButtonClick(object sender, EventArgs e)
        {
            if (this.OnSaveClicked != null && !this.ignoreEvent)
            {
                lock (instanceLock)
                {
                    if (!ignoreEvent)
                    {
                        try
                        {
                            this.ignoreEvent = true;
                            this.OnSaveClicked(com.phoenix.v2.KeywordTypeMatchType.AbroadMatch, false);
                        }
                        catch (Exception ex)
                        {
                            LogUtil.Fatal(ex.ToString());
                        }
                        finally
                        {
                            this.ignoreEvent = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the first save drop-down item: sends AbroadMatch with true.
        /// </summary>
        private void ToolStripMenuItem_AbroadMatch_Click(object sender, EventArgs e)
        {
            if (this.OnSaveClicked != null && !this.ignoreEvent)
            {
                lock (instanceLock)
                {
                    if (!ignoreEvent)
                    {
                        try
                        {
                            this.ignoreEvent = true;
                            this.OnSaveClicked(com.phoenix.v2.KeywordTypeMatchType.AbroadMatch, true);
                        }
                        catch (Exception ex)
                        {
                            LogUtil.Fatal(ex.ToString());
                        }
                        finally
                        {
                            this.ignoreEvent = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the second save drop-down item: sends PhraseMatch with true.
        /// </summary>
        private void ToolStripMenuItem_PhraseMatch_Click(object sender, EventArgs e)
        {
            if (this.OnSaveClicked != null && !this.ignoreEvent)
            {
                lock (instanceLock)
                {
                    if (!ignoreEvent)
                    {
                        try
                        {
                            this.ignoreEvent = true;
                            this.OnSaveClicked(com.phoenix.v2.KeywordTypeMatchType.PhraseMatch, true);
                        }
                        catch (Exception ex)
                        {
                            LogUtil.Fatal(ex.ToString());
                        }
                        finally
                        {
                            this.ignoreEvent = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the third save drop-down item: sends ExactMatch with true.
        /// </summary>
        private void ToolStripMenuItem_ExactMatch_Click(object sender, EventArgs e)
        {
            if (this.OnSaveClicked != null && !this.ignoreEvent)
            {
                lock (instanceLock)
                {
                    if (!ignoreEvent)
                    {
                        try
                        {
                            this.ignoreEvent = true;
                            this.OnSaveClicked(com.phoenix.v2.KeywordTypeMatchType.ExactMatch, true);
                        }
                        catch (Exception ex)
                        {
                            LogUtil.Fatal(ex.ToString());
                        }
                        finally
                        {
                            this.ignoreEvent = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 调整KRSaveCtl的布局
        /// </summary>
        /// <param name="gap">调整量</param>
        /// <param name="IsLarge">true 调大 ，false 调整小</param>
        public void AdjustFormLayout(int gap, bool IsLarge)
        {
            // Reads the current panel size and exit button position so the change is added to
            // them, not set as an absolute value. The panel height is never changed.
            Size sizePnlSave = this.pnlSave.Size;
            Point exitBtnLoc = this.btnExit.Location;

            // For example, with panel width 400, exit X 300 and gap 50: true gives width 450 and X
            // 350; false gives width 350 and X 250. The exit button keeps the same offset from the
            // panel's right edge either way.
            if (IsLarge)
            {
                this.pnlSave.Size = new Size(sizePnlSave.Width + gap, sizePnlSave.Height);
                this.btnExit.Location = new Point(exitBtnLoc.X + gap, exitBtnLoc.Y);
            }
            else
            {
                this.pnlSave.Size = new Size(sizePnlSave.Width - gap, sizePnlSave.Height);
                this.btnExit.Location = new Point(exitBtnLoc.X - gap, exitBtnLoc.Y);
            }
        }
    
    }
}
