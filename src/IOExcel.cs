/*
 * Reads and writes .xls workbooks through NPOI's HSSF model and wraps the file dialogs used to
 * pick them. Writing builds one sheet from a DataTable in memory and then saves it in one step.
 * Reading goes through OpenWorkbook, which loads the whole workbook and releases the file before
 * returning. The save method reports failure through its bool result, while the two readers show a
 * message box and return null.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace MyBuildingStat
{
    /// <summary>
    /// Excel文件（.xls）的读写
    /// </summary>
    public class IOExcel
    {
        private const string FilterExcel = "Excel文件(*.xls)|*.xls";

        /// <summary>
        /// 选择要写入的Excel文件，取消时返回null
        /// </summary>
        public static string GetSaveExcelFileStr(string strTitle)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = FilterExcel;
            saveFileDialog.Title = strTitle;
            return saveFileDialog.ShowDialog() == DialogResult.OK ? saveFileDialog.FileName : null;
        }

        /// <summary>
        /// 选择要读入的Excel文件，取消时返回null
        /// </summary>
        public static string GetOpenExcelFileStr(string strTitle)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = FilterExcel;
            openFileDialog.Title = strTitle;
            return openFileDialog.ShowDialog() == DialogResult.OK ? openFileDialog.FileName : null;
        }

        /// <summary>
        /// 数据表写入Excel文件的一个工作表：有标题时标题在第一行，然后是列名和各行
        /// </summary>
        public static bool SaveTableToExcelFile(string fileName, DataTable table, string sheetName, string strTitle = null)
        {
            try
            {
                HSSFWorkbook workbook = new HSSFWorkbook();
                ISheet sheet = workbook.CreateSheet(sheetName);
                // r is the next free row index: with a title, column names go in row 1 and data
                // starts at row 2; without one, they go in rows 0 and 1.
                int r = 0;
                if (strTitle != null)
                {
                    sheet.CreateRow(r++).CreateCell(0).SetCellValue(strTitle);
                }
                IRow row = sheet.CreateRow(r++);
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    row.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);
                }
                foreach (DataRow dr in table.Rows)
                {
                    row = sheet.CreateRow(r++);
                    for (int c = 0; c < table.Columns.Count; c++)
                    {
                        // Only double values become numeric cells; other types, such as integers
                        // or decimals, are written as text, and DBNull leaves the cell uncreated.
                        if (dr[c] is double)
                        {
                            row.CreateCell(c).SetCellValue((double)dr[c]);
                        }
                        else if (dr[c] != DBNull.Value)
                        {
                            row.CreateCell(c).SetCellValue(dr[c].ToString());
                        }
                    }
                }
                // FileMode.Create overwrites any existing file, and the file is opened only after
                // the workbook is fully built.
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    workbook.Write(fs);
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure yields false with no message; the caller decides what to show.
                return false;
            }
        }

        /// <summary>
        /// Excel文件中各工作表的名称，不能读取时提示并返回null
        /// </summary>
        public static ArrayList GetExcelSheetNames(string fileName)
        {
            try
            {
                HSSFWorkbook workbook = OpenWorkbook(fileName);
                ArrayList al = new ArrayList();
                for (int i = 0; i < workbook.NumberOfSheets; i++)
                {
                    al.Add(workbook.GetSheetName(i));
                }
                return al;
            }
            catch (Exception)
            {
                MessageBox.Show("不能读取Excel文件[" + fileName + "]！", "提示");
                return null;
            }
        }

        /// <summary>
        /// 读入一个工作表，第一行为列名，各格都作文字；不能读取时提示并返回null
        /// </summary>
        public static DataTable GetTableFromExcelFile(string fileName, string sheetName)
        {
            try
            {
                // GetSheet gives null for an unknown name, and the exception that follows lands in
                // the catch and shows the message.
                ISheet sheet = OpenWorkbook(fileName).GetSheet(sheetName);
                DataTable dt = new DataTable(sheetName);
                // The header is the first row that physically exists, not necessarily row 0; an
                // empty sheet returns a table with no columns.
                IRow head = sheet.GetRow(sheet.FirstRowNum);
                if (head == null)
                {
                    return dt;
                }
                // LastCellNum is one past the last cell index, so every position becomes a column.
                // An empty header text gets a default name from DataTable, while two equal header
                // texts throw and end in the catch.
                for (int c = 0; c < head.LastCellNum; c++)
                {
                    ICell cell = head.GetCell(c);
                    dt.Columns.Add(cell == null ? "" : cell.ToString());
                }
                // Missing rows between the first and last row still become rows of empty strings,
                // and cells beyond the header width are dropped.
                for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    DataRow dr = dt.NewRow();
                    for (int c = 0; c < dt.Columns.Count; c++)
                    {
                        ICell cell = row == null ? null : row.GetCell(c);
                        // Columns added by name are string columns, so every value is stored as
                        // text.
                        dr[c] = cell == null ? "" : cell.ToString();
                    }
                    dt.Rows.Add(dr);
                }
                return dt;
            }
            catch (Exception)
            {
                MessageBox.Show("不能读取Excel文件[" + fileName + "]的工作表[" + sheetName + "]！", "提示");
                return null;
            }
        }

        private static HSSFWorkbook OpenWorkbook(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // The constructor reads the whole stream, so the workbook stays usable after the
                // stream is closed on return.
                return new HSSFWorkbook(fs);
            }
        }
    }
}
