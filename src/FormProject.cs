/*
 * Declares the state of a Windows Forms window that works with four grids: dataGridViewBuilding,
 * dataGridViewSection, dataGridViewLayer and dataGridViewCell. Each grid has its own Panel,
 * BindingSource, TextBox and add, delete and copy buttons, with rename buttons for the upper three
 * grids and a paste button for cells. Alongside these sit an OleDb connection, five
 * OleDbDataAdapter fields, a DataSet, and tool strips whose report menus each offer print preview,
 * print, Excel output and csv output. The Dispose override frees the designer component container
 * before handing cleanup to the base Form.
 */
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using GoldPrinter;

namespace MyBuildingStat
{
	public partial class FormProject : System.Windows.Forms.Form
	{
		#region 变量
		/// <summary>
		/// 必需的设计器变量
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelCell;
		private System.Windows.Forms.Button buttonSaveAndExit;
		private System.Windows.Forms.Button button删除单元;
		private System.Windows.Forms.Button button粘贴;
		private System.Windows.Forms.Button button复制;
		private System.Windows.Forms.Button button新增单元;
		/// <summary>
		/// Cell-level grid. Every grid has a separate BindingSource field, and a BindingSource
		/// tracks its own current position, so each grid can sit on a different row.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridViewCell;
		/// <summary>
		/// The single connection is stored as a field next to the five adapters. An
		/// OleDbDataAdapter opens a closed connection for Fill or Update and closes it again
		/// afterwards, so the connection need not stay open between calls.
		/// </summary>
		private System.Data.OleDb.OleDbConnection connProject;
		private System.Data.OleDb.OleDbDataAdapter adapSection;
		private System.Data.OleDb.OleDbDataAdapter adapBuilding;
		private System.Data.OleDb.OleDbDataAdapter adapLayer;
		private System.Data.OleDb.OleDbDataAdapter adapCell;
		private System.Windows.Forms.BindingSource bindingSourceCell;
		private System.Data.OleDb.OleDbDataAdapter adapInfo;
		/// <summary>
		/// Holds tables in memory. Edited rows keep a RowState until an adapter's Update writes
		/// them out, or until AcceptChanges or RejectChanges resets them.
		/// </summary>
		private System.Data.DataSet dsProject;
		private System.Windows.Forms.TextBox textBox当前建筑;
		private System.Windows.Forms.DataGridView dataGridViewBuilding;
		private System.Windows.Forms.Button button复制建筑;
		private System.Windows.Forms.Button button改名建筑;
		private System.Windows.Forms.Button button删除建筑;
		private System.Windows.Forms.Button button新增建筑;
		private System.Windows.Forms.BindingSource bindingSourceBuilding;
		/// <summary>
		/// Right-click menu for the cell grid. Its add, copy, paste and delete items share the
		/// names of the cell buttons above.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuStripCell;
		private System.Windows.Forms.ToolStripMenuItem 新增toolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem 复制ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 粘贴ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
		private System.Windows.Forms.Panel panelAll;
		private System.Windows.Forms.TextBox textBox当前楼层;
		private System.Windows.Forms.DataGridView dataGridViewLayer;
		private System.Windows.Forms.Button button复制楼层;
		private System.Windows.Forms.Button button改名楼层;
		private System.Windows.Forms.Button button删除楼层;
		private System.Windows.Forms.Button button新增楼层;
		private System.Windows.Forms.Panel panelBuilding;
		private System.Windows.Forms.Panel panelLayer;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.BindingSource bindingSourceLayer;
		private System.Windows.Forms.Panel panelSection;
        private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button button新增分区;
		private System.Windows.Forms.TextBox textBox当前分区;
		private System.Windows.Forms.Button button删除分区;
		private System.Windows.Forms.DataGridView dataGridViewSection;
		private System.Windows.Forms.Button button改名分区;
		private System.Windows.Forms.Button button复制分区;
		private System.Windows.Forms.BindingSource bindingSourceSection;
		private System.Windows.Forms.TextBox textBox当前单元;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.SplitContainer splitContainer3;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button buttonSave;
		/// <summary>
		/// The building, section and layer grids each get their own context menu. Each menu has
		/// add, rename, copy and delete items plus a separator, matching that grid's four buttons.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuStripBuilding;
		private System.Windows.Forms.ToolStripMenuItem 删除建筑ToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripSection;
		private System.Windows.Forms.ToolStripMenuItem 删除分区ToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripLayer;
		private System.Windows.Forms.ToolStripMenuItem 删除楼层ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 新增楼层ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem 改名楼层ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 复制楼层ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 新增分区ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem 改名分区ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 复制分区ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 新增建筑ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem 改名建筑ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 复制建筑ToolStripMenuItem;
		private System.Windows.Forms.Button button修改工程信息;
		private System.Windows.Forms.ToolStrip toolStripSection;
		/// <summary>
		/// A ToolStripSplitButton has a main button part and a drop-down arrow. The four items that
		/// follow give print preview, print, Excel output and csv output for this report.
		/// </summary>
		private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton建筑汇总表;
		private System.Windows.Forms.ToolStripMenuItem 建筑汇总表_打印预览ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 建筑汇总表_打印ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 建筑汇总表_输出到ExcelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 建筑汇总表_输出csv文件ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton建筑分摊表;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStrip toolStripCell;
		/// <summary>
		/// From here on, menu item fields come in sets of five: one report item, then its print
		/// preview, print, Excel and csv items. The detailed reports get sets of their own.
		/// </summary>
		private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton楼层分摊表;
		private System.Windows.Forms.ToolStripMenuItem 楼层分摊表ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 楼层分摊表_打印预览ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 楼层分摊表_打印ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 楼层分摊表_输出到ExcelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 楼层分摊表_输出csv文件ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细楼层分摊表ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细楼层分摊表_打印预览ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细楼层分摊表_打印ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细楼层分摊表_输出到ExcelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细楼层分摊表_输出csv文件ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 建筑分摊表ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 建筑分摊表_打印预览ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 建筑分摊表_打印ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 建筑分摊表_输出到ExcelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 建筑分摊表_输出csv文件ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细建筑分摊表ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细建筑分摊表_打印预览ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细建筑分摊表_打印ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细建筑分摊表_输出到ExcelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细建筑分摊表_输出csv文件ToolStripMenuItem;
		private System.Windows.Forms.ToolStrip toolStripBuilding;
		private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton总工程汇总表;
		private System.Windows.Forms.ToolStripMenuItem 总工程汇总表ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 总工程汇总表_打印预览ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 总工程汇总表_打印ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 总工程分建筑汇总表ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 总工程汇总表_输出到ExcelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 总工程汇总表_输出csv文件ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 总工程分建筑汇总表_打印预览ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 总工程分建筑汇总表_打印ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 总工程分建筑汇总表_输出到ExcelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 总工程分建筑汇总表_输出csv文件ToolStripMenuItem;
		private System.Windows.Forms.ToolStrip toolStripLayer;
		private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton分区分摊表;
		private System.Windows.Forms.ToolStripMenuItem 分区分摊表ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 分区分摊表_打印预览ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 分区分摊表_打印ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 分区分摊表_输出到ExcelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 分区分摊表_输出csv文件ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细分区分摊表ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细分区分摊表_打印预览ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细分区分摊表_打印ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细分区分摊表_输出到ExcelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 详细分区分摊表_输出csv文件ToolStripMenuItem;
		/// <summary>
		/// Two buttons move project data between this window and Excel files, one importing and one
		/// exporting.
		/// </summary>
		private System.Windows.Forms.Button button导入Excel工程稿文件;
		private System.Windows.Forms.Button button工程稿导出Excel文件;
		/// <summary>
		/// Three buttons can close the window or save it: buttonSaveAndExit, buttonSave and this
		/// one.
		/// </summary>
		private System.Windows.Forms.Button buttonCancelAndExit;
		/// <summary>
		/// Kept as a field, so its value survives between event handler calls; it is null until
		/// something assigns it.
		/// </summary>
		private string oldStatusLabelStr;
		#endregion
		/// <summary>
		/// Reference to a FormContainer window. As a field it is reachable from any member of this
		/// form once set, and it is null before that.
		/// </summary>
		private MyBuildingStat.FormContainer mainForm;
		
		#region 构造和析构函数
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true when the call comes through Dispose() and false when it comes from
			// the finalizer. Managed objects such as the container are touched only in the true
			// case, because during finalization they may already have been collected.
			if( disposing )
			{
				// Without this check, a form whose container was never created would throw a
				// NullReferenceException here.
				if (components != null) 
				{
					// Disposing the container disposes every component that was added to it.
					components.Dispose();
				}
			}
			// Runs in both cases and runs last, so the Form's own cleanup, including its child
			// controls and window handle, happens after the container has been emptied.
			base.Dispose( disposing );
		}
		#endregion
	}
}
