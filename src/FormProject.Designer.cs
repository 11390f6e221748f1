using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MyBuildingStat
{
    public partial class FormProject : Form
    {
        /// <summary>
        /// Designer layout; ControlBox is off, so closing goes through the exit buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProject));
            this.panelCell = new System.Windows.Forms.Panel();
            this.toolStripCell = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButton楼层分摊表 = new System.Windows.Forms.ToolStripSplitButton();
            this.楼层分摊表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.楼层分摊表_打印预览ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.楼层分摊表_打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.楼层分摊表_输出到ExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.楼层分摊表_输出csv文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细楼层分摊表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细楼层分摊表_打印预览ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细楼层分摊表_打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细楼层分摊表_输出到ExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细楼层分摊表_输出csv文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox当前单元 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.dataGridViewCell = new System.Windows.Forms.DataGridView();
            this.contextMenuStripCell = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.复制ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.粘贴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button新增单元 = new System.Windows.Forms.Button();
            this.button复制 = new System.Windows.Forms.Button();
            this.button删除单元 = new System.Windows.Forms.Button();
            this.button粘贴 = new System.Windows.Forms.Button();
            this.buttonSaveAndExit = new System.Windows.Forms.Button();
            this.textBox当前建筑 = new System.Windows.Forms.TextBox();
            this.dataGridViewBuilding = new System.Windows.Forms.DataGridView();
            this.contextMenuStripBuilding = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增建筑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除建筑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.改名建筑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制建筑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button复制建筑 = new System.Windows.Forms.Button();
            this.button改名建筑 = new System.Windows.Forms.Button();
            this.button删除建筑 = new System.Windows.Forms.Button();
            this.button新增建筑 = new System.Windows.Forms.Button();
            this.bindingSourceCell = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceBuilding = new System.Windows.Forms.BindingSource(this.components);
            this.panelAll = new System.Windows.Forms.Panel();
            this.button工程稿导出Excel文件 = new System.Windows.Forms.Button();
            this.button导入Excel工程稿文件 = new System.Windows.Forms.Button();
            this.button修改工程信息 = new System.Windows.Forms.Button();
            this.buttonCancelAndExit = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panelBuilding = new System.Windows.Forms.Panel();
            this.toolStripBuilding = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButton总工程汇总表 = new System.Windows.Forms.ToolStripSplitButton();
            this.总工程汇总表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.总工程汇总表_打印预览ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.总工程汇总表_打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.总工程汇总表_输出到ExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.总工程汇总表_输出csv文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.总工程分建筑汇总表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.总工程分建筑汇总表_打印预览ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.总工程分建筑汇总表_打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.总工程分建筑汇总表_输出到ExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.总工程分建筑汇总表_输出csv文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelSection = new System.Windows.Forms.Panel();
            this.toolStripSection = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButton建筑汇总表 = new System.Windows.Forms.ToolStripSplitButton();
            this.建筑汇总表_打印预览ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.建筑汇总表_打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.建筑汇总表_输出到ExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.建筑汇总表_输出csv文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSplitButton建筑分摊表 = new System.Windows.Forms.ToolStripSplitButton();
            this.建筑分摊表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.建筑分摊表_打印预览ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.建筑分摊表_打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.建筑分摊表_输出到ExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.建筑分摊表_输出csv文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细建筑分摊表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细建筑分摊表_打印预览ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细建筑分摊表_打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细建筑分摊表_输出到ExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细建筑分摊表_输出csv文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox当前分区 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.button新增分区 = new System.Windows.Forms.Button();
            this.button删除分区 = new System.Windows.Forms.Button();
            this.dataGridViewSection = new System.Windows.Forms.DataGridView();
            this.contextMenuStripSection = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增分区ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除分区ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.改名分区ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制分区ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button改名分区 = new System.Windows.Forms.Button();
            this.button复制分区 = new System.Windows.Forms.Button();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.panelLayer = new System.Windows.Forms.Panel();
            this.toolStripLayer = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButton分区分摊表 = new System.Windows.Forms.ToolStripSplitButton();
            this.分区分摊表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.分区分摊表_打印预览ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.分区分摊表_打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.分区分摊表_输出到ExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.分区分摊表_输出csv文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细分区分摊表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细分区分摊表_打印预览ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细分区分摊表_打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细分区分摊表_输出到ExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.详细分区分摊表_输出csv文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox当前楼层 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button新增楼层 = new System.Windows.Forms.Button();
            this.button删除楼层 = new System.Windows.Forms.Button();
            this.dataGridViewLayer = new System.Windows.Forms.DataGridView();
            this.contextMenuStripLayer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增楼层ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除楼层ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.改名楼层ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制楼层ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button改名楼层 = new System.Windows.Forms.Button();
            this.button复制楼层 = new System.Windows.Forms.Button();
            this.bindingSourceLayer = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceSection = new System.Windows.Forms.BindingSource(this.components);
            this.panelCell.SuspendLayout();
            this.toolStripCell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCell)).BeginInit();
            this.contextMenuStripCell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBuilding)).BeginInit();
            this.contextMenuStripBuilding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBuilding)).BeginInit();
            this.panelAll.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panelBuilding.SuspendLayout();
            this.toolStripBuilding.SuspendLayout();
            this.panelSection.SuspendLayout();
            this.toolStripSection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSection)).BeginInit();
            this.contextMenuStripSection.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panelLayer.SuspendLayout();
            this.toolStripLayer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLayer)).BeginInit();
            this.contextMenuStripLayer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSection)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCell
            // 
            this.panelCell.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCell.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelCell.Controls.Add(this.toolStripCell);
            this.panelCell.Controls.Add(this.textBox当前单元);
            this.panelCell.Controls.Add(this.label3);
            this.panelCell.Controls.Add(this.label13);
            this.panelCell.Controls.Add(this.dataGridViewCell);
            this.panelCell.Controls.Add(this.button新增单元);
            this.panelCell.Controls.Add(this.button复制);
            this.panelCell.Controls.Add(this.button删除单元);
            this.panelCell.Controls.Add(this.button粘贴);
            this.panelCell.Location = new System.Drawing.Point(0, 4);
            this.panelCell.MinimumSize = new System.Drawing.Size(208, 380);
            this.panelCell.Name = "panelCell";
            this.panelCell.Size = new System.Drawing.Size(208, 406);
            this.panelCell.TabIndex = 0;
            // 
            // toolStripCell
            // 
            this.toolStripCell.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripCell.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton楼层分摊表});
            this.toolStripCell.Location = new System.Drawing.Point(0, 377);
            this.toolStripCell.Name = "toolStripCell";
            this.toolStripCell.Size = new System.Drawing.Size(204, 25);
            this.toolStripCell.TabIndex = 18;
            this.toolStripCell.Text = "toolStripCell";
            // 
            // toolStripSplitButton楼层分摊表
            // 
            this.toolStripSplitButton楼层分摊表.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton楼层分摊表.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.楼层分摊表ToolStripMenuItem,
            this.详细楼层分摊表ToolStripMenuItem});
            this.toolStripSplitButton楼层分摊表.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton楼层分摊表.Image")));
            this.toolStripSplitButton楼层分摊表.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton楼层分摊表.Name = "toolStripSplitButton楼层分摊表";
            this.toolStripSplitButton楼层分摊表.Size = new System.Drawing.Size(153, 22);
            this.toolStripSplitButton楼层分摊表.Text = "输出当前《楼层分摊表》";
            this.toolStripSplitButton楼层分摊表.ButtonClick += new System.EventHandler(this.toolStripSplitButton楼层分摊表_ButtonClick);
            // 
            // 楼层分摊表ToolStripMenuItem
            // 
            this.楼层分摊表ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.楼层分摊表_打印预览ToolStripMenuItem,
            this.楼层分摊表_打印ToolStripMenuItem,
            this.楼层分摊表_输出到ExcelToolStripMenuItem,
            this.楼层分摊表_输出csv文件ToolStripMenuItem});
            this.楼层分摊表ToolStripMenuItem.Name = "楼层分摊表ToolStripMenuItem";
            this.楼层分摊表ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.楼层分摊表ToolStripMenuItem.Text = "《楼层分摊表》";
            // 
            // 楼层分摊表_打印预览ToolStripMenuItem
            // 
            this.楼层分摊表_打印预览ToolStripMenuItem.Name = "楼层分摊表_打印预览ToolStripMenuItem";
            this.楼层分摊表_打印预览ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.楼层分摊表_打印预览ToolStripMenuItem.Text = "打印预览";
            this.楼层分摊表_打印预览ToolStripMenuItem.Click += new System.EventHandler(this.楼层分摊表_打印预览ToolStripMenuItem_Click);
            // 
            // 楼层分摊表_打印ToolStripMenuItem
            // 
            this.楼层分摊表_打印ToolStripMenuItem.Name = "楼层分摊表_打印ToolStripMenuItem";
            this.楼层分摊表_打印ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.楼层分摊表_打印ToolStripMenuItem.Text = "打印";
            this.楼层分摊表_打印ToolStripMenuItem.Click += new System.EventHandler(this.楼层分摊表_打印ToolStripMenuItem_Click);
            // 
            // 楼层分摊表_输出到ExcelToolStripMenuItem
            // 
            this.楼层分摊表_输出到ExcelToolStripMenuItem.Name = "楼层分摊表_输出到ExcelToolStripMenuItem";
            this.楼层分摊表_输出到ExcelToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.楼层分摊表_输出到ExcelToolStripMenuItem.Text = "输出到Excel";
            this.楼层分摊表_输出到ExcelToolStripMenuItem.Click += new System.EventHandler(this.楼层分摊表_输出到ExcelToolStripMenuItem_Click);
            // 
            // 楼层分摊表_输出csv文件ToolStripMenuItem
            // 
            this.楼层分摊表_输出csv文件ToolStripMenuItem.Name = "楼层分摊表_输出csv文件ToolStripMenuItem";
            this.楼层分摊表_输出csv文件ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.楼层分摊表_输出csv文件ToolStripMenuItem.Text = "输出.csv文件";
            this.楼层分摊表_输出csv文件ToolStripMenuItem.Click += new System.EventHandler(this.楼层分摊表_输出csv文件ToolStripMenuItem_Click);
            // 
            // 详细楼层分摊表ToolStripMenuItem
            // 
            this.详细楼层分摊表ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.详细楼层分摊表_打印预览ToolStripMenuItem,
            this.详细楼层分摊表_打印ToolStripMenuItem,
            this.详细楼层分摊表_输出到ExcelToolStripMenuItem,
            this.详细楼层分摊表_输出csv文件ToolStripMenuItem});
            this.详细楼层分摊表ToolStripMenuItem.Name = "详细楼层分摊表ToolStripMenuItem";
            this.详细楼层分摊表ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.详细楼层分摊表ToolStripMenuItem.Text = "《楼层详细分摊表》";
            // 
            // 详细楼层分摊表_打印预览ToolStripMenuItem
            // 
            this.详细楼层分摊表_打印预览ToolStripMenuItem.Name = "详细楼层分摊表_打印预览ToolStripMenuItem";
            this.详细楼层分摊表_打印预览ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.详细楼层分摊表_打印预览ToolStripMenuItem.Text = "打印预览";
            this.详细楼层分摊表_打印预览ToolStripMenuItem.Click += new System.EventHandler(this.详细楼层分摊表_打印预览ToolStripMenuItem_Click);
            // 
            // 详细楼层分摊表_打印ToolStripMenuItem
            // 
            this.详细楼层分摊表_打印ToolStripMenuItem.Name = "详细楼层分摊表_打印ToolStripMenuItem";
            this.详细楼层分摊表_打印ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.详细楼层分摊表_打印ToolStripMenuItem.Text = "打印";
            this.详细楼层分摊表_打印ToolStripMenuItem.Click += new System.EventHandler(this.详细楼层分摊表_打印ToolStripMenuItem_Click);
            // 
            // 详细楼层分摊表_输出到ExcelToolStripMenuItem
            // 
            this.详细楼层分摊表_输出到ExcelToolStripMenuItem.Name = "详细楼层分摊表_输出到ExcelToolStripMenuItem";
            this.详细楼层分摊表_输出到ExcelToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.详细楼层分摊表_输出到ExcelToolStripMenuItem.Text = "输出到Excel";
            this.详细楼层分摊表_输出到ExcelToolStripMenuItem.Click += new System.EventHandler(this.详细楼层分摊表_输出到ExcelToolStripMenuItem_Click);
            // 
            // 详细楼层分摊表_输出csv文件ToolStripMenuItem
            // 
            this.详细楼层分摊表_输出csv文件ToolStripMenuItem.Name = "详细楼层分摊表_输出csv文件ToolStripMenuItem";
            this.详细楼层分摊表_输出csv文件ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.详细楼层分摊表_输出csv文件ToolStripMenuItem.Text = "输出.csv文件";
            this.详细楼层分摊表_输出csv文件ToolStripMenuItem.Click += new System.EventHandler(this.详细楼层分摊表_输出csv文件ToolStripMenuItem_Click);
            // 
            // textBox当前单元
            // 
            this.textBox当前单元.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox当前单元.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.textBox当前单元.Location = new System.Drawing.Point(62, 89);
            this.textBox当前单元.MaxLength = 20;
            this.textBox当前单元.Name = "textBox当前单元";
            this.textBox当前单元.Size = new System.Drawing.Size(139, 21);
            this.textBox当前单元.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(44, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 14);
            this.label3.TabIndex = 15;
            this.label3.Text = "楼层内面积单元";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(4, 92);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(59, 12);
            this.label13.TabIndex = 17;
            this.label13.Text = "当前单元:";
            // 
            // dataGridViewCell
            // 
            this.dataGridViewCell.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewCell.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewCell.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCell.ContextMenuStrip = this.contextMenuStripCell;
            this.dataGridViewCell.Location = new System.Drawing.Point(-2, 116);
            this.dataGridViewCell.Name = "dataGridViewCell";
            this.dataGridViewCell.RowHeadersVisible = false;
            this.dataGridViewCell.RowTemplate.Height = 23;
            this.dataGridViewCell.Size = new System.Drawing.Size(208, 260);
            this.dataGridViewCell.TabIndex = 11;
            this.dataGridViewCell.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCell_CellValueChanged);
            this.dataGridViewCell.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewCell_DataError);
            this.dataGridViewCell.CurrentCellChanged += new System.EventHandler(this.dataGridViewCell_CurrentCellChanged);
            // 
            // contextMenuStripCell
            // 
            this.contextMenuStripCell.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增toolStripMenuItem,
            this.删除ToolStripMenuItem,
            this.toolStripSeparator1,
            this.复制ToolStripMenuItem,
            this.粘贴ToolStripMenuItem});
            this.contextMenuStripCell.Name = "contextMenuStripQuota";
            this.contextMenuStripCell.Size = new System.Drawing.Size(167, 98);
            this.contextMenuStripCell.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripCell_Opening);
            // 
            // 新增toolStripMenuItem
            // 
            this.新增toolStripMenuItem.Name = "新增toolStripMenuItem";
            this.新增toolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.新增toolStripMenuItem.Text = "新增单元";
            this.新增toolStripMenuItem.Click += new System.EventHandler(this.新增toolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.删除ToolStripMenuItem.Text = "删除单元";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(163, 6);
            // 
            // 复制ToolStripMenuItem
            // 
            this.复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
            this.复制ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.复制ToolStripMenuItem.Text = "复制单元到粘贴板";
            this.复制ToolStripMenuItem.Click += new System.EventHandler(this.复制ToolStripMenuItem_Click);
            // 
            // 粘贴ToolStripMenuItem
            // 
            this.粘贴ToolStripMenuItem.Name = "粘贴ToolStripMenuItem";
            this.粘贴ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.粘贴ToolStripMenuItem.Text = "粘贴单元";
            this.粘贴ToolStripMenuItem.Click += new System.EventHandler(this.粘贴ToolStripMenuItem_Click);
            // 
            // button新增单元
            // 
            this.button新增单元.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button新增单元.Location = new System.Drawing.Point(15, 30);
            this.button新增单元.Name = "button新增单元";
            this.button新增单元.Size = new System.Drawing.Size(85, 23);
            this.button新增单元.TabIndex = 6;
            this.button新增单元.Text = "新增单元";
            this.button新增单元.UseVisualStyleBackColor = true;
            this.button新增单元.Click += new System.EventHandler(this.button新增单元_Click);
            // 
            // button复制
            // 
            this.button复制.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button复制.Location = new System.Drawing.Point(15, 59);
            this.button复制.Name = "button复制";
            this.button复制.Size = new System.Drawing.Size(85, 23);
            this.button复制.TabIndex = 10;
            this.button复制.Text = "复制到粘贴版";
            this.button复制.UseVisualStyleBackColor = true;
            this.button复制.Click += new System.EventHandler(this.button复制_Click);
            // 
            // button删除单元
            // 
            this.button删除单元.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button删除单元.Location = new System.Drawing.Point(104, 30);
            this.button删除单元.Name = "button删除单元";
            this.button删除单元.Size = new System.Drawing.Size(85, 23);
            this.button删除单元.TabIndex = 7;
            this.button删除单元.Text = "删除单元";
            this.button删除单元.UseVisualStyleBackColor = true;
            this.button删除单元.Click += new System.EventHandler(this.button删除单元_Click);
            // 
            // button粘贴
            // 
            this.button粘贴.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button粘贴.Location = new System.Drawing.Point(104, 59);
            this.button粘贴.Name = "button粘贴";
            this.button粘贴.Size = new System.Drawing.Size(85, 23);
            this.button粘贴.TabIndex = 9;
            this.button粘贴.Text = "从粘贴版粘贴";
            this.button粘贴.UseVisualStyleBackColor = true;
            this.button粘贴.Click += new System.EventHandler(this.button粘贴_Click);
            // 
            // buttonSaveAndExit
            // 
            this.buttonSaveAndExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveAndExit.Location = new System.Drawing.Point(670, 417);
            this.buttonSaveAndExit.Name = "buttonSaveAndExit";
            this.buttonSaveAndExit.Size = new System.Drawing.Size(85, 23);
            this.buttonSaveAndExit.TabIndex = 8;
            this.buttonSaveAndExit.Text = "保存并退出";
            this.buttonSaveAndExit.UseVisualStyleBackColor = true;
            this.buttonSaveAndExit.Click += new System.EventHandler(this.buttonSaveAndExit_Click);
            // 
            // textBox当前建筑
            // 
            this.textBox当前建筑.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox当前建筑.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.textBox当前建筑.Location = new System.Drawing.Point(54, 89);
            this.textBox当前建筑.MaxLength = 20;
            this.textBox当前建筑.Name = "textBox当前建筑";
            this.textBox当前建筑.Size = new System.Drawing.Size(77, 21);
            this.textBox当前建筑.TabIndex = 9;
            // 
            // dataGridViewBuilding
            // 
            this.dataGridViewBuilding.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewBuilding.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewBuilding.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBuilding.ContextMenuStrip = this.contextMenuStripBuilding;
            this.dataGridViewBuilding.Location = new System.Drawing.Point(-2, 116);
            this.dataGridViewBuilding.Name = "dataGridViewBuilding";
            this.dataGridViewBuilding.RowHeadersVisible = false;
            this.dataGridViewBuilding.RowTemplate.Height = 23;
            this.dataGridViewBuilding.Size = new System.Drawing.Size(136, 260);
            this.dataGridViewBuilding.TabIndex = 8;
            this.dataGridViewBuilding.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewBuilding_DataError);
            this.dataGridViewBuilding.CurrentCellChanged += new System.EventHandler(this.dataGridViewBuilding_CurrentCellChanged);
            // 
            // contextMenuStripBuilding
            // 
            this.contextMenuStripBuilding.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增建筑ToolStripMenuItem,
            this.删除建筑ToolStripMenuItem,
            this.toolStripMenuItem3,
            this.改名建筑ToolStripMenuItem,
            this.复制建筑ToolStripMenuItem});
            this.contextMenuStripBuilding.Name = "contextMenuStripBuilding";
            this.contextMenuStripBuilding.Size = new System.Drawing.Size(143, 98);
            this.contextMenuStripBuilding.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripBuilding_Opening);
            // 
            // 新增建筑ToolStripMenuItem
            // 
            this.新增建筑ToolStripMenuItem.Name = "新增建筑ToolStripMenuItem";
            this.新增建筑ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.新增建筑ToolStripMenuItem.Text = "新增新空建筑";
            this.新增建筑ToolStripMenuItem.Click += new System.EventHandler(this.新增建筑ToolStripMenuItem_Click);
            // 
            // 删除建筑ToolStripMenuItem
            // 
            this.删除建筑ToolStripMenuItem.Name = "删除建筑ToolStripMenuItem";
            this.删除建筑ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.删除建筑ToolStripMenuItem.Text = "删除当前建筑";
            this.删除建筑ToolStripMenuItem.Click += new System.EventHandler(this.删除建筑ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(139, 6);
            // 
            // 改名建筑ToolStripMenuItem
            // 
            this.改名建筑ToolStripMenuItem.Name = "改名建筑ToolStripMenuItem";
            this.改名建筑ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.改名建筑ToolStripMenuItem.Text = "改名当前建筑";
            this.改名建筑ToolStripMenuItem.Click += new System.EventHandler(this.改名建筑ToolStripMenuItem_Click);
            // 
            // 复制建筑ToolStripMenuItem
            // 
            this.复制建筑ToolStripMenuItem.Name = "复制建筑ToolStripMenuItem";
            this.复制建筑ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.复制建筑ToolStripMenuItem.Text = "复制当前建筑";
            this.复制建筑ToolStripMenuItem.Click += new System.EventHandler(this.复制建筑ToolStripMenuItem_Click);
            // 
            // button复制建筑
            // 
            this.button复制建筑.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button复制建筑.Location = new System.Drawing.Point(68, 60);
            this.button复制建筑.Name = "button复制建筑";
            this.button复制建筑.Size = new System.Drawing.Size(61, 23);
            this.button复制建筑.TabIndex = 3;
            this.button复制建筑.Text = "复制建筑";
            this.button复制建筑.UseVisualStyleBackColor = true;
            this.button复制建筑.Click += new System.EventHandler(this.button复制建筑_Click);
            // 
            // button改名建筑
            // 
            this.button改名建筑.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button改名建筑.Location = new System.Drawing.Point(1, 60);
            this.button改名建筑.Name = "button改名建筑";
            this.button改名建筑.Size = new System.Drawing.Size(61, 23);
            this.button改名建筑.TabIndex = 3;
            this.button改名建筑.Text = "改名建筑";
            this.button改名建筑.UseVisualStyleBackColor = true;
            this.button改名建筑.Click += new System.EventHandler(this.button改名建筑_Click);
            // 
            // button删除建筑
            // 
            this.button删除建筑.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button删除建筑.Location = new System.Drawing.Point(68, 31);
            this.button删除建筑.Name = "button删除建筑";
            this.button删除建筑.Size = new System.Drawing.Size(61, 23);
            this.button删除建筑.TabIndex = 3;
            this.button删除建筑.Text = "删除建筑";
            this.button删除建筑.UseVisualStyleBackColor = true;
            this.button删除建筑.Click += new System.EventHandler(this.button删除建筑_Click);
            // 
            // button新增建筑
            // 
            this.button新增建筑.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button新增建筑.Location = new System.Drawing.Point(1, 31);
            this.button新增建筑.Name = "button新增建筑";
            this.button新增建筑.Size = new System.Drawing.Size(61, 23);
            this.button新增建筑.TabIndex = 3;
            this.button新增建筑.Text = "新增建筑";
            this.button新增建筑.UseVisualStyleBackColor = true;
            this.button新增建筑.Click += new System.EventHandler(this.button新增建筑_Click);
            // 
            // panelAll
            // 
            this.panelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAll.Controls.Add(this.button工程稿导出Excel文件);
            this.panelAll.Controls.Add(this.button导入Excel工程稿文件);
            this.panelAll.Controls.Add(this.button修改工程信息);
            this.panelAll.Controls.Add(this.buttonCancelAndExit);
            this.panelAll.Controls.Add(this.buttonSave);
            this.panelAll.Controls.Add(this.buttonSaveAndExit);
            this.panelAll.Controls.Add(this.splitContainer1);
            this.panelAll.Location = new System.Drawing.Point(0, -2);
            this.panelAll.Name = "panelAll";
            this.panelAll.Size = new System.Drawing.Size(788, 449);
            this.panelAll.TabIndex = 13;
            // 
            // button工程稿导出Excel文件
            // 
            this.button工程稿导出Excel文件.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button工程稿导出Excel文件.Location = new System.Drawing.Point(304, 417);
            this.button工程稿导出Excel文件.Name = "button工程稿导出Excel文件";
            this.button工程稿导出Excel文件.Size = new System.Drawing.Size(128, 23);
            this.button工程稿导出Excel文件.TabIndex = 14;
            this.button工程稿导出Excel文件.Text = "工程稿导出Excel文件";
            this.button工程稿导出Excel文件.UseVisualStyleBackColor = true;
            this.button工程稿导出Excel文件.Click += new System.EventHandler(this.button工程稿导出Excel文件_Click);
            // 
            // button导入Excel工程稿文件
            // 
            this.button导入Excel工程稿文件.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button导入Excel工程稿文件.Location = new System.Drawing.Point(170, 417);
            this.button导入Excel工程稿文件.Name = "button导入Excel工程稿文件";
            this.button导入Excel工程稿文件.Size = new System.Drawing.Size(128, 23);
            this.button导入Excel工程稿文件.TabIndex = 14;
            this.button导入Excel工程稿文件.Text = "导入Excel工程稿文件";
            this.button导入Excel工程稿文件.UseVisualStyleBackColor = true;
            this.button导入Excel工程稿文件.Click += new System.EventHandler(this.button导入Excel工程稿文件_Click);
            // 
            // button修改工程信息
            // 
            this.button修改工程信息.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button修改工程信息.Location = new System.Drawing.Point(36, 417);
            this.button修改工程信息.Name = "button修改工程信息";
            this.button修改工程信息.Size = new System.Drawing.Size(128, 23);
            this.button修改工程信息.TabIndex = 14;
            this.button修改工程信息.Text = "修改工程其他信息";
            this.button修改工程信息.UseVisualStyleBackColor = true;
            this.button修改工程信息.Click += new System.EventHandler(this.button修改工程信息_Click);
            // 
            // buttonCancelAndExit
            // 
            this.buttonCancelAndExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancelAndExit.Location = new System.Drawing.Point(579, 417);
            this.buttonCancelAndExit.Name = "buttonCancelAndExit";
            this.buttonCancelAndExit.Size = new System.Drawing.Size(85, 23);
            this.buttonCancelAndExit.TabIndex = 8;
            this.buttonCancelAndExit.Text = "取消并退出";
            this.buttonCancelAndExit.UseVisualStyleBackColor = true;
            this.buttonCancelAndExit.Click += new System.EventHandler(this.buttonCancelAndExit_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(488, 417);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(85, 23);
            this.buttonSave.TabIndex = 8;
            this.buttonSave.Text = "保存";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Size = new System.Drawing.Size(788, 410);
            this.splitContainer1.SplitterDistance = 396;
            this.splitContainer1.TabIndex = 19;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panelBuilding);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panelSection);
            this.splitContainer2.Size = new System.Drawing.Size(396, 412);
            this.splitContainer2.SplitterDistance = 137;
            this.splitContainer2.TabIndex = 0;
            // 
            // panelBuilding
            // 
            this.panelBuilding.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBuilding.BackColor = System.Drawing.Color.DarkGray;
            this.panelBuilding.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBuilding.Controls.Add(this.toolStripBuilding);
            this.panelBuilding.Controls.Add(this.textBox当前建筑);
            this.panelBuilding.Controls.Add(this.label10);
            this.panelBuilding.Controls.Add(this.label1);
            this.panelBuilding.Controls.Add(this.button新增建筑);
            this.panelBuilding.Controls.Add(this.button删除建筑);
            this.panelBuilding.Controls.Add(this.dataGridViewBuilding);
            this.panelBuilding.Controls.Add(this.button改名建筑);
            this.panelBuilding.Controls.Add(this.button复制建筑);
            this.panelBuilding.Location = new System.Drawing.Point(3, 4);
            this.panelBuilding.MinimumSize = new System.Drawing.Size(136, 380);
            this.panelBuilding.Name = "panelBuilding";
            this.panelBuilding.Size = new System.Drawing.Size(136, 406);
            this.panelBuilding.TabIndex = 16;
            // 
            // toolStripBuilding
            // 
            this.toolStripBuilding.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripBuilding.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton总工程汇总表});
            this.toolStripBuilding.Location = new System.Drawing.Point(0, 377);
            this.toolStripBuilding.Name = "toolStripBuilding";
            this.toolStripBuilding.Size = new System.Drawing.Size(132, 25);
            this.toolStripBuilding.TabIndex = 18;
            this.toolStripBuilding.Text = "toolStripBuilding";
            // 
            // toolStripSplitButton总工程汇总表
            // 
            this.toolStripSplitButton总工程汇总表.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton总工程汇总表.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.总工程汇总表ToolStripMenuItem,
            this.总工程分建筑汇总表ToolStripMenuItem});
            this.toolStripSplitButton总工程汇总表.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton总工程汇总表.Image")));
            this.toolStripSplitButton总工程汇总表.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton总工程汇总表.Name = "toolStripSplitButton总工程汇总表";
            this.toolStripSplitButton总工程汇总表.Size = new System.Drawing.Size(105, 22);
            this.toolStripSplitButton总工程汇总表.Text = "《工程汇总表》";
            this.toolStripSplitButton总工程汇总表.ButtonClick += new System.EventHandler(this.toolStripSplitButton总工程汇总表_ButtonClick);
            // 
            // 总工程汇总表ToolStripMenuItem
            // 
            this.总工程汇总表ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.总工程汇总表_打印预览ToolStripMenuItem,
            this.总工程汇总表_打印ToolStripMenuItem,
            this.总工程汇总表_输出到ExcelToolStripMenuItem,
            this.总工程汇总表_输出csv文件ToolStripMenuItem});
            this.总工程汇总表ToolStripMenuItem.Name = "总工程汇总表ToolStripMenuItem";
            this.总工程汇总表ToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.总工程汇总表ToolStripMenuItem.Text = "《总工程汇总表》";
            // 
            // 总工程汇总表_打印预览ToolStripMenuItem
            // 
            this.总工程汇总表_打印预览ToolStripMenuItem.Name = "总工程汇总表_打印预览ToolStripMenuItem";
            this.总工程汇总表_打印预览ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.总工程汇总表_打印预览ToolStripMenuItem.Text = "打印预览";
            this.总工程汇总表_打印预览ToolStripMenuItem.Click += new System.EventHandler(this.总工程汇总表_打印预览ToolStripMenuItem_Click);
            // 
            // 总工程汇总表_打印ToolStripMenuItem
            // 
            this.总工程汇总表_打印ToolStripMenuItem.Name = "总工程汇总表_打印ToolStripMenuItem";
            this.总工程汇总表_打印ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.总工程汇总表_打印ToolStripMenuItem.Text = "打印";
            this.总工程汇总表_打印ToolStripMenuItem.Click += new System.EventHandler(this.总工程汇总表_打印ToolStripMenuItem_Click);
            // 
            // 总工程汇总表_输出到ExcelToolStripMenuItem
            // 
            this.总工程汇总表_输出到ExcelToolStripMenuItem.Name = "总工程汇总表_输出到ExcelToolStripMenuItem";
            this.总工程汇总表_输出到ExcelToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.总工程汇总表_输出到ExcelToolStripMenuItem.Text = "输出到Excel";
            this.总工程汇总表_输出到ExcelToolStripMenuItem.Click += new System.EventHandler(this.总工程汇总表_输出到ExcelToolStripMenuItem_Click);
            // 
            // 总工程汇总表_输出csv文件ToolStripMenuItem
            // 
            this.总工程汇总表_输出csv文件ToolStripMenuItem.Name = "总工程汇总表_输出csv文件ToolStripMenuItem";
            this.总工程汇总表_输出csv文件ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.总工程汇总表_输出csv文件ToolStripMenuItem.Text = "输出.csv文件";
            this.总工程汇总表_输出csv文件ToolStripMenuItem.Click += new System.EventHandler(this.总工程汇总表_输出csv文件ToolStripMenuItem_Click);
            // 
            // 总工程分建筑汇总表ToolStripMenuItem
            // 
            this.总工程分建筑汇总表ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.总工程分建筑汇总表_打印预览ToolStripMenuItem,
            this.总工程分建筑汇总表_打印ToolStripMenuItem,
            this.总工程分建筑汇总表_输出到ExcelToolStripMenuItem,
            this.总工程分建筑汇总表_输出csv文件ToolStripMenuItem});
            this.总工程分建筑汇总表ToolStripMenuItem.Name = "总工程分建筑汇总表ToolStripMenuItem";
            this.总工程分建筑汇总表ToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.总工程分建筑汇总表ToolStripMenuItem.Text = "《总工程分建筑汇总表》";
            // 
            // 总工程分建筑汇总表_打印预览ToolStripMenuItem
            // 
            this.总工程分建筑汇总表_打印预览ToolStripMenuItem.Name = "总工程分建筑汇总表_打印预览ToolStripMenuItem";
            this.总工程分建筑汇总表_打印预览ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.总工程分建筑汇总表_打印预览ToolStripMenuItem.Text = "打印预览";
            this.总工程分建筑汇总表_打印预览ToolStripMenuItem.Click += new System.EventHandler(this.总工程分建筑汇总表_打印预览ToolStripMenuItem_Click);
            // 
            // 总工程分建筑汇总表_打印ToolStripMenuItem
            // 
            this.总工程分建筑汇总表_打印ToolStripMenuItem.Name = "总工程分建筑汇总表_打印ToolStripMenuItem";
            this.总工程分建筑汇总表_打印ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.总工程分建筑汇总表_打印ToolStripMenuItem.Text = "打印";
            this.总工程分建筑汇总表_打印ToolStripMenuItem.Click += new System.EventHandler(this.总工程分建筑汇总表_打印ToolStripMenuItem_Click);
            // 
            // 总工程分建筑汇总表_输出到ExcelToolStripMenuItem
            // 
            this.总工程分建筑汇总表_输出到ExcelToolStripMenuItem.Name = "总工程分建筑汇总表_输出到ExcelToolStripMenuItem";
            this.总工程分建筑汇总表_输出到ExcelToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.总工程分建筑汇总表_输出到ExcelToolStripMenuItem.Text = "输出到Excel";
            this.总工程分建筑汇总表_输出到ExcelToolStripMenuItem.Click += new System.EventHandler(this.总工程分建筑汇总表_输出到ExcelToolStripMenuItem_Click);
            // 
            // 总工程分建筑汇总表_输出csv文件ToolStripMenuItem
            // 
            this.总工程分建筑汇总表_输出csv文件ToolStripMenuItem.Name = "总工程分建筑汇总表_输出csv文件ToolStripMenuItem";
            this.总工程分建筑汇总表_输出csv文件ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.总工程分建筑汇总表_输出csv文件ToolStripMenuItem.Text = "输出.csv文件";
            this.总工程分建筑汇总表_输出csv文件ToolStripMenuItem.Click += new System.EventHandler(this.总工程分建筑汇总表_输出csv文件ToolStripMenuItem_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(0, 92);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(59, 12);
            this.label10.TabIndex = 17;
            this.label10.Text = "当前建筑:";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(11, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 14);
            this.label1.TabIndex = 15;
            this.label1.Text = "总工程内建筑物";
            // 
            // panelSection
            // 
            this.panelSection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSection.BackColor = System.Drawing.Color.Silver;
            this.panelSection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSection.Controls.Add(this.toolStripSection);
            this.panelSection.Controls.Add(this.textBox当前分区);
            this.panelSection.Controls.Add(this.label11);
            this.panelSection.Controls.Add(this.label4);
            this.panelSection.Controls.Add(this.button新增分区);
            this.panelSection.Controls.Add(this.button删除分区);
            this.panelSection.Controls.Add(this.dataGridViewSection);
            this.panelSection.Controls.Add(this.button改名分区);
            this.panelSection.Controls.Add(this.button复制分区);
            this.panelSection.Location = new System.Drawing.Point(-1, 4);
            this.panelSection.MinimumSize = new System.Drawing.Size(258, 380);
            this.panelSection.Name = "panelSection";
            this.panelSection.Size = new System.Drawing.Size(258, 406);
            this.panelSection.TabIndex = 16;
            // 
            // toolStripSection
            // 
            this.toolStripSection.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripSection.GripMargin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.toolStripSection.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton建筑汇总表,
            this.toolStripSeparator2,
            this.toolStripSplitButton建筑分摊表});
            this.toolStripSection.Location = new System.Drawing.Point(0, 377);
            this.toolStripSection.Name = "toolStripSection";
            this.toolStripSection.Size = new System.Drawing.Size(254, 25);
            this.toolStripSection.TabIndex = 18;
            this.toolStripSection.Text = "toolStripSection";
            // 
            // toolStripSplitButton建筑汇总表
            // 
            this.toolStripSplitButton建筑汇总表.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton建筑汇总表.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.建筑汇总表_打印预览ToolStripMenuItem,
            this.建筑汇总表_打印ToolStripMenuItem,
            this.建筑汇总表_输出到ExcelToolStripMenuItem,
            this.建筑汇总表_输出csv文件ToolStripMenuItem});
            this.toolStripSplitButton建筑汇总表.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton建筑汇总表.Name = "toolStripSplitButton建筑汇总表";
            this.toolStripSplitButton建筑汇总表.Size = new System.Drawing.Size(105, 22);
            this.toolStripSplitButton建筑汇总表.Tag = "按时大发";
            this.toolStripSplitButton建筑汇总表.Text = "《建筑汇总表》";
            this.toolStripSplitButton建筑汇总表.ButtonClick += new System.EventHandler(this.toolStripSplitButton建筑汇总表_ButtonClick);
            // 
            // 建筑汇总表_打印预览ToolStripMenuItem
            // 
            this.建筑汇总表_打印预览ToolStripMenuItem.Name = "建筑汇总表_打印预览ToolStripMenuItem";
            this.建筑汇总表_打印预览ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.建筑汇总表_打印预览ToolStripMenuItem.Text = "打印预览";
            this.建筑汇总表_打印预览ToolStripMenuItem.Click += new System.EventHandler(this.建筑汇总表_打印预览ToolStripMenuItem_Click);
            // 
            // 建筑汇总表_打印ToolStripMenuItem
            // 
            this.建筑汇总表_打印ToolStripMenuItem.Name = "建筑汇总表_打印ToolStripMenuItem";
            this.建筑汇总表_打印ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.建筑汇总表_打印ToolStripMenuItem.Text = "打印";
            this.建筑汇总表_打印ToolStripMenuItem.Click += new System.EventHandler(this.建筑汇总表_打印ToolStripMenuItem_Click);
            // 
            // 建筑汇总表_输出到ExcelToolStripMenuItem
            // 
            this.建筑汇总表_输出到ExcelToolStripMenuItem.Name = "建筑汇总表_输出到ExcelToolStripMenuItem";
            this.建筑汇总表_输出到ExcelToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.建筑汇总表_输出到ExcelToolStripMenuItem.Text = "输出到Excel";
            this.建筑汇总表_输出到ExcelToolStripMenuItem.Click += new System.EventHandler(this.建筑汇总表_输出到ExcelToolStripMenuItem_Click);
            // 
            // 建筑汇总表_输出csv文件ToolStripMenuItem
            // 
            this.建筑汇总表_输出csv文件ToolStripMenuItem.Name = "建筑汇总表_输出csv文件ToolStripMenuItem";
            this.建筑汇总表_输出csv文件ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.建筑汇总表_输出csv文件ToolStripMenuItem.Text = "输出.csv文件";
            this.建筑汇总表_输出csv文件ToolStripMenuItem.Click += new System.EventHandler(this.建筑汇总表_输出csv文件ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSplitButton建筑分摊表
            // 
            this.toolStripSplitButton建筑分摊表.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton建筑分摊表.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.建筑分摊表ToolStripMenuItem,
            this.详细建筑分摊表ToolStripMenuItem});
            this.toolStripSplitButton建筑分摊表.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton建筑分摊表.Image")));
            this.toolStripSplitButton建筑分摊表.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton建筑分摊表.Name = "toolStripSplitButton建筑分摊表";
            this.toolStripSplitButton建筑分摊表.Size = new System.Drawing.Size(105, 22);
            this.toolStripSplitButton建筑分摊表.Text = "《建筑分摊表》";
            this.toolStripSplitButton建筑分摊表.ButtonClick += new System.EventHandler(this.toolStripSplitButton建筑分摊表_ButtonClick);
            // 
            // 建筑分摊表ToolStripMenuItem
            // 
            this.建筑分摊表ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.建筑分摊表_打印预览ToolStripMenuItem,
            this.建筑分摊表_打印ToolStripMenuItem,
            this.建筑分摊表_输出到ExcelToolStripMenuItem,
            this.建筑分摊表_输出csv文件ToolStripMenuItem});
            this.建筑分摊表ToolStripMenuItem.Name = "建筑分摊表ToolStripMenuItem";
            this.建筑分摊表ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.建筑分摊表ToolStripMenuItem.Text = "《建筑分摊表》";
            // 
            // 建筑分摊表_打印预览ToolStripMenuItem
            // 
            this.建筑分摊表_打印预览ToolStripMenuItem.Name = "建筑分摊表_打印预览ToolStripMenuItem";
            this.建筑分摊表_打印预览ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.建筑分摊表_打印预览ToolStripMenuItem.Text = "打印预览";
            this.建筑分摊表_打印预览ToolStripMenuItem.Click += new System.EventHandler(this.建筑分摊表_打印预览ToolStripMenuItem_Click);
            // 
            // 建筑分摊表_打印ToolStripMenuItem
            // 
            this.建筑分摊表_打印ToolStripMenuItem.Name = "建筑分摊表_打印ToolStripMenuItem";
            this.建筑分摊表_打印ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.建筑分摊表_打印ToolStripMenuItem.Text = "打印";
            this.建筑分摊表_打印ToolStripMenuItem.Click += new System.EventHandler(this.建筑分摊表_打印ToolStripMenuItem_Click);
            // 
            // 建筑分摊表_输出到ExcelToolStripMenuItem
            // 
            this.建筑分摊表_输出到ExcelToolStripMenuItem.Name = "建筑分摊表_输出到ExcelToolStripMenuItem";
            this.建筑分摊表_输出到ExcelToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.建筑分摊表_输出到ExcelToolStripMenuItem.Text = "输出到Excel";
            this.建筑分摊表_输出到ExcelToolStripMenuItem.Click += new System.EventHandler(this.建筑分摊表_输出到ExcelToolStripMenuItem_Click);
            // 
            // 建筑分摊表_输出csv文件ToolStripMenuItem
            // 
            this.建筑分摊表_输出csv文件ToolStripMenuItem.Name = "建筑分摊表_输出csv文件ToolStripMenuItem";
            this.建筑分摊表_输出csv文件ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.建筑分摊表_输出csv文件ToolStripMenuItem.Text = "输出.csv文件";
            this.建筑分摊表_输出csv文件ToolStripMenuItem.Click += new System.EventHandler(this.建筑分摊表_输出csv文件ToolStripMenuItem_Click);
            // 
            // 详细建筑分摊表ToolStripMenuItem
            // 
            this.详细建筑分摊表ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.详细建筑分摊表_打印预览ToolStripMenuItem,
            this.详细建筑分摊表_打印ToolStripMenuItem,
            this.详细建筑分摊表_输出到ExcelToolStripMenuItem,
            this.详细建筑分摊表_输出csv文件ToolStripMenuItem});
            this.详细建筑分摊表ToolStripMenuItem.Name = "详细建筑分摊表ToolStripMenuItem";
            this.详细建筑分摊表ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.详细建筑分摊表ToolStripMenuItem.Text = "《建筑详细分摊表》";
            // 
            // 详细建筑分摊表_打印预览ToolStripMenuItem
            // 
            this.详细建筑分摊表_打印预览ToolStripMenuItem.Name = "详细建筑分摊表_打印预览ToolStripMenuItem";
            this.详细建筑分摊表_打印预览ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.详细建筑分摊表_打印预览ToolStripMenuItem.Text = "打印预览";
            this.详细建筑分摊表_打印预览ToolStripMenuItem.Click += new System.EventHandler(this.详细建筑分摊表_打印预览ToolStripMenuItem_Click);
            // 
            // 详细建筑分摊表_打印ToolStripMenuItem
            // 
            this.详细建筑分摊表_打印ToolStripMenuItem.Name = "详细建筑分摊表_打印ToolStripMenuItem";
            this.详细建筑分摊表_打印ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.详细建筑分摊表_打印ToolStripMenuItem.Text = "打印";
            this.详细建筑分摊表_打印ToolStripMenuItem.Click += new System.EventHandler(this.详细建筑分摊表_打印ToolStripMenuItem_Click);
            // 
            // 详细建筑分摊表_输出到ExcelToolStripMenuItem
            // 
            this.详细建筑分摊表_输出到ExcelToolStripMenuItem.Name = "详细建筑分摊表_输出到ExcelToolStripMenuItem";
            this.详细建筑分摊表_输出到ExcelToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.详细建筑分摊表_输出到ExcelToolStripMenuItem.Text = "输出到Excel";
            this.详细建筑分摊表_输出到ExcelToolStripMenuItem.Click += new System.EventHandler(this.详细建筑分摊表_输出到ExcelToolStripMenuItem_Click);
            // 
            // 详细建筑分摊表_输出csv文件ToolStripMenuItem
            // 
            this.详细建筑分摊表_输出csv文件ToolStripMenuItem.Name = "详细建筑分摊表_输出csv文件ToolStripMenuItem";
            this.详细建筑分摊表_输出csv文件ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.详细建筑分摊表_输出csv文件ToolStripMenuItem.Text = "输出.csv文件";
            this.详细建筑分摊表_输出csv文件ToolStripMenuItem.Click += new System.EventHandler(this.详细建筑分摊表_输出csv文件ToolStripMenuItem_Click);
            // 
            // textBox当前分区
            // 
            this.textBox当前分区.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox当前分区.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.textBox当前分区.Location = new System.Drawing.Point(59, 89);
            this.textBox当前分区.MaxLength = 20;
            this.textBox当前分区.Name = "textBox当前分区";
            this.textBox当前分区.Size = new System.Drawing.Size(192, 21);
            this.textBox当前分区.TabIndex = 9;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 92);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 12);
            this.label11.TabIndex = 17;
            this.label11.Text = "当前分区:";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(63, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(127, 14);
            this.label4.TabIndex = 15;
            this.label4.Text = "建筑物内功能分区";
            // 
            // button新增分区
            // 
            this.button新增分区.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button新增分区.Location = new System.Drawing.Point(48, 31);
            this.button新增分区.Name = "button新增分区";
            this.button新增分区.Size = new System.Drawing.Size(75, 23);
            this.button新增分区.TabIndex = 3;
            this.button新增分区.Text = "新增分区";
            this.button新增分区.UseVisualStyleBackColor = true;
            this.button新增分区.Click += new System.EventHandler(this.button新增分区_Click);
            // 
            // button删除分区
            // 
            this.button删除分区.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button删除分区.Location = new System.Drawing.Point(129, 31);
            this.button删除分区.Name = "button删除分区";
            this.button删除分区.Size = new System.Drawing.Size(75, 23);
            this.button删除分区.TabIndex = 3;
            this.button删除分区.Text = "删除分区";
            this.button删除分区.UseVisualStyleBackColor = true;
            this.button删除分区.Click += new System.EventHandler(this.button删除分区_Click);
            // 
            // dataGridViewSection
            // 
            this.dataGridViewSection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewSection.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewSection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSection.ContextMenuStrip = this.contextMenuStripSection;
            this.dataGridViewSection.Location = new System.Drawing.Point(-2, 116);
            this.dataGridViewSection.Name = "dataGridViewSection";
            this.dataGridViewSection.RowHeadersVisible = false;
            this.dataGridViewSection.RowTemplate.Height = 23;
            this.dataGridViewSection.Size = new System.Drawing.Size(258, 260);
            this.dataGridViewSection.TabIndex = 8;
            this.dataGridViewSection.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewSection_DataError);
            this.dataGridViewSection.CurrentCellChanged += new System.EventHandler(this.dataGridViewSection_CurrentCellChanged);
            // 
            // contextMenuStripSection
            // 
            this.contextMenuStripSection.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增分区ToolStripMenuItem,
            this.删除分区ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.改名分区ToolStripMenuItem,
            this.复制分区ToolStripMenuItem});
            this.contextMenuStripSection.Name = "contextMenuStripSection";
            this.contextMenuStripSection.Size = new System.Drawing.Size(143, 98);
            this.contextMenuStripSection.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripSection_Opening);
            // 
            // 新增分区ToolStripMenuItem
            // 
            this.新增分区ToolStripMenuItem.Name = "新增分区ToolStripMenuItem";
            this.新增分区ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.新增分区ToolStripMenuItem.Text = "新增新空分区";
            this.新增分区ToolStripMenuItem.Click += new System.EventHandler(this.新增分区ToolStripMenuItem_Click);
            // 
            // 删除分区ToolStripMenuItem
            // 
            this.删除分区ToolStripMenuItem.Name = "删除分区ToolStripMenuItem";
            this.删除分区ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.删除分区ToolStripMenuItem.Text = "删除当前分区";
            this.删除分区ToolStripMenuItem.Click += new System.EventHandler(this.删除分区ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(139, 6);
            // 
            // 改名分区ToolStripMenuItem
            // 
            this.改名分区ToolStripMenuItem.Name = "改名分区ToolStripMenuItem";
            this.改名分区ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.改名分区ToolStripMenuItem.Text = "改名当前分区";
            this.改名分区ToolStripMenuItem.Click += new System.EventHandler(this.改名分区ToolStripMenuItem_Click);
            // 
            // 复制分区ToolStripMenuItem
            // 
            this.复制分区ToolStripMenuItem.Name = "复制分区ToolStripMenuItem";
            this.复制分区ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.复制分区ToolStripMenuItem.Text = "复制当前分区";
            this.复制分区ToolStripMenuItem.Click += new System.EventHandler(this.复制分区ToolStripMenuItem_Click);
            // 
            // button改名分区
            // 
            this.button改名分区.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button改名分区.Location = new System.Drawing.Point(48, 60);
            this.button改名分区.Name = "button改名分区";
            this.button改名分区.Size = new System.Drawing.Size(75, 23);
            this.button改名分区.TabIndex = 3;
            this.button改名分区.Text = "改名分区";
            this.button改名分区.UseVisualStyleBackColor = true;
            this.button改名分区.Click += new System.EventHandler(this.button改名分区_Click);
            // 
            // button复制分区
            // 
            this.button复制分区.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button复制分区.Location = new System.Drawing.Point(129, 60);
            this.button复制分区.Name = "button复制分区";
            this.button复制分区.Size = new System.Drawing.Size(75, 23);
            this.button复制分区.TabIndex = 3;
            this.button复制分区.Text = "复制分区";
            this.button复制分区.UseVisualStyleBackColor = true;
            this.button复制分区.Click += new System.EventHandler(this.button复制分区_Click);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer3.Location = new System.Drawing.Point(-1, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.panelLayer);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.panelCell);
            this.splitContainer3.Size = new System.Drawing.Size(389, 412);
            this.splitContainer3.SplitterDistance = 178;
            this.splitContainer3.TabIndex = 0;
            // 
            // panelLayer
            // 
            this.panelLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLayer.BackColor = System.Drawing.Color.Gainsboro;
            this.panelLayer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelLayer.Controls.Add(this.toolStripLayer);
            this.panelLayer.Controls.Add(this.textBox当前楼层);
            this.panelLayer.Controls.Add(this.label12);
            this.panelLayer.Controls.Add(this.label2);
            this.panelLayer.Controls.Add(this.button新增楼层);
            this.panelLayer.Controls.Add(this.button删除楼层);
            this.panelLayer.Controls.Add(this.dataGridViewLayer);
            this.panelLayer.Controls.Add(this.button改名楼层);
            this.panelLayer.Controls.Add(this.button复制楼层);
            this.panelLayer.Location = new System.Drawing.Point(0, 4);
            this.panelLayer.MinimumSize = new System.Drawing.Size(180, 380);
            this.panelLayer.Name = "panelLayer";
            this.panelLayer.Size = new System.Drawing.Size(180, 406);
            this.panelLayer.TabIndex = 15;
            // 
            // toolStripLayer
            // 
            this.toolStripLayer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripLayer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton分区分摊表});
            this.toolStripLayer.Location = new System.Drawing.Point(0, 377);
            this.toolStripLayer.Name = "toolStripLayer";
            this.toolStripLayer.Size = new System.Drawing.Size(176, 25);
            this.toolStripLayer.TabIndex = 18;
            this.toolStripLayer.Text = "toolStripLayer";
            // 
            // toolStripSplitButton分区分摊表
            // 
            this.toolStripSplitButton分区分摊表.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton分区分摊表.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.分区分摊表ToolStripMenuItem,
            this.详细分区分摊表ToolStripMenuItem});
            this.toolStripSplitButton分区分摊表.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton分区分摊表.Image")));
            this.toolStripSplitButton分区分摊表.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton分区分摊表.Name = "toolStripSplitButton分区分摊表";
            this.toolStripSplitButton分区分摊表.Size = new System.Drawing.Size(153, 22);
            this.toolStripSplitButton分区分摊表.Text = "输出当前《分区分摊表》";
            this.toolStripSplitButton分区分摊表.ButtonClick += new System.EventHandler(this.toolStripSplitButton分区分摊表_ButtonClick);
            // 
            // 分区分摊表ToolStripMenuItem
            // 
            this.分区分摊表ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.分区分摊表_打印预览ToolStripMenuItem,
            this.分区分摊表_打印ToolStripMenuItem,
            this.分区分摊表_输出到ExcelToolStripMenuItem,
            this.分区分摊表_输出csv文件ToolStripMenuItem});
            this.分区分摊表ToolStripMenuItem.Name = "分区分摊表ToolStripMenuItem";
            this.分区分摊表ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.分区分摊表ToolStripMenuItem.Text = "《分区分摊表》";
            // 
            // 分区分摊表_打印预览ToolStripMenuItem
            // 
            this.分区分摊表_打印预览ToolStripMenuItem.Name = "分区分摊表_打印预览ToolStripMenuItem";
            this.分区分摊表_打印预览ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.分区分摊表_打印预览ToolStripMenuItem.Text = "打印预览";
            this.分区分摊表_打印预览ToolStripMenuItem.Click += new System.EventHandler(this.分区分摊表_打印预览ToolStripMenuItem_Click);
            // 
            // 分区分摊表_打印ToolStripMenuItem
            // 
            this.分区分摊表_打印ToolStripMenuItem.Name = "分区分摊表_打印ToolStripMenuItem";
            this.分区分摊表_打印ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.分区分摊表_打印ToolStripMenuItem.Text = "打印";
            this.分区分摊表_打印ToolStripMenuItem.Click += new System.EventHandler(this.分区分摊表_打印ToolStripMenuItem_Click);
            // 
            // 分区分摊表_输出到ExcelToolStripMenuItem
            // 
            this.分区分摊表_输出到ExcelToolStripMenuItem.Name = "分区分摊表_输出到ExcelToolStripMenuItem";
            this.分区分摊表_输出到ExcelToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.分区分摊表_输出到ExcelToolStripMenuItem.Text = "输出到Excel";
            this.分区分摊表_输出到ExcelToolStripMenuItem.Click += new System.EventHandler(this.分区分摊表_输出到ExcelToolStripMenuItem_Click);
            // 
            // 分区分摊表_输出csv文件ToolStripMenuItem
            // 
            this.分区分摊表_输出csv文件ToolStripMenuItem.Name = "分区分摊表_输出csv文件ToolStripMenuItem";
            this.分区分摊表_输出csv文件ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.分区分摊表_输出csv文件ToolStripMenuItem.Text = "输出.csv文件";
            this.分区分摊表_输出csv文件ToolStripMenuItem.Click += new System.EventHandler(this.分区分摊表_输出csv文件ToolStripMenuItem_Click);
            // 
            // 详细分区分摊表ToolStripMenuItem
            // 
            this.详细分区分摊表ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.详细分区分摊表_打印预览ToolStripMenuItem,
            this.详细分区分摊表_打印ToolStripMenuItem,
            this.详细分区分摊表_输出到ExcelToolStripMenuItem,
            this.详细分区分摊表_输出csv文件ToolStripMenuItem});
            this.详细分区分摊表ToolStripMenuItem.Name = "详细分区分摊表ToolStripMenuItem";
            this.详细分区分摊表ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.详细分区分摊表ToolStripMenuItem.Text = "《分区详细分摊表》";
            // 
            // 详细分区分摊表_打印预览ToolStripMenuItem
            // 
            this.详细分区分摊表_打印预览ToolStripMenuItem.Name = "详细分区分摊表_打印预览ToolStripMenuItem";
            this.详细分区分摊表_打印预览ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.详细分区分摊表_打印预览ToolStripMenuItem.Text = "打印预览";
            this.详细分区分摊表_打印预览ToolStripMenuItem.Click += new System.EventHandler(this.详细分区分摊表_打印预览ToolStripMenuItem_Click);
            // 
            // 详细分区分摊表_打印ToolStripMenuItem
            // 
            this.详细分区分摊表_打印ToolStripMenuItem.Name = "详细分区分摊表_打印ToolStripMenuItem";
            this.详细分区分摊表_打印ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.详细分区分摊表_打印ToolStripMenuItem.Text = "打印";
            this.详细分区分摊表_打印ToolStripMenuItem.Click += new System.EventHandler(this.详细分区分摊表_打印ToolStripMenuItem_Click);
            // 
            // 详细分区分摊表_输出到ExcelToolStripMenuItem
            // 
            this.详细分区分摊表_输出到ExcelToolStripMenuItem.Name = "详细分区分摊表_输出到ExcelToolStripMenuItem";
            this.详细分区分摊表_输出到ExcelToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.详细分区分摊表_输出到ExcelToolStripMenuItem.Text = "输出到Excel";
            this.详细分区分摊表_输出到ExcelToolStripMenuItem.Click += new System.EventHandler(this.详细分区分摊表_输出到ExcelToolStripMenuItem_Click);
            // 
            // 详细分区分摊表_输出csv文件ToolStripMenuItem
            // 
            this.详细分区分摊表_输出csv文件ToolStripMenuItem.Name = "详细分区分摊表_输出csv文件ToolStripMenuItem";
            this.详细分区分摊表_输出csv文件ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.详细分区分摊表_输出csv文件ToolStripMenuItem.Text = "输出.csv文件";
            this.详细分区分摊表_输出csv文件ToolStripMenuItem.Click += new System.EventHandler(this.详细分区分摊表_输出csv文件ToolStripMenuItem_Click);
            // 
            // textBox当前楼层
            // 
            this.textBox当前楼层.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox当前楼层.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.textBox当前楼层.Location = new System.Drawing.Point(60, 89);
            this.textBox当前楼层.MaxLength = 20;
            this.textBox当前楼层.Name = "textBox当前楼层";
            this.textBox当前楼层.Size = new System.Drawing.Size(113, 21);
            this.textBox当前楼层.TabIndex = 9;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 92);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 12);
            this.label12.TabIndex = 17;
            this.label12.Text = "当前楼层:";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(44, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 14);
            this.label2.TabIndex = 15;
            this.label2.Text = "分区内楼层";
            // 
            // button新增楼层
            // 
            this.button新增楼层.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button新增楼层.Location = new System.Drawing.Point(24, 30);
            this.button新增楼层.Name = "button新增楼层";
            this.button新增楼层.Size = new System.Drawing.Size(61, 23);
            this.button新增楼层.TabIndex = 3;
            this.button新增楼层.Text = "新增楼层";
            this.button新增楼层.UseVisualStyleBackColor = true;
            this.button新增楼层.Click += new System.EventHandler(this.button新增楼层_Click);
            // 
            // button删除楼层
            // 
            this.button删除楼层.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button删除楼层.Location = new System.Drawing.Point(91, 30);
            this.button删除楼层.Name = "button删除楼层";
            this.button删除楼层.Size = new System.Drawing.Size(62, 23);
            this.button删除楼层.TabIndex = 3;
            this.button删除楼层.Text = "删除楼层";
            this.button删除楼层.UseVisualStyleBackColor = true;
            this.button删除楼层.Click += new System.EventHandler(this.button删除楼层_Click);
            // 
            // dataGridViewLayer
            // 
            this.dataGridViewLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewLayer.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewLayer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLayer.ContextMenuStrip = this.contextMenuStripLayer;
            this.dataGridViewLayer.Location = new System.Drawing.Point(-2, 116);
            this.dataGridViewLayer.Name = "dataGridViewLayer";
            this.dataGridViewLayer.RowHeadersVisible = false;
            this.dataGridViewLayer.RowTemplate.Height = 23;
            this.dataGridViewLayer.Size = new System.Drawing.Size(180, 260);
            this.dataGridViewLayer.TabIndex = 8;
            this.dataGridViewLayer.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewLayer_DataError);
            this.dataGridViewLayer.CurrentCellChanged += new System.EventHandler(this.dataGridViewLayer_CurrentCellChanged);
            // 
            // contextMenuStripLayer
            // 
            this.contextMenuStripLayer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增楼层ToolStripMenuItem,
            this.删除楼层ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.改名楼层ToolStripMenuItem,
            this.复制楼层ToolStripMenuItem});
            this.contextMenuStripLayer.Name = "contextMenuStripLayer";
            this.contextMenuStripLayer.Size = new System.Drawing.Size(143, 98);
            this.contextMenuStripLayer.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripLayer_Opening);
            // 
            // 新增楼层ToolStripMenuItem
            // 
            this.新增楼层ToolStripMenuItem.Name = "新增楼层ToolStripMenuItem";
            this.新增楼层ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.新增楼层ToolStripMenuItem.Text = "新增空新楼层";
            this.新增楼层ToolStripMenuItem.Click += new System.EventHandler(this.新增楼层ToolStripMenuItem_Click);
            // 
            // 删除楼层ToolStripMenuItem
            // 
            this.删除楼层ToolStripMenuItem.Name = "删除楼层ToolStripMenuItem";
            this.删除楼层ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.删除楼层ToolStripMenuItem.Text = "删除当前楼层";
            this.删除楼层ToolStripMenuItem.Click += new System.EventHandler(this.删除楼层ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(139, 6);
            // 
            // 改名楼层ToolStripMenuItem
            // 
            this.改名楼层ToolStripMenuItem.Name = "改名楼层ToolStripMenuItem";
            this.改名楼层ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.改名楼层ToolStripMenuItem.Text = "改名当前楼层";
            this.改名楼层ToolStripMenuItem.Click += new System.EventHandler(this.改名楼层ToolStripMenuItem_Click);
            // 
            // 复制楼层ToolStripMenuItem
            // 
            this.复制楼层ToolStripMenuItem.Name = "复制楼层ToolStripMenuItem";
            this.复制楼层ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.复制楼层ToolStripMenuItem.Text = "复制当前楼层";
            this.复制楼层ToolStripMenuItem.Click += new System.EventHandler(this.复制楼层ToolStripMenuItem_Click);
            // 
            // button改名楼层
            // 
            this.button改名楼层.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button改名楼层.Location = new System.Drawing.Point(24, 59);
            this.button改名楼层.Name = "button改名楼层";
            this.button改名楼层.Size = new System.Drawing.Size(61, 23);
            this.button改名楼层.TabIndex = 3;
            this.button改名楼层.Text = "改名楼层";
            this.button改名楼层.UseVisualStyleBackColor = true;
            this.button改名楼层.Click += new System.EventHandler(this.button改名楼层_Click);
            // 
            // button复制楼层
            // 
            this.button复制楼层.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button复制楼层.Location = new System.Drawing.Point(91, 59);
            this.button复制楼层.Name = "button复制楼层";
            this.button复制楼层.Size = new System.Drawing.Size(62, 23);
            this.button复制楼层.TabIndex = 3;
            this.button复制楼层.Text = "复制楼层";
            this.button复制楼层.UseVisualStyleBackColor = true;
            this.button复制楼层.Click += new System.EventHandler(this.button复制楼层_Click);
            // 
            // FormProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 444);
            this.ControlBox = false;
            this.Controls.Add(this.panelAll);
            this.MinimumSize = new System.Drawing.Size(796, 452);
            this.Name = "FormProject";
            this.Text = "FormProject";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProject_FormClosing);
            this.Load += new System.EventHandler(this.FormProject_Load);
            this.panelCell.ResumeLayout(false);
            this.panelCell.PerformLayout();
            this.toolStripCell.ResumeLayout(false);
            this.toolStripCell.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCell)).EndInit();
            this.contextMenuStripCell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBuilding)).EndInit();
            this.contextMenuStripBuilding.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBuilding)).EndInit();
            this.panelAll.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panelBuilding.ResumeLayout(false);
            this.panelBuilding.PerformLayout();
            this.toolStripBuilding.ResumeLayout(false);
            this.toolStripBuilding.PerformLayout();
            this.panelSection.ResumeLayout(false);
            this.panelSection.PerformLayout();
            this.toolStripSection.ResumeLayout(false);
            this.toolStripSection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSection)).EndInit();
            this.contextMenuStripSection.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.panelLayer.ResumeLayout(false);
            this.panelLayer.PerformLayout();
            this.toolStripLayer.ResumeLayout(false);
            this.toolStripLayer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLayer)).EndInit();
            this.contextMenuStripLayer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSection)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
