/*
 * Holds the program's shared static state and produces report output. Settings come from the
 * config file next to the executable. The open and temporary project paths and the cover fields
 * are kept here, and FormPrjInfo edits the cover fields. isPrjFileMatch checks a project database
 * against a fixed list of tables and columns. Reports go out through GetOutputTable, which copies
 * the body's table and rewrites rows marked in column 1; PreparePrintDocument hands that copy to
 * the shared MisGoldPrinter with a footer built from the cover fields, while the Excel and CSV
 * exports write it to a file picked in a dialog.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GoldPrinter;

namespace MyBuildingStat
{
    /// <summary>
    /// 系统设置、当前工程文件及封面资料、注册状态，以及报表的打印和输出
    /// </summary>
    public class Db
    {
        #region 系统设置

        /// <summary>
        /// 程序所在目录，以目录分隔符结尾，与文件名直接相连
        /// </summary>
        public static string PathMyBuildingStat = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// 程序的设置文件，与程序同目录
        /// </summary>
        public const string FileConfig = "MyBuildingStat.exe.config";
        /// <summary>
        /// Help file name relative to PathMyBuildingStat; it is filled by ReadConfigFile and stays
        /// empty until a config file has been read.
        /// </summary>
        public static string FileHelp = "";
        /// <summary>
        /// 模板工程文件，新建工程和临时工程文件都由它复制
        /// </summary>
        public static string FileProjectSource = "";
        /// <summary>
        /// File dialog filter in "description|pattern" form; Pub.GetFileExtnameFromPath on this
        /// string gives "yqp", because its last dot comes after any slash.
        /// </summary>
        public static string FilterProjectBackup = "源泉工程文件(*.yqp)|*.yqp";

        /// <summary>
        /// 读设置文件；设置文件或它指明的文件不存在时返回false
        /// </summary>
        public static bool ReadConfigFile()
        {
            // A false return here leaves FileHelp and FileProjectSource holding whatever they held
            // before.
            if (!File.Exists(PathMyBuildingStat + FileConfig))
            {
                return false;
            }
            ConfigClass config = new ConfigClass(FileConfig);
            FileHelp = config.ReadConfig("FileHelp");
            FileProjectSource = config.ReadConfig("FileProjectSource");
            // The && chain stops at an empty name before File.Exists is called on it. A help file
            // that exists plus a missing template still returns false, though both fields keep the
            // values just read.
            return FileHelp != "" && File.Exists(PathMyBuildingStat + FileHelp)
                && FileProjectSource != "" && File.Exists(PathMyBuildingStat + FileProjectSource);
        }

        #endregion

        #region 工程文件

        /// <summary>
        /// 打开着的工程文件，空串表示未打开工程
        /// </summary>
        public static string FileProjectFullName = "";
        /// <summary>
        /// 编辑中的临时工程文件
        /// </summary>
        public static string FileProjectTemp = "";

        /// <summary>
        /// 工程文件的五个表及程序读取的列
        /// </summary>
        private static readonly string[] PrjTableColumns = new string[] {
            "建筑表:建筑名称,栋数,栋建筑面积,栋套内净面积,栋分摊面积,栋分摊率",
            "分区表:建筑名称,分区名称,区数,分摊用,容积率属性,区建筑面积,区套内净面积,区套内面积,区分摊面积,区分摊率,ID",
            "楼层表:建筑名称,分区名称,楼层名称,层数,分摊用,层建筑面积,层套内净面积,层套内面积,层分摊面积,层分摊率,ID",
            "单元表:建筑名称,分区名称,楼层名称,单元名称,单元数,面积,分摊用,栋分摊后面积,区分摊后面积,层分摊后面积,ID",
            "封面资料表:工程编号,工程名称,建设单位,编制单位,编制人,校对人,审核人,打印编制人,打印校对人,打印审核人,打印日期,ID" };

        /// <summary>
        /// Builds the string by putting the given file name after the Data Source key, followed by
        /// the FailIfMissing=True key.
        /// </summary>
        public static string GetPrjConnStr(string strFileName)
        {
            return "Data Source=" + strFileName + ";FailIfMissing=True";
        }

        /// <summary>
        /// 工程文件能打开，并含有五个表及其各列、封面资料表至少一行时为true
        /// </summary>
        public static bool isPrjFileMatch(string strConnStr)
        {
            // The connection is created outside the try, so the finally block closes it on every
            // exit, including the early false returns inside the loop.
            OleDbConnection conn = new OleDbConnection(strConnStr);
            try
            {
                conn.Open();
                foreach (string strTable in PrjTableColumns)
                {
                    // Each entry splits at ':' into the table name [0] and a comma list of columns
                    // [1]; for example, the third entry gives 楼层表 with eleven columns.
                    string[] tableAndColumns = strTable.Split(':');
                    DataSet ds = new DataSet();
                    // A fresh DataSet per table keeps Tables[0] pointing at the table just filled;
                    // SELECT * loads every column so the names can be compared.
                    new OleDbDataAdapter("SELECT * FROM " + tableAndColumns[0], conn).Fill(ds, tableAndColumns[0]);
                    foreach (string strColumn in tableAndColumns[1].Split(','))
                    {
                        // Extra columns in the file are allowed; only a missing listed column
                        // fails the check.
                        if (!ds.Tables[0].Columns.Contains(strColumn))
                        {
                            return false;
                        }
                    }
                    // Only the cover table must hold a row; the other four may be empty.
                    if (tableAndColumns[0] == "封面资料表" && ds.Tables[0].Rows.Count == 0)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as an open error or a missing table, counts as a mismatch
                // instead of propagating.
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        #endregion

        #region 封面资料

        /// <summary>
        /// Cover fields edited by FormPrjInfo; the three Checked flags and StrDateToPrint decide
        /// the footer that PreparePrintDocument builds.
        /// </summary>
        public static string NameProjectNo = "";
        public static string NameProject = "";
        public static string NameConstructor = "";
        public static string NameCompany = "";
        public static string NameEditor = "";
        public static string NameCollator = "";
        public static string NameAssessor = "";
        public static bool CheckedEditor = false;
        public static bool CheckedCollator = false;
        public static bool CheckedAssessor = false;
        public static string StrDateToPrint = "";

        #endregion

        #region 注册

        /// <summary>
        /// Holds the last result of CheckIsRegistered; FormRegister reads it to show the state.
        /// </summary>
        public static bool IsRegistered = false;

        /// <summary>
        /// 替身（stand-in）：厂商的注册码校验不在本源码中，这里如同授权服务器的替身，
        /// 任何注册码都不通过，试用版的限制一直有效。
        /// </summary>
        public static bool CheckIsRegistered()
        {
            IsRegistered = false;
            return IsRegistered;
        }

        #endregion

        #region 报表的打印和输出

        /// <summary>
        /// 面积的格式
        /// </summary>
        public static string StrNx = "0.00";
        /// <summary>
        /// 比率（百分数）的格式
        /// </summary>
        public static string StrNp = "0.00";
        /// <summary>
        /// 放在报表行第1列（从0起）的标记：此行只有第0列的文字，横跨整行
        /// </summary>
        public static string StrToMergeAGridRow = "<整行>";

        /// <summary>
        /// Shared printer; PreparePrintDocument overwrites its Title, Body and Footer, so each
        /// report must be prepared again before it is printed.
        /// </summary>
        public static MisGoldPrinter misGoldPrinter;

        /// <summary>
        /// 程序启动时建立打印组件；未安装打印机时抛出的异常由 Program.Main 提示
        /// </summary>
        static Db()
        {
            // An exception thrown here reaches callers as a TypeInitializationException on the
            // first use of any Db member.
            misGoldPrinter = new MisGoldPrinter();
        }

        /// <summary>
        /// 复制报表的表体；带标记的行只留第0列的文字，blnWholeRow时这文字填满整行以便合并打印
        /// </summary>
        private static DataTable GetOutputTable(Body body, bool blnWholeRow)
        {
            // Copying leaves the body's own table unchanged by the rewriting below.
            DataTable dt = ((DataTable)body.DataSource).Copy();
            foreach (DataRow row in dt.Rows)
            {
                // A marker row needs at least two columns. For example, {"A", "<整行>", "1.00"}
                // becomes {"A", "A", "A"} when blnWholeRow is true, and {"A", "", ""} when it is
                // false.
                if (row[1].ToString() == StrToMergeAGridRow)
                {
                    for (int i = 1; i < dt.Columns.Count; i++)
                    {
                        row[i] = blnWholeRow ? row[0].ToString() : "";
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// 把报表交给打印组件，并附上按封面资料选定要打印的编制人、校对人、审核人及打印日期
        /// </summary>
        public static void PreparePrintDocument(Body body, Title title)
        {
            // Exports pass false instead, so there the marker row's text appears only in column 0.
            body.DataSource = GetOutputTable(body, true);
            body.Merge = GridMergeFlag.Colspan;

            // The footer parts follow a fixed order, each followed by four spaces, and the date is
            // always appended even when empty. With only CheckedCollator set, name A and date D,
            // the footer is "校对人: A    日期: D".
            string strFooter = "";
            if (CheckedEditor)
            {
                strFooter += "编制人: " + NameEditor + "    ";
            }
            if (CheckedCollator)
            {
                strFooter += "校对人: " + NameCollator + "    ";
            }
            if (CheckedAssessor)
            {
                strFooter += "审核人: " + NameAssessor + "    ";
            }
            strFooter += "日期: " + StrDateToPrint;

            // Nothing is printed here; these three properties are only set on the shared printer.
            misGoldPrinter.Title = title;
            misGoldPrinter.Body = body;
            misGoldPrinter.Footer = strFooter;
        }

        /// <summary>
        /// 报表输出到Excel文件：标题、列名、各行
        /// </summary>
        public static void ExportBodyToExcel(Body body, Title title)
        {
            // A null name means the dialog was cancelled, so nothing is written or shown.
            string fileName = IOExcel.GetSaveExcelFileStr("输出到Excel文件");
            if (fileName != null)
            {
                // The sheet is always named 报表 and the title goes in the first row;
                // SaveTableToExcelFile returns false on any exception, so only a generic failure
                // message is possible.
                if (IOExcel.SaveTableToExcelFile(fileName, GetOutputTable(body, false), "报表", title.Text))
                {
                    MessageBox.Show("报表已经输出到Excel文件[" + fileName + "]中。", "提示");
                }
                else
                {
                    MessageBox.Show("报表输出到Excel文件失败！", "提示");
                }
            }
        }

        /// <summary>
        /// 报表输出到csv文件（UTF-8）：标题、列名、各行
        /// </summary>
        public static void ExportBodyToCsv(Body body, Title title)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "csv文件(*.csv)|*.csv";
            saveFileDialog.Title = "输出csv文件";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                DataTable dt = GetOutputTable(body, false);
                StringBuilder sb = new StringBuilder();
                // Output is the title line, one header line and one line per row, with every field
                // quoted by CsvField.
                sb.AppendLine(CsvField(title.Text));
                // The array is reused for the header and for every row, since the width never
                // changes.
                string[] fields = new string[dt.Columns.Count];
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    fields[i] = CsvField(dt.Columns[i].ColumnName);
                }
                sb.AppendLine(string.Join(",", fields));
                foreach (DataRow row in dt.Rows)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        fields[i] = CsvField(row[i].ToString());
                    }
                    sb.AppendLine(string.Join(",", fields));
                }
                try
                {
                    // Encoding.UTF8 writes a byte order mark at the start of the file.
                    File.WriteAllText(saveFileDialog.FileName, sb.ToString(), Encoding.UTF8);
                    MessageBox.Show("报表已经输出到csv文件[" + saveFileDialog.FileName + "]中。", "提示");
                }
                catch (Exception ex)
                {
                    // Write errors, such as a locked file, are shown in a message box and not
                    // thrown.
                    MessageBox.Show("异常：" + ex.Message, "提示");
                }
            }
        }

        /// <summary>
        /// Wraps the text in quotes and doubles any inner quote, so commas and line breaks stay
        /// inside one field; for example, a"b becomes "a""b".
        /// </summary>
        private static string CsvField(string str)
        {
            return "\"" + str.Replace("\"", "\"\"") + "\"";
        }

        #endregion
    }
}
