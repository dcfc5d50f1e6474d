using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Opens and closes the small borderless hint windows that float over the main window, one
    /// per FloatFormType: opening a kind again replaces the one open before; a click on the hint
    /// closes it.
    /// </summary>
    public class FloatFormManager
    {
        private static readonly FloatFormManager instance = new FloatFormManager();
        private readonly Dictionary<FloatFormType, Form> openForms = new Dictionary<FloatFormType, Form>();

        public static FloatFormManager Instance
        {
            get { return instance; }
        }

        private FloatFormManager()
        {
        }

        /// <summary>
        /// Shows text in a float form of the given kind whose top edge is centred on location
        /// (screen coordinates), owned by owner.
        /// </summary>
        public void OpenNewFloatForm(FloatFormType type, Point location, string text, Form owner)
        {
            removeFloatForm(type);

            Form form = new Form();
            form.FormBorderStyle = FormBorderStyle.None;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.Manual;
            form.BackColor = SystemColors.Info;
            form.AutoSize = true;
            form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Label label = new Label();
            label.AutoSize = true;
            label.MaximumSize = new Size(300, 0);
            label.Padding = new Padding(6);
            label.ForeColor = SystemColors.InfoText;
            label.Text = text;
            form.Controls.Add(label);
            label.Click += (sender, e) => removeFloatForm(type);
            form.Click += (sender, e) => removeFloatForm(type);
            form.FormClosed += (sender, e) =>
            {
                Form open;
                if (openForms.TryGetValue(type, out open) && open == form)
                    openForms.Remove(type);
            };

            Size size = label.GetPreferredSize(Size.Empty);
            form.Location = new Point(location.X - size.Width / 2, location.Y);
            openForms[type] = form;
            if (owner != null && !owner.IsDisposed)
                form.Show(owner);
            else
                form.Show();
        }

        /// <summary>
        /// Closes the float form of the given kind, if one is open.
        /// </summary>
        public void removeFloatForm(FloatFormType type)
        {
            Form form;
            if (openForms.TryGetValue(type, out form))
            {
                openForms.Remove(type);
                if (!form.IsDisposed)
                    form.Close();
            }
        }
    }
}
