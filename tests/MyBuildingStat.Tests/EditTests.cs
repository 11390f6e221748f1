/*
 * Drives the project editing form through the same controls a user would use. Each test opens a
 * fresh copy of the sample project, adds, renames, copies and deletes buildings, sections, floors
 * or units, and edits grid cells. It then saves and checks the file's tables with SQL.
 * SaveAndReopen exits through the save menu and opens the same file again, so later checks see
 * what was written rather than what the grids still hold. Expected values assume the sample's
 * buildings A and B, with A holding the sections 住宅, 公共 and 车库.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MyBuildingStat.Tests
{
    /// <summary>
    /// 编辑工程：建筑、分区、楼层、单元的增改复制删除，表格中的数值和勾选，封面资料
    /// </summary>
    public class EditTests
    {
        /// <summary>
        /// 保存并退出，再从菜单打开同一工程
        /// </summary>
        static FormProject SaveAndReopen(FormContainer main, string file)
        {
            // Ui.Pick supplies the file for the open command's dialog. Callers go on with the
            // returned form, not the one that was open before the exit.
            Ui.Click(main, "保存退出工程ToolStripMenuItem");
            Ui.Answer(Ui.Pick(file));
            Ui.Click(main, "打开工程文件ToolStripMenuItem");
            return main.formProject;
        }

        /// <summary>
        /// 新增一个还没有单元的楼层并选中它
        /// </summary>
        static void NewEmptyFloor(FormProject p, string name)
        {
            // The new floor has no units yet, so selecting it leaves the unit grid empty; tests
            // use it to add a first unit or paste into it.
            Prj.Type(p, "textBox当前楼层", name);
            Ui.Click(p, "button新增楼层");
            Prj.Select(p, "dataGridViewLayer", "楼层名称", name);
        }

        /// <summary>
        /// Each row becomes its values joined with "|" in query order. For example, a 建筑表 row A1
        /// with 栋数 4 gives "A1|4", and boolean columns show as True or False.
        /// </summary>
        static string[] Values(string file, string sql)
        {
            return Ui.Read(file, sql).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
        }

        [Fact]
        public void 建筑_新增改名复制删除及栋数()
        {
            Ui.Run(() =>
            {
                string file = TestData.Sample();
                FormContainer main = Ui.Start(file);
                FormProject p = main.formProject;

                Prj.Type(p, "textBox当前建筑", "C");
                Ui.Click(p, "button新增建筑");
                // A blank name is refused with the 不能为空 message, and "c" is refused as a duplicate
                // of "C", so uniqueness ignores case. The final building list has no "c", and the
                // log check expects exactly these two messages.
                Prj.Type(p, "textBox当前建筑", " ");
                Ui.Click(p, "button新增建筑");
                Prj.Type(p, "textBox当前建筑", "c");
                Ui.Click(p, "button新增建筑");
                // 名称中有撇号的建筑也能选中
                Prj.Type(p, "textBox当前建筑", "D'1");
                Ui.Click(p, "button新增建筑");
                Prj.Select(p, "dataGridViewBuilding", "建筑名称", "D'1");
                Assert.Empty(Prj.Column(p, "dataGridViewSection", "分区名称"));

                Prj.Select(p, "dataGridViewBuilding", "建筑名称", "A");
                Prj.Type(p, "textBox当前建筑", "A1");
                Ui.Answer(Ui.Yes);
                Ui.Click(p, "button改名建筑");
                // The renamed building keeps its sections. OrderBy on both sides makes the check
                // ignore the grid's row order.
                Assert.Equal(new[] { "住宅", "公共", "车库" }.OrderBy(s => s), Prj.Column(p, "dataGridViewSection", "分区名称").OrderBy(s => s));

                Prj.Type(p, "textBox当前建筑", "A2");
                // The copy takes its name, A2, from the text box. Later file checks expect A2 to
                // have the same units as A1 and four floors.
                Ui.Answer(Ui.Yes);
                Ui.Click(p, "复制建筑ToolStripMenuItem");

                Prj.Select(p, "dataGridViewBuilding", "建筑名称", "B");
                Ui.Answer(Ui.Yes);
                // Deleting B must also remove its units. Since A was renamed, the later 单元表 query
                // for A and B must come back empty.
                Ui.Click(p, "删除建筑ToolStripMenuItem");
                Prj.Edit(p, "dataGridViewBuilding", "建筑名称", "C", "栋数", 3);
                Assert.Equal(new[] { "A1", "A2", "C", "D'1" }, Prj.Column(p, "dataGridViewBuilding", "建筑名称"));

                p = SaveAndReopen(main, file);
                // 打开后的当前行改过，只点了同一行的另一格，修改还在行的编辑之中
                Prj.Edit(p, "dataGridViewBuilding", "建筑名称", "A1", "栋数", 4);
                Ui.Click(p, "buttonSaveAndExit");
                // A1 holds the 4 set after reopening. A2 holds 2, copied from A before that edit.
                // C holds the 3 set before saving, and D'1 keeps the new-building value 1.
                Assert.Equal(new[] { "A1|4", "A2|2", "C|3", "D'1|1" }, Values(file, "SELECT 建筑名称, 栋数 FROM 建筑表 ORDER BY 建筑名称"));
                Assert.Equal(Values(file, "SELECT 分区名称, 楼层名称, 单元名称, 单元数, 面积, 分摊用 FROM 单元表 WHERE 建筑名称 = 'A1' ORDER BY 单元名称"),
                    Values(file, "SELECT 分区名称, 楼层名称, 单元名称, 单元数, 面积, 分摊用 FROM 单元表 WHERE 建筑名称 = 'A2' ORDER BY 单元名称"));
                Assert.Equal(4, Ui.Read(file, "SELECT * FROM 楼层表 WHERE 建筑名称 = 'A2'").Rows.Count);
                Assert.Empty(Values(file, "SELECT * FROM 单元表 WHERE 建筑名称 IN ('A', 'B')"));
                // Picks the validation messages out of the log by prefix, so other log entries do
                // not affect this check.
                Assert.Equal(new[] { "新[建筑名称]不能为空！", "[建筑名称]必须是唯一的！请更正。\n请先在[当前建筑]文本框中写好新建筑名称。" },
                    Ui.Log.Where(m => m.StartsWith("新[") || m.StartsWith("[建筑")));
            });
        }

        [Fact]
        public void 分区_新增改名复制删除及区数分摊用容积率属性()
        {
            Ui.Run(() =>
            {
                string file = TestData.Sample();
                FormContainer main = Ui.Start(file);
                FormProject p = main.formProject;
                Prj.Edit(p, "dataGridViewSection", "分区名称", "住宅", "区数", 3);
                // The 区数 edit must reach the file through the form's save button alone, without
                // exiting.
                Ui.Click(p, "buttonSave");
                Assert.Equal(new[] { "3" }, Values(file, "SELECT 区数 FROM 分区表 WHERE 分区名称 = '住宅'"));

                Prj.Type(p, "textBox当前分区", "住宅");
                // Adding 住宅 again is refused; the duplicate message is checked at the end. 商务 is
                // then added through the context menu instead of the button.
                Ui.Click(p, "button新增分区");
                Prj.Type(p, "textBox当前分区", "商务");
                Ui.Click(p, "新增分区ToolStripMenuItem");

                Prj.Select(p, "dataGridViewSection", "分区名称", "住宅");
                Prj.Type(p, "textBox当前分区", "住宅2");
                Ui.Answer(Ui.Yes);
                Ui.Click(p, "button改名分区");
                Prj.Type(p, "textBox当前分区", "住宅3");
                Ui.Answer(Ui.Yes);
                Ui.Click(p, "复制分区ToolStripMenuItem");

                Prj.Select(p, "dataGridViewSection", "分区名称", "公共");
                Ui.Answer(Ui.Yes);
                Ui.Click(p, "button删除分区");
                Prj.Edit(p, "dataGridViewSection", "分区名称", "车库", "区数", 2);
                // 分摊用 takes a bool for its check-box cell and 容积率属性 takes combo-box text; Prj.Edit
                // handles both kinds.
                Prj.Edit(p, "dataGridViewSection", "分区名称", "车库", "分摊用", true);
                Prj.Edit(p, "dataGridViewSection", "分区名称", "车库", "容积率属性", "核增面积");

                SaveAndReopen(main, file);
                // 住宅2 keeps the edited 区数 3, and its copy 住宅3 has the same. 商务 has the new-section
                // values 1, False and 计入容积率. 公共 is gone, and 车库 holds the three edited values.
                Assert.Equal(new[] { "住宅2|3|False|计入容积率", "住宅3|3|False|计入容积率", "商务|1|False|计入容积率", "车库|2|True|核增面积" },
                    Values(file, "SELECT 分区名称, 区数, 分摊用, 容积率属性 FROM 分区表 WHERE 建筑名称 = 'A' ORDER BY 分区名称"));
                // The copy 住宅3 carries the same floors and units as 住宅2, and deleting 公共 left none
                // of its units behind.
                Assert.Equal(new[] { "住宅2|标准层|101", "住宅2|标准层|102", "住宅2|标准层|楼梯", "住宅2|设备层|机房",
                    "住宅3|标准层|101", "住宅3|标准层|102", "住宅3|标准层|楼梯", "住宅3|设备层|机房", "车库|地下|车位" },
                    Values(file, "SELECT 分区名称, 楼层名称, 单元名称 FROM 单元表 WHERE 建筑名称 = 'A' ORDER BY 分区名称, 楼层名称, 单元名称"));
                Assert.Contains("[分区名称]必须是唯一的！请更正。\n请先在[当前分区]文本框中写好新分区名称。", Ui.Log);
            });
        }

        [Fact]
        public void 楼层_新增改名复制删除及层数分摊用()
        {
            Ui.Run(() =>
            {
                string file = TestData.Sample();
                FormContainer main = Ui.Start(file);
                FormProject p = main.formProject;
                // Selecting section 住宅 fills dataGridViewLayer with its floors, the grid the edits
                // below work on.
                Prj.Select(p, "dataGridViewSection", "分区名称", "住宅");
                Prj.Edit(p, "dataGridViewLayer", "楼层名称", "标准层", "层数", 5);
                Ui.Click(main, "保存工程toolStripMenuItem");
                Assert.Equal(new[] { "5" }, Values(file, "SELECT 层数 FROM 楼层表 WHERE 楼层名称 = '标准层'"));

                Prj.Type(p, "textBox当前楼层", "顶层");
                Ui.Click(p, "新增楼层ToolStripMenuItem");
                Prj.Type(p, "textBox当前楼层", "顶层");
                // 顶层 is first added from the menu. Adding the same name again with the button
                // gives the duplicate message asserted at the end.
                Ui.Click(p, "button新增楼层");

                Prj.Select(p, "dataGridViewLayer", "楼层名称", "标准层");
                Prj.Type(p, "textBox当前楼层", "标准层2");
                Ui.Answer(Ui.Yes);
                Ui.Click(p, "改名楼层ToolStripMenuItem");
                Prj.Type(p, "textBox当前楼层", "标准层3");
                Ui.Answer(Ui.Yes);
                Ui.Click(p, "button复制楼层");

                Prj.Select(p, "dataGridViewLayer", "楼层名称", "标准层3");
                Ui.Answer(Ui.Yes);
                // The copy 标准层3 is deleted again, so only 标准层2 remains, holding the units of the
                // original 标准层.
                Ui.Click(p, "删除楼层ToolStripMenuItem");
                Prj.Edit(p, "dataGridViewLayer", "楼层名称", "顶层", "层数", 4);
                Prj.Edit(p, "dataGridViewLayer", "楼层名称", "顶层", "分摊用", true);

                SaveAndReopen(main, file);
                // 设备层 comes from the sample unchanged. 顶层 has the edited 层数 and 分摊用 but no units,
                // so it shows up here and not in the unit query below.
                Assert.Equal(new[] { "标准层2|5|False", "设备层|1|True", "顶层|4|True" },
                    Values(file, "SELECT 楼层名称, 层数, 分摊用 FROM 楼层表 WHERE 分区名称 = '住宅' ORDER BY 楼层名称"));
                Assert.Equal(new[] { "标准层2|101", "标准层2|102", "标准层2|楼梯", "设备层|机房" },
                    Values(file, "SELECT 楼层名称, 单元名称 FROM 单元表 WHERE 分区名称 = '住宅' ORDER BY 楼层名称, 单元名称"));
                Assert.Contains("[楼层名称]必须是唯一的！请更正。\n请先在[当前楼层]文本框中写好新楼层名称。", Ui.Log);
            });
        }

        [Fact]
        public void 单元_新增复制粘贴删除及名称单元数面积分摊用()
        {
            Ui.Run(() =>
            {
                string file = TestData.Sample();
                FormContainer main = Ui.Start(file);
                FormProject p = main.formProject;
                Prj.Edit(p, "dataGridViewCell", "单元名称", "101", "面积", 81);
                Ui.Click(p, "buttonSave");
                // The edited area is read back as stored in the file, 81 for unit 101.
                Assert.Equal(new[] { "81" }, Values(file, "SELECT 面积 FROM 单元表 WHERE 单元名称 = '101'"));
                Prj.Select(p, "dataGridViewSection", "分区名称", "住宅");
                // 还没有单元的楼层：第一个单元由按钮或右键菜单新增，下面的粘贴也贴进新楼层
                NewEmptyFloor(p, "顶层");
                Prj.Type(p, "textBox当前单元", "201");
                Ui.Click(p, "button新增单元");
                NewEmptyFloor(p, "屋面");
                Prj.Type(p, "textBox当前单元", "301");
                Ui.Click(p, "新增toolStripMenuItem");
                Prj.Select(p, "dataGridViewLayer", "楼层名称", "标准层");

                Prj.Type(p, "textBox当前单元", "105");
                Ui.Click(p, "button新增单元");
                Prj.Edit(p, "dataGridViewCell", "单元名称", "105", "单元数", 3);
                Prj.Edit(p, "dataGridViewCell", "单元名称", "105", "面积", 45.5);
                Prj.Edit(p, "dataGridViewCell", "单元名称", "105", "分摊用", true);
                // The name typed here is 45 characters long. The file check expects "105" followed
                // by 37 x, 40 characters in all, so the stored name is cut to 40.
                Prj.Edit(p, "dataGridViewCell", "单元名称", "105", "单元名称", "105" + new string('x', 42));

                Prj.Select(p, "dataGridViewCell", "单元名称", "101");
                Ui.Click(p, "复制ToolStripMenuItem");
                Prj.Select(p, "dataGridViewSection", "分区名称", "车库");
                NewEmptyFloor(p, "夹层");
                // Unit 101 from 标准层 is pasted into the new empty floor 夹层 of 车库. It is then
                // renamed 101b so the file tells it apart from the original.
                Ui.Click(p, "button粘贴");
                Prj.Select(p, "dataGridViewCell", "单元名称", "101");
                Prj.Edit(p, "dataGridViewCell", "单元名称", "101", "单元名称", "101b");

                Prj.Select(p, "dataGridViewSection", "分区名称", "住宅");
                Prj.Select(p, "dataGridViewLayer", "楼层名称", "标准层");
                Prj.Select(p, "dataGridViewCell", "单元名称", "102");
                Ui.Answer(Ui.Yes);
                Ui.Click(p, "删除ToolStripMenuItem");

                SaveAndReopen(main, file);
                // 标准层 keeps 101 with the edited area 81, the shortened 105 row and 楼梯, while the
                // deleted 102 is gone.
                Assert.Equal(new[] { "101|2|81|False", "105" + new string('x', 37) + "|3|45.5|True", "楼梯|1|20|True" },
                    Values(file, "SELECT 单元名称, 单元数, 面积, 分摊用 FROM 单元表 WHERE 楼层名称 = '标准层' ORDER BY 单元名称"));
                // The pasted copy keeps 101's 单元数 2, its edited area 81 and 分摊用 False.
                Assert.Equal(new[] { "夹层|101b|2|81|False", "地下|车位|1|100|False" },
                    Values(file, "SELECT 楼层名称, 单元名称, 单元数, 面积, 分摊用 FROM 单元表 WHERE 分区名称 = '车库' ORDER BY 单元名称"));
                Assert.Equal(new[] { "顶层|201", "屋面|301" }, Values(file, "SELECT 楼层名称, 单元名称 FROM 单元表 WHERE 楼层名称 IN ('顶层', '屋面') ORDER BY 单元名称"));
            });
        }

        [Fact]
        public void 修改工程信息_确定后入标题并保存_取消则不改()
        {
            Ui.Run(() =>
            {
                string file = TestData.Sample();
                FormContainer main = Ui.Start(file);
                FormProject p = main.formProject;

                Ui.Click(p, "button修改工程信息");
                // The info form is found through Application.OpenForms; Single fails the test if
                // none or more than one is open.
                FormPrjInfo info = Application.OpenForms.OfType<FormPrjInfo>().Single();
                Assert.Equal("测试工程", Ui.Get<TextBox[]>(info, "textBoxes")[1].Text);
                Ui.Get<TextBox[]>(info, "textBoxes")[1].Text = "新工程名";
                Ui.Get<TextBox[]>(info, "textBoxes")[5].Text = "李四";
                // In the final row check, textBoxes[5] ends up as 校对人 and checkBoxes[1] as 打印校对人.
                Ui.Get<CheckBox[]>(info, "checkBoxes")[1].Checked = true;
                Ui.Click(info, "buttonOK");
                // OK puts the new name into the editing form's title at once, before any save.
                Assert.Equal("编辑工程: 新工程名 sample.yqp", p.Text);

                Ui.Click(p, "button修改工程信息");
                info = Application.OpenForms.OfType<FormPrjInfo>().Single();
                Ui.Get<TextBox[]>(info, "textBoxes")[1].Text = "不要的名称";
                Ui.Click(info, "buttonCancel");
                // Cancel leaves Db.NameProject at the name accepted before.
                Assert.Equal("新工程名", Db.NameProject);

                p = SaveAndReopen(main, file);
                // After reopening, the title is built from what was read back, which shows the new
                // name was saved.
                Assert.Equal("编辑工程: 新工程名 sample.yqp", p.Text);
                Assert.Equal(new[] { "新工程名|甲设计院|张三|李四|True|True|False|2026-12-01" },
                    Values(file, "SELECT 工程名称, 编制单位, 编制人, 校对人, 打印编制人, 打印校对人, 打印审核人, 打印日期 FROM 封面资料表"));
            });
        }
    }
}
