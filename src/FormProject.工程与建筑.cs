/*
 * Lets the user edit a building-area project through a temporary copy of its database file. On
 * load a temp file is made from the file at PathMyBuildingStat + FileProjectSource, the rows of
 * the project file at Db.FileProjectFullName are added to it, and its five tables are read into
 * one DataSet through adapters on a connection that stays open. Four grids show building, section,
 * layer and cell rows, each filtered by the names current in the grids above it, so a change of
 * building refilters the three below. Edits stay in the DataSet until updateTempProject writes
 * them to the temp file; saving then copies the temp file over the project file, and exiting
 * deletes it. Db.FileProjectTemp and Db.FileProjectFullName are shared state: an empty
 * FileProjectFullName tells the closing handler that the editing session has already ended.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Management;

namespace MyBuildingStat
{
    /// <summary>
    /// 编辑临时工程文件
    /// </summary>
    public partial class FormProject : Form
    {
        //copy原工程文件创建一个临时工程文件，编辑工程操作在此文件上进行 
        //设置一个菜单选项“保存退出工程”，此选项对临时工程文件操作，保存到原始工程文件，并删除临时工程文件
        //如果取消，直接删除临时工程文件

        internal Boolean isNotModified {
            // Calls EndEdit on all four binding sources first, so an edit still open in a grid row
            // is committed into its DataTable and counted by GetChanges; reading this property
            // therefore commits those edits as a side effect. The exit handlers use it to skip the
            // discard prompt when nothing has changed.
            get {
                bindingSourceBuilding.EndEdit();
                bindingSourceSection.EndEdit();
                bindingSourceLayer.EndEdit();
                bindingSourceCell.EndEdit();
                // GetChanges returns null only when no table in the dataset has added, modified or
                // deleted rows. Before FormProject_Load has made the dataset nothing can be modified.
                return dsProject == null || dsProject.GetChanges() == null;
            }
        }
        //判断单元格、行是否有过更改
        internal Boolean isCellDirty {
            // True when any of the four grids holds a typed value not yet pushed into its row.
            // Unlike isNotModified it only reads the grids' state and commits nothing.
            get {
                return (dataGridViewCell.IsCurrentCellDirty ||
                        dataGridViewLayer.IsCurrentCellDirty ||
                        dataGridViewSection.IsCurrentCellDirty ||
                        dataGridViewBuilding.IsCurrentCellDirty);
            }
        }

        /// <summary>
        /// Names of the rows current in the four grids, kept in step with the textBox当前… fields;
        /// they build the binding-source filters, and an empty string stands for no current row.
        /// </summary>
        private String curBuilding = "";
        private String curSection = "";
        private String curLayer = "";
        private String curCell = "";
        /// <summary>
        /// Fifteen slots; the constructor sets only the first to an empty string, and the rest stay
        /// null.
        /// </summary>
        private String[] clipboardRowStrArray = new String[15];

        public FormProject(FormContainer parent)
        {
            //窗体初始化
            InitializeComponent();

            // The form runs as an MDI child of the main window and keeps it in mainForm to reach
            // its status label and menu items.
            this.MdiParent = parent;
            this.mainForm = parent;
            this.Text = "编辑工程";
            this.WindowState = FormWindowState.Maximized;

            // The status text is saved here and put back by each exit path before the form closes.
            this.oldStatusLabelStr = mainForm.toolStripStatusLabel1.Text;
            mainForm.toolStripStatusLabel1.Text = "【编辑工程】-添加修改[当前建筑]、[当前分区]、[当前楼层]，可按鼠标右键选择操作...";

            clipboardRowStrArray[0] = "";

            // Without registration every Excel and csv export item of the summary and
            // apportionment tables is disabled; the rest of the editing stays available.
            if (!Db.CheckIsRegistered()) {
                this.总工程汇总表_输出到ExcelToolStripMenuItem.Enabled = false;
                this.总工程汇总表_输出csv文件ToolStripMenuItem.Enabled = false;
                this.总工程分建筑汇总表_输出到ExcelToolStripMenuItem.Enabled = false;
                this.总工程分建筑汇总表_输出csv文件ToolStripMenuItem.Enabled = false;
                this.建筑汇总表_输出到ExcelToolStripMenuItem.Enabled = false;
                this.建筑汇总表_输出csv文件ToolStripMenuItem.Enabled = false;
                this.建筑分摊表_输出到ExcelToolStripMenuItem.Enabled = false;
                this.建筑分摊表_输出csv文件ToolStripMenuItem.Enabled = false;
                this.详细建筑分摊表_输出到ExcelToolStripMenuItem.Enabled = false;
                this.详细建筑分摊表_输出csv文件ToolStripMenuItem.Enabled = false;
                this.分区分摊表_输出到ExcelToolStripMenuItem.Enabled = false;
                this.分区分摊表_输出csv文件ToolStripMenuItem.Enabled = false;
                this.详细分区分摊表_输出到ExcelToolStripMenuItem.Enabled = false;
                this.详细分区分摊表_输出csv文件ToolStripMenuItem.Enabled = false;
                this.楼层分摊表_输出到ExcelToolStripMenuItem.Enabled = false;
                this.楼层分摊表_输出csv文件ToolStripMenuItem.Enabled = false;
                this.详细楼层分摊表_输出到ExcelToolStripMenuItem.Enabled = false;
                this.详细楼层分摊表_输出csv文件ToolStripMenuItem.Enabled = false;
            }

        }

        //加载时执行
        private void FormProject_Load(object sender, EventArgs e)
        {
            //生成原始工程的临时工程文件，使得两者一致
            this.Cursor = Cursors.WaitCursor;
            try {
                // Path.GetTempFileName creates an empty file and returns its path; the copy below
                // overwrites it. The path goes into the shared Db.FileProjectTemp, from which the
                // save and exit handlers later copy or delete the file.
                Db.FileProjectTemp = Path.GetTempFileName();

                // The folder and file name are joined by plain concatenation, so
                // PathMyBuildingStat must already end with a directory separator.
                FileInfo t = new FileInfo(Db.PathMyBuildingStat + Db.FileProjectSource);
                if (t.Exists) {
                    this.Cursor = Cursors.WaitCursor;
                    t.CopyTo(Db.FileProjectTemp, true);
                    this.Cursor = Cursors.Default;
                } else {
                    // A missing file here only gives a message; loading goes on with the empty
                    // temp file.
                    MessageBox.Show("原始工程文件“" + Db.FileProjectSource + "”不存在！", "提示");
                }
            } catch (IOException isO) {
                MessageBox.Show("异常：" + isO.ToString());
                // Loading stops here after an IO error. The close is posted, so that it runs after
                // the form has been shown: an MDI child closed inside its own Load breaks Mono.
                this.BeginInvoke(new MethodInvoker(this.Close));
                return;
            }

            //原始工程数据复制到临时文件，原始文件中删除的行可能存在修改对象中，修改工程开始前首先要处理掉。
            copyToTempProj();

            //打开包含临时工程文件数据的连接
            connProject = new OleDbConnection(Db.GetPrjConnStr(Db.FileProjectTemp));
            // The connection stays open for the whole session: the adapters and readBackNewRowID
            // run on it, and the save handlers close it only around file copies.
            connProject.Open();

            //设置各数据表的数据适配器
            adapBuilding = new OleDbDataAdapter("SELECT * FROM 建筑表", connProject);
            adapSection = new OleDbDataAdapter("SELECT * FROM 分区表", connProject);
            adapLayer = new OleDbDataAdapter("SELECT * FROM 楼层表", connProject);
            adapCell = new OleDbDataAdapter("SELECT * FROM 单元表", connProject);
            adapInfo = new OleDbDataAdapter("select * from 封面资料表", connProject);


            //生成commandbuilder是得上面的数据适配器能够进行数据库更新
            new OleDbCommandBuilder(this.adapBuilding);
            // An OleDbCommandBuilder attaches itself to its adapter and derives the insert, update
            // and delete commands from the SELECT text when Update runs, so the builders need not
            // be kept in fields.
            new OleDbCommandBuilder(this.adapSection);
            new OleDbCommandBuilder(this.adapLayer);
            new OleDbCommandBuilder(this.adapCell);
            new OleDbCommandBuilder(this.adapInfo);

            //新增的行写入后读回数据库给出的ID，此后修改、删除这些行时才能找到它们
            adapSection.RowUpdated += new OleDbRowUpdatedEventHandler(readBackNewRowID);
            // The building adapter gets no handler; only these three tables have their IDs read
            // back after an insert.
            adapLayer.RowUpdated += new OleDbRowUpdatedEventHandler(readBackNewRowID);
            adapCell.RowUpdated += new OleDbRowUpdatedEventHandler(readBackNewRowID);

            //生成dataset
            dsProject = new DataSet();
            //使用适配器从数据库中读取数据填充dataset
            adapBuilding.Fill(dsProject, "建筑表");
            // Each table is stored under the name of its database table, and all later code looks
            // tables up in dsProject by those names.
            adapSection.Fill(dsProject, "分区表");
            adapLayer.Fill(dsProject, "楼层表");
            adapCell.Fill(dsProject, "单元表");
            adapInfo.Fill(dsProject, "封面资料表");


            //以下是将第一个datagridview的数据后台（bindingSourceBuilding）绑定于dataset中的建筑表，前台绑定于数据后台
            bindingSourceBuilding.DataSource = dsProject.Tables["建筑表"];
            // Grids are bound through binding sources rather than straight to the tables, so the
            // filters below narrow the rows shown without touching the DataSet.
            this.dataGridViewBuilding.DataSource = bindingSourceBuilding;

            // With AllowNew off the grid shows no blank entry row; new buildings come only from
            // button新增建筑_Click, which checks that the name is unique.
            this.bindingSourceBuilding.AllowNew = false;

            //下面是对datagridview的外观设置
            this.dataGridViewBuilding.Columns["建筑名称"].ReadOnly = true;
            // Names are read-only in the grid because the other three tables link to a building
            // only by this name; a renamed building would no longer match its sections, layers and
            // cells.
            this.dataGridViewBuilding.Columns["建筑名称"].Width = 70;
            this.dataGridViewBuilding.Columns["栋数"].Width = 36;
            this.dataGridViewBuilding.Columns["栋数"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            this.dataGridViewBuilding.Columns["栋建筑面积"].Visible = false;
            this.dataGridViewBuilding.Columns["栋套内净面积"].Visible = false;
            this.dataGridViewBuilding.Columns["栋分摊面积"].Visible = false;
            this.dataGridViewBuilding.Columns["栋分摊率"].Visible = false;

            // curBuilding below is read from whichever row is current after this sort.
            this.dataGridViewBuilding.Sort(this.dataGridViewBuilding.Columns["建筑名称"], System.ComponentModel.ListSortDirection.Ascending);

            //获取当前建筑
            if ((this.dataGridViewBuilding.RowCount > 0) && (this.dataGridViewBuilding.CurrentRow != null)) {
                curBuilding = this.dataGridViewBuilding.Rows[this.dataGridViewBuilding.CurrentRow.Index].Cells["建筑名称"].Value.ToString();
            } else {
                curBuilding = "";
            }
            this.textBox当前建筑.Text = curBuilding;


            //以下是将第2个数据后台（bindingSourceSection）绑定于dataset中的分区表，前台绑定于数据后台2
            bindingSourceSection.DataSource = dsProject.Tables["分区表"];
            // Only sections of the current building are shown; EscapeFilterValue is applied to
            // every name placed inside the quoted filter literals.
            bindingSourceSection.Filter = "建筑名称='" + EscapeFilterValue(curBuilding) + "'";          //暂时显示当前楼栋的分区
            this.dataGridViewSection.DataSource = bindingSourceSection;
            this.bindingSourceSection.AllowNew = false;

            // The link column is hidden because the filter already fixes it to the current
            // building.
            this.dataGridViewSection.Columns["建筑名称"].Visible = false;
            this.dataGridViewSection.Columns["分区名称"].ReadOnly = true;
            this.dataGridViewSection.Columns["分区名称"].Width = 30;
            this.dataGridViewSection.Columns["区数"].Width = 10;
            this.dataGridViewSection.Columns["区数"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            this.dataGridViewSection.Columns["容积率属性"].Visible = false;
            this.dataGridViewSection.Columns["分摊用"].Width = 15;
            this.dataGridViewSection.Columns["分摊用"].HeaderText = "本楼分摊";

            this.dataGridViewSection.Columns["区建筑面积"].Visible = false;
            this.dataGridViewSection.Columns["ID"].Visible = false;
            this.dataGridViewSection.Columns["区套内净面积"].Visible = false;
            this.dataGridViewSection.Columns["区套内面积"].Visible = false;
            this.dataGridViewSection.Columns["区分摊面积"].Visible = false;
            this.dataGridViewSection.Columns["区分摊率"].Visible = false;

            this.dataGridViewSection.Sort(this.dataGridViewSection.Columns["分区名称"], System.ComponentModel.ListSortDirection.Ascending);

            //获取当前分区
            if ((this.dataGridViewSection.RowCount > 0) && (this.dataGridViewSection.CurrentRow != null)) {
                // The section is read after the filter is set, so it is one of the current
                // building's sections.
                curSection = this.dataGridViewSection.Rows[this.dataGridViewSection.CurrentRow.Index].Cells["分区名称"].Value.ToString();
            } else {
                curSection = "";
            }
            textBox当前分区.Text = curSection;

            //为分区表的容积率属性增加一个下拉框
            DataGridViewComboBoxColumn dgvCmbBox = new DataGridViewComboBoxColumn();
            // A combo box column bound to 容积率属性 edits that value from four fixed choices; the
            // plain column of the same name was hidden above so the value is not shown twice.
            dgvCmbBox.Items.Add("计入容积率");
            dgvCmbBox.Items.Add("计入但不分摊");
            dgvCmbBox.Items.Add("不计入容积率");
            dgvCmbBox.Items.Add("核增面积");
            dgvCmbBox.DataPropertyName = "容积率属性";
            dgvCmbBox.HeaderText = "容积率属性";
            // Columns.Add appends, so the combo box appears after the bound columns.
            dataGridViewSection.Columns.Add(dgvCmbBox);



            //以下是将第3个数据后台（bindingSourceLayer）绑定于dataset中的楼层表，前台绑定于数据后台3
            bindingSourceLayer.DataSource = dsProject.Tables["楼层表"];
            // Layers are matched on both building and section name, so layers under a section of
            // the same name in another building stay hidden.
            bindingSourceLayer.Filter = "建筑名称='" + EscapeFilterValue(curBuilding) + "' and 分区名称='" + EscapeFilterValue(curSection) + "'";       //暂时显示当前栋当前区的楼层
            this.dataGridViewLayer.DataSource = bindingSourceLayer;
            this.bindingSourceLayer.AllowNew = false;

            this.dataGridViewLayer.Columns["建筑名称"].Visible = false;
            this.dataGridViewLayer.Columns["分区名称"].Visible = false;
            this.dataGridViewLayer.Columns["楼层名称"].ReadOnly = true;
            this.dataGridViewLayer.Columns["楼层名称"].Width = 70;
            this.dataGridViewLayer.Columns["层数"].Width = 20;
            this.dataGridViewLayer.Columns["层数"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewLayer.Columns["分摊用"].Width = 30;
            this.dataGridViewLayer.Columns["分摊用"].HeaderText = "本区分摊";

            this.dataGridViewLayer.Columns["层建筑面积"].Visible = false;
            this.dataGridViewLayer.Columns["ID"].Visible = false;
            this.dataGridViewLayer.Columns["层套内净面积"].Visible = false;
            this.dataGridViewLayer.Columns["层套内面积"].Visible = false;
            this.dataGridViewLayer.Columns["层分摊面积"].Visible = false;
            this.dataGridViewLayer.Columns["层分摊率"].Visible = false;

            this.dataGridViewLayer.Sort(this.dataGridViewLayer.Columns["楼层名称"], System.ComponentModel.ListSortDirection.Ascending);

            //获取当前楼层
            if ((this.dataGridViewLayer.RowCount > 0) && (this.dataGridViewLayer.CurrentRow != null)) {
                curLayer = this.dataGridViewLayer.Rows[this.dataGridViewLayer.CurrentRow.Index].Cells["楼层名称"].Value.ToString();
            } else {
                curLayer = "";
            }
            this.textBox当前楼层.Text = curLayer;

            //以下是将第4个数据后台（bindingSourceCell）绑定于dataset中的单元表，前台绑定于数据后台4
            bindingSourceCell.DataSource = dsProject.Tables["单元表"];
            // Cells need all three names to match, the same chain one level deeper.
            bindingSourceCell.Filter = "建筑名称='" + EscapeFilterValue(curBuilding) + "' and 分区名称='" + EscapeFilterValue(curSection) + "' and 楼层名称='" + EscapeFilterValue(curLayer) + "'";   //暂时显示当前栋当前区当前楼层的单元
            this.dataGridViewCell.DataSource = bindingSourceCell;
            this.bindingSourceCell.AllowNew = false;

            this.dataGridViewCell.Columns["建筑名称"].Visible = false;
            this.dataGridViewCell.Columns["分区名称"].Visible = false;
            this.dataGridViewCell.Columns["楼层名称"].Visible = false;
            this.dataGridViewCell.Columns["单元名称"].Width = 40;
            this.dataGridViewCell.Columns["单元数"].Width = 35;
            this.dataGridViewCell.Columns["单元数"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewCell.Columns["分摊用"].Width = 25;
            this.dataGridViewCell.Columns["分摊用"].HeaderText = "本层分摊";
            this.dataGridViewCell.Columns["面积"].Width = 30;
            this.dataGridViewCell.Columns["面积"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            this.dataGridViewCell.Columns["栋分摊后面积"].Visible = false;
            this.dataGridViewCell.Columns["区分摊后面积"].Visible = false;
            this.dataGridViewCell.Columns["层分摊后面积"].Visible = false;
            this.dataGridViewCell.Columns["ID"].Visible = false;

            this.dataGridViewCell.Sort(this.dataGridViewCell.Columns["单元名称"], System.ComponentModel.ListSortDirection.Ascending);

            //获取当前单元
            if ((this.dataGridViewCell.RowCount > 0) && (this.dataGridViewCell.CurrentRow != null)) {
                curCell = this.dataGridViewCell.Rows[this.dataGridViewCell.CurrentRow.Index].Cells["单元名称"].Value.ToString();
            } else {
                curCell = "";
            }
            this.textBox当前单元.Text = curCell;


            //在标题栏显示工程名称和文件名
            if (ReadProjectInfo()) {
                // The title shows the project and file name only when ReadProjectInfo returns
                // true; otherwise it keeps "编辑工程" from the constructor.
                this.Text = "编辑工程: " + Db.NameProject + " " + Pub.GetFilenameFromPath(Db.FileProjectFullName);
            }

            // These main-window items act on this session and are disabled again by each exit
            // path.
            mainForm.保存工程toolStripMenuItem.Enabled = true;
            mainForm.另存工程文件ToolStripMenuItem.Enabled = true;
            mainForm.保存退出工程ToolStripMenuItem.Enabled = true;
            mainForm.取消并退出toolStripMenuItem.Enabled = true;

            this.Cursor = Cursors.Default;
        }


        //将原始工程的数据复制到临时工程文件
        private void copyToTempProj() {
            // Two connections are open at once: conn1 on the temp file, whose rows are read into
            // dsTemp, and conn2 on the project file at Db.FileProjectFullName, read into dsOrig.
            DataSet dsTemp;

            //打开临时存储的工程数据
            OleDbConnection conn1 = new OleDbConnection(Db.GetPrjConnStr(Db.FileProjectTemp));
            conn1.Open();
            OleDbDataAdapter adapBuilding1 = new OleDbDataAdapter("SELECT * FROM 建筑表", conn1);
            OleDbDataAdapter adapSection1 = new OleDbDataAdapter("SELECT * FROM 分区表", conn1);
            OleDbDataAdapter adapLayer1 = new OleDbDataAdapter("SELECT * FROM 楼层表", conn1);
            OleDbDataAdapter adapCell1 = new OleDbDataAdapter("SELECT * FROM 单元表", conn1);
            OleDbDataAdapter adapInfo1 = new OleDbDataAdapter("select * from 封面资料表", conn1);
            // The builders give adapBuilding1 and the others the insert and update commands used
            // by the Update calls at the end of this method.
            new OleDbCommandBuilder(adapBuilding1);
            new OleDbCommandBuilder(adapSection1);
            new OleDbCommandBuilder(adapLayer1);
            new OleDbCommandBuilder(adapCell1);
            new OleDbCommandBuilder(adapInfo1);
            dsTemp = new DataSet();
            adapBuilding1.Fill(dsTemp, "建筑表");
            adapSection1.Fill(dsTemp, "分区表");
            adapLayer1.Fill(dsTemp, "楼层表");
            adapCell1.Fill(dsTemp, "单元表");
            adapInfo1.Fill(dsTemp, "封面资料表");


            //打开原始数据文件，得到原始的dataset
            OleDbConnection conn2 = new OleDbConnection(Db.GetPrjConnStr(Db.FileProjectFullName));
            conn2.Open();
            OleDbDataAdapter adapBuilding2 = new OleDbDataAdapter("SELECT * FROM 建筑表", conn2);
            OleDbDataAdapter adapSection2 = new OleDbDataAdapter("SELECT * FROM 分区表", conn2);
            OleDbDataAdapter adapLayer2 = new OleDbDataAdapter("SELECT * FROM 楼层表", conn2);
            OleDbDataAdapter adapCell2 = new OleDbDataAdapter("SELECT * FROM 单元表", conn2);
            OleDbDataAdapter adapInfo2 = new OleDbDataAdapter("SELECT * FROM 封面资料表", conn2);
            new OleDbCommandBuilder(adapBuilding2);
            new OleDbCommandBuilder(adapSection2);
            new OleDbCommandBuilder(adapLayer2);
            new OleDbCommandBuilder(adapCell2);
            new OleDbCommandBuilder(adapInfo2);
            DataSet dsOrig = new DataSet();
            adapBuilding2.Fill(dsOrig, "建筑表");
            adapSection2.Fill(dsOrig, "分区表");
            adapLayer2.Fill(dsOrig, "楼层表");
            adapCell2.Fill(dsOrig, "单元表");
            adapInfo2.Fill(dsOrig, "封面资料表");

            // Each project row is copied value by value into a new row of the temp table, so it
            // has state Added and is inserted into the temp file by Update. Rows marked Deleted
            // are skipped, since a deleted row's values can no longer be read.
            for (int i = 0; i < dsOrig.Tables["建筑表"].Rows.Count; i++) {
                if (dsOrig.Tables["建筑表"].Rows[i].RowState != DataRowState.Deleted) {
                    DataRow rowBuilding = dsTemp.Tables["建筑表"].NewRow();
                    // Buildings copy every column, while the three tables below copy all but the
                    // last, which keeps its default in the new row.
                    for (int j = 0; j < dsOrig.Tables["建筑表"].Columns.Count; j++) {
                        rowBuilding[j] = dsOrig.Tables["建筑表"].Rows[i][j];
                    }
                    dsTemp.Tables["建筑表"].Rows.Add(rowBuilding);
                }
            }
            for (int i = 0; i < dsOrig.Tables["分区表"].Rows.Count; i++) {
                if (dsOrig.Tables["分区表"].Rows[i].RowState != DataRowState.Deleted) {
                    DataRow rowSection = dsTemp.Tables["分区表"].NewRow();
                    for (int j = 0; j < dsOrig.Tables["分区表"].Columns.Count - 1; j++) {
                        rowSection[j] = dsOrig.Tables["分区表"].Rows[i][j];
                    }
                    dsTemp.Tables["分区表"].Rows.Add(rowSection);
                }
            }
            for (int i = 0; i < dsOrig.Tables["楼层表"].Rows.Count; i++) {
                if (dsOrig.Tables["楼层表"].Rows[i].RowState != DataRowState.Deleted) {
                    DataRow rowLayer = dsTemp.Tables["楼层表"].NewRow();
                    for (int j = 0; j < dsOrig.Tables["楼层表"].Columns.Count - 1; j++) {
                        rowLayer[j] = dsOrig.Tables["楼层表"].Rows[i][j];
                    }
                    dsTemp.Tables["楼层表"].Rows.Add(rowLayer);
                }
            }
            for (int i = 0; i < dsOrig.Tables["单元表"].Rows.Count; i++) {
                if (dsOrig.Tables["单元表"].Rows[i].RowState != DataRowState.Deleted) {
                    DataRow rowCell = dsTemp.Tables["单元表"].NewRow();
                    for (int j = 0; j < dsOrig.Tables["单元表"].Columns.Count - 1; j++) {
                        rowCell[j] = dsOrig.Tables["单元表"].Rows[i][j];
                    }
                    dsTemp.Tables["单元表"].Rows.Add(rowCell);
                }
            }
            // The cover table gets no new row: the values of the project file's first row
            // overwrite the temp file's existing first row, so both tables need at least one row,
            // and again the last column is not copied.
            for (int j = 0; j < dsOrig.Tables["封面资料表"].Columns.Count - 1; j++) {
                dsTemp.Tables["封面资料表"].Rows[0][j] = dsOrig.Tables["封面资料表"].Rows[0][j];
            }
            // The project file is only read, so its connection is closed before the temp file is
            // written.
            conn2.Close();

            //更新到临时文件数据
            adapBuilding1.Update(dsTemp, "建筑表");
            // Update sends the Added rows as inserts and the changed cover row as an update,
            // through the commands of the conn1 builders.
            adapSection1.Update(dsTemp, "分区表");
            adapLayer1.Update(dsTemp, "楼层表");
            adapCell1.Update(dsTemp, "单元表");
            adapInfo1.Update(dsTemp, "封面资料表");

            //关闭连接
            conn1.Close();
        }

        internal void openTempProject() {
            try {
                // Errors are shown in a message and not rethrown, so the caller cannot tell
                // whether the connection opened.
                this.connProject.Open();
            } catch (Exception ex) {
                MessageBox.Show("异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// Writes every pending change in the dataset back to the temp file. After a failure the
        /// tables after it are not written, the error is shown and false is returned, so that the
        /// callers do not copy the partly written temp file over the project file.
        /// </summary>
        internal bool updateTempProject() {
            try {
                // As in isNotModified, a pending row edit is committed first, or the adapters do not see it.
                bindingSourceBuilding.EndEdit();
                bindingSourceSection.EndEdit();
                bindingSourceLayer.EndEdit();
                bindingSourceCell.EndEdit();
                // Inserting rows into 分区表, 楼层表 or 单元表 fires readBackNewRowID for each insert,
                // which stores the database ID in the row before the next table is written.
                this.adapBuilding.Update(dsProject, "建筑表");
                this.adapSection.Update(dsProject, "分区表");
                this.adapLayer.Update(dsProject, "楼层表");
                this.adapCell.Update(dsProject, "单元表");
                this.adapInfo.Update(dsProject, "封面资料表");
            } catch (Exception ex) {
                MessageBox.Show("异常："+ex.ToString());
                return false;
            }
            return true;
        }

        private void readBackNewRowID(object sender, OleDbRowUpdatedEventArgs e) {
            // Runs after each row an adapter sends. For an insert it reads the largest ID of that
            // row's table on the same connection and stores it in the row, on the rule that the
            // newest insert holds the highest ID: if the table held IDs up to 7 and the insert was
            // numbered 8, MAX(ID) returns 8 and the row's ID becomes 8. Later updates and deletes
            // built from this row then find it.
            if (e.StatementType == StatementType.Insert) {
                DataSet dsID = new DataSet();
                new OleDbDataAdapter("SELECT MAX(ID) FROM " + e.Row.Table.TableName, connProject).Fill(dsID, "ID");
                e.Row["ID"] = dsID.Tables["ID"].Rows[0][0];
            }
        }

        internal void closeTempProject() {
            try {
                // As in openTempProject, a failure is only shown in a message.
                this.connProject.Close();
            } catch (Exception ex) {
                MessageBox.Show("异常："+ex.ToString());
            }                
        }

        private void buttonSave_Click(object sender, EventArgs e) {
            
            // Pending changes are written first; if that fails, the project file is left
            // untouched.
            this.Cursor = Cursors.WaitCursor;
            if (!updateTempProject()) {
                this.Cursor = Cursors.Default;
                return;
            }
            // The connection is closed before the copy and reopened after it, whether or not the
            // copy succeeds, so editing goes on with the same temp file.
            this.connProject.Close();
            try {
                FileInfo t = new FileInfo(Db.FileProjectTemp);
                if (t.Exists) {
                    // CopyTo with overwrite true replaces the project file with the temp file, so
                    // the saved project is exactly the temp database.
                    t.CopyTo(Db.FileProjectFullName, true);
                    
                } else {
                    MessageBox.Show("File "+Db.FileProjectTemp+ " not found！", "提示");
                }
            } catch (Exception ex) {
                MessageBox.Show("异常："+ex.ToString());
            }
            this.connProject.Open();
            this.Cursor = Cursors.Default;
        }


        private void buttonSaveAndExit_Click(object sender, EventArgs e) {
            
            this.Cursor = Cursors.WaitCursor;
            // Pending changes go into the temp file first; the copy below then replaces the
            // project file with it. If they cannot be written, the form stays open.
            if (!updateTempProject()) {
                this.Cursor = Cursors.Default;
                return;
            }
            
            try {
                this.connProject.Close();
                this.dsProject.Dispose();
                FileInfo t = new FileInfo(Db.FileProjectTemp);
                if (t.Exists) {
                    t.CopyTo(Db.FileProjectFullName, true);
                    // After a successful copy the temp file is deleted and the shared name
                    // cleared. If the temp file is missing, only a message is shown and the exit
                    // goes on.
                    t.Delete();
                    Db.FileProjectTemp = "";
                } else {
                    MessageBox.Show("File " + Db.FileProjectTemp + " not found！", "提示");
                }
            } catch (Exception ex) {
                // After a failure the temp file is reopened and editing goes on, so no edit is lost.
                MessageBox.Show("异常："+ex.ToString());
                this.connProject.Open();
                this.Cursor = Cursors.Default;
                return;
            }
            mainForm.保存工程toolStripMenuItem.Enabled = false;
            mainForm.另存工程文件ToolStripMenuItem.Enabled = false;
            mainForm.保存退出工程ToolStripMenuItem.Enabled = false;
            mainForm.取消并退出toolStripMenuItem.Enabled = false;

            mainForm.toolStripStatusLabel1.Text = this.oldStatusLabelStr;

            // Clearing the project name makes FormProject_FormClosing skip its prompt and cleanup
            // when Close runs below, since all of that has been done here.
            Db.FileProjectFullName = "";
            this.Cursor = Cursors.Default;

            this.Close();
        }

        private void buttonCancelAndExit_Click(object sender, EventArgs e) {

            // The prompt appears only if the dataset has changes; the temp file is deleted and the
            // project file is not touched, so it keeps its last saved state.
            if (this.isNotModified || Pub.IsWarningYesNo("确定放弃所有的修改，直接退出？")) {
                //删除工程文件
                try {
                    this.Cursor = Cursors.WaitCursor;           
                   
                    this.connProject.Close();
                    this.dsProject.Dispose();
                    FileInfo t = new FileInfo(Db.FileProjectTemp);
                    if (t.Exists) {
                        t.Delete();
                        Db.FileProjectTemp = "";
                    } else {
                        MessageBox.Show("File " + Db.FileProjectTemp + " not found！", "提示");
                    }
                    mainForm.保存工程toolStripMenuItem.Enabled = false;
                    mainForm.另存工程文件ToolStripMenuItem.Enabled = false; 
                    mainForm.保存退出工程ToolStripMenuItem.Enabled = false;
                    mainForm.取消并退出toolStripMenuItem.Enabled = false;

                    mainForm.toolStripStatusLabel1.Text = this.oldStatusLabelStr;
                    
                    // As in buttonSaveAndExit_Click, clearing the project name first lets the
                    // closing handler pass without asking again.
                    Db.FileProjectFullName = "";
                    this.Cursor = Cursors.Default;
                    this.Close();
                } catch (Exception ex) {
                    // If anything above throws, the message is shown and the form stays open.
                    MessageBox.Show("异常："+ex.ToString());
                }
            }
        }

        private void FormProject_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close; the exit buttons clear Db.FileProjectFullName first, so the
            // block is entered only for a close they did not handle, such as the window's close
            // box or the close posted by FormProject_Load.
            if (Db.FileProjectFullName != "")       //如果进入编辑工程状态，点右上角叉，工程编辑状态也关闭 
            {
                // If the user declines, e.Cancel keeps the form and the temp file as they are.
                if (this.isNotModified || MyBuildingStat.Pub.IsWarningYesNo("确定放弃所有的修改，直接退出？"))
                {
                    //删除工程文件
                    try
                    {
                        this.Cursor = Cursors.WaitCursor;
                        // The null checks cover the close posted from FormProject_Load after an IO
                        // error, before the connection and dataset exist; isNotModified is then
                        // true too, since dsProject is null.
                        if (connProject != null)
                            this.connProject.Close();
                        if (dsProject != null)
                            this.dsProject.Dispose();
                        // An empty Db.FileProjectTemp means there is no temp file name to delete.
                        if (Db.FileProjectTemp != "") {

                            FileInfo t = new FileInfo(Db.FileProjectTemp);
                            if (t.Exists) {
                                t.Delete();
                                Db.FileProjectTemp = "";

                            } else {
                                MessageBox.Show("File " + Db.FileProjectTemp + " not found!", "提示");
                            }
                        }
                        
                        mainForm.保存工程toolStripMenuItem.Enabled = false;
                        mainForm.另存工程文件ToolStripMenuItem.Enabled = false;
                        mainForm.保存退出工程ToolStripMenuItem.Enabled = false;
                        mainForm.取消并退出toolStripMenuItem.Enabled = false;

                        mainForm.toolStripStatusLabel1.Text = this.oldStatusLabelStr;
                        
                        // The Close below raises this handler again, which finds the project name
                        // empty and passes straight through.
                        Db.FileProjectFullName = "";
                        this.Cursor = Cursors.Default;
                        this.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("异常: " + ex.ToString());
                    }
                }
                else
                    e.Cancel = true;
            }
        }


        //对于修改工程信息按钮
        private void button修改工程信息_Click(object sender, EventArgs e) {
            // The info form gets both the main window and this form; Show opens it modeless, so
            // editing here can go on while it is open.
            FormPrjInfo f = new FormPrjInfo(mainForm, this);
            f.Show();
        }


        //左上角选择建筑，变化，备选下面的分区等，自动刷新
        private void dataGridViewBuilding_CurrentCellChanged(object sender, EventArgs e) {
            //获取当前建筑
            if ((this.dataGridViewBuilding.RowCount > 0) && (this.dataGridViewBuilding.CurrentRow != null)) {
                // While rows are being removed, Mono moves the current cell to a row whose value is not there yet (null); it reads as "".
                curBuilding = Convert.ToString(this.dataGridViewBuilding.Rows[this.dataGridViewBuilding.CurrentRow.Index].Cells["建筑名称"].Value);
            } else {
                curBuilding = "";
            }
            this.textBox当前建筑.Text = curBuilding;

            //设置备选下面的分区
            this.bindingSourceSection.Filter = "建筑名称='" + EscapeFilterValue(curBuilding) + "'";

            //获取第一个分区
            if ((this.dataGridViewSection.RowCount > 0) && (this.dataGridViewSection.CurrentRow != null)) {
                // Each filter is set before the next grid's current row is read, since a grid
                // shows only rows that pass its filter; in another order the section, layer or
                // cell of the previous building would be picked.
                curSection = this.dataGridViewSection.Rows[this.dataGridViewSection.CurrentRow.Index].Cells["分区名称"].Value.ToString();
            } else {
                curSection = "";
            }
            this.textBox当前分区.Text = curSection;
            this.bindingSourceLayer.Filter = "建筑名称='" + EscapeFilterValue(curBuilding) + "'and 分区名称='" + EscapeFilterValue(curSection) + "'";

            //获取第一个楼层
            if ((this.dataGridViewLayer.RowCount > 0) && (this.dataGridViewLayer.CurrentRow != null)) {
                curLayer = this.dataGridViewLayer.Rows[this.dataGridViewLayer.CurrentRow.Index].Cells["楼层名称"].Value.ToString();
            } else {
                curLayer = "";
            }
            this.textBox当前楼层.Text = curLayer;
            this.bindingSourceCell.Filter = "建筑名称='" + EscapeFilterValue(curBuilding) + "' and 分区名称='" + EscapeFilterValue(curSection) + "' and 楼层名称='" + EscapeFilterValue(curLayer) + "'";
        }


        //新建建筑
        private void button新增建筑_Click(object sender, EventArgs e) {
            // The empty test trims the text, but the stored name and the duplicate test use it
            // untrimmed.
            if (this.textBox当前建筑.Text.Trim() != "") {
                Boolean t = true;
                for (int i = 0; i < this.dsProject.Tables["建筑表"].Rows.Count && t != false; i++) {
                    // Names are compared in upper case, so "a1" and "A1" count as the same
                    // building. Deleted rows are tested first because reading a field of a deleted
                    // DataRow throws; the loop stops at the first duplicate.
                    if ((this.dsProject.Tables["建筑表"].Rows[i].RowState != DataRowState.Deleted) && ((String)this.dsProject.Tables["建筑表"].Rows[i]["建筑名称"]).ToUpper() == textBox当前建筑.Text.ToUpper()) {
                        t = false;
                    }
                }
                if (t) {
                    //增加一个新行
                    DataRow r = this.dsProject.Tables["建筑表"].NewRow();
                    // Only the name and a count of 1 are set; other columns keep their defaults.
                    // The building binding source has no filter, so the new row shows in the grid
                    // at once.
                    r["建筑名称"] = this.textBox当前建筑.Text;
                    r["栋数"] = 1;
                    this.dsProject.Tables["建筑表"].Rows.Add(r);
                    this.bindingSourceBuilding.EndEdit();
                } else {
                    MessageBox.Show("[建筑名称]必须是唯一的！请更正。\n请先在[当前建筑]文本框中写好新建筑名称。", "提示");
                }
            } else {
                MessageBox.Show("新[建筑名称]不能为空！", "提示");
            }
        }

        private void button删除建筑_Click(object sender, EventArgs e) {
            if (this.dataGridViewBuilding.CurrentRow != null) {
                // The name is read before RemoveCurrent, because after it another building is
                // current.
                String str = this.dataGridViewBuilding.Rows[this.dataGridViewBuilding.CurrentRow.Index].Cells["建筑名称"].Value.ToString();
                if (Pub.IsWarningYesNo("确定删除此建筑【" + str + "】？此建筑下所有项目将被删除。")) {

                    // RemoveCurrent deletes the building row through the binding source; the
                    // dependent rows are then deleted straight in the tables by matching building
                    // name without regard to case.
                    this.bindingSourceBuilding.RemoveCurrent();
                    this.bindingSourceBuilding.EndEdit();

                    // After Delete, a row added in this session is removed from the collection and
                    // the next row moves into index i, while a loaded row stays there marked
                    // Deleted; i-- revisits index i in both cases. With rows [S1 loaded, S2 added]
                    // of this building: i=0 marks S1, i-- and back to 0 skips S1, i=1 removes S2,
                    // i-- and back to 1 ends the loop.
                    for (int i = 0; i < this.dsProject.Tables["分区表"].Rows.Count; i++) {
                        if ((this.dsProject.Tables["分区表"].Rows[i].RowState != DataRowState.Deleted) && ((String)this.dsProject.Tables["分区表"].Rows[i]["建筑名称"]).ToUpper() == str.ToUpper()) {
                            this.dsProject.Tables["分区表"].Rows[i].Delete();
                            i--;                        //dataset中类似arraylist
                        }
                    }
                    this.bindingSourceSection.EndEdit();
                    for (int i = 0; i < this.dsProject.Tables["楼层表"].Rows.Count; i++) {
                        if ((this.dsProject.Tables["楼层表"].Rows[i].RowState != DataRowState.Deleted) && ((String)this.dsProject.Tables["楼层表"].Rows[i]["建筑名称"]).ToUpper() == str.ToUpper()) {
                            this.dsProject.Tables["楼层表"].Rows[i].Delete();
                            i--;
                        }
                    }
                    this.bindingSourceLayer.EndEdit();
                    for (int i = 0; i < this.dsProject.Tables["单元表"].Rows.Count; i++) {
                        if ((this.dsProject.Tables["单元表"].Rows[i].RowState != DataRowState.Deleted) && ((String)this.dsProject.Tables["单元表"].Rows[i]["建筑名称"]).ToUpper() == str.ToUpper()) {
                            this.dsProject.Tables["单元表"].Rows[i].Delete();
                            i--;
                        }
                    }
                    this.bindingSourceCell.EndEdit();

                    // Refreshes the current names and the three lower filters for whichever
                    // building is current after the removal.
                    dataGridViewBuilding_CurrentCellChanged(new Object(), new EventArgs());

                }

            }
        }

    }
}
