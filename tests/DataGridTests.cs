/*
 * Binds a three-row DataTable to a WinForms DataGrid on a shown form, moves the current position,
 * and checks the helpers that read fields and rows from the grid. Unknown columns, out-of-range
 * rows and an unbound grid are expected to give null.
 */
using System.Data;
using System.Windows.Forms;
using BaseFunctions;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class DataGridTests
    {
        [Fact]
        public void GridDataAccessReadsTheBoundTable()
        {
            DataTable table = new DataTable("Persons");
            table.Columns.Add("Name");
            table.Columns.Add("City");
            table.Rows.Add("Max", "Berlin");
            table.Rows.Add("Eva", "Hamburg");
            table.Rows.Add("Tom", "Köln");

            using (Form form = new Form())
            {
                DataGrid grid = new DataGrid();
                form.Controls.Add(grid);
                grid.DataSource = table;
                // The form is shown before the position is set, and position 1 makes the second
                // row current.
                form.Show();
                form.BindingContext[table].Position = 1;

                // Without a row index the current row is read. An explicit index, 2 on the next
                // line, reads that row instead.
                Assert.Equal("Hamburg", CLBaseFunctions.GetDataTableFieldValue(grid, "City"));
                Assert.Equal("Tom", CLBaseFunctions.GetDataTableFieldValue(grid, "Name", 2));
                Assert.Same(table.Rows[1], CLBaseFunctions.GetRowFromGrid(grid));

                // An unknown column, a row index past the last row, or a grid with no data source
                // gives null.
                Assert.Null(CLBaseFunctions.GetDataTableFieldValue(grid, "Street"));
                Assert.Null(CLBaseFunctions.GetDataTableFieldValue(grid, "Name", 3));
                Assert.Null(CLBaseFunctions.GetDataTableFieldValue(grid, "Street", 0));
                Assert.Null(CLBaseFunctions.GetRowFromGrid(new DataGrid()));
            }
        }
    }
}
