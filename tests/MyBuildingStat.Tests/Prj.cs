/*
 * Acts on FormProject's controls the way a user would. The helpers find a grid row by the text in
 * a name column and make one of its cells current, put text into a text box, read a column back,
 * and edit one cell. Controls are looked up by field name through Ui.Get, and Ui.Pump follows
 * every change of the current cell.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace MyBuildingStat.Tests
{
    /// <summary>
    /// 在编辑工程窗口中选行、填名称、改格子，如同用户操作
    /// </summary>
    static class Prj
    {
        public static DataGridView Grid(FormProject p, string grid)
        {
            return Ui.Get<DataGridView>(p, grid);
        }

        /// <summary>
        /// 点选表格中名称为value的一行
        /// </summary>
        public static void Select(FormProject p, string grid, string column, string value)
        {
            DataGridView g = Grid(p, grid);
            // First throws when no row has that text, which fails the test. With duplicate names
            // the topmost row is used.
            DataGridViewRow row = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells[column].Value.ToString() == value);
            g.CurrentCell = row.Cells[column];
            Ui.Pump();
        }

        public static void Type(FormProject p, string textBox, string text)
        {
            Ui.Get<TextBox>(p, textBox).Text = text;
        }

        /// <summary>
        /// 表格中一列的各行文字
        /// </summary>
        public static string[] Column(FormProject p, string grid, string column)
        {
            return Grid(p, grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToArray();
        }

        /// <summary>
        /// 在表格中名称为name的一行改一格，再点回名称格以提交
        /// </summary>
        public static void Edit(FormProject p, string grid, string nameColumn, string name, string column, object value)
        {
            DataGridView g = Grid(p, grid);
            DataGridViewRow row = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells[nameColumn].Value.ToString() == name);
            // 容积率属性 is found as the row's first combo-box cell rather than by column name.
            DataGridViewCell cell = column == "容积率属性"
                ? row.Cells.Cast<DataGridViewCell>().First(c => c is DataGridViewComboBoxCell)
                : row.Cells[column];
            g.CurrentCell = cell;
            // Cells with an editing control take the value as text; for example, 45.5 is typed as
            // "45.5". Cells without one, such as check boxes, get the value set on the cell and
            // are marked dirty so EndEdit commits it.
            if (g.BeginEdit(true) && g.EditingControl != null)
            {
                g.EditingControl.Text = value.ToString();
                g.EndEdit();
            }
            else
            {
                ((IDataGridViewEditingCell)cell).EditingCellFormattedValue = value;
                g.NotifyCurrentCellDirty(true);
                g.EndEdit();
            }
            Ui.Pump();
            // Moves to the first visible cell of another column in the same row. The row stays
            // current, so the row's own edit may still be open afterwards.
            g.CurrentCell = g.CurrentRow.Cells.Cast<DataGridViewCell>().First(c => c.Visible && c.ColumnIndex != cell.ColumnIndex);
            Ui.Pump();
        }

        public static DataTable Table(FormProject p, string table)
        {
            // The DataSet indexer gives null for a table name it does not hold.
            return Ui.Get<DataSet>(p, "dsProject").Tables[table];
        }
    }
}
