/*
 * Tests the project draft round trip and its error paths. The sample project is exported to an
 * .xls sheet, that sheet is imported into a newly created empty project, and the two files are
 * compared table by table. Two bad inputs are also checked: a workbook whose only sheet has the
 * wrong layout, and a file that is not Excel at all. Project flattens 建筑表, 分区表, 楼层表 and 单元表 into
 * sorted pipe-joined row strings, so two project files compare with a single Assert.Equal.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Xunit;

namespace MyBuildingStat.Tests
{
    /// <summary>
    /// 工程稿：整个工程导出为一个 Excel 工作表，再导入空工程
    /// </summary>
    public class DraftTests
    {
        /// <summary>
        /// Each query sorts by its key columns, so rows read from two files line up in the same
        /// order. SelectMany chains the four tables in a fixed order, so a row missing or changed
        /// in any table makes the arrays differ.
        /// </summary>
        static string[] Project(string file)
        {
            return new[] {
                "SELECT 建筑名称, 栋数 FROM 建筑表 ORDER BY 1",
                "SELECT 建筑名称, 分区名称, 区数, 分摊用, 容积率属性 FROM 分区表 ORDER BY 1, 2",
                "SELECT 建筑名称, 分区名称, 楼层名称, 层数, 分摊用 FROM 楼层表 ORDER BY 1, 2, 3",
                "SELECT 建筑名称, 分区名称, 楼层名称, 单元名称, 单元数, 面积, 分摊用 FROM 单元表 ORDER BY 1, 2, 3, 4" }
                .SelectMany(sql => Ui.Read(file, sql).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray))).ToArray();
        }

        [Fact]
        public void 工程稿导出后导入空工程得到同样的工程()
        {
            Ui.Run(() =>
            {
                string sample = TestData.Sample();
                string xls = Ui.Temp("工程稿.xls");
                string empty = Ui.Temp("空工程.yqp");
                FormContainer main = Ui.Start(sample);
                Ui.Answer(Ui.Pick(xls));
                Ui.Click(main.formProject, "button工程稿导出Excel文件");
                Assert.Equal("工程稿已经导出到Excel文件[" + xls + "]中。", Ui.Log.Last());

                Ui.Answer(Ui.Pick(empty));
                Ui.Click(main, "新建工程文件toolStripMenuItem");
                string sheet = null;
                // This callback runs on the sheet-choice form opened by the import. It records
                // which sheet listBoxItems has selected before confirming, and the later assertion
                // expects the exported sheet YQStat工程.
                Ui.Answer(Ui.Pick(xls), f =>
                {
                    sheet = Ui.Get<ListBox>(f, "listBoxItems").SelectedItem.ToString();
                    Ui.Click(f, "buttonOK");
                });
                Ui.Click(main.formProject, "button导入Excel工程稿文件");
                Assert.Equal("YQStat工程", sheet);
                // The comparison reads both files from disk, so the imported project is saved
                // before the empty file is read.
                Ui.Click(main, "保存工程toolStripMenuItem");
                Assert.Equal(Project(sample), Project(empty));
            });
        }

        [Fact]
        public void 导入结构不符的工作表时提示()
        {
            Ui.Run(() =>
            {
                string xls = Ui.Temp("其他.xls");
                // Builds a real workbook with one sheet holding a single 名称 column and one data
                // row. It opens as Excel but does not have the draft's structure.
                HSSFWorkbook book = new HSSFWorkbook();
                book.CreateSheet("表一").CreateRow(0).CreateCell(0).SetCellValue("名称");
                book.GetSheet("表一").CreateRow(1).CreateCell(0).SetCellValue("甲");
                using (FileStream fs = new FileStream(xls, FileMode.Create))
                {
                    book.Write(fs);
                }
                string text = Ui.Temp("文本.xls");
                File.WriteAllText(text, "不是Excel文件");
                FormContainer main = Ui.Start(TestData.Sample());
                Ui.Answer(Ui.Pick(xls), f => Ui.Click(f, "buttonOK"));
                Ui.Click(main.formProject, "button导入Excel工程稿文件");
                Assert.Equal("导入的Excel文件结构不符合！不能完整导入。\n请参阅示范文件“输入模版.xls”。", Ui.Log.Last());
                Ui.Answer(Ui.Pick(text));
                Ui.Click(main.formProject, "button导入Excel工程稿文件");
                Assert.Equal("不能读取Excel文件[" + text + "]！", Ui.Log.Last());
                // After both rejected imports the building grid still lists the sample's A and B,
                // so neither import touched the open project.
                Assert.Equal(new[] { "A", "B" }, Prj.Column(main.formProject, "dataGridViewBuilding", "建筑名称"));
            });
        }
    }
}
