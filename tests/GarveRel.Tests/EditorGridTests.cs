using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using Xunit;

namespace GarveRel.Tests
{
    public class EditorGridTests
    {
        [Fact]
        public void DropDownCellIsEditedInTheComboTheGridFills()
        {
            var form = new Form();
            var grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
            grid.Columns.Add(new EditorGridViewComboxEditButtonColumn { Name = "Pause" });
            grid.Rows.Add("Paused");
            grid.EditingControlShowing += (s, e) =>
            {
                var combo = (DataGridViewComboxControl)e.Control;
                combo.Items.Clear();
                combo.Items.AddRange(new object[] { "Active", "Paused" });
            };
            form.Controls.Add(grid);
            form.Show();
            try
            {
                grid.CurrentCell = grid[0, 0];
                Assert.True(grid.BeginEdit(false));
                var editor = Assert.IsType<DataGridViewComboxControl>(grid.EditingControl);
                Assert.Equal(1, editor.SelectedIndex);

                editor.SelectedIndex = 0;
                Assert.True(grid.EndEdit());
                Assert.Equal("Active", grid[0, 0].Value);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
