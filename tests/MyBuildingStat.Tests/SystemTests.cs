/*
 * Exercises the system and help menus of the main window and the trial limits. Each test runs
 * inside Ui.Run, answers dialogs through Ui.Answer and reads messages from Ui.Log. Two settings
 * outlive a single test, the printer's page orientation and the stored registration code, and both
 * are put back in finally blocks. The landscape test reuses ReportTests.Printed and Run to read
 * the page size of the printed PDF.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MyBuildingStat.Tests
{
    /// <summary>
    /// 系统和帮助菜单：打印设定、退出、关于、帮助说明、注册，以及试用版的限制
    /// </summary>
    public class SystemTests
    {
        [Fact]
        public void 打印设定_选横向后打印为横向页面()
        {
            // The PrintDocument belongs to the shared printer object, so its landscape setting
            // would carry into later tests unless it is reset in finally.
            PrintDocument document = Ui.Get<PrintDocument>(Db.misGoldPrinter, "printDocument");
            try
            {
                Ui.Run(() =>
                {
                    FormContainer main = Ui.Start(TestData.Sample());
                    Ui.Answer(f =>
                    {
                        // Answers the print settings dialog by choosing landscape and pressing OK.
                        f.Controls.Find("radio_landscape", true).OfType<RadioButton>().Single().Checked = true;
                        f.Controls.Find("button_ok", true).OfType<Button>().Single().PerformClick();
                    });
                    Ui.Click(main, "打印设定ToolStripMenuItem");
                    Assert.True(document.DefaultPageSettings.Landscape);

                    DateTime since = DateTime.UtcNow;
                    Ui.Click(main.formProject, "建筑汇总表_打印ToolStripMenuItem");
                    ReportTests.Printed(since);
                    // Printed only waits for the file, so the newest PDF in the folder is then
                    // taken as the one just printed.
                    string pdf = new DirectoryInfo(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF")).GetFiles("*.pdf").OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
                    // pdfinfo prints a line such as "Page size: 842 x 595 pts". Dropping the
                    // 10-character label and splitting on spaces leaves width, "x" and height, so
                    // a width above the height means landscape.
                    string size = ReportTests.Run("pdfinfo", "\"" + pdf + "\"").Split('\n').First(l => l.StartsWith("Page size:"));
                    string[] wh = size.Substring(10).Trim().Split(' ');
                    Assert.True(double.Parse(wh[0]) > double.Parse(wh[2]), size);
                });
            }
            finally
            {
                document.DefaultPageSettings.Landscape = false;
            }
        }

        [Fact]
        public void 退出_关闭主窗口()
        {
            Ui.Run(() =>
            {
                FormContainer main = Ui.Start();
                Ui.Click(main, "退出ToolStripMenuItem");
                // Either outcome counts as closed.
                Assert.True(main.IsDisposed || !main.Visible);
            });
        }

        [Fact]
        public void 关于_显示产品名称和版本()
        {
            string name = null, version = null;
            Ui.Run(() =>
            {
                FormContainer main = Ui.Start();
                // The labels are read before the about box closes, because they are checked after
                // Ui.Run returns.
                Ui.Answer(f =>
                {
                    name = Ui.Get<Label>(f, "labelName").Text;
                    version = Ui.Get<Label>(f, "labelVersion").Text;
                    f.Close();
                });
                Ui.Click(main, "关于MyBuildingStatToolStripMenuItem");
            });
            Assert.Equal(new[] { "关于 SelbeNex" }, Ui.Log);
            Assert.Equal("SelbeNex 源泉面积统计", name);
            Assert.StartsWith("版本 1.0", version);
        }

        [Fact]
        public void 帮助说明_打开帮助文件_缺失时提示()
        {
            Ui.Run(() =>
            {
                FormContainer main = Ui.Start();
                // The default help file exists, so nothing is logged; the message appears only
                // after Db.FileHelp points at a missing name.
                Ui.Click(main, "详细帮助ToolStripMenuItem");
                Assert.Empty(Ui.Log);

                Db.FileHelp = "没有的帮助.txt";
                Ui.Click(main, "详细帮助ToolStripMenuItem");
                Assert.Equal(new[] { "帮助文件“没有的帮助.txt”不存在！" }, Ui.Log);
            });
        }

        [Fact]
        public void 注册_空码和无效码各有提示_注册码存入设置文件()
        {
            ConfigClass config = new ConfigClass(Db.FileConfig);
            try
            {
                Ui.Run(() =>
                {
                    FormContainer main = Ui.Start();
                    Ui.Click(main, "软件注册ToolStripMenuItem");
                    FormRegister register = Application.OpenForms.OfType<FormRegister>().Single();
                    Assert.Equal("软件注册", register.Text);
                    Assert.Equal("本软件是试用版，尚未注册。", Ui.Get<Label>(register, "labelState").Text);
                    // The first click, with an empty box, must ask for a code; the second, with an
                    // invalid code, must refuse it.
                    Ui.Click(register, "buttonRegister");
                    Ui.Get<TextBox>(register, "textBoxCode").Text = "ABCD-1234-EFGH";
                    Ui.Click(register, "buttonRegister");
                    Assert.False(Db.IsRegistered);
                    Assert.Equal(new[] { "请输入注册码！", "注册码无效，本软件仍是试用版。" }, Ui.Log);
                });
                // The entered code is stored even though it is invalid, and finally clears it so
                // that later tests start unregistered.
                Assert.Equal("ABCD-1234-EFGH", config.ReadConfig("RegisterCode"));
            }
            finally
            {
                config.SaveConfig("RegisterCode", "");
            }
        }

        [Fact]
        public void 试用版_超过15000平米的报表拒绝_输出菜单禁用()
        {
            Ui.Run(() =>
            {
                // With B at 16000 the project totals 3300+16000 = 19300, over the 15000 trial
                // limit, while A alone stays at 3300.
                FormContainer main = Ui.Start(TestData.Sample(areaB: 16000));
                FormProject p = main.formProject;
                string[] reports = { "总工程汇总表", "总工程分建筑汇总表", "建筑汇总表", "建筑分摊表", "详细建筑分摊表", "分区分摊表", "详细分区分摊表", "楼层分摊表", "详细楼层分摊表" };
                foreach (string report in reports)
                {
                    // All nine reports' export menu items must be disabled in the trial.
                    Assert.False(Ui.Get<ToolStripMenuItem>(p, report + "_输出到ExcelToolStripMenuItem").Enabled);
                    Assert.False(Ui.Get<ToolStripMenuItem>(p, report + "_输出csv文件ToolStripMenuItem").Enabled);
                }

                string refused = "抱歉：试用版仅能输出[建筑面积]少于15,000平米的工程！";
                // The whole-project report is refused, and so is a building report for B alone;
                // A's report is under the limit and opens the preview.
                Ui.Click(p, "总工程汇总表_打印预览ToolStripMenuItem");
                Prj.Select(p, "dataGridViewBuilding", "建筑名称", "B");
                Ui.Click(p, "建筑分摊表_打印预览ToolStripMenuItem");
                Assert.Equal(new[] { refused, refused }, Ui.Log);

                Prj.Select(p, "dataGridViewBuilding", "建筑名称", "A");
                Ui.Answer(ReportTests.Preview);
                Ui.Click(p, "建筑分摊表_打印预览ToolStripMenuItem");
                Assert.Equal(new[] { refused, refused, "PrintPreviewDialog" }, Ui.Log);
            });
        }
    }
}
