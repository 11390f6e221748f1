/*
 * Drives each of the nine area reports through every output path on the sample project, and checks
 * that the outputs agree with one another and with figures worked out by hand from
 * TestData.Sample. Report selects a building, section and floor in the project window, then opens
 * the print preview, which Preview closes once a page is drawn. It then prints to the PDF printer
 * and reads the text back through Printed and Run, and exports Excel and csv, parsing them with
 * ReadXls and ReadCsv. Each figure passed in must appear in the PDF text and in some csv cell, and
 * the Excel and csv rows must match cell for cell. Each test then checks exact csv rows built with
 * Row.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace MyBuildingStat.Tests
{
    /// <summary>
    /// 九种报表：打印预览、打印到 PDF 打印机、输出到 Excel、输出 csv，各输出的数字一致并与手算相符
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// The PDF printer is expected to write into the PDF folder under HOME, and both Printed
        /// and the file counts in Report look there.
        /// </summary>
        static readonly string PdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");

        /// <summary>
        /// 等待 PDF 打印机写出比 since 新的文件，返回其文字
        /// </summary>
        public static string Printed(DateTime since, string pdftotextOptions = "-layout")
        {
            // 600 polls of 100 ms give roughly a minute before the timeout.
            for (int i = 0; i < 600; i++)
            {
                // Only files written after since count, and of those the newest is taken, so PDFs
                // already in the folder are ignored.
                FileInfo pdf = Directory.Exists(PdfDir) ? new DirectoryInfo(PdfDir).GetFiles("*.pdf").Where(f => f.LastWriteTimeUtc > since).OrderBy(f => f.LastWriteTimeUtc).LastOrDefault() : null;
                if (pdf != null && pdf.Length > 0)
                {
                    // A non-empty file may still be growing, so this pause gives the printer time
                    // to finish before pdftotext reads it.
                    Thread.Sleep(500);
                    // The trailing "-" makes pdftotext write the text to standard output, which
                    // Run returns.
                    return Run("pdftotext", pdftotextOptions + " \"" + pdf.FullName + "\" -");
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("PDF 打印机没有写出文件");
        }

        /// <summary>
        /// 等打印预览画出页面后关闭它
        /// </summary>
        public static readonly Action<Form> Preview = f =>
        {
            // Pumps messages until the printer reports a page number above zero, or at most 100
            // times, so the form is not closed before a page is drawn; Report asserts pageNo
            // afterwards.
            for (int i = 0; i < 100 && Ui.Get<int>(Db.misGoldPrinter, "pageNo") == 0; i++)
            {
                Ui.Pump();
            }
            f.Close();
        };

        /// <summary>
        /// Starts a program without the shell and returns everything it wrote to standard output,
        /// decoded as UTF-8.
        /// </summary>
        public static string Run(string program, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.StandardOutputEncoding = Encoding.UTF8;
            using (Process process = Process.Start(info))
            {
                // Output is read to the end before waiting for exit, because waiting first could
                // block once the child fills the pipe.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// Reads the first sheet of an .xls file into one string array per row, from row 0 through
        /// LastRowNum.
        /// </summary>
        public static List<string[]> ReadXls(string file)
        {
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                List<string[]> rows = new List<string[]>();
                for (int r = 0; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    // A missing row becomes an empty array and a missing cell an empty string, so
                    // row indices still line up with the csv; LastCellNum is one past the last
                    // cell index.
                    rows.Add(row == null ? new string[0] : Enumerable.Range(0, row.LastCellNum).Select(c => row.GetCell(c) == null ? "" : row.GetCell(c).ToString()).ToArray());
                }
                return rows;
            }
        }

        /// <summary>
        /// Each line must start and end with a quote character; those two are dropped and the rest
        /// is split on "," between quotes, so "A","2","" gives A, 2 and an empty cell.
        /// </summary>
        public static List<string[]> ReadCsv(string file)
        {
            return File.ReadAllLines(file, Encoding.UTF8).Select(line => line.Substring(1, line.Length - 2).Split(new[] { "\",\"" }, StringSplitOptions.None)).ToList();
        }

        /// <summary>
        /// 选好建筑、分区、楼层后，对一种报表依次打印预览、打印、输出Excel和csv，返回 csv 的各行
        /// </summary>
        static List<string[]> Report(string item, string split, string title, string building, string section, string floor, params string[] figures)
        {
            // Set inside the UI callback and returned after Ui.Run has finished.
            List<string[]> csv = null;
            Ui.Run(() =>
            {
                FormContainer main = Ui.Start(TestData.Sample());
                FormProject p = main.formProject;
                Prj.Select(p, "dataGridViewBuilding", "建筑名称", building);
                if (section != null)
                {
                    Prj.Select(p, "dataGridViewSection", "分区名称", section);
                }
                if (floor != null)
                {
                    Prj.Select(p, "dataGridViewLayer", "楼层名称", floor);
                }

                // Counted before printing so that the check after printing can demand exactly one
                // new PDF.
                int pdfCount = Directory.Exists(PdfDir) ? Directory.GetFiles(PdfDir, "*.pdf").Length : 0;
                Ui.Answer(Preview);
                // Reports with a split button are previewed through that button's click handler,
                // and the others through their preview menu item.
                if (split != null)
                {
                    Ui.Handler(p, split + "_ButtonClick");
                }
                else
                {
                    Ui.Click(p, item + "_打印预览ToolStripMenuItem");
                }
                // The preview dialog must be the only logged event, so no refusal or error message
                // was shown.
                Assert.Equal(new[] { "PrintPreviewDialog" }, Ui.Log);
                Assert.True(Ui.Get<int>(Db.misGoldPrinter, "pageNo") > 0);

                DateTime since = DateTime.UtcNow;
                Ui.Click(p, item + "_打印ToolStripMenuItem");
                // Runs of whitespace are collapsed to one space because the layout mode pads
                // columns, and the title's double space is collapsed the same way before the
                // search.
                string pdf = System.Text.RegularExpressions.Regex.Replace(Printed(since), @"\s+", " ");
                Assert.Contains(title.Replace("  ", " "), pdf);
                // The wait lets any second file appear before the count is checked.
                Thread.Sleep(1000);
                Assert.Equal(pdfCount + 1, Directory.GetFiles(PdfDir, "*.pdf").Length);
                foreach (string figure in figures)
                {
                    Assert.Contains(figure, pdf);
                }

                // Each export asks for a file name, and Ui.Pick answers that dialog with the temp
                // path.
                string xls = Ui.Temp("报表.xls");
                Ui.Answer(Ui.Pick(xls));
                Ui.Handler(p, item + "_输出到ExcelToolStripMenuItem_Click");
                string csvFile = Ui.Temp("报表.csv");
                Ui.Answer(Ui.Pick(csvFile));
                Ui.Handler(p, item + "_输出csv文件ToolStripMenuItem_Click");

                csv = ReadCsv(csvFile);
                List<string[]> excel = ReadXls(xls);
                Assert.Equal(title, csv[0][0]);
                Assert.Equal(csv.Count, excel.Count);
                for (int r = 0; r < csv.Count; r++)
                {
                    // Excel rows may lack trailing empty cells, so they are padded with "" up to
                    // the csv row's length before comparing; this assumes no Excel row is longer
                    // than its csv row.
                    Assert.Equal(csv[r].Select(c => c).ToArray(), excel[r].Concat(Enumerable.Repeat("", csv[r].Length - excel[r].Length)).ToArray());
                }
                // No cell may still hold the marker string used for merged grid rows.
                Assert.DoesNotContain(csv.SelectMany(r => r), c => c.Contains(Db.StrToMergeAGridRow));
                foreach (string figure in figures)
                {
                    // A figure may match a whole cell or only part of one, such as a number inside
                    // a summary sentence.
                    Assert.Contains(csv.SelectMany(r => r), c => c == figure || c.Contains(figure));
                }
                // Exactly two confirmation messages are expected, one per export, each naming the
                // file written.
                Assert.Equal(new[] { "报表已经输出到Excel文件[" + xls + "]中。", "报表已经输出到csv文件[" + csvFile + "]中。" },
                    Ui.Log.Where(m => m.StartsWith("报表已经")));
            });
            return csv;
        }

        /// <summary>
        /// Joins one csv row with commas so that a test can compare it with a literal string.
        /// </summary>
        static string Row(List<string[]> csv, int index)
        {
            return string.Join(",", csv[index]);
        }

        /// <summary>
        /// One A building gives (160+60+20)×3+30 = 750 per 住宅 section, ×2 sections = 1500, plus 50
        /// in 公共 and 100 in 车库, which makes 1650, and 2 buildings make 3300; the counted area is
        /// 1500+50 = 1550.
        /// </summary>
        [Fact]
        public void 建筑汇总表_手算相符()
        {
            List<string[]> csv = Report("建筑汇总表", "toolStripSplitButton建筑汇总表", "甲设计院  建筑面积汇总表", "A", null, null, "3300.00", "1650.00", "1550.00", "100.00");
            Assert.Equal("建筑物名称,栋数,容积率属性,功能分区名称,建筑面积", Row(csv, 1));
            Assert.Equal("A,2,,,3300.00", Row(csv, 2));
            Assert.Equal("(单栋),,,,1650.00", Row(csv, 3));
            Assert.Equal(new[] { ",,计入容积率面积,,1550.00", ",,,住宅,1550.00", ",,,,", ",,不计入容积率面积,,100.00", ",,,车库,100.00" },
                csv.Skip(5).Select(r => string.Join(",", r)));
        }

        /// <summary>
        /// A's 3300 plus B's 200 makes 3500; the counted area is 2×1550 = 3100 of 住宅 plus 200 of
        /// 商业, and the uncounted 200 is A's 车库 taken twice.
        /// </summary>
        [Fact]
        public void 总工程汇总表_手算相符()
        {
            List<string[]> csv = Report("总工程汇总表", "toolStripSplitButton总工程汇总表", "甲设计院  总工程面积汇总表", "A", null, null, "3500.00", "3300.00", "3100.00", "200.00");
            Assert.Equal(new[] { "工程总建筑面积,,,3500.00", ",,,", ",计入容积率面积,,3300.00", ",,住宅,3100.00", ",,商业,200.00",
                ",,,", ",不计入容积率面积,,200.00", ",,车库,200.00" }, csv.Skip(2).Select(r => string.Join(",", r)));
        }

        [Fact]
        public void 总工程分建筑汇总表()
        {
            List<string[]> csv = Report("总工程分建筑汇总表", null, "甲设计院  总工程分建筑面积汇总表", "A", null, null, "3500.00", "3300.00", "1650.00", "200.00");
            Assert.Contains("B,1,,,200.00", csv.Select(r => string.Join(",", r)));
            Assert.Contains(",,,商业,200.00", csv.Select(r => string.Join(",", r)));
        }

        /// <summary>
        /// Per 住宅 section the net area is (2×80+60)×3 = 660 and the shared part is 115, made of
        /// 3×20 of stairs, 30 of 机房 and half of 公共's 50. So 101 gets 80×115/660 ≈ 13.94, and per
        /// building 2×660+100 = 1420 of 1650 gives 86.06%.
        /// </summary>
        [Fact]
        public void 建筑分摊表_手算相符()
        {
            List<string[]> csv = Report("建筑分摊表", "toolStripSplitButton建筑分摊表", "甲设计院  建筑面积分摊表", "A", null, null, "1420.00", "1650.00", "86.06%", "93.94", "70.45");
            List<string> rows = csv.Select(r => string.Join(",", r)).ToList();
            Assert.Contains("(本栋小计),,,(2栋),1420.00,230.00,1650.00,86.06%", rows);
            Assert.Contains("住宅,,,(2区),660.00,115.00,775.00,85.16%", rows);
            Assert.Contains(",标准层,,(3层),220.00,38.33,258.33,85.16%", rows);
            Assert.Contains(",,101,2,80.00,13.94,93.94,85.16%", rows);
            Assert.Contains(",,102,1,60.00,10.45,70.45,85.16%", rows);
            Assert.DoesNotContain(rows, r => r.Contains("公共") || r.Contains("设备层") || r.Contains("楼梯"));
        }

        /// <summary>
        /// For unit 101 the detailed columns add the shares in stages: a building share of 25 gives
        /// 80×(1+25/660) ≈ 83.03 and 96.35%, adding 30 of section share gives ≈ 86.67 and 92.31%,
        /// and adding 60 of floor share gives 93.94.
        /// </summary>
        [Fact]
        public void 详细建筑分摊表()
        {
            List<string[]> csv = Report("详细建筑分摊表", null, "甲设计院  建筑面积详细分摊表", "A", null, null, "83.03", "96.35%", "86.67", "92.31%", "93.94");
            Assert.Contains("101,2,80.00,83.03,96.35%,86.67,92.31%,93.94,85.16%", csv.Select(r => string.Join(",", r)));
        }

        /// <summary>
        /// The 12 in unit 101's row equals 2 units × 3 floors × 2 sections.
        /// </summary>
        [Fact]
        public void 分区分摊表()
        {
            List<string[]> csv = Report("分区分摊表", "toolStripSplitButton分区分摊表", "甲设计院  分区面积分摊表", "A", "住宅", null, "660.00", "775.00", "258.33");
            List<string> rows = csv.Select(r => string.Join(",", r)).ToList();
            Assert.Contains("(本区小计),,(2区),,660.00,115.00,775.00,85.16%", rows);
            Assert.Contains(",101,2,12,80.00,13.94,93.94,85.16%", rows);
        }

        /// <summary>
        /// The section total is a single csv row holding a long text in its first cell, followed by
        /// empty cells.
        /// </summary>
        [Fact]
        public void 详细分区分摊表()
        {
            List<string[]> csv = Report("详细分区分摊表", null, "甲设计院  分区面积详细分摊表", "A", "住宅", null, "86.67", "93.94");
            Assert.Contains("单区总计:    分区套内面积: 660.00    分区建筑面积: 775.00    分区使用率: 85.16%,,,,,,,,", csv.Select(r => string.Join(",", r)));
        }

        /// <summary>
        /// The 标准层 row's share of 38.33 is 115 spread over its 3 floors, and the unit rows repeat
        /// the figures from 建筑分摊表.
        /// </summary>
        [Fact]
        public void 楼层分摊表_手算相符()
        {
            List<string[]> csv = Report("楼层分摊表", "toolStripSplitButton楼层分摊表", "甲设计院  楼层面积分摊表", "A", "住宅", "标准层", "220.00", "258.33", "93.94", "85.16%");
            Assert.Equal(new[] { "标准层,,(3层),(x3层x2区),220.00,38.33,258.33,85.16%", ",101,2,12,80.00,13.94,93.94,85.16%", ",102,1,6,60.00,10.45,70.45,85.16%" },
                csv.Skip(4).Select(r => string.Join(",", r)));
        }

        /// <summary>
        /// Unit 102 goes through the same stages as 101, but with 60 in place of 80: 62.27, then
        /// 65.00, then 70.45.
        /// </summary>
        [Fact]
        public void 详细楼层分摊表()
        {
            List<string[]> csv = Report("详细楼层分摊表", null, "甲设计院  楼层面积详细分摊表", "A", "住宅", "标准层", "83.03", "86.67", "93.94");
            Assert.Contains("102,1,60.00,62.27,96.35%,65.00,92.31%,70.45,85.16%", csv.Select(r => string.Join(",", r)));
        }
    }
}
