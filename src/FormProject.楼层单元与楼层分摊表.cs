/*
 * Edits the 楼层表 and 单元表 tables of dsProject through the two grids and builds the two 楼层分摊 report
 * bodies. The floor copy button clones the current 楼层表 row under the name typed in textBox当前楼层,
 * together with every 单元表 row of the source floor. The cell buttons add, copy into
 * clipboardRowStrArray, paste and remove 单元表 rows for the floor held in curBuilding, curSection
 * and curLayer. Each context-menu item calls the matching button handler, and all of a menu's
 * items are disabled while that grid has an uncommitted edit. Each print, preview, Excel and CSV
 * handler follows one path: it needs a current cell row and a true result from calculateBuilding,
 * then builds a GoldPrinter Body from the grid values and passes it with a Title to Db.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Management;

using GoldPrinter;

namespace MyBuildingStat
{
    /// <summary>
    /// 项目楼栋、分区设置
    /// </summary>
    public partial class FormProject : System.Windows.Forms.Form
    {
        /// <summary>
        /// 复制楼层按钮
        /// </summary>
        private void button复制楼层_Click(object sender, EventArgs e)
        {
            // Without a current row the click does nothing and shows no message.
            if (dataGridViewLayer.CurrentRow != null)
            {
                // Source values come from the grid row, not from the DataRow. The cast on 分摊用
                // needs that cell to hold a bool.
                string curLayerName = dataGridViewLayer.Rows[dataGridViewLayer.CurrentRow.Index].Cells["楼层名称"].Value.ToString();
                string curLayerCount = dataGridViewLayer.Rows[dataGridViewLayer.CurrentRow.Index].Cells["层数"].Value.ToString();
                bool curLayerIsApportion = (bool)dataGridViewLayer.Rows[dataGridViewLayer.CurrentRow.Index].Cells["分摊用"].Value;
                // The new name is whatever textBox当前楼层 holds at click time. A whitespace-only name
                // is rejected, but a name that passes is stored untrimmed.
                string newLayerName = textBox当前楼层.Text;
                if (newLayerName.Trim() != "")
                {
                    bool IsResultOK = true;
                    // Uniqueness scan within the current building and section, compared
                    // case-insensitively through ToUpper. For example, an existing "3F" rejects a
                    // typed "3f". The loop condition stops at the first clash.
                    for (int i = 0; i < dsProject.Tables["楼层表"].Rows.Count && IsResultOK != false; i++)
                    {
                        // Rows in the Deleted state are skipped because reading their current
                        // field values throws.
                        if (dsProject.Tables["楼层表"].Rows[i].RowState != DataRowState.Deleted)
                            if (((string)dsProject.Tables["楼层表"].Rows[i]["建筑名称"]).ToUpper() == curBuilding.ToUpper()
                            && ((string)dsProject.Tables["楼层表"].Rows[i]["分区名称"]).ToUpper() == curSection.ToUpper()
                            && ((string)dsProject.Tables["楼层表"].Rows[i]["楼层名称"]).ToUpper() == newLayerName.ToUpper())
                            {
                                IsResultOK = false;
                            }
                    }
                    if (IsResultOK)
                    {
                        // If the user answers no, neither table changes.
                        if (Pub.IsWarningYesNo("确定将楼层【" + curLayerName + "】复制一份为【" + newLayerName + "】?"))
                        {
                            DataRow ndr = dsProject.Tables["楼层表"].NewRow();
                            ndr["建筑名称"] = curBuilding;
                            ndr["分区名称"] = curSection;
                            ndr["楼层名称"] = newLayerName;
                            // 层数 is re-parsed from the grid's text through Pub.GetValForceStrTo,
                            // so the new row stores a number, not the display string.
                            ndr["层数"] = Pub.GetValForceStrTo(curLayerCount);
                            ndr["分摊用"] = curLayerIsApportion;
                            dsProject.Tables["楼层表"].Rows.Add(ndr);
                            // Commits the pending edit on the layer binding before the 单元表 rows
                            // are cloned.
                            bindingSourceLayer.EndEdit();


                            // The count is taken once, so only rows that existed before the copy
                            // are visited and the clones appended by this loop are not scanned.
                            int dsCellCount = dsProject.Tables["单元表"].Rows.Count;
                            for (int i = 0; i < dsCellCount; i++)
                            {
                                // Matching uses curLayerName read from the grid row, not the
                                // curLayer field.
                                if (dsProject.Tables["单元表"].Rows[i].RowState != DataRowState.Deleted)
                                    if (((string)dsProject.Tables["单元表"].Rows[i]["建筑名称"]).ToUpper() == curBuilding.ToUpper()
                                    && ((string)dsProject.Tables["单元表"].Rows[i]["分区名称"]).ToUpper() == curSection.ToUpper()
                                    && ((string)dsProject.Tables["单元表"].Rows[i]["楼层名称"]).ToUpper() == curLayerName.ToUpper())
                                    {
                                        DataRow ncr = dsProject.Tables["单元表"].NewRow();
                                        ncr["建筑名称"] = curBuilding;
                                        ncr["分区名称"] = curSection;
                                        ncr["楼层名称"] = newLayerName;
                                        // Copies by position from index 3 on. This relies on the
                                        // first three 单元表 columns being the three key columns set
                                        // by name just above; otherwise the copy would overwrite
                                        // them.
                                        for (int ii = 3; ii < dsProject.Tables["单元表"].Columns.Count; ii++)
                                        {
                                            ncr[ii] = dsProject.Tables["单元表"].Rows[i][ii];
                                        }
                                        dsProject.Tables["单元表"].Rows.Add(ncr);
                                    }
                            }
                            // Commits the cell binding after all clones are added.
                            bindingSourceCell.EndEdit();
                        }
                    }
                    else
                    {
                        MessageBox.Show("[楼层名称]必须是唯一的！请更正。\n请先在[当前楼层]文本框中写好新楼层名称。", "提示");
                    }
                }
                else
                {
                    MessageBox.Show("新[楼层名称]不能为空！", "提示");
                }
            }
        }

        /// <summary>
        /// 楼层表格数据错误
        /// </summary>
        private void dataGridViewLayer_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Because a handler is attached, the grid's default error dialog is replaced by this
            // message. The event args are left unchanged.
            MessageBox.Show("请输入合法数值！", "提示");

        }

        /// <summary>
        /// 新增楼层
        /// </summary>
        private void 新增楼层ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The button handlers ignore sender and e, so placeholder arguments are enough.
            button新增楼层_Click(new object(), new EventArgs());

        }

        /// <summary>
        /// 删除楼层
        /// </summary>
        private void 删除楼层ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            button删除楼层_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// 改名楼层
        /// </summary>
        private void 改名楼层ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            button改名楼层_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// 复制楼层
        /// </summary>
        private void 复制楼层ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            button复制楼层_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// [右键]菜单初始化
        /// </summary>
        private void contextMenuStripLayer_Opening(object sender, CancelEventArgs e)
        {
            // IsCurrentCellDirty is true while a cell edit in the layer grid is not committed. All
            // four row operations are then disabled, so none runs against a half-edited row.
            if (dataGridViewLayer.IsCurrentCellDirty)
            {
                新增楼层ToolStripMenuItem.Enabled = false;
                删除楼层ToolStripMenuItem.Enabled = false;
                改名楼层ToolStripMenuItem.Enabled = false;
                复制楼层ToolStripMenuItem.Enabled = false;
            }
            else
            {
                新增楼层ToolStripMenuItem.Enabled = true;
                删除楼层ToolStripMenuItem.Enabled = true;
                改名楼层ToolStripMenuItem.Enabled = true;
                复制楼层ToolStripMenuItem.Enabled = true;
            }

        }

        /// <summary>
        /// 当光标条变化时
        /// </summary>
        private void dataGridViewCell_CurrentCellChanged(object sender, EventArgs e)
        {
            // Keeps the curCell field and textBox当前单元 in step with the grid's current row. Other
            // handlers that move the current row therefore overwrite that text box.
            if (dataGridViewCell.RowCount > 0 && dataGridViewCell.CurrentRow != null)
            {
                // While rows are being removed, Mono moves the current cell to a row whose value is not there yet (null); it reads as "".
                curCell = Convert.ToString(dataGridViewCell.Rows[dataGridViewCell.CurrentRow.Index].Cells["单元名称"].Value);
            }
            else
            {
                // With no rows or no current row, curCell becomes empty rather than keeping the
                // previous cell's name.
                curCell = "";
            }
            textBox当前单元.Text = curCell;
        }

        /// <summary>
        /// 新增单元的按钮点击事件
        /// </summary>
        private void button新增单元_Click(object sender, EventArgs e)
        {
            // A 单元表 row needs all three keys of the current floor. Whitespace-only values count as
            // blank.
            if (curBuilding.Trim() != "" && curSection.Trim() != "" && curLayer.Trim() != "")
            {
                // The typed name is captured first. Moving the current row below fires
                // dataGridViewCell_CurrentCellChanged, which overwrites textBox当前单元 with the
                // placeholder.
                string tmpCellName = textBox当前单元.Text;

                DataRow dr = dsProject.Tables["单元表"].NewRow();
                dr["建筑名称"] = curBuilding;
                dr["分区名称"] = curSection;
                dr["楼层名称"] = curLayer;
                // A fixed placeholder name lets bindingSourceCell.Find locate the new row. Find
                // returns the first match, so a row already named with the placeholder would be
                // found instead.
                dr["单元名称"] = "_这是一个新单元_";
                dr["单元数"] = 1;
                // 分摊用 is set to false explicitly because the report builders cast this cell to
                // bool.
                dr["分摊用"] = false;
                dsProject.Tables["单元表"].Rows.Add(dr);

                int fPosition = bindingSourceCell.Find("单元名称", "_这是一个新单元_");
                // When Find returns -1, the row is still added but keeps the placeholder name.
                if (fPosition != -1)
                {
                    bindingSourceCell.Position = fPosition;
                    // Mono gives the grid no current row when the first row of a floor is added; it is set here.
                    dataGridViewCell.CurrentCell = dataGridViewCell.Rows[fPosition].Cells["单元名称"];
                    dataGridViewCell.Rows[dataGridViewCell.CurrentRow.Index].Selected = true;

                    // The real name is written through the grid cell after the row is made
                    // current, so it lands on the row just found.
                    dataGridViewCell.Rows[dataGridViewCell.CurrentRow.Index].Cells["单元名称"].Value = tmpCellName;

                }
                bindingSourceCell.EndEdit();
                // After EndEdit the sorted grid moves the new row to the place of its real name,
                // where it is found again. Moving the position off the row and back again puts the
                // grid back on the new row, which is then selected again.
                fPosition = bindingSourceCell.Find("单元名称", tmpCellName);
                // After EndEdit the row is found again under its real name, and the position is
                // moved one step away and back. For example, with fPosition 5 the position goes 4
                // then 5; with fPosition 0 it goes 1 then 0.
                bindingSourceCell.Position = (fPosition > 0) ? fPosition - 1 : fPosition + 1;
                bindingSourceCell.Position = fPosition;
                // Reselects the grid's row after the position round trip.
                dataGridViewCell.Rows[dataGridViewCell.CurrentRow.Index].Selected = true;
            }
            else
            {
                MessageBox.Show("[建筑名称]、[分区名称]和[楼层名称]均不能为空！请先增加", "提示");
            }
        }

        /// <summary>
        /// 复制单元的按钮点击事件
        /// </summary>
        private void button复制_Click(object sender, EventArgs e)
        {
            if (dataGridViewCell.CurrentRow != null)
            {
                // "T" in slot 0 marks the clipboard as filled; paste checks for it. Slots 1 and 2
                // stay unused and slots 3 onward hold the row's text values.
                clipboardRowStrArray[0] = "T";
                for (int i = 3; i < dsProject.Tables["单元表"].Columns.Count; i++)
                {
                    // Grid cells are read by the same index as the dataset columns, so the grid's
                    // column order must match 单元表's. Bools are stored as their ToString text.
                    clipboardRowStrArray[i] = dataGridViewCell.Rows[dataGridViewCell.CurrentRow.Index].Cells[i].Value.ToString();
                }
            }
            else
            {
                MessageBox.Show("未选上单元！不能复制。", "提示");
            }
        }

        /// <summary>
        /// 粘贴单元的按钮点击事件
        /// </summary>
        private void button粘贴_Click(object sender, EventArgs e)
        {
            if (curBuilding.Trim() != "" && curSection.Trim() != "" && curLayer.Trim() != "")
            {
                // Without a prior copy, paste only shows a message.
                if (clipboardRowStrArray[0] == "T")
                {
                    DataRow dr = dsProject.Tables["单元表"].NewRow();
                    dr["建筑名称"] = curBuilding;
                    dr["分区名称"] = curSection;
                    dr["楼层名称"] = curLayer;
                    // Copied text is written back by column index. The DataRow converts each
                    // string to the column's type, for example "True" to a bool column.
                    for (int i = 3; i < dsProject.Tables["单元表"].Columns.Count; i++)
                    {
                        //临时加的处理空行的代码，主要是处理字段为【分摊用】的时候，如果为空，则会导致粘贴失败的Bug
                        if (clipboardRowStrArray[i].Trim() != "")
                        {
                            dr[i] = clipboardRowStrArray[i];
                        }
                    }
                    // The placeholder overrides the copied name so the new row can be found. Slot
                    // 3 is written back as the name below, so the paste ends up with the copied
                    // name and no uniqueness check is made.
                    dr["单元名称"] = "_这是一个新单元_";
                    dsProject.Tables["单元表"].Rows.Add(dr);

                    // Same locate-and-select sequence as in button新增单元_Click, but without the
                    // reselect after EndEdit.
                    int fPosition = bindingSourceCell.Find("单元名称", "_这是一个新单元_");
                    if (fPosition != -1)
                    {
                        bindingSourceCell.Position = fPosition;
                        // Mono gives the grid no current row when the first row of a floor is added; it is set here.
                        dataGridViewCell.CurrentCell = dataGridViewCell.Rows[fPosition].Cells["单元名称"];
                        dataGridViewCell.Rows[dataGridViewCell.CurrentRow.Index].Selected = true;

                        dataGridViewCell.Rows[dataGridViewCell.CurrentRow.Index].Cells["单元名称"].Value = clipboardRowStrArray[3];

                    }
                    bindingSourceCell.EndEdit();
                }
                else
                {
                    MessageBox.Show("粘贴板的内容是空的！请先用“复制”。", "提示");
                }
            }
            else
            {
                MessageBox.Show("[建筑名称]、[分区名称]和[楼层名称]均不能为空！请先增加", "提示");
            }

        }

        /// <summary>
        /// 删除单元的按钮点击事件
        /// </summary>
        private void button删除单元_Click(object sender, EventArgs e)
        {
            //在删除之前增加询问！
            if (dataGridViewCell.CurrentRow != null)
            {
                // These four values are read only to build the confirmation text.
                string tmpBuildingName = dataGridViewCell.Rows[dataGridViewCell.CurrentRow.Index].Cells["建筑名称"].Value.ToString();
                string tmpSectionName = dataGridViewCell.Rows[dataGridViewCell.CurrentRow.Index].Cells["分区名称"].Value.ToString();
                string tmpLayerName = dataGridViewCell.Rows[dataGridViewCell.CurrentRow.Index].Cells["楼层名称"].Value.ToString();
                string tmpCellName = dataGridViewCell.Rows[dataGridViewCell.CurrentRow.Index].Cells["单元名称"].Value.ToString();

                if (Pub.IsWarningYesNo("确定删除此单元【" + tmpBuildingName + "-" + tmpSectionName + "-" + tmpLayerName + "-" + tmpCellName + "】？"))
                {
                    // RemoveCurrent removes the row at bindingSourceCell.Position, which is taken
                    // to be the grid's current row. A removed row that already existed stays in
                    // the table as Deleted, which is why the scans above skip Deleted rows.
                    bindingSourceCell.RemoveCurrent();
                    bindingSourceCell.EndEdit();
                }

            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        private void 复制ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            button复制_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        private void 粘贴ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            button粘贴_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// 新增
        /// </summary>
        private void 新增toolStripMenuItem_Click(object sender, EventArgs e)
        {
            button新增单元_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            button删除单元_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// 表格数据错误
        /// </summary>
        private void dataGridViewCell_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Same as the layer grid's DataError handler: the message replaces the default dialog.
            MessageBox.Show("请输入合法数值！", "提示");
        }

        /// <summary>
        /// [右键]菜单初始化
        /// </summary>
        private void contextMenuStripCell_Opening(object sender, CancelEventArgs e)
        {
            // Same rule as the layer menu: while a cell edit in this grid is uncommitted, copy,
            // paste, add and delete are all disabled.
            if (dataGridViewCell.IsCurrentCellDirty)
            {
                复制ToolStripMenuItem.Enabled = false;
                粘贴ToolStripMenuItem.Enabled = false;
                新增toolStripMenuItem.Enabled = false;
                删除ToolStripMenuItem.Enabled = false;
            }
            else
            {
                复制ToolStripMenuItem.Enabled = true;
                粘贴ToolStripMenuItem.Enabled = true;
                新增toolStripMenuItem.Enabled = true;
                删除ToolStripMenuItem.Enabled = true;
            }


        }

        /// <summary>
        /// 单元值发生变化后
        /// </summary>
        private void dataGridViewCell_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for header changes, which are ignored.
            if (e.RowIndex >= 0)
            {
                int ColIndex = e.ColumnIndex;
                // Column index 3 is taken to be 单元名称. A 45-character name is cut to its first 40
                // characters.
                if (ColIndex == 3)
                {
                    // Value.ToString needs a non-null name.
                    string strCellName = dataGridViewCell.Rows[e.RowIndex].Cells["单元名称"].Value.ToString();
                    if (strCellName.Length > 40)
                    {
                        // Writing the shortened value changes the cell again, but the name is then
                        // 40 characters long, so it is not cut a second time.
                        dataGridViewCell.Rows[e.RowIndex].Cells["单元名称"].Value = strCellName.Substring(0, 40);
                    }
                }
            }
        }


        /// <summary>
        /// 获得楼层面积分摊表的Body，供预览/打印/导出等调用
        /// </summary>
        private Body GetApportionLayerBody()
        {
            // Stays null when the floor's net area is not positive; every caller checks for null
            // before printing or exporting.
            Body bodyApportionLayer = null;
            DataRow MyNewRow;
            // Every column is string-typed, so numbers are stored already formatted with Db.StrNx
            // or Db.StrNp.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("楼层名称", typeof(string)));
            dt.Columns.Add(new DataColumn("单元名称", typeof(string)));
            dt.Columns.Add(new DataColumn("单元数", typeof(string)));
            dt.Columns.Add(new DataColumn("单元数X层X区", typeof(string)));
            dt.Columns.Add(new DataColumn("套内面积(单)", typeof(string)));
            dt.Columns.Add(new DataColumn("分摊面积(单)", typeof(string)));
            dt.Columns.Add(new DataColumn("建筑面积(单)", typeof(string)));
            dt.Columns.Add(new DataColumn("使用率", typeof(string)));

            //套内面积净值
            double CurLayerNetArea = Pub.GetValForceStrTo(dataGridViewLayer.Rows[dataGridViewLayer.CurrentRow.Index].Cells["层套内净面积"].Value.ToString());

            // Reads the current rows of dataGridViewLayer and, below, dataGridViewSection, so both
            // grids need a current row.
            if (CurLayerNetArea > 0)
            {
                // Heading row holding the building/section/floor path, followed by an empty spacer
                // row.
                MyNewRow = dt.NewRow();
                MyNewRow["楼层名称"] = "楼层名称: " + curBuilding + "/" + curSection
                    + "/【" + curLayer + "】";
                // Column 1 of the heading and spacer rows gets Db.StrToMergeAGridRow instead of
                // data.
                MyNewRow[1] = Db.StrToMergeAGridRow;
                dt.Rows.Add(MyNewRow);

                MyNewRow = dt.NewRow();
                MyNewRow["楼层名称"] = "";
                MyNewRow[1] = Db.StrToMergeAGridRow;
                dt.Rows.Add(MyNewRow);


                //区数
                double CurLayerSectionNum = Pub.GetValForceStrTo(dataGridViewSection.Rows[dataGridViewSection.CurrentRow.Index].Cells["区数"].Value.ToString());
                //层数
                double CurLayerNum = Pub.GetValForceStrTo(dataGridViewLayer.Rows[dataGridViewLayer.CurrentRow.Index].Cells["层数"].Value.ToString());


                // Floor summary row. 层数 goes into the 单元数 column, and the multiplier text goes
                // into the next column.
                MyNewRow = dt.NewRow();
                MyNewRow["楼层名称"] = curLayer;
                MyNewRow["单元数"] = "(" + CurLayerNum.ToString() + "层)";
                MyNewRow["单元数X层X区"] = "(x" + CurLayerNum.ToString() + "层x" + CurLayerSectionNum.ToString() + "区)";
                MyNewRow["套内面积(单)"] = Pub.GetValForceStrTo(dataGridViewLayer.Rows[dataGridViewLayer.CurrentRow.Index].Cells["层套内净面积"].Value.ToString()).ToString(Db.StrNx);
                MyNewRow["建筑面积(单)"] = Pub.GetValForceStrTo(dataGridViewLayer.Rows[dataGridViewLayer.CurrentRow.Index].Cells["层建筑面积"].Value.ToString()).ToString(Db.StrNx);
                // The difference is computed from the already-formatted strings, so formatting
                // applies before the subtraction. For example, 建筑 "520" minus 套内 "400" gives 120.
                MyNewRow["分摊面积(单)"] = (Pub.GetValForceStrTo(MyNewRow["建筑面积(单)"].ToString()) - Pub.GetValForceStrTo(MyNewRow["套内面积(单)"].ToString())).ToString(Db.StrNx);
                // Share of 套内 in 建筑 as a percentage. For example, 100 × 400 / 520 is about 76.9
                // before Db.StrNp formatting.
                MyNewRow["使用率"] = (100 * Pub.GetValForceStrTo(MyNewRow["套内面积(单)"].ToString()) / Pub.GetValForceStrTo(MyNewRow["建筑面积(单)"].ToString())).ToString(Db.StrNp) + "%";
                dt.Rows.Add(MyNewRow);
                // Lists every row currently in dataGridViewCell, skipping rows with 分摊用 set. The
                // cast needs each of those cells to hold a bool.
                for (int i = 0; i < dataGridViewCell.Rows.Count; i++)
                {
                    if (!(bool)dataGridViewCell.Rows[i].Cells["分摊用"].Value)
                    {
                        double CurCellArea = Pub.GetValForceStrTo(dataGridViewCell.Rows[i].Cells["面积"].Value.ToString());
                        double CurCellNum = Pub.GetValForceStrTo(dataGridViewCell.Rows[i].Cells["单元数"].Value.ToString());

                        MyNewRow = dt.NewRow();
                        MyNewRow["单元名称"] = dataGridViewCell.Rows[i].Cells["单元名称"].Value.ToString();
                        MyNewRow["单元数"] = CurCellNum.ToString();
                        // Total count across floors and sections. For example, 2 cells × 3 floors
                        // × 2 sections gives 12.
                        MyNewRow["单元数X层X区"] = (CurCellNum * CurLayerNum * CurLayerSectionNum).ToString();
                        MyNewRow["套内面积(单)"] = CurCellArea.ToString(Db.StrNx);
                        // The cell's 建筑面积 is the grid's 层分摊后面积 value. The 分摊 share below is that
                        // value minus the 套内 area, taken from the formatted strings.
                        MyNewRow["建筑面积(单)"] = Pub.GetValForceStrTo(dataGridViewCell.Rows[i].Cells["层分摊后面积"].Value.ToString()).ToString(Db.StrNx);
                        MyNewRow["分摊面积(单)"] = (Pub.GetValForceStrTo(MyNewRow["建筑面积(单)"].ToString()) - Pub.GetValForceStrTo(MyNewRow["套内面积(单)"].ToString())).ToString(Db.StrNx);
                        // Unlike the line above, this rate uses the unformatted 面积 and 层分摊后面积
                        // values.
                        MyNewRow["使用率"] = (100 * CurCellArea / Pub.GetValForceStrTo(dataGridViewCell.Rows[i].Cells["层分摊后面积"].Value.ToString())).ToString(Db.StrNp) + "%";
                        dt.Rows.Add(MyNewRow);

                    }

                }
                // The align string has 8 letters and ColsWidth has 8 entries, one per DataTable
                // column; both must change with the columns.
                bodyApportionLayer = new Body();
                bodyApportionLayer.DataSource = dt;
                bodyApportionLayer.ColsAlignString = "CCCCRRRR";//设定每一列的水平对齐方式
                bodyApportionLayer.IsAverageColsWidth = false;   //关闭平均分配列宽类属性
                bodyApportionLayer.ColsWidth = new int[8] { 100, 100, 60, 100, 100, 100, 100, 70 };      //指定列的宽度
                bodyApportionLayer.Merge = GridMergeFlag.NoMerge;//暂时取消掉自动合并功能(默认强制第0行的第一列进行纵向合并)
            }
            else
            {
                // Shown when 层套内净面积 is zero or less; nothing is printed or exported.
                MessageBox.Show("层内单元面积(非分摊)之和必须大于0！", "提示");
            }

            return bodyApportionLayer;
        }

        /// <summary>
        /// 楼层分摊表打印预览
        /// </summary>
        private void 楼层分摊表_打印预览ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The wait cursor is restored at the end whether or not a report was built.
            this.Cursor = Cursors.WaitCursor;
            // Needs a current row in the cell grid and a true result from calculateBuilding for
            // the current building before the body is built from the grids.
            if (dataGridViewCell.RowCount > 0 && dataGridViewCell.CurrentRow != null)
                if (calculateBuilding(curBuilding))
                {
                    // GetApportionLayerBody returns null after showing its own message, so this
                    // handler stops silently.
                    Body ApportionLayer = GetApportionLayerBody();
                    if (ApportionLayer != null)
                    {
                        Title titleApportionLayer = new Title();
                        titleApportionLayer.Text = Db.NameCompany + "  楼层面积分摊表";

                        // PreparePrintDocument is called before Preview on the shared
                        // Db.misGoldPrinter.
                        Db.PreparePrintDocument(ApportionLayer, titleApportionLayer);    //准备打印文档
                        Db.misGoldPrinter.Preview();             //打印预览
                    }
                }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 楼层分摊表打印
        /// </summary>
        private void 楼层分摊表_打印ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same path as the preview handler, ending in Print instead of Preview.
            this.Cursor = Cursors.WaitCursor;

            if (dataGridViewCell.RowCount > 0 && dataGridViewCell.CurrentRow != null)
                if (calculateBuilding(curBuilding))
                {
                    Body ApportionLayer = GetApportionLayerBody();
                    if (ApportionLayer != null)
                    {
                        Title titleApportionLayer = new Title();
                        titleApportionLayer.Text = Db.NameCompany + "  楼层面积分摊表";

                        Db.PreparePrintDocument(ApportionLayer, titleApportionLayer);    //准备打印文档
                        Db.misGoldPrinter.Print();             //打印输出
                    }
                }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 楼层分摊表输出到Excel
        /// </summary>
        private void 楼层分摊表_输出到ExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same checks and body as the print handlers, passed to Db.ExportBodyToExcel instead.
            this.Cursor = Cursors.WaitCursor;

            if (dataGridViewCell.RowCount > 0 && dataGridViewCell.CurrentRow != null)
                if (calculateBuilding(curBuilding))
                {
                    Body ApportionLayer = GetApportionLayerBody();
                    if (ApportionLayer != null)
                    {
                        Title titleApportionLayer = new Title();
                        titleApportionLayer.Text = Db.NameCompany + "  楼层面积分摊表";

                        Db.ExportBodyToExcel(ApportionLayer, titleApportionLayer);    //输出Body到Excel
                    }
                }
            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// 楼层分摊表输出到Csv
        /// </summary>
        private void 楼层分摊表_输出csv文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same checks and body, passed to Db.ExportBodyToCsv.
            this.Cursor = Cursors.WaitCursor;

            if (dataGridViewCell.RowCount > 0 && dataGridViewCell.CurrentRow != null)
                if (calculateBuilding(curBuilding))
                {
                    Body ApportionLayer = GetApportionLayerBody();
                    if (ApportionLayer != null)
                    {
                        Title titleApportionLayer = new Title();
                        titleApportionLayer.Text = Db.NameCompany + "  楼层面积分摊表";

                        Db.ExportBodyToCsv(ApportionLayer, titleApportionLayer);    //输出Body到Csv
                    }
                }
            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// toolStripSplitButton楼层分摊表按钮点击事件
        /// </summary>
        private void toolStripSplitButton楼层分摊表_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the split button's main part runs the preview handler with the same
            // arguments.
            楼层分摊表_打印预览ToolStripMenuItem_Click(sender, e);//默认用打印预览
        }


        /// <summary>
        /// 获得详细楼层面积分摊表的Body，供预览/打印/导出等调用
        /// </summary>
        private Body GetDetailApportionLayerBody()
        {
            // Builds the detailed per-cell variant: 9 columns showing the area after each 分摊
            // stage. Like GetApportionLayerBody, it returns null and shows a message when the
            // floor's net area is not positive.
            Body bodyDetailApportionLayer = null;
            DataRow MyNewRow;
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("单元名称", typeof(string)));
            dt.Columns.Add(new DataColumn("单元数", typeof(string)));
            dt.Columns.Add(new DataColumn("套内面积", typeof(string)));
            dt.Columns.Add(new DataColumn("栋摊后面积", typeof(string)));
            dt.Columns.Add(new DataColumn("栋摊后率", typeof(string)));
            dt.Columns.Add(new DataColumn("区摊后面积", typeof(string)));
            dt.Columns.Add(new DataColumn("区摊后率", typeof(string)));
            dt.Columns.Add(new DataColumn("建筑面积", typeof(string)));
            dt.Columns.Add(new DataColumn("使用率", typeof(string)));

            //套内面积净值
            double CurLayerNetArea = Pub.GetValForceStrTo(dataGridViewLayer.Rows[dataGridViewLayer.CurrentRow.Index].Cells["层套内净面积"].Value.ToString());
            //层数
            double CurLayerNum = Pub.GetValForceStrTo(dataGridViewLayer.Rows[dataGridViewLayer.CurrentRow.Index].Cells["层数"].Value.ToString());

            // Needs a current row in dataGridViewLayer, read above for both values.
            if (CurLayerNetArea > 0)
            {
                MyNewRow = dt.NewRow();
                // One heading row with the floor path and its 层数 value.
                MyNewRow[0] = "楼层名称: " + curBuilding + "/" + curSection
                    + "/【" + curLayer + "】  楼层数: " + Pub.GetValForceStrTo(dataGridViewLayer.Rows[dataGridViewLayer.CurrentRow.Index].Cells["层数"].Value.ToString());
                MyNewRow[1] = Db.StrToMergeAGridRow;
                dt.Rows.Add(MyNewRow);

                // Same row filter as the summary table: 分摊用 rows are skipped, and the cast needs a
                // bool in each cell.
                for (int i = 0; i < dataGridViewCell.Rows.Count; i++)
                {
                    if (!(bool)dataGridViewCell.Rows[i].Cells["分摊用"].Value)
                    {
                        double CurCellArea = Pub.GetValForceStrTo(dataGridViewCell.Rows[i].Cells["面积"].Value.ToString());

                        MyNewRow = dt.NewRow();
                        MyNewRow["单元名称"] = dataGridViewCell.Rows[i].Cells["单元名称"].Value.ToString();
                        MyNewRow["单元数"] = dataGridViewCell.Rows[i].Cells["单元数"].Value.ToString();
                        MyNewRow["套内面积"] = CurCellArea.ToString(Db.StrNx);
                        MyNewRow["栋摊后面积"] = (Pub.GetValForceStrTo(dataGridViewCell.Rows[i].Cells["栋分摊后面积"].Value.ToString())).ToString(Db.StrNx);
                        // Each rate is 100 × 套内 面积 divided by the area after that stage. For
                        // example, 80 over 100 gives 80% before Db.StrNp formatting.
                        MyNewRow["栋摊后率"] = (100 * CurCellArea / Pub.GetValForceStrTo(dataGridViewCell.Rows[i].Cells["栋分摊后面积"].Value.ToString())).ToString(Db.StrNp) + "%";
                        MyNewRow["区摊后面积"] = (Pub.GetValForceStrTo(dataGridViewCell.Rows[i].Cells["区分摊后面积"].Value.ToString())).ToString(Db.StrNx);
                        MyNewRow["区摊后率"] = (100 * CurCellArea / Pub.GetValForceStrTo(dataGridViewCell.Rows[i].Cells["区分摊后面积"].Value.ToString())).ToString(Db.StrNp) + "%";
                        MyNewRow["建筑面积"] = (Pub.GetValForceStrTo(dataGridViewCell.Rows[i].Cells["层分摊后面积"].Value.ToString())).ToString(Db.StrNx);
                        MyNewRow["使用率"] = (100 * CurCellArea / Pub.GetValForceStrTo(dataGridViewCell.Rows[i].Cells["层分摊后面积"].Value.ToString())).ToString(Db.StrNp) + "%";

                        dt.Rows.Add(MyNewRow);
                    }

                }
                // Closing subtotal row: the floor's 层套内净面积, 层建筑面积 and their ratio as a percentage,
                // all in the first column.
                MyNewRow = dt.NewRow();
                MyNewRow["单元名称"] = "单层小计:    楼层套内面积: " + Pub.GetValForceStrTo(dataGridViewLayer.Rows[dataGridViewLayer.CurrentRow.Index].Cells["层套内净面积"].Value.ToString()).ToString(Db.StrNx)
                + "    楼层建筑面积: " + Pub.GetValForceStrTo(dataGridViewLayer.Rows[dataGridViewLayer.CurrentRow.Index].Cells["层建筑面积"].Value.ToString()).ToString(Db.StrNx)
                + "    楼层使用率: " + (100 * Pub.GetValForceStrTo(dataGridViewLayer.Rows[dataGridViewLayer.CurrentRow.Index].Cells["层套内净面积"].Value.ToString())
                / Pub.GetValForceStrTo(dataGridViewLayer.Rows[dataGridViewLayer.CurrentRow.Index].Cells["层建筑面积"].Value.ToString())).ToString(Db.StrNp) + "%";
                // Like the heading row, column 1 of the subtotal row holds Db.StrToMergeAGridRow.
                MyNewRow[1] = Db.StrToMergeAGridRow;
                dt.Rows.Add(MyNewRow);

                bodyDetailApportionLayer = new Body();
                bodyDetailApportionLayer.DataSource = dt;
                // The align string has 9 letters and ColsWidth has 9 entries, matching the nine
                // DataTable columns.
                bodyDetailApportionLayer.ColsAlignString = "CCRRRRRRR";//设定每一列的水平对齐方式
                bodyDetailApportionLayer.IsAverageColsWidth = false;   //关闭平均分配列宽类属性
                bodyDetailApportionLayer.ColsWidth = new int[9] { 100, 60, 80, 90, 70, 90, 70, 80, 70 };      //指定列的宽度
                bodyDetailApportionLayer.Merge = GridMergeFlag.NoMerge;//暂时取消掉自动合并功能(默认强制第0行的第一列进行纵向合并)
            }
            else
            {
                MessageBox.Show("层内单元面积(非分摊)之和必须大于0！", "提示");
            }

            return bodyDetailApportionLayer;
        }

        /// <summary>
        /// 详细楼层分摊表打印预览
        /// </summary>
        private void 详细楼层分摊表_打印预览ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same path as the summary-table preview, using GetDetailApportionLayerBody and its
            // own title.
            this.Cursor = Cursors.WaitCursor;
            if (dataGridViewCell.RowCount > 0 && dataGridViewCell.CurrentRow != null)
                if (calculateBuilding(curBuilding))
                {
                    Body DetailApportionLayer = GetDetailApportionLayerBody();
                    if (DetailApportionLayer != null)
                    {
                        Title titleApportionLayer = new Title();
                        titleApportionLayer.Text = Db.NameCompany + "  楼层面积详细分摊表";

                        Db.PreparePrintDocument(DetailApportionLayer, titleApportionLayer);    //准备打印文档
                        Db.misGoldPrinter.Preview();             //打印预览
                    }
                }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 详细楼层分摊表打印
        /// </summary>
        private void 详细楼层分摊表_打印ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Detailed table sent to Print after PreparePrintDocument.
            this.Cursor = Cursors.WaitCursor;

            if (dataGridViewCell.RowCount > 0 && dataGridViewCell.CurrentRow != null)
                if (calculateBuilding(curBuilding))
                {
                    Body DetailApportionLayer = GetDetailApportionLayerBody();
                    if (DetailApportionLayer != null)
                    {
                        Title titleApportionLayer = new Title();
                        titleApportionLayer.Text = Db.NameCompany + "  楼层面积详细分摊表";

                        Db.PreparePrintDocument(DetailApportionLayer, titleApportionLayer);    //准备打印文档
                        Db.misGoldPrinter.Print();             //打印输出
                    }
                }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 详细楼层分摊表输出到Excel
        /// </summary>
        private void 详细楼层分摊表_输出到ExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Detailed table exported through Db.ExportBodyToExcel.
            this.Cursor = Cursors.WaitCursor;

            if (dataGridViewCell.RowCount > 0 && dataGridViewCell.CurrentRow != null)
                if (calculateBuilding(curBuilding))
                {
                    Body DetailApportionLayer = GetDetailApportionLayerBody();
                    if (DetailApportionLayer != null)
                    {
                        Title titleApportionLayer = new Title();
                        titleApportionLayer.Text = Db.NameCompany + "  楼层面积详细分摊表";

                        Db.ExportBodyToExcel(DetailApportionLayer, titleApportionLayer);    //输出Body到Excel
                    }
                }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 详细楼层分摊表输出到Csv
        /// </summary>
        private void 详细楼层分摊表_输出csv文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Detailed table exported through Db.ExportBodyToCsv. The cursor is restored on every
            // path that returns normally.
            this.Cursor = Cursors.WaitCursor;

            if (dataGridViewCell.RowCount > 0 && dataGridViewCell.CurrentRow != null)
                if (calculateBuilding(curBuilding))
                {
                    Body DetailApportionLayer = GetDetailApportionLayerBody();
                    if (DetailApportionLayer != null)
                    {
                        Title titleApportionLayer = new Title();
                        titleApportionLayer.Text = Db.NameCompany + "  楼层面积详细分摊表";

                        Db.ExportBodyToCsv(DetailApportionLayer, titleApportionLayer);    //输出Body到Csv
                    }
                }
            this.Cursor = Cursors.Default;
        }
    }
}
