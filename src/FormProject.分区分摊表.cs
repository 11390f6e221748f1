/*
 * Builds two area-apportionment reports for the current building (curBuilding) and section
 * (curSection) and sends them to print preview, the printer, Excel or CSV. GetApportionSectionBody
 * and GetDetailApportionSectionBody each fill a string-only DataTable from the current row of
 * dataGridViewSection and from the 楼层表/单元表 tables of dsProject (the detailed report takes its
 * floors from dataGridViewLayer instead). Each returns it wrapped in a GoldPrinter Body, or null
 * when the section's net area is not above zero. Each menu handler checks that dataGridViewLayer
 * has rows and a current row, runs calculateBuilding(curBuilding), builds the Body only when that
 * returns true, and skips output when the Body is null.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using GoldPrinter;
using Microsoft.Win32;

namespace MyBuildingStat
{
    public partial class FormProject : Form
    {
        /// <summary>
        /// Builds the eight-column summary. One heading row, a blank row and a section subtotal row
        /// come first. Then, for each matching floor of 楼层表 in table order, there is a blank row, a
        /// floor row, and that floor's units sorted by 单元名称. Returns null after showing a message
        /// when the section's 区套内净面积 is not greater than zero.
        /// </summary>
        private Body GetApportionSectionBody()
        {
            int i;
            double dJz;
            string sLayer;
            Body bodyPrint = null;
            DataRow drNew;
            DataTable dtC = new DataTable();
            DataTable dtCopy;
            DataView dv;

            // Every column is a string, so each number is formatted with Db.StrNx (areas) or
            // Db.StrNp (percentages) before it is stored, and the Body only ever sees text.
            dtC.Columns.Add(new DataColumn("楼层名称", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("单元名称", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("单元数", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("单元数X层X区", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("套内面积(单)", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("分摊面积(单)", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("建筑面积(单)", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("使用率", typeof(System.String)));

            // Guard on the section grid's current row. If it fails, nothing is built, the message
            // below is shown and null is returned.
            if (Pub.GetValForceStrTo(dataGridViewSection.Rows[dataGridViewSection.CurrentRow.Index].Cells["区套内净面积"].Value.ToString()) > 0)
            {
                drNew = dtC.NewRow();
                drNew[0] = "分区名称: " + curBuilding + "/【" + curSection + "】";
                // The Db.StrToMergeAGridRow marker in column 1 appears to flag the row as one that
                // spans all columns, together with the Colspan merge set on the body below. Heading and
                // blank spacer rows carry it.
                drNew[1] = Db.StrToMergeAGridRow;
                dtC.Rows.Add(drNew);

                drNew = dtC.NewRow();
                drNew[0] = "";
                drNew[1] = Db.StrToMergeAGridRow;
                dtC.Rows.Add(drNew);

                // Copied once so that all floor and unit filters below compare against the same
                // section name.
                string sSection = curSection;

                // 区数 of the section; it is shown in the subtotal row and used as the last factor
                // of every 单元数X层X区 product.
                double dSectUnits = Pub.GetValForceStrTo(dataGridViewSection.Rows[dataGridViewSection.CurrentRow.Index].Cells["区数"].Value.ToString());

                drNew = dtC.NewRow();
                drNew["楼层名称"] = "(本区小计)";
                drNew["单元数"] = "(" + dSectUnits.ToString() + "区)";
                // The section subtotal takes its areas directly from the section grid row, not
                // from a sum of the floor rows listed below it.
                drNew["套内面积(单)"] = Pub.GetValForceStrTo(dataGridViewSection.Rows[dataGridViewSection.CurrentRow.Index].Cells["区套内净面积"].Value.ToString()).ToString(Db.StrNx); 
                drNew["建筑面积(单)"] = Pub.GetValForceStrTo(dataGridViewSection.Rows[dataGridViewSection.CurrentRow.Index].Cells["区建筑面积"].Value.ToString()).ToString(Db.StrNx);
                // The shared area is computed from the two already formatted strings, so it is the
                // difference of the rounded values. Example: 区建筑面积 1000 and 区套内净面积 800 give 200.
                drNew["分摊面积(单)"] = (Pub.GetValForceStrTo(drNew["建筑面积(单)"].ToString()) - Pub.GetValForceStrTo(drNew["套内面积(单)"].ToString())).ToString(Db.StrNx);
                // Usage rate is 100 × net ÷ building area; with 800 and 1000 this gives 80,
                // formatted with Db.StrNp and suffixed with "%". A zero 区建筑面积 makes the double
                // division give infinity or NaN rather than throw.
                drNew["使用率"] = (100 * Pub.GetValForceStrTo(dataGridViewSection.Rows[dataGridViewSection.CurrentRow.Index].Cells["区套内净面积"].Value.ToString()) / Pub.GetValForceStrTo(dataGridViewSection.Rows[dataGridViewSection.CurrentRow.Index].Cells["区建筑面积"].Value.ToString())).ToString(Db.StrNp) + "%";
                dtC.Rows.Add(drNew);

                // Rows in the Deleted state are skipped because reading their current field values
                // throws. Building, section and floor names are matched case-insensitively through
                // ToUpper.
                for (i = 0; i < dsProject.Tables["楼层表"].Rows.Count; i++)
                {
                    if (dsProject.Tables["楼层表"].Rows[i].RowState != DataRowState.Deleted)
                    {
                        if (((string)dsProject.Tables["楼层表"].Rows[i]["建筑名称"]).ToUpper() == curBuilding.ToUpper())
                        {
                            // Floor rows flagged 分摊用 are left out, so only non-shared floors get a
                            // block in the report. The same flag check drops shared units
                            // below.
                            if (((string)dsProject.Tables["楼层表"].Rows[i]["分区名称"]).ToUpper() == sSection.ToUpper() && !((bool)dsProject.Tables["楼层表"].Rows[i]["分摊用"]))
                            {
                                sLayer = dsProject.Tables["楼层表"].Rows[i]["楼层名称"].ToString();
                                // Floor count of this floor definition; it multiplies into the
                                // unit totals below.
                                dJz = Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层数"].ToString());

                                // Blank full-width spacer that separates one floor block from the
                                // next.
                                drNew = dtC.NewRow();
                                drNew[0] = "";
                                drNew[1] = Db.StrToMergeAGridRow;
                                dtC.Rows.Add(drNew);

                                drNew = dtC.NewRow();
                                drNew["楼层名称"] = sLayer;
                                drNew["单元数"] = "(" + dJz.ToString() + "层)";
                                // Shows the two multipliers as text; 3 floors in a section counted
                                // twice gives "(x3层x2区)".
                                drNew["单元数X层X区"] = "(x" + dJz.ToString() + "层x" + dSectUnits.ToString() + "区)";
                                drNew["套内面积(单)"] = Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层套内净面积"].ToString()).ToString(Db.StrNx);
                                drNew["建筑面积(单)"] = Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层建筑面积"].ToString()).ToString(Db.StrNx);
                                // Same rounded-difference rule as the subtotal, using this floor's
                                // 层建筑面积 and 层套内净面积.
                                drNew["分摊面积(单)"] = (Pub.GetValForceStrTo(drNew["建筑面积(单)"].ToString()) - Pub.GetValForceStrTo(drNew["套内面积(单)"].ToString())).ToString(Db.StrNx);
                                drNew["使用率"] = (100 * Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层套内净面积"].ToString()) / Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[i]["层建筑面积"].ToString())).ToString(Db.StrNp) + "%";
                                dtC.Rows.Add(drNew);

                                // Per-floor scratch table with the same column names as dtC, so
                                // its rows can be sorted on their own and then carried into dtC by
                                // ImportRow, which matches columns by name.
                                System.Data.DataTable dtN = new DataTable();
                                dtN.Columns.Add(new DataColumn("楼层名称", typeof(System.String)));
                                dtN.Columns.Add(new DataColumn("单元名称", typeof(System.String)));
                                dtN.Columns.Add(new DataColumn("单元数", typeof(System.String)));
                                dtN.Columns.Add(new DataColumn("单元数X层X区", typeof(System.String)));
                                dtN.Columns.Add(new DataColumn("套内面积(单)", typeof(System.String)));
                                dtN.Columns.Add(new DataColumn("分摊面积(单)", typeof(System.String)));
                                dtN.Columns.Add(new DataColumn("建筑面积(单)", typeof(System.String)));
                                dtN.Columns.Add(new DataColumn("使用率", typeof(System.String)));

                                int j;
                                double dUnit;
                                // Collects the units of this building, section and floor, skipping
                                // deleted rows and units flagged 分摊用.
                                for (j = 0; j < dsProject.Tables["单元表"].Rows.Count; j++)
                                {
                                    if (dsProject.Tables["单元表"].Rows[j].RowState != DataRowState.Deleted)
                                    {
                                        if (((string)dsProject.Tables["单元表"].Rows[j]["建筑名称"]).ToUpper() == curBuilding.ToUpper())
                                        {
                                            if (((string)dsProject.Tables["单元表"].Rows[j]["分区名称"]).ToUpper() == sSection.ToUpper())
                                            {
                                                if (((string)dsProject.Tables["单元表"].Rows[j]["楼层名称"]).ToUpper() == sLayer.ToUpper() && !((bool)dsProject.Tables["单元表"].Rows[j]["分摊用"]))
                                                {
                                                    // The unit's own (net) area, reused for the 套内面积
                                                    // text and as the numerator of its usage rate.
                                                    dUnit = Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[j]["面积"].ToString());

                                                    drNew = dtN.NewRow();
                                                    drNew["单元名称"] = dsProject.Tables["单元表"].Rows[j]["单元名称"].ToString();
                                                    drNew["单元数"] = dsProject.Tables["单元表"].Rows[j]["单元数"].ToString();
                                                    // Total count of this unit type across the building
                                                    // section: 4 units × 3 floors × 2 sections gives
                                                    // "24". It uses the default double ToString, not
                                                    // Db.StrNx.
                                                    drNew["单元数X层X区"] = (Pub.GetValForceStrTo(drNew["单元数"].ToString()) * dJz * dSectUnits).ToString();
                                                    drNew["套内面积(单)"] = dUnit.ToString(Db.StrNx);
                                                    // The unit's building area here is its 层分摊后面积, so
                                                    // the shared column shows only the share added at
                                                    // floor level.
                                                    drNew["建筑面积(单)"] = Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[j]["层分摊后面积"].ToString()).ToString(Db.StrNx);
                                                    drNew["分摊面积(单)"] = (Pub.GetValForceStrTo(drNew["建筑面积(单)"].ToString()) - Pub.GetValForceStrTo(drNew["套内面积(单)"].ToString())).ToString(Db.StrNx);
                                                    // A zero 层分摊后面积 yields infinity or NaN in the text
                                                    // instead of an exception.
                                                    drNew["使用率"] = (100 * dUnit / Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[j]["层分摊后面积"].ToString())).ToString(Db.StrNp) + "%";
                                                    dtN.Rows.Add(drNew);
                                                }
                                            }
                                        }
                                    }
                                }

                                // Sorting is on the string column, so names compare as text ("10"
                                // sorts before "2"). ToTable produces a copy in that sorted order,
                                // which is then appended after the floor row.
                                dtN.DefaultView.Sort = "单元名称 asc";
                                dv = dtN.DefaultView;
                                dtCopy = dv.ToTable();
                                foreach (DataRow dr in dtCopy.Rows)
                                {
                                    dtC.ImportRow(dr);
                                }
                            }
                        }
                    }
                }

                // Eight alignment letters and eight widths, one for each of dtC's eight columns.
                // Colspan merging works with the marker rows to stretch headings and spacers
                // across the page.
                bodyPrint = new Body();
                bodyPrint.DataSource = dtC;
                bodyPrint.ColsAlignString = "CCCCRRRR";
                bodyPrint.IsAverageColsWidth = false;
                bodyPrint.ColsWidth = new int[8] { 100, 100, 60, 100, 100, 100, 100, 70 };
                bodyPrint.Merge = GridMergeFlag.Colspan;
            }
            else 
            {
                // The Body stays null, so every caller skips preview, print or export.
                MessageBox.Show("区内单元面积(非分摊)之和必须大于0！","提示");
            }
            
            return bodyPrint;
        }

        /// <summary>
        /// Summary report to print preview. The cursor is set to wait for the whole sequence and
        /// restored only at the end. calculateBuilding must return true before the Body is built.
        /// The Body and title are handed to Db.PreparePrintDocument before
        /// Db.misGoldPrinter.Preview.
        /// </summary>
        private void 分区分摊表_打印预览ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if ((dataGridViewLayer.RowCount > 0) && (dataGridViewLayer.CurrentRow != null))
            {
                if (calculateBuilding(curBuilding)) 
                {
                    Body bodyPrint = GetApportionSectionBody();
                    if (bodyPrint != null)
                    {
                        Title titlePrint = new Title();
                        titlePrint.Text = Db.NameCompany + "  分区面积分摊表";
                        Db.PreparePrintDocument(bodyPrint, titlePrint);
                        Db.misGoldPrinter.Preview();
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same sequence as the preview handler, but it ends in Db.misGoldPrinter.Print.
        /// </summary>
        private void 分区分摊表_打印ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if ((dataGridViewLayer.RowCount > 0) && (dataGridViewLayer.CurrentRow != null))
            {
                if (calculateBuilding(curBuilding)) 
                {
                    Body bodyPrint = GetApportionSectionBody();
                    if (bodyPrint != null)
                    {
                        Title titlePrint = new Title();
                        titlePrint.Text = Db.NameCompany + "  分区面积分摊表";
                        Db.PreparePrintDocument(bodyPrint, titlePrint);
                        Db.misGoldPrinter.Print();
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same checks as the preview handler. The Body and title go straight to
        /// Db.ExportBodyToExcel, without PreparePrintDocument.
        /// </summary>
        private void 分区分摊表_输出到ExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if ((dataGridViewLayer.RowCount > 0) && (dataGridViewLayer.CurrentRow != null))
            {
                if (calculateBuilding(curBuilding))
                {
                    Body bodyPrint = GetApportionSectionBody();
                    if (bodyPrint != null)
                    {
                        Title titlePrint = new Title();
                        titlePrint.Text = Db.NameCompany + "  分区面积分摊表";
                        Db.ExportBodyToExcel(bodyPrint, titlePrint);
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same checks again, ending in Db.ExportBodyToCsv with the same title text as the other
        /// summary outputs.
        /// </summary>
        private void 分区分摊表_输出csv文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if ((dataGridViewLayer.RowCount > 0) && (dataGridViewLayer.CurrentRow != null))
            {
                if (calculateBuilding(curBuilding))
                {
                    Body bodyPrint = GetApportionSectionBody();
                    if (bodyPrint != null)
                    {
                        Title titlePrint = new Title();
                        titlePrint.Text = Db.NameCompany + "  分区面积分摊表";
                        Db.ExportBodyToCsv(bodyPrint, titlePrint);
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }



        /// <summary>
        /// The split button's main face acts as the summary print-preview menu item.
        /// </summary>
        private void toolStripSplitButton分区分摊表_ButtonClick(object sender, EventArgs e)
        {
            分区分摊表_打印预览ToolStripMenuItem_Click(sender, e);
        }



        /// <summary>
        /// Builds the nine-column detailed report. A section heading comes first. Each non-shared
        /// floor of dataGridViewLayer then gets a blank row, a floor heading, its units sorted by
        /// name with building-, section- and floor-level areas and rates, and a one-line floor
        /// subtotal. A blank row and a one-line section total close the report. As in the summary,
        /// it returns null after a message when the section's net area is not positive.
        /// </summary>
        private Body GetDetailApportionSectionBody()
        {
            int i;
            Body bodyPrint = null;
            DataRow drNew;
            DataTable dtC = new DataTable();
            DataTable dtCopy;
            DataView dv;

            dtC.Columns.Add(new DataColumn("单元名称", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("单元数", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("套内面积", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("栋摊后面积", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("栋摊后率", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("区摊后面积", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("区摊后率", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("建筑面积", typeof(System.String)));
            dtC.Columns.Add(new DataColumn("使用率", typeof(System.String)));

            if (Pub.GetValForceStrTo(dataGridViewSection.Rows[dataGridViewSection.CurrentRow.Index].Cells["区套内净面积"].Value.ToString()) > 0)
            {
                drNew = dtC.NewRow();
                // The heading carries the section's 区数 as a number in default double format.
                // Column 1 holds the merge marker so the text spans the row.
                drNew[0] = "■■■■■ 分区名称: " + curBuilding + "/【" + curSection + "】 分区数: " + Pub.GetValForceStrTo(dataGridViewSection.Rows[dataGridViewSection.CurrentRow.Index].Cells["区数"].Value.ToString()) + " ■■■■■";
                drNew[1] = Db.StrToMergeAGridRow;
                dtC.Rows.Add(drNew);

                // Floors are taken from dataGridViewLayer, not from the floor table used by
                // GetApportionSectionBody. The report therefore follows whatever floors that grid currently shows, in
                // its row order.
                for (i = 0; i < dataGridViewLayer.Rows.Count; i++)
                {
                    // Each grid row is read directly through its cells. The grid's 楼层名称 must match
                    // 单元表's 楼层名称 for any units to appear under the floor.
                    string sLayerName = dataGridViewLayer.Rows[i].Cells["楼层名称"].Value.ToString();
                    // Despite its name, dSectUnits here holds the floor's 层数. It is only printed
                    // in the floor heading and does not multiply anything in this report.
                    double dSectUnits = Pub.GetValForceStrTo(dataGridViewLayer.Rows[i].Cells["层数"].Value.ToString());

                    // The cell value is cast straight to bool, so floors flagged 分摊用 get no block,
                    // heading or subtotal.
                    if (!(bool)dataGridViewLayer.Rows[i].Cells["分摊用"].Value)
                    {
                        drNew = dtC.NewRow();
                        drNew[0] = "";
                        drNew[1] = Db.StrToMergeAGridRow;
                        dtC.Rows.Add(drNew);

                        drNew = dtC.NewRow();
                        drNew[0] = "楼层名称: " + curBuilding + "/" + curSection + "/【" + sLayerName + "】" + "  楼层数: " + dSectUnits.ToString();
                        drNew[1] = Db.StrToMergeAGridRow;
                        dtC.Rows.Add(drNew);

                        // Same purpose as the scratch table in the summary: a per-floor table with
                        // dtC's column names, sorted and then imported.
                        DataTable dtN = new DataTable();
                        dtN.Columns.Add(new DataColumn("单元名称", typeof(System.String)));
                        dtN.Columns.Add(new DataColumn("单元数", typeof(System.String)));
                        dtN.Columns.Add(new DataColumn("套内面积", typeof(System.String)));
                        dtN.Columns.Add(new DataColumn("栋摊后面积", typeof(System.String)));
                        dtN.Columns.Add(new DataColumn("栋摊后率", typeof(System.String)));
                        dtN.Columns.Add(new DataColumn("区摊后面积", typeof(System.String)));
                        dtN.Columns.Add(new DataColumn("区摊后率", typeof(System.String)));
                        dtN.Columns.Add(new DataColumn("建筑面积", typeof(System.String)));
                        dtN.Columns.Add(new DataColumn("使用率", typeof(System.String)));

                        int j;
                        double dUnit;
                        // Same unit filter as the summary report, but it compares against
                        // curSection directly and against the grid's floor name.
                        for (j = 0; j < dsProject.Tables["单元表"].Rows.Count; j++)
                        {
                            if (dsProject.Tables["单元表"].Rows[j].RowState != DataRowState.Deleted)
                            {
                                if (((string)dsProject.Tables["单元表"].Rows[j]["建筑名称"]).ToUpper() == curBuilding.ToUpper())
                                {
                                    if (((string)dsProject.Tables["单元表"].Rows[j]["分区名称"]).ToUpper() == curSection.ToUpper())
                                    {
                                        if (((string)dsProject.Tables["单元表"].Rows[j]["楼层名称"]).ToUpper() == sLayerName.ToUpper() && !((bool)dsProject.Tables["单元表"].Rows[j]["分摊用"]))
                                        {
                                            dUnit = Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[j]["面积"].ToString());

                                            drNew = dtN.NewRow();
                                            drNew["单元名称"] = dsProject.Tables["单元表"].Rows[j]["单元名称"].ToString();
                                            drNew["单元数"] = dsProject.Tables["单元表"].Rows[j]["单元数"].ToString();
                                            drNew["套内面积"] = dUnit.ToString(Db.StrNx);
                                            // Each rate is 100 × unit net area ÷ the matching
                                            // after-share area. Example: 面积 60 with 栋分摊后面积 80,
                                            // 区分摊后面积 75 and 层分摊后面积 70 gives 75%, 80% and about
                                            // 85.71% before Db.StrNp formatting.
                                            drNew["栋摊后面积"] = Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[j]["栋分摊后面积"].ToString()).ToString(Db.StrNx);
                                            drNew["栋摊后率"] = (100 * dUnit / Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[j]["栋分摊后面积"].ToString())).ToString(Db.StrNp) + "%";
                                            drNew["区摊后面积"] = Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[j]["区分摊后面积"].ToString()).ToString(Db.StrNx);
                                            drNew["区摊后率"] = (100 * dUnit / Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[j]["区分摊后面积"].ToString())).ToString(Db.StrNp) + "%";
                                            drNew["建筑面积"] = Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[j]["层分摊后面积"].ToString()).ToString(Db.StrNx);
                                            drNew["使用率"] = (100 * dUnit / Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[j]["层分摊后面积"].ToString())).ToString(Db.StrNp) + "%";

                                            dtN.Rows.Add(drNew);
                                        }
                                    }
                                }
                            }
                        }

                        // String sort on 单元名称, then copied in sorted order and appended under the
                        // floor heading.
                        dtN.DefaultView.Sort = "单元名称 asc";
                        dv = dtN.DefaultView;
                        dtCopy = dv.ToTable();
                        foreach (DataRow dr in dtCopy.Rows)
                        {
                            dtC.ImportRow(dr);
                        }


                        // The floor subtotal is packed as one sentence into the first column, and
                        // column 1 holds the merge marker. Its areas and rate come from grid row
                        // i, not from a sum of the unit rows above it. A zero 层建筑面积 again gives
                        // infinity or NaN text.
                        drNew = dtC.NewRow();
                        drNew["单元名称"] = "单层小计:    楼层套内面积: " + Pub.GetValForceStrTo(dataGridViewLayer.Rows[i].Cells["层套内净面积"].Value.ToString()).ToString(Db.StrNx) +
                            "    楼层建筑面积: " + Pub.GetValForceStrTo(dataGridViewLayer.Rows[i].Cells["层建筑面积"].Value.ToString()).ToString(Db.StrNx) +
                            "    楼层使用率: " +
                            (100 * Pub.GetValForceStrTo(dataGridViewLayer.Rows[i].Cells["层套内净面积"].Value.ToString()) / Pub.GetValForceStrTo(dataGridViewLayer.Rows[i].Cells["层建筑面积"].Value.ToString())).ToString(Db.StrNp) + "%";
                        drNew[1] = Db.StrToMergeAGridRow;
                        dtC.Rows.Add(drNew);

                    }
                }

                // Spacer before the section total, added once after all floors.
                drNew = dtC.NewRow();
                drNew[0] = "";
                drNew[1] = Db.StrToMergeAGridRow;
                dtC.Rows.Add(drNew);

                drNew = dtC.NewRow();
                // The section total again reads the section grid's current row; the rate is 区套内净面积
                // ÷ 区建筑面积 × 100, so 800 and 1000 print as 80 with Db.StrNp and "%".
                drNew["单元名称"] = "单区总计:    分区套内面积: " + Pub.GetValForceStrTo(dataGridViewSection.Rows[dataGridViewSection.CurrentRow.Index].Cells["区套内净面积"].Value.ToString()).ToString(Db.StrNx) +
                    "    分区建筑面积: " + Pub.GetValForceStrTo(dataGridViewSection.Rows[dataGridViewSection.CurrentRow.Index].Cells["区建筑面积"].Value.ToString()).ToString(Db.StrNx) +
                    "    分区使用率: " +
                    (100 * Pub.GetValForceStrTo(dataGridViewSection.Rows[dataGridViewSection.CurrentRow.Index].Cells["区套内净面积"].Value.ToString()) / Pub.GetValForceStrTo(dataGridViewSection.Rows[dataGridViewSection.CurrentRow.Index].Cells["区建筑面积"].Value.ToString())).ToString(Db.StrNp) + "%";
                drNew[1] = Db.StrToMergeAGridRow;
                dtC.Rows.Add(drNew);

                // Nine alignment letters and nine widths match dtC's nine columns. Changing the
                // column list means changing both.
                bodyPrint = new Body();
                bodyPrint.DataSource = dtC;
                bodyPrint.ColsAlignString = "CCRRRRRRR";
                bodyPrint.IsAverageColsWidth = false;
                bodyPrint.ColsWidth = new int[9] { 100, 60, 80, 90, 70, 90, 70, 80, 70 };
                bodyPrint.Merge = GridMergeFlag.Colspan;
            }
            else
            {
                MessageBox.Show("区内单元面积(非分摊)之和必须大于0！", "提示");
            }

            return bodyPrint;
        }

        /// <summary>
        /// Detailed report to print preview. It uses the same guard, calculateBuilding check and
        /// null-Body skip as the summary handlers, with its own title text.
        /// </summary>
        private void 详细分区分摊表_打印预览ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if ((dataGridViewLayer.RowCount > 0) && (dataGridViewLayer.CurrentRow != null))
            {
                if (calculateBuilding(curBuilding)) 
                {
                    Body bodyPrint = GetDetailApportionSectionBody();
                    if (bodyPrint != null)
                    {
                        Title titlePrint = new Title();
                        titlePrint.Text = Db.NameCompany + "  分区面积详细分摊表";
                        Db.PreparePrintDocument(bodyPrint, titlePrint);
                        Db.misGoldPrinter.Preview();
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Detailed report sent straight to the printer after PreparePrintDocument.
        /// </summary>
        private void 详细分区分摊表_打印ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if ((dataGridViewLayer.RowCount > 0) && (dataGridViewLayer.CurrentRow != null))
            {
                if (calculateBuilding(curBuilding)) 
                {
                    Body bodyPrint = GetDetailApportionSectionBody();
                    if (bodyPrint != null)
                    {
                        Title titlePrint = new Title();
                        titlePrint.Text = Db.NameCompany + "  分区面积详细分摊表";
                        Db.PreparePrintDocument(bodyPrint, titlePrint);
                        Db.misGoldPrinter.Print();
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Detailed report exported to Excel without preparing a print document.
        /// </summary>
        private void 详细分区分摊表_输出到ExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if ((dataGridViewLayer.RowCount > 0) && (dataGridViewLayer.CurrentRow != null))
            {
                if (calculateBuilding(curBuilding))
                {
                    Body bodyPrint = GetDetailApportionSectionBody();
                    if (bodyPrint != null)
                    {
                        Title titlePrint = new Title();
                        titlePrint.Text = Db.NameCompany + "  分区面积详细分摊表";
                        Db.ExportBodyToExcel(bodyPrint, titlePrint);
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Detailed report exported as CSV under the detailed-report title.
        /// </summary>
        private void 详细分区分摊表_输出csv文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if ((dataGridViewLayer.RowCount > 0) && (dataGridViewLayer.CurrentRow != null))
            {
                if (calculateBuilding(curBuilding))
                {
                    Body bodyPrint = GetDetailApportionSectionBody();
                    if (bodyPrint != null)
                    {
                        Title titlePrint = new Title();
                        titlePrint.Text = Db.NameCompany + "  分区面积详细分摊表";
                        Db.ExportBodyToCsv(bodyPrint, titlePrint);
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }
    }
}
