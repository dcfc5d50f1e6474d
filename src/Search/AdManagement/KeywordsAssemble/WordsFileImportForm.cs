#region usings

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

#endregion

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// Asks for a text file of words for the keyword assembly (one word a line, or several split by
    /// tabs or commas) and, on OK, reads them: blanks trimmed, empty entries and repeats dropped.
    /// </summary>
    public class WordsFileImportForm : SageForm
    {
        private readonly TextBox txtPath = new TextBox();
        private readonly Button btnBrowse = new Button();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();
        private List<string> importWords = new List<string>();

        public WordsFileImportForm()
        {
            this.Text = "Import words";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(380, 80);
            txtPath.SetBounds(10, 12, 290, 22);
            btnBrowse.SetBounds(306, 11, 64, 24);
            btnBrowse.Text = "...";
            btnOK.SetBounds(214, 46, 75, 24);
            btnOK.Text = "OK";
            btnCancel.SetBounds(295, 46, 75, 24);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnBrowse.Click += btnBrowse_Click;
            btnOK.Click += btnOK_Click;
            this.Controls.AddRange(new Control[] { txtPath, btnBrowse, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        /// <summary>The words read from the chosen file.</summary>
        public IEnumerable<string> GetImportWords()
        {
            return importWords;
        }

        /// <summary>
        /// Splits the file's text into words: lines, tabs and commas separate them.
        /// </summary>
        public static List<string> ReadWords(string text)
        {
            return text.Split(new[] { '\r', '\n', '\t', ',', '，' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => w.Trim())
                .Where(w => w.Length > 0)
                .Distinct()
                .ToList();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Text files (*.txt;*.csv)|*.txt;*.csv|All files (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtPath.Text = dialog.FileName;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!File.Exists(txtPath.Text))
            {
                SageMessageBox.Show("The file does not exist: " + txtPath.Text, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Files without a byte-order mark are read in the system's code page (GB2312 on
            // Chinese Windows), as the editor's exports write them.
            importWords = ReadWords(File.ReadAllText(txtPath.Text, Encoding.Default));
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
