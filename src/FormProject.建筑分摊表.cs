/*
 * Builds two area apportionment reports, a summary and a detailed one, for the building selected
 * in the building grid, and sends them to print preview, the printer, Excel or CSV. Each body
 * builder walks the section grid, then the project dataset's floor table and unit table, keeping
 * rows that match the current building, section and floor. It drops deleted rows and rows whose
 * 分摊用 flag is true, and it writes formatted areas and usage percentages into a string-only
 * DataTable wrapped in a GoldPrinter Body. The eight menu handlers share one sequence: wait
 * cursor, require section rows and a current section row, run calculateBuilding(curBuilding),
 * build the body, then hand it with a title to Db. The builders only read area columns, so they
 * rely on that calculation having returned true first.
 */
using System;
using System.Data;
using System.ComponentModel;//DesignerCategory
using System.Diagnostics;//Process
using System.Windows.Forms;
using GoldPrinter;


namespace MyBuildingStat
{
    public partial class FormProject : Form
    {
        /// <summary>
        /// 获取工程经济核对表:分摊表栋面积输出表体
        /// </summary>
        private Body GetApportionBuildingBody()
        {
            // Returns null when the trial check fails or when the building's net area is not above
            // zero. Otherwise the table runs: building header, spacer, building subtotal, then for
            // each included section a spacer and section row. Each section row is followed, for
            // every one of its floors, by a spacer, a floor row and that floor's unit rows sorted
            // by name.
            Body b = null;
            DataRow dr;
            // All eight columns are strings, so each number is formatted with Db.StrNx for areas
            // or Db.StrNp for percentages before it is stored. The output shows exactly these
            // texts.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("分区名称", typeof(string)));
            dt.Columns.Add(new DataColumn("楼层名称", typeof(string)));
            dt.Columns.Add(new DataColumn("单元名称", typeof(string)));
            dt.Columns.Add(new DataColumn("单元数", typeof(string)));
            dt.Columns.Add(new DataColumn("套内面积(单)", typeof(string)));
            dt.Columns.Add(new DataColumn("分摊面积(单)", typeof(string)));
            dt.Columns.Add(new DataColumn("建筑面积(单)", typeof(string)));
            dt.Columns.Add(new DataColumn("使用率", typeof(string)));
            // Unregistered copies stop when the selected building's 栋建筑面积 exceeds 15000. They show
            // the trial message and return null, which the handlers treat as nothing to output.
            if (!Db.IsRegistered)
            {
                // Every building figure comes from the building grid's current row, so the report
                // describes whichever building row is selected; Pub.GetValForceStrTo turns each
                // cell's text into a number.
                if (Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋建筑面积"].Value.ToString()) > 15000)
                {
                    MessageBox.Show("抱歉：试用版仅能输出[建筑面积]少于15,000平米的工程！", "提示");
                    return null;
                }
            }
            // A building whose 栋套内净面积 is zero or below gets no table at all and falls to the
            // message in the else branch, leaving b null.
            if (Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋套内净面积"].Value.ToString()) > 0.0)
            {
                // The title row puts its text in the first cell and Db.StrToMergeAGridRow in the
                // second, leaving the other cells empty; every title and spacer row in both
                // builders follows this two-cell pattern.
                dr = dt.NewRow();
                dr[0] = "建筑名称:【" + curBuilding + "】";
                dr[1] = Db.StrToMergeAGridRow;
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr[0] = "";
                dr[1] = Db.StrToMergeAGridRow;
                dt.Rows.Add(dr);
                // The building subtotal row labels its count in brackets, so 栋数 2 shows as "(2栋)".
                dr = dt.NewRow();
                dr["分区名称"] = "(本栋小计)";
                dr["单元数"] = "(" + Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋数"].Value.ToString()).ToString() + "栋)";
                dr["套内面积(单)"] = Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋套内净面积"].Value.ToString()).ToString(Db.StrNx);
                dr["建筑面积(单)"] = Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋建筑面积"].Value.ToString()).ToString(Db.StrNx);
                // The share is derived from the two strings just stored, parsed again, so it
                // agrees with the displayed rounding: building 120.00 minus net 96.00 gives 24.00.
                dr["分摊面积(单)"] = (Pub.GetValForceStrTo(dr["建筑面积(单)"].ToString()) - Pub.GetValForceStrTo(dr["套内面积(单)"].ToString())).ToString(Db.StrNx);
                // Usage rate is 100 * net / building on the raw grid values, e.g. 100 * 96 / 120 =
                // 80, then formatted with Db.StrNp with a % appended.
                dr["使用率"] = (100*Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋套内净面积"].Value.ToString())
                                /Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋建筑面积"].Value.ToString())).ToString(Db.StrNp)+ "%";
                dt.Rows.Add(dr);
                // Sections are taken in grid order. A section whose 分摊用 cell is true produces no
                // rows, and neither do its floors or units, because the floor loop sits inside
                // this branch.
                for (int j = 0; j < dataGridViewSection.Rows.Count; j++)
                {
                    string strSection = dataGridViewSection.Rows[j].Cells["分区名称"].Value.ToString();
                    double sectionNum = Pub.GetValForceStrTo(dataGridViewSection.Rows[j].Cells["区数"].Value.ToString());
                    if (!(bool)dataGridViewSection.Rows[j].Cells["分摊用"].Value)
                    {
                        dr = dt.NewRow();
                        dr[0] = "";
                        dr[1] = Db.StrToMergeAGridRow;
                        dt.Rows.Add(dr);
                        dr = dt.NewRow();
                        dr["分区名称"] = strSection;
                        // sectionNum uses default double formatting, so 区数 3 shows as "(3区)".
                        dr["单元数"] = "(" + sectionNum.ToString() + "区)";
                        dr["套内面积(单)"] = Pub.GetValForceStrTo(dataGridViewSection.Rows[j].Cells["区套内净面积"].Value.ToString()).ToString(Db.StrNx);
                        dr["建筑面积(单)"] = Pub.GetValForceStrTo(dataGridViewSection.Rows[j].Cells["区建筑面积"].Value.ToString()).ToString(Db.StrNx);
                        // Same derivation as the building row: building area string minus net area
                        // string, each parsed back to a number.
                        dr["分摊面积(单)"] = (Pub.GetValForceStrTo(dr["建筑面积(单)"].ToString()) - Pub.GetValForceStrTo(dr["套内面积(单)"].ToString())).ToString(Db.StrNx);
                        dr["使用率"] = (100 * Pub.GetValForceStrTo(dataGridViewSection.Rows[j].Cells["区套内净面积"].Value.ToString()) / Pub.GetValForceStrTo(dataGridViewSection.Rows[j].Cells["区建筑面积"].Value.ToString())).ToString(Db.StrNp) + "%";
                        dt.Rows.Add(dr);
                        // The whole floor table is scanned once per included section. Only rows
                        // that match the building and section, are not deleted and are not flagged
                        // 分摊用 are written, in table order.
                        for (int i = 0; i < dsProject.Tables["楼层表"].Rows.Count; i++)
                        {
                            // Deleted rows must be skipped before any field is read, because
                            // ADO.NET throws when the current values of a deleted row are
                            // accessed.
                            if (dsProject.Tables["楼层表"].Rows[i].RowState == DataRowState.Deleted)
                                continue;
                            // Names are compared after ToUpper on both sides, so "a1" and "A1"
                            // count as the same building. The same rule applies to section and
                            // floor names further down.
                            if (((string)dsProject.Tables["楼层表"].Rows[i]["建筑名称"]).ToUpper() != curBuilding.ToUpper())
                                continue;
                            if (((string)dsProject.Tables["楼层表"].Rows[i]["分区名称"]).ToUpper() != strSection.ToUpper())
                                continue;
                            if ((bool)dsProject.Tables["楼层表"].Rows[i]["分摊用"])
                                continue;
                            string strFloor = dsProject.Tables["楼层表"].Rows[i]["楼层名称"].ToString();
                            double floorNum = Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层数"].ToString());
                            dr = dt.NewRow();
                            dr[0] = "";
                            dr[1] = Db.StrToMergeAGridRow;
                            dt.Rows.Add(dr);
                            dr = dt.NewRow();
                            dr["楼层名称"] = strFloor;
                            // The floor row shows its count in brackets, e.g. 层数 5 as "(5层)".
                            dr["单元数"] = "(" + floorNum.ToString() + "层)";
                            dr["套内面积(单)"] = Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层套内净面积"].ToString()).ToString(Db.StrNx);
                            dr["建筑面积(单)"] = Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层建筑面积"].ToString()).ToString(Db.StrNx);
                            dr["分摊面积(单)"] = (Pub.GetValForceStrTo(dr["建筑面积(单)"].ToString()) - Pub.GetValForceStrTo(dr["套内面积(单)"].ToString())).ToString(Db.StrNx);
                            dr["使用率"] = (100 * Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层套内净面积"].ToString()) / Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层建筑面积"].ToString())).ToString(Db.StrNp) + "%";
                            dt.Rows.Add(dr);

                            // A scratch table with the same eight columns collects this floor's
                            // units so they can be sorted by name before joining dt. Its column
                            // names must stay identical to dt's, because ImportRow carries values
                            // across by column name.
                            DataTable dt1 = new DataTable();
                            //定义输出表所需列
                            dt1.Columns.Add(new DataColumn("分区名称", typeof(string)));
                            dt1.Columns.Add(new DataColumn("楼层名称", typeof(string)));
                            dt1.Columns.Add(new DataColumn("单元名称", typeof(string)));
                            dt1.Columns.Add(new DataColumn("单元数", typeof(string)));
                            dt1.Columns.Add(new DataColumn("套内面积(单)", typeof(string)));
                            dt1.Columns.Add(new DataColumn("分摊面积(单)", typeof(string)));
                            dt1.Columns.Add(new DataColumn("建筑面积(单)", typeof(string)));
                            dt1.Columns.Add(new DataColumn("使用率", typeof(string)));
                            // The unit table is scanned in full for each floor. A unit is kept
                            // only when its building, section and floor names all match and its
                            // 分摊用 flag is false.
                            for (int k = 0; k < dsProject.Tables["单元表"].Rows.Count; k++)
                            {
                                if (dsProject.Tables["单元表"].Rows[k].RowState == DataRowState.Deleted)
                                    continue;
                                if (((string)dsProject.Tables["单元表"].Rows[k]["建筑名称"]).ToUpper() != curBuilding.ToUpper())
                                    continue;
                                if (((string)dsProject.Tables["单元表"].Rows[k]["分区名称"]).ToUpper() != strSection.ToUpper())
                                    continue;
                                if (((string)dsProject.Tables["单元表"].Rows[k]["楼层名称"]).ToUpper() != strFloor.ToUpper())
                                    continue;
                                if ((bool)dsProject.Tables["单元表"].Rows[k]["分摊用"])
                                    continue;
                                
                                // 面积 serves as the unit's net area and 层分摊后面积 as its building
                                // area. The share is again the difference of the two formatted
                                // strings, e.g. 100.00 - 80.00 = 20.00, with a usage rate of 80.
                                double orgArea = Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[k]["面积"].ToString());
                                dr = dt1.NewRow();
                                dr["单元名称"] = dsProject.Tables["单元表"].Rows[k]["单元名称"].ToString();
                                // 单元数 is copied as stored, without the bracketed suffix used on
                                // section and floor rows.
                                dr["单元数"] = dsProject.Tables["单元表"].Rows[k]["单元数"].ToString();
                                dr["套内面积(单)"] = orgArea.ToString(Db.StrNx);
                                dr["建筑面积(单)"] = Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[k]["层分摊后面积"].ToString()).ToString(Db.StrNx);
                                dr["分摊面积(单)"] = (Pub.GetValForceStrTo(dr["建筑面积(单)"].ToString()) - Pub.GetValForceStrTo(dr["套内面积(单)"].ToString())).ToString(Db.StrNx);
                                dr["使用率"] = (100 * orgArea / Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[k]["层分摊后面积"].ToString())).ToString(Db.StrNp) + "%";
                                dt1.Rows.Add(dr);
                            }
                            // The sort is a text comparison on 单元名称, so "10" comes before "2".
                            // ToTable returns the rows in that sorted order, which is why rows are
                            // imported from it rather than from dt1 itself.
                            dt1.DefaultView.Sort = "单元名称 asc";
                            DataView view1 = dt1.DefaultView;

                            foreach (DataRow drv in view1.ToTable().Rows)
                            {
                                dt.ImportRow(drv);
                            }
                        }
                    }
                }
                // ColsAlignString has one letter per column and ColsWidth one width per column,
                // both eight long to match dt. Adding or removing a column means changing the
                // table and both of these together.
                b = new Body();
                b.DataSource = dt;
                b.ColsAlignString = "CCCCRRRR";
                b.IsAverageColsWidth = false;
                b.ColsWidth = new int[]{ 100, 100, 100, 70, 100, 100, 100, 70};
                b.Merge = default(GridMergeFlag);
            }
            else
            {
                // Reached when the building's net area is zero or below; b is still null, so the
                // caller produces no output.
                MessageBox.Show("栋内单元面积(非分摊)之和必须大于0！", "提示");
            }
            return b;
        }



        /// <summary>
        /// The preview path sets a wait cursor and requires at least one section row and a current
        /// section row. It then runs calculateBuilding for curBuilding and builds the body only if
        /// that returns true. A null body, from the trial check or zero net area, ends without
        /// output, and the cursor is put back when the method returns normally.
        /// </summary>
        private void 建筑分摊表_打印预览ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (dataGridViewSection.RowCount > 0)
            {
                if (dataGridViewSection.CurrentRow != null)
                {
                    // The calculation has to come first: the body builder only reads area columns
                    // from the grids and the dataset, it does not compute them.
                    if (calculateBuilding(curBuilding))
                    {
                        Body b = GetApportionBuildingBody();
                        if (b != null)
                        {
                            Title t = new Title();
                            t.Text = Db.NameCompany + "  建筑面积分摊表";
                            // Db.PreparePrintDocument receives the body and title before
                            // Db.misGoldPrinter.Preview is called; the print handlers keep this
                            // same order.
                            Db.PreparePrintDocument(b, t);
                            Db.misGoldPrinter.Preview();
                        }
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Same checks and sequence as the preview handler, but it ends with Print on
        /// Db.misGoldPrinter instead of Preview.
        /// </summary>
        private void 建筑分摊表_打印ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (dataGridViewSection.RowCount > 0)
            {
                if (dataGridViewSection.CurrentRow != null)
                {
                    if (calculateBuilding(curBuilding))
                    {
                        Body b = GetApportionBuildingBody();
                        if (b != null)
                        {
                            Title t = new Title();
                            t.Text = Db.NameCompany + "  建筑面积分摊表";
                            Db.PreparePrintDocument(b, t);
                            Db.misGoldPrinter.Print();
                        }
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Same checks and sequence, but the body and title go to Db.ExportBodyToExcel, so no print
        /// document is prepared.
        /// </summary>
        private void 建筑分摊表_输出到ExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (dataGridViewSection.RowCount > 0)
            {
                if (dataGridViewSection.CurrentRow != null)
                {
                    if (calculateBuilding(curBuilding) )
                    {
                        Body b = GetApportionBuildingBody();
                        if (b != null)
                        {
                            Title t = new Title();
                            t.Text = Db.NameCompany + "  建筑面积分摊表";
                            Db.ExportBodyToExcel(b, t);
                        }
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Same checks and sequence, with Db.ExportBodyToCsv as the output step.
        /// </summary>
        private void 建筑分摊表_输出csv文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (dataGridViewSection.RowCount > 0)
            {
                if (dataGridViewSection.CurrentRow != null)
                {
                    if (calculateBuilding(curBuilding))
                    {
                        Body b = GetApportionBuildingBody();
                        if (b != null)
                        {
                            Title t = new Title();
                            t.Text = Db.NameCompany + "  建筑面积分摊表";
                            Db.ExportBodyToCsv(b, t);
                        }
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Clicking the split button's main part runs the summary preview handler, passing its
        /// sender and event arguments through.
        /// </summary>
        private void toolStripSplitButton建筑分摊表_ButtonClick(object sender, EventArgs e)
        {
            建筑分摊表_打印预览ToolStripMenuItem_Click(sender, e);
        }

        /// <summary> 获取工程经济核对表:详细分摊表栋面积输出表体 </summary>
        private Body GetDetailApportionBuildingBody()
        {
            // Returns null on the same trial and zero-net-area checks as the summary builder.
            // Otherwise it returns a nine-column Body where sections and floors appear as one-line
            // banners and subtotal text rows rather than table rows. Each unit row holds its area
            // after building-, section- and floor-level apportionment, with the matching usage
            // rate.
            Body b = null;
            DataRow dr;
            // Nine string columns; the header, banner and subtotal rows use only the first two of
            // them.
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
            if (!Db.IsRegistered)
            {
                if (Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋建筑面积"].Value.ToString()) > 15000)
                {
                    MessageBox.Show("抱歉：试用版仅能输出[建筑面积]少于15,000平米的工程！", "提示");
                    return null;
                }
            }
            if (Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋套内净面积"].Value.ToString()) > 0.0)
            {
                dr = dt.NewRow();
                // The header holds the building name and its 栋数 in one text cell; the summary
                // builder instead puts the count in a separate subtotal row.
                dr[0] = "建筑物名称:【" + curBuilding + "】 栋数: " + Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋数"].Value.ToString()).ToString() ;
                dr[1] = Db.StrToMergeAGridRow;
                dt.Rows.Add(dr);

                for (int j = 0; j < dataGridViewSection.Rows.Count; j++)
                {
                    string strSection = dataGridViewSection.Rows[j].Cells["分区名称"].Value.ToString();
                    double sectionNum = Pub.GetValForceStrTo(dataGridViewSection.Rows[j].Cells["区数"].Value.ToString());
                    // The 分摊用 rule matches the summary builder: a flagged section is left out
                    // together with its floors and units.
                    if (!(bool)dataGridViewSection.Rows[j].Cells["分摊用"].Value)
                    {
                        // Each included section opens with two spacer rows and then a banner
                        // giving building/section and the section count, e.g. B1/【S1】 with 区数 2.
                        dr = dt.NewRow();
                        dr[0] = "";
                        dr[1] = Db.StrToMergeAGridRow;
                        dt.Rows.Add(dr);
                        dr = dt.NewRow();
                        dr[0] = "";
                        dr[1] = Db.StrToMergeAGridRow;
                        dt.Rows.Add(dr);

                        dr = dt.NewRow();
                        dr[0] = "■■■■■ 分区名称: " + curBuilding + "/【" + strSection + "】 分区数: " + sectionNum.ToString() + " ■■■■■";
                        dr[1] = Db.StrToMergeAGridRow;
                        dt.Rows.Add(dr);
                        // Floors are filtered exactly as in the summary builder: not deleted, same
                        // building and section ignoring case, and 分摊用 false.
                        for (int i = 0; i < dsProject.Tables["楼层表"].Rows.Count; i++)
                        {
                            if (dsProject.Tables["楼层表"].Rows[i].RowState == DataRowState.Deleted)
                                continue;
                            if (((string)dsProject.Tables["楼层表"].Rows[i]["建筑名称"]).ToUpper() != curBuilding.ToUpper())
                                continue;
                            if (((string)dsProject.Tables["楼层表"].Rows[i]["分区名称"]).ToUpper() != strSection.ToUpper())
                                continue;
                            if ((bool)dsProject.Tables["楼层表"].Rows[i]["分摊用"])
                                continue;

                            string strFloor = dsProject.Tables["楼层表"].Rows[i]["楼层名称"].ToString();
                            double floorNum = Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层数"].ToString());
                            dr = dt.NewRow();
                            dr[0] = "";
                            dr[1] = Db.StrToMergeAGridRow;
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            // The floor header names the full building/section/floor path and the
                            // floor count from 层数.
                            dr[0] = "楼层名称: " + curBuilding + "/" + strSection + "/【" + strFloor + "】  楼层数: " + floorNum.ToString();
                            dr[1] = Db.StrToMergeAGridRow;
                            dt.Rows.Add(dr);

                            // A scratch table with dt's nine column names, so sorted unit rows can
                            // be imported into dt by name.
                            DataTable dt1 = new DataTable();
                            //定义输出表所需列
                            dt1.Columns.Add(new DataColumn("单元名称", typeof(string)));
                            dt1.Columns.Add(new DataColumn("单元数", typeof(string)));
                            dt1.Columns.Add(new DataColumn("套内面积", typeof(string)));
                            dt1.Columns.Add(new DataColumn("栋摊后面积", typeof(string)));
                            dt1.Columns.Add(new DataColumn("栋摊后率", typeof(string)));
                            dt1.Columns.Add(new DataColumn("区摊后面积", typeof(string)));
                            dt1.Columns.Add(new DataColumn("区摊后率", typeof(string)));
                            dt1.Columns.Add(new DataColumn("建筑面积", typeof(string)));
                            dt1.Columns.Add(new DataColumn("使用率", typeof(string)));
                            for (int k = 0; k < dsProject.Tables["单元表"].Rows.Count; k++)
                            {
                                if (dsProject.Tables["单元表"].Rows[k].RowState == DataRowState.Deleted)
                                    continue;
                                if (((string)dsProject.Tables["单元表"].Rows[k]["建筑名称"]).ToUpper() != curBuilding.ToUpper())
                                    continue;
                                if (((string)dsProject.Tables["单元表"].Rows[k]["分区名称"]).ToUpper() != strSection.ToUpper())
                                    continue;
                                if (((string)dsProject.Tables["单元表"].Rows[k]["楼层名称"]).ToUpper() != strFloor.ToUpper())
                                    continue;
                                if ((bool)dsProject.Tables["单元表"].Rows[k]["分摊用"])
                                    continue;

                                // All three ratios share the numerator orgArea from 面积 but divide
                                // by 栋分摊后面积, 区分摊后面积 and 层分摊后面积 in turn. For net 80 with 100, 90
                                // and 85, the raw rates are 80, about 88.9 and about 94.1 before
                                // Db.StrNp formatting.
                                double orgArea = Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[k]["面积"].ToString());
                                dr = dt1.NewRow();
                                dr["单元名称"] = dsProject.Tables["单元表"].Rows[k]["单元名称"].ToString();
                                dr["单元数"] = dsProject.Tables["单元表"].Rows[k]["单元数"].ToString();
                                dr["套内面积"] = orgArea.ToString(Db.StrNx);
                                dr["栋摊后面积"] = Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[k]["栋分摊后面积"].ToString()).ToString(Db.StrNx);
                                dr["栋摊后率"] = (100 * orgArea / Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[k]["栋分摊后面积"].ToString())).ToString(Db.StrNp) + "%";
                                dr["区摊后面积"] = Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[k]["区分摊后面积"].ToString()).ToString(Db.StrNx);
                                dr["区摊后率"] = (100 * orgArea / Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[k]["区分摊后面积"].ToString())).ToString(Db.StrNp) + "%";
                                // 建筑面积 here is the floor-level figure 层分摊后面积, the same value the
                                // summary table shows as a unit's building area.
                                dr["建筑面积"] = Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[k]["层分摊后面积"].ToString()).ToString(Db.StrNx);
                                dr["使用率"] = (100 * orgArea / Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[k]["层分摊后面积"].ToString())).ToString(Db.StrNp) + "%";
                                dt1.Rows.Add(dr);
                            }

                            // Sorted by unit name as text, as in the summary builder, and imported
                            // in that order.
                            dt1.DefaultView.Sort = "单元名称 asc";
                            DataView view1 = dt1.DefaultView;

                            foreach (DataRow drv in view1.ToTable().Rows)
                            {
                                dt.ImportRow(drv);
                            }


                            // The floor subtotal reads row i of the floor table again, the same
                            // floor as the header above it. Its net, building and usage figures
                            // follow the summary floor row's formulas, joined into one text cell.
                            dr = dt.NewRow();
                            dr[0] = "单层小计:    楼层套内面积: "
                                + Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层套内净面积"].ToString()).ToString(Db.StrNx)
                                + "    楼层建筑面积: "
                                + Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层建筑面积"].ToString()).ToString(Db.StrNx)
                                + "    楼层使用率: "
                                + (100 * Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层套内净面积"].ToString()) / Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层建筑面积"].ToString())).ToString(Db.StrNp) 
                                + "%";
                            dr[1] = Db.StrToMergeAGridRow;
                            dt.Rows.Add(dr);
                        }
                        // After all floors of a section come a spacer and a section total line,
                        // built from row j of the section grid.
                        dr = dt.NewRow();
                        dr[0] = "";
                        dr[1] = Db.StrToMergeAGridRow;
                        dt.Rows.Add(dr);
                        dr = dt.NewRow();
                        dr[0] = "单区合计:    分区套内面积: "
                            + Pub.GetValForceStrTo(dataGridViewSection.Rows[j].Cells["区套内净面积"].Value.ToString()).ToString(Db.StrNx)
                            + "    分区建筑面积: "
                            + Pub.GetValForceStrTo(dataGridViewSection.Rows[j].Cells["区建筑面积"].Value.ToString()).ToString(Db.StrNx)
                            + "    分区使用率: "
                            + (100 * Pub.GetValForceStrTo(dataGridViewSection.Rows[j].Cells["区套内净面积"].Value.ToString()) / Pub.GetValForceStrTo(dataGridViewSection.Rows[j].Cells["区建筑面积"].Value.ToString())).ToString(Db.StrNp) 
                            + "%";
                        dr[1] = Db.StrToMergeAGridRow;
                        dt.Rows.Add(dr);
                    }
                }
                // After all sections come two spacers and the building total from the building
                // grid's current row. This line is written even when every section was skipped.
                dr = dt.NewRow();
                dr[0] = "";
                dr[1] = Db.StrToMergeAGridRow;
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr[0] = "";
                dr[1] = Db.StrToMergeAGridRow;
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr[0] = "单栋总计:    建筑套内面积: "
                            + Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋套内净面积"].Value.ToString()).ToString(Db.StrNx)
                            + "    建筑面积: "
                            + Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋建筑面积"].Value.ToString()).ToString(Db.StrNx)
                            + "    建筑使用率: "
                            + (100 * Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋套内净面积"].Value.ToString())
                            / Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋建筑面积"].Value.ToString())).ToString(Db.StrNp)
                            + "%";
                dr[1] = Db.StrToMergeAGridRow;
                dt.Rows.Add(dr);

                // The alignment string and the width array are nine long here, one entry per
                // column of dt.
                b = new Body();
                b.DataSource = dt;
                b.ColsAlignString = "CCRRRRRRR";
                b.IsAverageColsWidth = false;
                b.ColsWidth = new int[] { 100, 60, 80, 90, 70, 90, 70, 80, 70 };
                b.Merge = default(GridMergeFlag);
            }
            else
            {
                // Reached when the building's net area is zero or below; the method returns null.
                MessageBox.Show("栋内单元面积(非分摊)之和必须大于0！", "提示");
            }
            return b;
        }
        /// <summary>
        /// Detailed preview: same checks, calculation and null handling as the summary preview
        /// handler, but it uses GetDetailApportionBuildingBody.
        /// </summary>
        private void 详细建筑分摊表_打印预览ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (dataGridViewSection.RowCount > 0)
            {
                if (dataGridViewSection.CurrentRow != null)
                {
                    if (calculateBuilding(curBuilding))
                    {
                        Body b = GetDetailApportionBuildingBody();
                        if (b != null)
                        {
                            Title t = new Title();
                            // Only the title text differs from the summary reports, naming the
                            // detailed table.
                            t.Text = Db.NameCompany + "  建筑面积详细分摊表";
                            Db.PreparePrintDocument(b, t);
                            Db.misGoldPrinter.Preview();
                        }
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Detailed print: same sequence as the detailed preview, ending with Print.
        /// </summary>
        private void 详细建筑分摊表_打印ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (dataGridViewSection.RowCount > 0)
            {
                if (dataGridViewSection.CurrentRow != null)
                {
                    if (calculateBuilding(curBuilding))
                    {
                        Body b = GetDetailApportionBuildingBody();
                        if (b != null)
                        {
                            Title t = new Title();
                            t.Text = Db.NameCompany + "  建筑面积详细分摊表";
                            Db.PreparePrintDocument(b, t);
                            Db.misGoldPrinter.Print();
                        }
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Detailed Excel export: same checks and calculation, then Db.ExportBodyToExcel without
        /// preparing a print document.
        /// </summary>
        private void 详细建筑分摊表_输出到ExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (dataGridViewSection.RowCount > 0)
            {
                if (dataGridViewSection.CurrentRow != null)
                {
                    if (calculateBuilding(curBuilding))
                    {
                        Body b = GetDetailApportionBuildingBody();
                        if (b != null)
                        {
                            Title t = new Title();
                            t.Text = Db.NameCompany + "  建筑面积详细分摊表";
                            Db.ExportBodyToExcel(b, t);
                        }
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Detailed CSV export: same checks and calculation, then Db.ExportBodyToCsv.
        /// </summary>
        private void 详细建筑分摊表_输出csv文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (dataGridViewSection.RowCount > 0)
            {
                if (dataGridViewSection.CurrentRow != null)
                {
                    if (calculateBuilding(curBuilding))
                    {
                        Body b = GetDetailApportionBuildingBody();
                        if (b != null)
                        {
                            Title t = new Title();
                            t.Text = Db.NameCompany + "  建筑面积详细分摊表";
                            Db.ExportBodyToCsv(b, t);
                        }
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }
    }
}
