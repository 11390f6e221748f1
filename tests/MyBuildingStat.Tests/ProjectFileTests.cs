/*
 * Tests startup and the project file commands of the main container form. These cover a project
 * named on the command line, a missing help file, new, open, save, save as, save and exit, cancel
 * and exit, deleting an old project, and dropping files on the window. Each test sets dialog
 * answers with Ui.Answer before the click that opens the dialog. It then checks the file on disk
 * through Units or Ui.Read, the current file in Db.FileProjectFullName, and the messages in
 * Ui.Log. AddUnit makes an edit whose presence in the file shows whether a save happened.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MyBuildingStat.Tests
{
    /// <summary>
    /// 启动，以及工程文件菜单：新建、打开、保存、另存、保存退出、取消退出、删除、拖放
    /// </summary>
    public class ProjectFileTests
    {
        static ToolStripMenuItem Item(FormContainer main, string name)
        {
            return Ui.Get<ToolStripMenuItem>(main, name);
        }

        static string[] Units(string file)
        {
            // Lists the unit names of the whole file, sorted, so a test can look for one name
            // wherever it was added.
            return Ui.Read(file, "SELECT 单元名称 FROM 单元表 ORDER BY 单元名称").Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        /// <summary>
        /// 在 A/住宅/标准层 新增单元
        /// </summary>
        static void AddUnit(FormProject p, params string[] names)
        {
            // The section is selected before the floor, so the floor grid shows 住宅's floors when
            // 标准层 is looked up.
            Prj.Select(p, "dataGridViewSection", "分区名称", "住宅");
            Prj.Select(p, "dataGridViewLayer", "楼层名称", "标准层");
            foreach (string name in names)
            {
                Prj.Type(p, "textBox当前单元", name);
                Ui.Click(p, "button新增单元");
            }
        }

        [Fact]
        public void 启动_参数中的工程直接打开()
        {
            string file = null;
            // These values are captured inside the timer tick and asserted only after Ui.Run has
            // finished.
            bool projectOpen = false, firstShown = false;
            string title = null;
            Ui.Run(() =>
            {
                file = TestData.Sample();
                // A Windows Forms timer polls every 200 ms until the container and its project
                // form exist. It then records their state and closes the window, since the test
                // has no other hook while Main runs.
                Timer timer = new Timer();
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    FormContainer main = Application.OpenForms.OfType<FormContainer>().FirstOrDefault();
                    if (main == null || main.formProject == null)
                    {
                        return;
                    }
                    timer.Stop();
                    projectOpen = main.formProject.Visible;
                    title = main.formProject.Text;
                    firstShown = Application.OpenForms.OfType<FormFirst>().Any();
                    main.Close();
                };
                timer.Start();
                // Main is found by reflection with the Ui.All binding flags and gets the sample
                // file as its only argument.
                typeof(FormContainer).Assembly.GetType("MyBuildingStat.Program").GetMethod("Main", Ui.All).Invoke(null, new object[] { new string[] { file } });
            });
            Assert.True(projectOpen);
            // A project named on the command line still shows FormFirst as well.
            Assert.True(firstShown);
            Assert.Equal("编辑工程: 测试工程 sample.yqp", title);
            // Opening the sample this way must log nothing.
            Assert.Empty(Ui.Log);
        }

        [Fact]
        public void 启动_帮助文件缺失时提示()
        {
            string help = Db.PathMyBuildingStat + "帮助说明.txt";
            // The help file is moved aside, and the finally block moves it back even if the run
            // fails, so later tests find it again.
            File.Move(help, help + ".bak");
            try
            {
                Ui.Run(() =>
                {
                    typeof(FormContainer).Assembly.GetType("MyBuildingStat.Program").GetMethod("Main", Ui.All).Invoke(null, new object[] { new string[0] });
                });
            }
            finally
            {
                File.Move(help + ".bak", help);
            }
            Assert.Equal(new[] { "“SelbeNex”系统必要文件不完整或设置错误，请检查“说明.txt”和“帮助说明.txt”。" }, Ui.Log);
        }

        [Fact]
        public void 启动_参数中的文件结构有误时不打开()
        {
            Ui.Run(() =>
            {
                string file = Ui.Temp("文本.yqp");
                File.WriteAllText(file, "不是工程文件");
                FormContainer main = Ui.Start(file);
                // A text file with the project extension leaves no project form and an empty
                // current file name.
                Assert.Null(main.formProject);
                Assert.Equal("", Db.FileProjectFullName);
                Assert.Equal(new[] { "工程文件“" + file + "”文件结构有误！" }, Ui.Log);
            });
        }

        [Fact]
        public void 新建工程_复制模板并打开()
        {
            Ui.Run(() =>
            {
                FormContainer main = Ui.Start();
                string file = Ui.Temp("新工程.yqp");
                Ui.Answer(Ui.Pick(file));
                // The chosen path must exist afterwards and become the current file, opened with
                // no buildings and with 保存工程 enabled.
                Ui.Click(main, "新建工程文件toolStripMenuItem");
                Assert.True(File.Exists(file));
                Assert.Equal(file, Db.FileProjectFullName);
                Assert.True(main.formProject.Visible);
                Assert.Empty(Prj.Column(main.formProject, "dataGridViewBuilding", "建筑名称"));
                Assert.True(Item(main, "保存工程toolStripMenuItem").Enabled);
            });
        }

        [Fact]
        public void 打开工程_打开文件及各种拒绝()
        {
            Ui.Run(() =>
            {
                string file = TestData.Sample();
                string text = Ui.Temp("文本.yqp");
                File.WriteAllText(text, "不是工程文件");
                FormContainer main = Ui.Start();

                Ui.Answer(Ui.Pick(text));
                Ui.Click(main, "打开工程文件ToolStripMenuItem");
                Assert.Null(main.formProject);

                Ui.Answer(Ui.Pick(file));
                Ui.Click(main, "打开工程文件ToolStripMenuItem");
                Assert.Equal(new[] { "A", "B" }, Prj.Column(main.formProject, "dataGridViewBuilding", "建筑名称"));

                Ui.Answer(Ui.Pick(file));
                Ui.Click(main, "打开工程文件ToolStripMenuItem");
                Assert.Equal(file, Db.FileProjectFullName);
                // Each click adds the 打开工程文件 entry first, so three clicks give five entries. The
                // text file adds its failure message, and opening the sample a second time adds
                // the 不能再打开 message while the current file stays the sample.
                Assert.Equal(new[] { "打开工程文件", "工程文件“" + text + "”打开失败(缺少MDAC支持或文件结构有误)！",
                    "打开工程文件", "打开工程文件", "不能再打开“打开着的工程文件”！" }, Ui.Log);
            });
        }

        [Fact]
        public void 保存工程_保存前新增的行在保存后仍能修改和删除()
        {
            Ui.Run(() =>
            {
                string file = TestData.Sample();
                FormContainer main = Ui.Start(file);
                FormProject p = main.formProject;
                AddUnit(p, "103", "104");
                Ui.Click(main, "保存工程toolStripMenuItem");
                Assert.Contains("103", Units(file));

                // 保存后继续编辑保存前新增的行，用窗口的“保存”按钮保存
                Prj.Edit(p, "dataGridViewCell", "单元名称", "103", "面积", 55.5);
                Prj.Select(p, "dataGridViewCell", "单元名称", "104");
                Ui.Answer(Ui.Yes);
                Ui.Click(p, "button删除单元");
                Ui.Click(p, "buttonSave");
                Assert.DoesNotContain("104", Units(file));
                Assert.Equal(55.5, Ui.Read(file, "SELECT 面积 FROM 单元表 WHERE 单元名称 = '103'").Rows[0][0]);
                // Exactly one 103 row shows that the second save updated that row rather than
                // inserting it again.
                Assert.Equal(1, Ui.Read(file, "SELECT * FROM 单元表 WHERE 单元名称 = '103'").Rows.Count);
                // No message starting with 异常 means neither save logged an exception.
                Assert.DoesNotContain(Ui.Log, m => m.StartsWith("异常"));

                // 工程文件的文件夹不在了：保存失败后临时工程重新打开，文件夹回来后再保存
                Directory.Delete(Ui.Dir, true);
                AddUnit(p, "105");
                Ui.Click(main, "保存工程toolStripMenuItem");
                Assert.Contains(Ui.Log, m => m.StartsWith("异常：System.IO.DirectoryNotFoundException"));
                // The cursor must be back to the default after the failed save.
                Assert.Equal(Cursors.Default, main.Cursor);
                Directory.CreateDirectory(Ui.Dir);
                // With the folder back, unit 105, added before the failure, is still in the
                // project and reaches the file.
                Ui.Click(main, "保存工程toolStripMenuItem");
                Assert.Contains("105", Units(file));
            });
        }

        [Fact]
        public void 工程另存为_新文件继续编辑而旧文件不变()
        {
            Ui.Run(() =>
            {
                string file = TestData.Sample();
                string copy = Ui.Temp("另存.yqp");
                FormContainer main = Ui.Start(file);
                // 另存到不在的文件夹：另存失败，仍编辑原来的工程
                Ui.Answer(Ui.Pick(Ui.Temp("无此文件夹/另存.yqp")));
                Ui.Click(main, "另存工程文件ToolStripMenuItem");
                // The failed save as keeps the original file current and resets the cursor.
                Assert.Equal(file, Db.FileProjectFullName);
                Assert.Equal(Cursors.Default, main.Cursor);
                AddUnit(main.formProject, "103");
                Ui.Answer(Ui.Pick(copy));
                Ui.Click(main, "另存工程文件ToolStripMenuItem");
                // After a successful save as the copy is the current file and holds 103, while the
                // original never got it.
                Assert.Equal(copy, Db.FileProjectFullName);
                Assert.Contains("103", Units(copy));
                Assert.DoesNotContain("103", Units(file));
                Assert.Contains("另存.yqp", main.formProject.Text);
            });
        }

        [Fact]
        public void 保存并退出_菜单和按钮都保存并删去临时文件()
        {
            Ui.Run(() =>
            {
                string file = TestData.Sample();
                FormContainer main = Ui.Start(file);
                foreach (string how in new[] { "menu", "button" })
                {
                    // The first pass closes the project, so the second pass opens the file again
                    // before adding its unit.
                    if (main.formProject == null || Db.FileProjectFullName == "")
                    {
                        Ui.Answer(Ui.Pick(file));
                        Ui.Click(main, "打开工程文件ToolStripMenuItem");
                    }
                    FormProject p = main.formProject;
                    // The temporary file's path is read while the project is open, to check
                    // afterwards that exiting deleted it.
                    string temp = Db.FileProjectTemp;
                    // The unit is named after the way of exiting, so each pass checks that its own
                    // change reached the file.
                    AddUnit(p, how);
                    if (how == "menu")
                    {
                        Ui.Click(main, "保存退出工程ToolStripMenuItem");
                    }
                    else
                    {
                        Ui.Click(p, "buttonSaveAndExit");
                    }
                    // After exiting, the project form may be disposed or only hidden; either
                    // passes.
                    Assert.True(p.IsDisposed || !p.Visible);
                    Assert.False(File.Exists(temp));
                    Assert.Equal("", Db.FileProjectFullName);
                    Assert.Contains(how, Units(file));
                    // With no project open, 保存工程 is disabled.
                    Assert.False(Item(main, "保存工程toolStripMenuItem").Enabled);
                }

                // 保存失败时窗口不关，修改还在：工程文件的文件夹不在了；两栋建筑互换名称，写不进临时工程
                Ui.Answer(Ui.Pick(file));
                Ui.Click(main, "打开工程文件ToolStripMenuItem");
                FormProject q = main.formProject;
                AddUnit(q, "105");
                Directory.Delete(Ui.Dir, true);
                // With the folder gone the save fails, and the form stays visible with its edits.
                Ui.Click(q, "buttonSaveAndExit");
                Assert.True(q.Visible);
                Directory.CreateDirectory(Ui.Dir);
                // The three renames swap A and B by way of T: A to T, B to A, T to B. Each name is
                // unique at its step.
                foreach (string[] rename in new[] { new[] { "A", "T" }, new[] { "B", "A" }, new[] { "T", "B" } })
                {
                    Prj.Select(q, "dataGridViewBuilding", "建筑名称", rename[0]);
                    Prj.Type(q, "textBox当前建筑", rename[1]);
                    Ui.Answer(Ui.Yes);
                    Ui.Click(q, "button改名建筑");
                }
                Ui.Click(q, "buttonSaveAndExit");
                Assert.True(q.Visible);
                Assert.Equal(file, Db.FileProjectFullName);
                // The folder was recreated empty and the save failed, so no file exists at the
                // path while Db.FileProjectFullName still names it.
                Assert.False(File.Exists(file));
            });
        }

        [Fact]
        public void 取消并退出_菜单按钮和关闭框都放弃修改()
        {
            Ui.Run(() =>
            {
                string file = TestData.Sample();
                FormContainer main = Ui.Start();
                foreach (string how in new[] { "menu", "button", "close" })
                {
                    Ui.Answer(Ui.Pick(file));
                    Ui.Click(main, "打开工程文件ToolStripMenuItem");
                    FormProject p = main.formProject;
                    string temp = Db.FileProjectTemp;
                    AddUnit(p, how);
                    // One Yes answer is set for each way of leaving, including the form's close
                    // box.
                    Ui.Answer(Ui.Yes);
                    if (how == "menu")
                    {
                        Ui.Click(main, "取消并退出toolStripMenuItem");
                    }
                    else if (how == "button")
                    {
                        Ui.Click(p, "buttonCancelAndExit");
                    }
                    else
                    {
                        p.Close();
                        Ui.Pump();
                    }
                    Assert.Equal(0, Ui.Pending);
                    Assert.False(File.Exists(temp));
                    Assert.Equal("", Db.FileProjectFullName);
                    // The unit named after the way of leaving never reaches the file, so each way
                    // drops the edit.
                    Assert.DoesNotContain(how, Units(file));
                }
            });
        }

        [Fact]
        public void 删除旧工程_问过后删除而打开着的不删()
        {
            Ui.Run(() =>
            {
                string file = TestData.Sample();
                string old = TestData.Sample("旧工程.yqp");
                FormContainer main = Ui.Start(file);
                // The file dialog picks the old copy and Yes confirms its deletion.
                Ui.Answer(Ui.Pick(old), Ui.Yes);
                Ui.Click(main, "删除旧工程文件ToolStripMenuItem");
                Assert.False(File.Exists(old));

                Ui.Answer(Ui.Pick(file));
                // Picking the open project is refused and the file stays on disk.
                Ui.Click(main, "删除旧工程文件ToolStripMenuItem");
                Assert.True(File.Exists(file));
                Assert.Equal("不能删除“打开着的工程文件”！", Ui.Log.Last());
            });
        }

        [Fact]
        public void 拖放工程文件_打开而其他文件拒绝()
        {
            Ui.Run(() =>
            {
                string file = TestData.Sample();
                string other = Ui.Temp("其他.txt");
                File.WriteAllText(other, "");
                FormContainer main = Ui.Start();
                // Calls the form's DragDrop handler by name through Ui.Call. It passes a FileDrop
                // data object holding one path, as a real drop would.
                Action<string> drop = path => Ui.Call(main, "FormContainer_DragDrop", main,
                    new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));

                drop(other);
                drop(Ui.Temp("不存在.yqp"));
                // A .txt file and a missing .yqp are both refused, each with its own message in
                // the order asserted below, and no project is opened.
                Assert.Null(main.formProject);
                drop(file);
                Assert.Equal(file, Db.FileProjectFullName);
                Assert.Equal(new[] { "A", "B" }, Prj.Column(main.formProject, "dataGridViewBuilding", "建筑名称"));
                Assert.Equal(new[] { "“工程文件”格式不准确！", "工程文件“" + Ui.Temp("不存在.yqp") + "”不存在！" }, Ui.Log);
            });
        }
    }
}
