/*
 * Runs the main window as an MDI container with a menu bar and a status bar, and manages one
 * project child form held in formProject. A project counts as open when the shared
 * Db.FileProjectFullName is non-empty, and the handlers test that together with formProject before
 * touching the child; closing the project sets the name back to empty. The child works on a file
 * at Db.FileProjectTemp, so every handler that closes the child or saves its data calls
 * updateTempProject on it first, and the save paths copy that file over the chosen project file
 * while the child has it closed. Every project action except deleting a file is refused while the
 * child reports an uncommitted cell edit, and throwing away unsaved changes needs a yes from
 * Pub.IsWarningYesNo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Management;

namespace MyBuildingStat
{
	/// <summary>
	/// Main window that parents the project child, takes menu commands and dropped files, and
	/// passes them on to the child and to the shared Db settings.
	/// </summary>
	public class FormContainer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer container; Dispose releases whatever components were registered in it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.StatusStrip statusStripMain;
        /// <summary>
        /// Internal, so other classes in the assembly can reach the status text; this form puts
        /// back oldStatusLabelStr each time it closes the project child.
        /// </summary>
        internal System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem SystemToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem 打开工程文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新建工程文件toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除旧工程文件ToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private ToolStripMenuItem 打印设定ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripMenuItem3;
        /// <summary>
        /// The four project-saving items (save, save as, save and exit, cancel and exit) are
        /// disabled in Load and again after save-and-exit and cancel; nothing in this class enables
        /// them, and being internal they can be reached from elsewhere in the assembly.
        /// </summary>
        internal ToolStripMenuItem 另存工程文件ToolStripMenuItem;
        internal System.Windows.Forms.MenuStrip menuStripMain;
        internal ToolStripMenuItem 保存退出工程ToolStripMenuItem;
		private ToolStripMenuItem h帮助ToolStripMenuItem;
		private ToolStripMenuItem 关于MyBuildingStatToolStripMenuItem;
        private ToolStripMenuItem 详细帮助ToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem 软件注册ToolStripMenuItem;
        internal ToolStripMenuItem 保存工程toolStripMenuItem;
        internal ToolStripMenuItem 取消并退出toolStripMenuItem;
        /// <summary>
        /// Null until the first project opens; after a close it still points at the disposed child,
        /// so checks pair it with a non-empty Db.FileProjectFullName, which is what marks a live
        /// project.
        /// </summary>
        public FormProject formProject = null;
        /// <summary>
        /// Status text captured in Load, used as the baseline restored whenever the project child
        /// is closed.
        /// </summary>
        private string oldStatusLabelStr;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on the explicit Dispose path, not from a
			// finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        /// <summary>
        /// Builds the three menus, the status bar and the window settings; IsMdiContainer makes
        /// this the MDI parent, AllowDrop with the DragEnter and DragDrop handlers lets files be
        /// dropped on it, and a leading &amp; in a menu text makes the next letter its Alt
        /// mnemonic. Layout is suspended while items are added and resumed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormContainer));
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.SystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打印设定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开工程文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新建工程文件toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.保存工程toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.另存工程文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存退出工程ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.取消并退出toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.删除旧工程文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.h帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关于MyBuildingStatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.软件注册ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.statusStripMain.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStripMain.Location = new System.Drawing.Point(0, 500);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(792, 22);
            this.statusStripMain.TabIndex = 4;
            this.statusStripMain.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(36, 17);
            this.toolStripStatusLabel1.Text = "label";
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SystemToolStripMenuItem,
            this.ProjectToolStripMenuItem,
            this.h帮助ToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(792, 25);
            this.menuStripMain.TabIndex = 3;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // SystemToolStripMenuItem
            // 
            this.SystemToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打印设定ToolStripMenuItem,
            this.toolStripSeparator2,
            this.退出ToolStripMenuItem});
            this.SystemToolStripMenuItem.Name = "SystemToolStripMenuItem";
            this.SystemToolStripMenuItem.Size = new System.Drawing.Size(55, 21);
            this.SystemToolStripMenuItem.Text = "&S 系统";
            // 
            // 打印设定ToolStripMenuItem
            // 
            this.打印设定ToolStripMenuItem.Name = "打印设定ToolStripMenuItem";
            this.打印设定ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.打印设定ToolStripMenuItem.Text = "打印设定";
            this.打印设定ToolStripMenuItem.Click += new System.EventHandler(this.打印设定ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(121, 6);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.退出ToolStripMenuItem.Text = "退出";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // ProjectToolStripMenuItem
            // 
            this.ProjectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打开工程文件ToolStripMenuItem,
            this.新建工程文件toolStripMenuItem,
            this.toolStripMenuItem6,
            this.保存工程toolStripMenuItem,
            this.另存工程文件ToolStripMenuItem,
            this.保存退出工程ToolStripMenuItem,
            this.取消并退出toolStripMenuItem,
            this.toolStripMenuItem3,
            this.删除旧工程文件ToolStripMenuItem});
            this.ProjectToolStripMenuItem.Name = "ProjectToolStripMenuItem";
            this.ProjectToolStripMenuItem.Size = new System.Drawing.Size(79, 21);
            this.ProjectToolStripMenuItem.Text = "&P 工程文件";
            // 
            // 打开工程文件ToolStripMenuItem
            // 
            this.打开工程文件ToolStripMenuItem.Name = "打开工程文件ToolStripMenuItem";
            this.打开工程文件ToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.打开工程文件ToolStripMenuItem.Text = "&O 打开工程";
            this.打开工程文件ToolStripMenuItem.Click += new System.EventHandler(this.打开工程文件ToolStripMenuItem_Click);
            // 
            // 新建工程文件toolStripMenuItem
            // 
            this.新建工程文件toolStripMenuItem.Name = "新建工程文件toolStripMenuItem";
            this.新建工程文件toolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.新建工程文件toolStripMenuItem.Text = "&N 新建工程";
            this.新建工程文件toolStripMenuItem.Click += new System.EventHandler(this.新建工程文件toolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(146, 6);
            // 
            // 保存工程toolStripMenuItem
            // 
            this.保存工程toolStripMenuItem.Name = "保存工程toolStripMenuItem";
            this.保存工程toolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.保存工程toolStripMenuItem.Text = "&S 保存工程";
            this.保存工程toolStripMenuItem.Click += new System.EventHandler(this.保存工程toolStripMenuItem_Click);
            // 
            // 另存工程文件ToolStripMenuItem
            // 
            this.另存工程文件ToolStripMenuItem.Name = "另存工程文件ToolStripMenuItem";
            this.另存工程文件ToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.另存工程文件ToolStripMenuItem.Text = "&A 工程另存为";
            this.另存工程文件ToolStripMenuItem.Click += new System.EventHandler(this.另存工程文件ToolStripMenuItem_Click);
            // 
            // 保存退出工程ToolStripMenuItem
            // 
            this.保存退出工程ToolStripMenuItem.Name = "保存退出工程ToolStripMenuItem";
            this.保存退出工程ToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.保存退出工程ToolStripMenuItem.Text = "&E 保存并退出";
            this.保存退出工程ToolStripMenuItem.Click += new System.EventHandler(this.保存退出工程ToolStripMenuItem_Click);
            // 
            // 取消并退出toolStripMenuItem
            // 
            this.取消并退出toolStripMenuItem.Name = "取消并退出toolStripMenuItem";
            this.取消并退出toolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.取消并退出toolStripMenuItem.Text = "&C 取消并退出";
            this.取消并退出toolStripMenuItem.Click += new System.EventHandler(this.取消并退出toolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(146, 6);
            // 
            // 删除旧工程文件ToolStripMenuItem
            // 
            this.删除旧工程文件ToolStripMenuItem.Name = "删除旧工程文件ToolStripMenuItem";
            this.删除旧工程文件ToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.删除旧工程文件ToolStripMenuItem.Text = "&D 删除旧工程";
            this.删除旧工程文件ToolStripMenuItem.Click += new System.EventHandler(this.删除旧工程文件ToolStripMenuItem_Click);
            // 
            // h帮助ToolStripMenuItem
            // 
            this.h帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关于MyBuildingStatToolStripMenuItem,
            this.详细帮助ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.软件注册ToolStripMenuItem});
            this.h帮助ToolStripMenuItem.Name = "h帮助ToolStripMenuItem";
            this.h帮助ToolStripMenuItem.Size = new System.Drawing.Size(57, 21);
            this.h帮助ToolStripMenuItem.Text = "&H 帮助";
            // 
            // 关于MyBuildingStatToolStripMenuItem
            // 
            this.关于MyBuildingStatToolStripMenuItem.Name = "关于MyBuildingStatToolStripMenuItem";
            this.关于MyBuildingStatToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.关于MyBuildingStatToolStripMenuItem.Text = "关于 SelbeNex";
            this.关于MyBuildingStatToolStripMenuItem.Click += new System.EventHandler(this.关于MyBuildingStatToolStripMenuItem_Click);
            // 
            // 详细帮助ToolStripMenuItem
            // 
            this.详细帮助ToolStripMenuItem.Name = "详细帮助ToolStripMenuItem";
            this.详细帮助ToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.详细帮助ToolStripMenuItem.Text = "帮助说明";
            this.详细帮助ToolStripMenuItem.Click += new System.EventHandler(this.详细帮助ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(140, 6);
            // 
            // 软件注册ToolStripMenuItem
            // 
            this.软件注册ToolStripMenuItem.Name = "软件注册ToolStripMenuItem";
            this.软件注册ToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.软件注册ToolStripMenuItem.Text = "注册";
            this.软件注册ToolStripMenuItem.Click += new System.EventHandler(this.软件注册ToolStripMenuItem_Click);
            // 
            // FormContainer
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 522);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.menuStripMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStripMain;
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "FormContainer";
            this.Text = "SelbeNex 源泉面积统计";
            this.Load += new System.EventHandler(this.FormContainer_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormContainer_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormContainer_DragEnter);
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

 		/// <summary>
 		/// InitializeComponent must run first, because every handler uses the control fields it
 		/// creates.
 		/// </summary>
 		public FormContainer() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void FormContainer_Load(object sender, System.EventArgs e)
		{	
			// Sets the startup hint shown while no project is open.
			toolStripStatusLabel1.Text = "【源泉面积统计】-按菜单【工程文件】-【打开工程】开始工作...";
			// Saved after the text is set, so later restores bring back this exact hint.
			oldStatusLabelStr = toolStripStatusLabel1.Text;

			// Shown without blocking and before the project check, so it appears whether or not a
			// project is reopened at start.
			FormFirst iFormFirst = new FormFirst(this,"SelbeNex");
			iFormFirst.Show();
            // No project is open yet at this point, so the save and close items start disabled.
            保存工程toolStripMenuItem.Enabled = false;
            另存工程文件ToolStripMenuItem.Enabled = false;
            保存退出工程ToolStripMenuItem.Enabled = false;
            取消并退出toolStripMenuItem.Enabled = false;

            // A name that is already set when the window loads means a project should be reopened
            // at startup.
            if (Db.FileProjectFullName != "")
            {
                // The file is checked through a connection string built from its path before any
                // child form is created.
                if (Db.isPrjFileMatch(Db.GetPrjConnStr(Db.FileProjectFullName)))
                {
                    formProject = new FormProject(this);
                    formProject.Show();
                }
                else
                {
                     MessageBox.Show("工程文件“" + Db.FileProjectFullName + "”文件结构有误！", "提示");
                     // Clearing the name makes the rest of the code treat the window as having no
                     // open project.
                     Db.FileProjectFullName = "";
                }
            }
		}

		private void 关于MyBuildingStatToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			FormAbout iFormAbout = new FormAbout();
			// Modal, so the main window waits until the dialog is closed.
			iFormAbout.ShowDialog();
		}

		private void 详细帮助ToolStripMenuItem_Click(object sender, EventArgs e)
		{   
            // The path is a plain concatenation, so Db.PathMyBuildingStat must already end with a
            // directory separator.
            System.IO.FileInfo iFileInfo = new System.IO.FileInfo(Db.PathMyBuildingStat + Db.FileHelp);
            if (iFileInfo.Exists == false)
            {
                MessageBox.Show("帮助文件“" + Db.FileHelp + "”不存在！", "提示");
                return;
            }
            // Opens the help file with its associated program, after the existence check above.
            // Mono cannot hand a document to its program, so on Unix the file goes to xdg-open.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + Db.PathMyBuildingStat + Db.FileHelp + "\"");
            else
                Process.Start(Db.PathMyBuildingStat + Db.FileHelp);
        }

		private void 软件注册ToolStripMenuItem_Click(object sender, EventArgs e)
		{	
			// Shown without blocking, with this window passed to its constructor.
			FormRegister iFormRegister = new FormRegister(this,"软件注册");
			iFormRegister.Show();
		}

		private void 打印设定ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Wait cursor only for the span of the page setup call.
			Cursor = Cursors.WaitCursor;
            Db.misGoldPrinter.PageSetup();
			Cursor = Cursors.Default;
		}

		private void 退出ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Closes the main window; this handler does not save the project.
			this.Close();		
		}

        /// <summary>
        /// Opens a project chosen in a file dialog, replacing the current child only after the new
        /// file passes its checks.
        /// </summary>
        private void 打开工程文件ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // An uncommitted cell would be lost, so opening stops here and the user is asked to
            // click a neighbouring cell to commit it.
            if (formProject!=null && Db.FileProjectFullName != "" && formProject.isCellDirty)
            {
                MessageBox.Show("数据区有未提交的单元格数据！可点选该数据旁边的单元格确定后再“打开”。", "提示");
                return;
            }
            // Short-circuit order: with no project open nothing is asked; with an unmodified
            // project nothing is asked; otherwise the user must confirm discarding the changes.
            // isNotModified is read only when a project name is set.
            if (Db.FileProjectFullName == "" || formProject.isNotModified || Pub.IsWarningYesNo("确定放弃当前工程的所有修改？"))
            {
                // The shared open dialog gets its filter and title here and has them cleared again
                // at the end.
                openFileDialog1.Filter = Db.FilterProjectBackup;
                openFileDialog1.Title = "打开工程文件";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Exact string match on full paths; picking the file already open only shows a
                    // message.
                    if (openFileDialog1.FileName != Db.FileProjectFullName)
                    {
                        try
                        {
                            string StrProjectDesFile = openFileDialog1.FileName;
                            System.IO.FileInfo iFileInfo = new System.IO.FileInfo(StrProjectDesFile);
                            if (iFileInfo.Exists)
                            {
                                // Validation comes before the current child is closed, so a file
                                // that fails it leaves the current project open and unchanged.
                                if (Db.isPrjFileMatch(Db.GetPrjConnStr(StrProjectDesFile)))
                                {
                                    Cursor = Cursors.WaitCursor;
                                    if (formProject != null && Db.FileProjectFullName != "")
                                    {
                                        // The old child's updateTempProject result is ignored and
                                        // nothing is copied to its project file before it is
                                        // closed and disposed.
                                        formProject.updateTempProject();
                                        formProject.Close();
                                        formProject.Dispose();
                                        this.toolStripStatusLabel1.Text = oldStatusLabelStr;
                                    }
                                    Cursor = Cursors.Default;

                                    // The new name is set before the child is built, so the name
                                    // is already current when the child is created.
                                    Db.FileProjectFullName = StrProjectDesFile;
                                    formProject = new FormProject(this);
                                    formProject.Show();
                                }
                                else
                                {
                                    MessageBox.Show("工程文件“" + StrProjectDesFile + "”打开失败(缺少MDAC支持或文件结构有误)！", "提示");
                                }
                            }
                            else
                            {
                                MessageBox.Show("工程文件“" + StrProjectDesFile + "”不存在！", "提示");
                            }
                        }
                        catch (System.IO.IOException exp)
                        {
                            MessageBox.Show("异常：" + exp.ToString());
                        }
                    }
                    else
                    {
                        MessageBox.Show("不能再打开“打开着的工程文件”！", "提示");
                    }
                }
                // Clears the shared dialog so its filter, name and title do not carry over to the
                // next use.
                openFileDialog1.Filter = "";
                openFileDialog1.FileName = "";
                openFileDialog1.Title = "";
            }
        }

        /// <summary>
        /// Creates a project by copying a template file to the chosen path and then opening that
        /// copy like an existing project.
        /// </summary>
        private void 新建工程文件toolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (formProject != null && Db.FileProjectFullName != "" && formProject.isCellDirty)
            {
                MessageBox.Show("数据区有未提交的单元格数据！可点选该数据旁边的单元格确定后再“新建”。", "提示");
                return;
            }
            if (Db.FileProjectFullName == "" || formProject.isNotModified || Pub.IsWarningYesNo("确定放弃当前工程的所有修改？"))
            {
                saveFileDialog1.Filter = Db.FilterProjectBackup;
                saveFileDialog1.Title = "新建工程文件";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    if (saveFileDialog1.FileName != Db.FileProjectFullName)
                    {
                        try
                        {
                            string StrProjectDesFile = saveFileDialog1.FileName;
                            // The source is the template at Db.PathMyBuildingStat +
                            // Db.FileProjectSource, not the file the user picked.
                            System.IO.FileInfo iFileInfo = new System.IO.FileInfo(Db.PathMyBuildingStat + Db.FileProjectSource);

                            if (iFileInfo.Exists)
                            {
                                Cursor = Cursors.WaitCursor;
                                // Overwrites an existing file at the destination; the save
                                // dialog's default overwrite prompt is the user's only warning.
                                iFileInfo.CopyTo(StrProjectDesFile, true);
                                Cursor = Cursors.Default;

                                // The copy is validated after it is written; if validation fails
                                // the copy stays on disk and the current project stays open.
                                if (Db.isPrjFileMatch(Db.GetPrjConnStr(StrProjectDesFile)))
                                {
                                    Cursor = Cursors.WaitCursor;
                                    if (formProject != null && Db.FileProjectFullName != "")
                                    {
                                        formProject.updateTempProject();
                                        formProject.Close();
                                        formProject.Dispose();
                                        this.toolStripStatusLabel1.Text = oldStatusLabelStr;
                                    }
                                    Cursor = Cursors.Default;

                                    Db.FileProjectFullName = StrProjectDesFile;
                                    formProject = new FormProject(this);
                                    formProject.Show();
                                }
                                else
                                {
                                    MessageBox.Show("工程文件“" + StrProjectDesFile + "”打开失败(缺少MDAC支持或文件结构有误)！", "提示");
                                }
                            }
                            else
                            {
                                MessageBox.Show("原始工程文件“" + Db.FileProjectSource + "”不存在！", "提示");
                            }
                        }
                        catch (System.IO.IOException exp)
                        {
                            MessageBox.Show("异常：" + exp.ToString());
                        }
                    }
                    else
                    {
                        MessageBox.Show("不能新建“打开着的工程文件”！", "提示");
                    }
                }
                saveFileDialog1.Filter = "";
                saveFileDialog1.FileName = "";
                saveFileDialog1.Title = "";
            }
        }

        /// <summary>
        /// Saves by copying the child's file at Db.FileProjectTemp over the open project file; the
        /// project stays open afterwards.
        /// </summary>
        private void 保存工程toolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (formProject != null && Db.FileProjectFullName != "")
            {
                if (formProject.isCellDirty)
                {
                    MessageBox.Show("数据区有未提交的单元格数据！可点选该数据旁边的单元格确定后再“保存”。", "提示");
                    return;
                }
                try
                {
                    // The destination is the open project's own path.
                    string StrProjectDesFile = Db.FileProjectFullName;
                    // The source is the child's working file, not the project file.
                    System.IO.FileInfo iFileInfo = new System.IO.FileInfo(Db.FileProjectTemp);
                    if (iFileInfo.Exists)
                    {
                        Cursor = Cursors.WaitCursor;
                        // The order is update, close, copy, reopen: the temp file is copied while
                        // it is closed, then reopened so the child keeps working on it. If the
                        // update fails nothing is copied; if the copy throws, the catch reopens it.
                        if (!formProject.updateTempProject())
                        {
                            Cursor = Cursors.Default;
                            return;
                        }
                        formProject.closeTempProject();
                        iFileInfo.CopyTo(StrProjectDesFile, true);
                        formProject.openTempProject();
                        Cursor = Cursors.Default;
                    }
                    else
                    {
                        // Reached when the working file is missing, so nothing is saved.
                        MessageBox.Show("File " + Db.FileProjectTemp + " not found!", "提示");
                    }
                }
                catch (System.IO.IOException exp)
                {
                    MessageBox.Show("异常：" + exp.ToString());
                    // The copy failed: the temp file is reopened so that the child goes on working on it.
                    formProject.openTempProject();
                    Cursor = Cursors.Default;
                }
            }
            else
            {
                MessageBox.Show("请先打开“工程文件”才能“保存”！", "提示");
            }
        }

        /// <summary>
        /// Copies the child's working file to a new path, then closes the child and opens a fresh
        /// one on the new path, which becomes the current project.
        /// </summary>
        private void 另存工程文件ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (formProject != null && Db.FileProjectFullName != "")
            {
                if (formProject.isCellDirty)
                {
                    MessageBox.Show("数据区有未提交的单元格数据！可点选该数据旁边的单元格确定后再“另存为”。", "提示");
                    return;
                }
                saveFileDialog1.Filter = Db.FilterProjectBackup;
                saveFileDialog1.Title = "工程文件另存为";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Saving over the open project's own path is refused here; plain save covers
                    // that case.
                    if (saveFileDialog1.FileName != Db.FileProjectFullName)
                    {
                        try
                        {
                            string StrProjectDesFile = saveFileDialog1.FileName;
                            System.IO.FileInfo iFileInfo = new System.IO.FileInfo(Db.FileProjectTemp);

                            if (iFileInfo.Exists)
                            {
                                Cursor = Cursors.WaitCursor;
                                // If the update fails nothing is copied and the child goes on as it was.
                                if (formProject.updateTempProject())
                                {
                                    // The child reopens its working file right after the copy and
                                    // is then closed; a new child is built on the new name.
                                    formProject.closeTempProject();
                                    iFileInfo.CopyTo(StrProjectDesFile, true);
                                    formProject.openTempProject();
                                    formProject.Close();
                                    formProject.Dispose();
                                    this.toolStripStatusLabel1.Text = oldStatusLabelStr;
                                    Cursor = Cursors.Default;

                                    Db.FileProjectFullName = StrProjectDesFile;
                                    formProject = new FormProject(this);
                                    formProject.Show();
                                }
                                // Covers the case where updateTempProject returned false and the
                                // block above was skipped.
                                Cursor = Cursors.Default;
                            }
                            else
                            {
                                MessageBox.Show("File " + Db.FileProjectTemp + " not found!", "提示");
                            }
                        }
                        catch (System.IO.IOException exp)
                        {
                            MessageBox.Show("异常：" + exp.ToString());
                            // The copy failed: the temp file is reopened so that the child goes on working on it.
                            formProject.openTempProject();
                            Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        MessageBox.Show("不能另存“打开着的工程文件”！", "提示");
                    }
                }
                saveFileDialog1.Filter = "";
                saveFileDialog1.FileName = "";
                saveFileDialog1.Title = "";
                // Leaves before the message below, which is only for the case with no open
                // project.
                return;
            }
            MessageBox.Show("请先打开“工程文件”才能“另存为”！", "提示");
        }

        /// <summary>
        /// Saves like the plain save, then closes the child and returns the window to the
        /// no-project state.
        /// </summary>
        private void 保存退出工程ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (formProject != null && Db.FileProjectFullName != "")
            {
                if (formProject.isCellDirty)
                {
                    MessageBox.Show("数据区有未提交的单元格数据！可点选该数据旁边的单元格确定后再“保存并退出”。", "提示");
                    return;
                }
                try
                {
                    string StrProjectDesFile = Db.FileProjectFullName;
                    System.IO.FileInfo iFileInfo = new System.IO.FileInfo(Db.FileProjectTemp);

                    if (iFileInfo.Exists)
                    {
                        Cursor = Cursors.WaitCursor;
                        // If the child cannot update its working file, nothing is copied and the
                        // project stays open.
                        if (!formProject.updateTempProject())
                        {
                            Cursor = Cursors.Default;
                            return;
                        }
                        formProject.closeTempProject();
                        iFileInfo.CopyTo(StrProjectDesFile, true);
                        formProject.openTempProject();
                        formProject.Close();
                        formProject.Dispose();
                        this.toolStripStatusLabel1.Text = oldStatusLabelStr;
                        Cursor = Cursors.Default;

                        // Clearing the name and disabling the four items returns the window to the
                        // same state as after Load with no project.
                        Db.FileProjectFullName = "";
                        保存工程toolStripMenuItem.Enabled = false;
                        另存工程文件ToolStripMenuItem.Enabled = false;
                        保存退出工程ToolStripMenuItem.Enabled = false;
                        取消并退出toolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("File " + Db.FileProjectTemp + " not found!", "提示");
                    }
                }
                catch (System.IO.IOException exp)
                {
                    MessageBox.Show("异常：" + exp.ToString());
                    // The copy failed: the temp file is reopened so that the child goes on working on it.
                    formProject.openTempProject();
                    Cursor = Cursors.Default;
                }
            }
            else
            {
                MessageBox.Show("请先打开“工程文件”才能“保存并退出”！", "提示");
            }
        }

        /// <summary>
        /// Closes the project without copying the working file, so the project file keeps its last
        /// saved contents.
        /// </summary>
        private void 取消并退出toolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (formProject != null && Db.FileProjectFullName != "")
            {
                if (formProject.isCellDirty)
                {
                    MessageBox.Show("数据区有未提交的单元格数据！可点选该数据旁边的单元格确定后再“取消并退出”。", "提示");
                    return;
                }
                // The user must confirm discarding modified data; with an unmodified project no
                // prompt is shown.
                if (formProject.isNotModified || Pub.IsWarningYesNo("确定放弃当前工程的所有修改？"))
                {
                    Cursor = Cursors.WaitCursor;
                    // Return value ignored; the child is closed whether or not its update
                    // succeeded.
                    formProject.updateTempProject();
                    formProject.Close();
                    formProject.Dispose();
                    this.toolStripStatusLabel1.Text = oldStatusLabelStr;
                    Cursor = Cursors.Default;
                    
                    Db.FileProjectFullName = "";
                    保存工程toolStripMenuItem.Enabled = false;
                    另存工程文件ToolStripMenuItem.Enabled = false;
                    保存退出工程ToolStripMenuItem.Enabled = false;
                    取消并退出toolStripMenuItem.Enabled = false;
                }
            }
            else
            {
                MessageBox.Show("请先打开“工程文件”才能“取消并退出”！", "提示");
            }
        }
        
        /// <summary>
        /// Deletes a chosen project file; the open project is untouched, so there is no dirty-cell
        /// or discard check, and the only refusal is for the open project's own path.
        /// </summary>
        private void 删除旧工程文件ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Filter = Db.FilterProjectBackup;
            openFileDialog1.Title = "删除工程文件";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (openFileDialog1.FileName != Db.FileProjectFullName)
                {
                    try
                    {
                        string StrProjectDesFile = openFileDialog1.FileName;
                        System.IO.FileInfo iFileInfo = new System.IO.FileInfo(StrProjectDesFile);
                        if (iFileInfo.Exists)
                        {

                            // Asks for confirmation first; answering no leaves the file in place
                            // with no message.
                            if (Pub.IsWarningYesNo("确实删除旧工程文件“" + StrProjectDesFile + "”？"))
                            {
                                iFileInfo.Delete();
                                MessageBox.Show("旧工程文件“" + StrProjectDesFile + "”已被删除！", "提示");
                            }
                        }
                        else
                        {
                            MessageBox.Show("旧工程文件“" + StrProjectDesFile + "”不存在！", "提示");
                        }
                    }
                    catch (System.IO.IOException exp)
                    {
                        MessageBox.Show("异常：" + exp.ToString());
                    }
                }
                else
                {
                    MessageBox.Show("不能删除“打开着的工程文件”！", "提示");
                }
            }
            // Runs whether or not the dialog was confirmed, unlike the open and new handlers.
            openFileDialog1.Filter = "";
            openFileDialog1.FileName = "";
            openFileDialog1.Title = "";
        }

        /// <summary>
        /// Accepts only file drops; any other data gets DragDropEffects.None, so the drop is
        /// refused.
        /// </summary>
        private void FormContainer_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    e.Effect = DragDropEffects.All;
            else
                    e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Opens a dropped file as a project, using the same dirty, discard, validation and replace
        /// steps as the open menu.
        /// </summary>
        private void FormContainer_DragDrop(object sender, DragEventArgs e)
        {
            if (formProject != null && Db.FileProjectFullName != "" && formProject.isCellDirty)
            {
                MessageBox.Show("数据区有未提交的单元格数据！可点选该数据旁边的单元格确定后再“打开”。", "提示");
                return;
            }
            // The discard prompt comes before the same-file check, so dropping the open file after
            // confirming still ends with the "already open" message.
            if (Db.FileProjectFullName == "" || formProject.isNotModified || Pub.IsWarningYesNo("确定放弃当前工程的所有修改？"))
            {
                // Only the first dropped path is used; any other dropped files are ignored.
                string StrProjectDesFile = ((Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(0).ToString();
                if (StrProjectDesFile != Db.FileProjectFullName)
                {
                    // The dropped path's extension is compared with the one the same helper reads
                    // from Db.FilterProjectBackup, upper-cased on both sides so that letter case
                    // does not matter.
                    if (Pub.GetFileExtnameFromPath(StrProjectDesFile).ToUpper() == Pub.GetFileExtnameFromPath(Db.FilterProjectBackup).ToUpper())
                    {
                        try
                        {
                            System.IO.FileInfo iFileInfo = new System.IO.FileInfo(StrProjectDesFile);
                            if (iFileInfo.Exists)
                            {
                                if (Db.isPrjFileMatch(Db.GetPrjConnStr(StrProjectDesFile)))
                                {
                                    Cursor = Cursors.WaitCursor;
                                    if (formProject != null && Db.FileProjectFullName != "")
                                    {
                                        formProject.updateTempProject();
                                        formProject.Close();
                                        formProject.Dispose();
                                        this.toolStripStatusLabel1.Text = oldStatusLabelStr;
                                    }
                                    Cursor = Cursors.Default;

                                    Db.FileProjectFullName = StrProjectDesFile;
                                    formProject = new FormProject(this);
                                    formProject.Show();
                                }
                                else
                                {
                                    MessageBox.Show("工程文件“" + StrProjectDesFile + "”打开失败(缺少MDAC支持或文件结构有误)！", "提示");
                                }
                            }
                            else
                            {
                                MessageBox.Show("工程文件“" + StrProjectDesFile + "”不存在！", "提示");
                            }
                        }
                        catch (System.IO.IOException exp)
                        {
                            MessageBox.Show("异常：" + exp.ToString());
                        }
                    }
                    else
                    {
                        MessageBox.Show("“工程文件”格式不准确！", "提示");
                        // A wrong extension ends the handler before any file check, leaving the
                        // current project open.
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("不能再打开“打开着的工程文件”！", "提示");
                }
            }
        }
	} // End Class
} // End Namespace
