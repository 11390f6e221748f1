/*
 * Exports the project's four-level hierarchy of buildings, sections, floors and units from the
 * dataset tables to a flat Excel sheet, and imports such a sheet back into those tables. Export
 * walks the building grid, then finds matching rows in 分区表, 楼层表 and 单元表 by case-insensitive name,
 * writing one sheet row per item with only that level's columns filled. Import reads a chosen
 * worksheet top to bottom and keeps the current building, section and floor names as running
 * state, so a row with blank upper-level cells attaches to the most recent parent. Both handlers
 * use the same column headings, so an exported sheet can be read back by the import handler.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using GoldPrinter;
using System.Data.OleDb;

namespace MyBuildingStat
{
    public partial class FormProject : Form
    {
        private struct nameAndArea//单元名称及面积结构
        {
            public string name;
            public double area;
        }

        /// <summary>
        /// The guard checks row count in 建筑表, but the export loop walks the rows shown in
        /// dataGridViewBuilding, so building order in the sheet follows the grid.
        /// </summary>
        private void button工程稿导出Excel文件_Click(object sender, EventArgs e)
        {
            if (dsProject.Tables["建筑表"].Rows.Count <= 0)
            {
                MessageBox.Show("导出内容[建筑名称]不能为空！", "提示");
                return;
            }
            // A null file name ends the handler without touching the cursor or building any table.
            string fileName = IOExcel.GetSaveExcelFileStr("将工程稿导出Excel文件");
            if (fileName != null)
            {
                // The wait cursor is put back to default only after the save result has been
                // shown.
                Cursor = Cursors.WaitCursor;
                DataRow row;
                // The thirteen columns match the headings the import handler reads by name. Each
                // row fills only its own level: a building row sets 建筑名称 and 栋数, a section row
                // sets 分区名称 through 容积率属性, a floor row sets 楼层名称 through 本区分摊, and a unit row sets
                // the last four.
                DataTable dtExcel = new System.Data.DataTable();
                dtExcel.Columns.Add(new DataColumn("建筑名称", typeof(string)));
                dtExcel.Columns.Add(new DataColumn("栋数", typeof(double)));
                dtExcel.Columns.Add(new DataColumn("分区名称", typeof(string)));
                dtExcel.Columns.Add(new DataColumn("区数", typeof(double)));
                dtExcel.Columns.Add(new DataColumn("本栋分摊", typeof(string)));
                dtExcel.Columns.Add(new DataColumn("容积率属性", typeof(string)));
                dtExcel.Columns.Add(new DataColumn("楼层名称", typeof(string)));
                dtExcel.Columns.Add(new DataColumn("层数", typeof(double)));
                dtExcel.Columns.Add(new DataColumn("本区分摊", typeof(string)));
                dtExcel.Columns.Add(new DataColumn("单元名称", typeof(string)));
                dtExcel.Columns.Add(new DataColumn("单元数", typeof(double)));
                dtExcel.Columns.Add(new DataColumn("单元面积", typeof(double)));
                dtExcel.Columns.Add(new DataColumn("本层分摊", typeof(string)));
                //按条件导出Excel表 
                for (int i = 0; i < dataGridViewBuilding.Rows.Count; i++)
                {
                    string buildingName = dataGridViewBuilding.Rows[i].Cells["建筑名称"].Value.ToString();
                    double buildingQty = Pub.GetValForceStrTo(dataGridViewBuilding.Rows[i].Cells["栋数"].Value.ToString());
                    row = dtExcel.NewRow();
                    row["建筑名称"] = buildingName;
                    row["栋数"] = buildingQty;
                    dtExcel.Rows.Add(row);
                    for (int j = 0; j < dsProject.Tables["分区表"].Rows.Count; j++)
                    {
                        // Deleted rows are skipped first because reading fields of a row in
                        // Deleted state throws; names are compared upper-cased so "a1" and "A1"
                        // count as the same building.
                        if (dsProject.Tables["分区表"].Rows[j].RowState != System.Data.DataRowState.Deleted
                            && ((string)dsProject.Tables["分区表"].Rows[j]["建筑名称"]).ToUpper() == buildingName.ToUpper())
                        {
                            string sectionName = dsProject.Tables["分区表"].Rows[j]["分区名称"].ToString();
                            double sectionQty = Pub.GetValForceStrTo(dsProject.Tables["分区表"].Rows[j]["区数"].ToString());
                            // The 分摊用 flag becomes "yes" or an empty string; import treats any
                            // text starting with Y or y as true, so the flag survives a round
                            // trip.
                            string sectionShareUse = (bool)dsProject.Tables["分区表"].Rows[j]["分摊用"] == true ? "yes" : "";
                            string sectionAttribute = dsProject.Tables["分区表"].Rows[j]["容积率属性"].ToString();
                            row = dtExcel.NewRow();
                            row["分区名称"] = sectionName;
                            row["区数"] = sectionQty;
                            row["本栋分摊"] = sectionShareUse;
                            row["容积率属性"] = sectionAttribute;
                            dtExcel.Rows.Add(row);
                            // Floors are matched on both building and section name, so two
                            // buildings may reuse the same section and floor names without mixing
                            // their rows.
                            for (int k = 0; k < dsProject.Tables["楼层表"].Rows.Count; k++)
                            {
                                if (dsProject.Tables["楼层表"].Rows[k].RowState != System.Data.DataRowState.Deleted
                                    && ((string)dsProject.Tables["楼层表"].Rows[k]["建筑名称"]).ToUpper() == buildingName.ToUpper()
                                    && ((string)dsProject.Tables["楼层表"].Rows[k]["分区名称"]).ToUpper() == sectionName.ToUpper())
                                {
                                    string layerName = dsProject.Tables["楼层表"].Rows[k]["楼层名称"].ToString();
                                    double layerQty = Pub.GetValForceStrTo(dsProject.Tables["楼层表"].Rows[k]["层数"].ToString());
                                    string layerShareUse = (bool)dsProject.Tables["楼层表"].Rows[k]["分摊用"] == true ? "yes" : "";
                                    row = dtExcel.NewRow();
                                    row["楼层名称"] = layerName;
                                    row["层数"] = layerQty;
                                    row["本区分摊"] = layerShareUse;
                                    dtExcel.Rows.Add(row);
                                    // A fresh temporary table is built for each floor so that the
                                    // unit sort below orders units only within that floor; its
                                    // schema matches dtExcel so ImportRow can copy values column
                                    // by column.
                                    DataTable dtLayerTemp = new System.Data.DataTable();//临时楼层用
                                    dtLayerTemp.Columns.Add(new DataColumn("建筑名称", typeof(string)));
                                    dtLayerTemp.Columns.Add(new DataColumn("栋数", typeof(double)));
                                    dtLayerTemp.Columns.Add(new DataColumn("分区名称", typeof(string)));
                                    dtLayerTemp.Columns.Add(new DataColumn("区数", typeof(double)));
                                    dtLayerTemp.Columns.Add(new DataColumn("本栋分摊", typeof(string)));
                                    dtLayerTemp.Columns.Add(new DataColumn("容积率属性", typeof(string)));
                                    dtLayerTemp.Columns.Add(new DataColumn("楼层名称", typeof(string)));
                                    dtLayerTemp.Columns.Add(new DataColumn("层数", typeof(double)));
                                    dtLayerTemp.Columns.Add(new DataColumn("本区分摊", typeof(string)));
                                    dtLayerTemp.Columns.Add(new DataColumn("单元名称", typeof(string)));
                                    dtLayerTemp.Columns.Add(new DataColumn("单元数", typeof(double)));
                                    dtLayerTemp.Columns.Add(new DataColumn("单元面积", typeof(double)));
                                    dtLayerTemp.Columns.Add(new DataColumn("本层分摊", typeof(string)));
                                    for (int l = 0; l < dsProject.Tables["单元表"].Rows.Count; l++)
                                    {
                                        // Units must match all three parent names, again
                                        // upper-cased and skipping deleted rows.
                                        if (dsProject.Tables["单元表"].Rows[l].RowState != System.Data.DataRowState.Deleted
                                            && ((string)dsProject.Tables["单元表"].Rows[l]["建筑名称"]).ToUpper() == buildingName.ToUpper()
                                            && ((string)dsProject.Tables["单元表"].Rows[l]["分区名称"]).ToUpper() == sectionName.ToUpper()
                                            && ((string)dsProject.Tables["单元表"].Rows[l]["楼层名称"]).ToUpper() == layerName.ToUpper())
                                        {
                                            string cellName = dsProject.Tables["单元表"].Rows[l]["单元名称"].ToString();
                                            double cellQty = Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[l]["单元数"].ToString());
                                            double cellArea = Pub.GetValForceStrTo(dsProject.Tables["单元表"].Rows[l]["面积"].ToString());
                                            string cellShareUse = (bool)dsProject.Tables["单元表"].Rows[l]["分摊用"] == true ? "yes" : "";
                                            row = dtLayerTemp.NewRow();
                                            row["单元名称"] = cellName;
                                            row["单元数"] = cellQty;
                                            row["单元面积"] = cellArea;
                                            row["本层分摊"] = cellShareUse;
                                            dtLayerTemp.Rows.Add(row);
                                        }
                                    }
                                    // The sort compares text, so units named "B2" and "A1" come
                                    // out as A1 then B2, and "10" comes before "9".
                                    dtLayerTemp.DefaultView.Sort = "单元名称 asc";
                                    DataView _view = dtLayerTemp.DefaultView;
                                    // ToTable returns the rows in view order, and ImportRow
                                    // appends copies of them to dtExcel right after the floor row
                                    // written above.
                                    foreach (DataRow r in _view.ToTable().Rows)
                                    {
                                        dtExcel.ImportRow(r);
                                    }
                                }
                            }
                        }
                    }                    
                }

                // The sheet is written under the name "YQStat工程"; the returned boolean chooses
                // between the success and failure messages.
                if (IOExcel.SaveTableToExcelFile(fileName, dtExcel, "YQStat工程"))
                {
                    MessageBox.Show("工程稿已经导出到Excel文件["+fileName+"]中。", "提示");
                }
                else
                {
                    MessageBox.Show("工程稿导出失败！", "提示");
                }
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Each imported worksheet row can carry up to four levels at once, and each level is
        /// handled in turn, building first, so a parent created earlier in the same row is already
        /// the current parent for the next level.
        /// </summary>
        private void button导入Excel工程稿文件_Click(object sender, EventArgs e)
        {
            string fileName = IOExcel.GetOpenExcelFileStr("导入Excel工程稿");
            if (fileName != null)
            {
                // A null sheet list or a null sheet choice ends the handler with nothing imported.
                ArrayList al = IOExcel.GetExcelSheetNames(fileName);
                if (al != null)
                {
                    string sheetName = SelectBox.ShowSelectBox("请选择数据表", al);
                    if (sheetName != null)
                    {
                        // A null table returns before the wait cursor is set, so the cursor needs
                        // no restoring here.
                        System.Data.DataTable dtTemp = IOExcel.GetTableFromExcelFile(fileName, sheetName);
                        if (dtTemp == null) 
                        {
                            return;
                        }
                        Cursor = Cursors.WaitCursor;
                        // Any exception inside, such as a missing column heading making r["建筑名称"]
                        // throw, shows the format message; rows already added before the failure
                        // stay in the dataset.
                        try
                        {
                            // These hold the current building, section and floor names; empty
                            // means no current parent at that level yet.
                            string bName = "";
                            string sName = "";
                            string lName = "";
                            foreach (DataRow r in dtTemp.Rows)
                            {
                                string curBName = r["建筑名称"].ToString();
                                // Building, section and floor names are cut to 20 characters and
                                // unit names to 40, before any comparison, so a long name matches
                                // the stored truncated name on a later import.
                                if (curBName.Length > 20)
                                {
                                    curBName = curBName.Substring(0, 20);
                                }
                                // A blank building cell keeps the current building, and a name
                                // equal to the current one skips both the lookup and the reset of
                                // section and floor below.
                                if (curBName != "" && curBName != bName)
                                {
                                    bool blnNew = true;
                                    // The scan stops at the first non-deleted row whose name
                                    // matches ignoring case; only when none is found is a new
                                    // building added.
                                    for (int i = 0; i < dsProject.Tables["建筑表"].Rows.Count && blnNew != false; i++)
                                    {
                                        if (dsProject.Tables["建筑表"].Rows[i].RowState != System.Data.DataRowState.Deleted
                                            && ((string)dsProject.Tables["建筑表"].Rows[i]["建筑名称"]).ToUpper() == curBName.ToUpper())
                                        {
                                            blnNew = false;
                                        }
                                    }
                                    if (blnNew)
                                    {
                                        DataRow newRowB = dsProject.Tables["建筑表"].NewRow();
                                        newRowB["建筑名称"] = curBName;
                                        newRowB["栋数"] = Pub.GetValForceStrTo(r["栋数"].ToString());
                                        // A parsed count of 0 is stored as 1, so a building read
                                        // from the sheet always has a nonzero 栋数; sections, floors
                                        // and units follow the same rule for their counts.
                                        if (newRowB["栋数"].ToString() == "0")
                                        {
                                            newRowB["栋数"] = 1;
                                        }
                                        dsProject.Tables["建筑表"].Rows.Add(newRowB);
                                        // EndEdit commits any pending edit in the binding source
                                        // after each new row.
                                        bindingSourceBuilding.EndEdit();
                                    }
                                    //换了一栋
                                    bName = curBName;
                                    sName = "";
                                    lName = "";
                                }

                                string curSName = r["分区名称"].ToString();
                                if (curSName.Length > 20)
                                {
                                    curSName = curSName.Substring(0, 20);
                                }
                                // A section is only handled once a current building exists, and is
                                // looked up by both building and section name.
                                if (bName != "" && curSName != "" && curSName != sName)
                                {
                                    bool blnNew = true;
                                    for (int i = 0; i < dsProject.Tables["分区表"].Rows.Count && blnNew != false; i++)
                                    {
                                        if (dsProject.Tables["分区表"].Rows[i].RowState != System.Data.DataRowState.Deleted
                                            && ((string)dsProject.Tables["分区表"].Rows[i]["建筑名称"]).ToUpper() == bName.ToUpper()
                                            && ((string)dsProject.Tables["分区表"].Rows[i]["分区名称"]).ToUpper() == curSName.ToUpper())
                                        {
                                            blnNew = false;
                                        }
                                    }
                                    if (blnNew)
                                    {
                                        DataRow newRowS = dsProject.Tables["分区表"].NewRow();
                                        newRowS["建筑名称"] = bName;
                                        newRowS["分区名称"] = curSName;
                                        newRowS["区数"] = Pub.GetValForceStrTo(r["区数"].ToString());
                                        if (newRowS["区数"].ToString() == "0")
                                        {
                                            newRowS["区数"] = 1;
                                        }
                                        string temp = r["本栋分摊"].ToString();
                                        // Only the first character is tested, so "yes", "Y" and
                                        // "y" give true, while "no", blank or any other text gives
                                        // false.
                                        if (temp.Length > 1)
                                        {
                                            temp = temp.Substring(0, 1);
                                        }
                                        newRowS["分摊用"] = (temp.ToUpper() == "Y" ? true : false); 
                                        temp = r["容积率属性"].ToString();
                                        // The attribute text is cut to three characters and
                                        // matched as a prefix. For example "不计入容积率" becomes "不计入"
                                        // and maps to 不计入容积率, "核增面积" becomes "核增面" and maps to
                                        // 核增面积, and "计入但不分摊" becomes "计入但" and maps to 计入但不分摊.
                                        if (temp.Length > 3)
                                        {
                                            temp = temp.Substring(0, 3);
                                        }
                                        switch (temp)
                                        {
                                            case "计入但":
                                                newRowS["容积率属性"] = "计入但不分摊";
                                                break;

                                            case "不":
                                            case "不计":
                                            case "不计入":
                                                newRowS["容积率属性"] = "不计入容积率";
                                                break;

                                            case "核":
                                            case "核增":
                                            case "核增面":
                                                newRowS["容积率属性"] = "核增面积";
                                                break;

                                            // Everything else falls to 计入容积率, including a blank
                                            // cell, the text "计入容积率" itself (cut to "计入容") and the
                                            // two-character "计入".
                                            default:
                                                newRowS["容积率属性"] = "计入容积率";
                                                break;
                                        }
                                        dsProject.Tables["分区表"].Rows.Add(newRowS);
                                        bindingSourceSection.EndEdit();
                                    }
                                    //换了一个分区
                                    sName = curSName;
                                    lName = "";
                                }

                                string curLName = r["楼层名称"].ToString();
                                if (curLName.Length > 20)
                                {
                                    curLName = curLName.Substring(0, 20);
                                }
                                // A floor needs both a current building and a current section, and
                                // is checked for a duplicate on all three names.
                                if (bName != "" && sName != "" && curLName != "" && curLName != lName)
                                {
                                    bool blnNew = true;
                                    for (int i = 0; i < dsProject.Tables["楼层表"].Rows.Count && blnNew != false; i++)
                                    {
                                        if (dsProject.Tables["楼层表"].Rows[i].RowState != System.Data.DataRowState.Deleted
                                            && ((string)dsProject.Tables["楼层表"].Rows[i]["建筑名称"]).ToUpper() == bName.ToUpper()
                                            && ((string)dsProject.Tables["楼层表"].Rows[i]["分区名称"]).ToUpper() == sName.ToUpper()
                                            && ((string)dsProject.Tables["楼层表"].Rows[i]["楼层名称"]).ToUpper() == curLName.ToUpper())
                                        {
                                            blnNew = false;
                                        }
                                    }
                                    if (blnNew)
                                    {
                                        DataRow newRowL = dsProject.Tables["楼层表"].NewRow();
                                        newRowL["建筑名称"] = bName;
                                        newRowL["分区名称"] = sName;
                                        newRowL["楼层名称"] = curLName;
                                        newRowL["层数"] = Pub.GetValForceStrTo(r["层数"].ToString());
                                        if (newRowL["层数"].ToString() == "0")
                                        {
                                            newRowL["层数"] = 1;
                                        }
                                        string temp = r["本区分摊"].ToString();
                                        if (temp.Length > 1)
                                        {
                                            temp = temp.Substring(0, 1);
                                        }
                                        // Floors take their share flag from the 本区分摊 column with
                                        // the same first-letter rule as sections.
                                        newRowL["分摊用"] = (temp.ToUpper() == "Y" ? true : false);
                                        dsProject.Tables["楼层表"].Rows.Add(newRowL);
                                        bindingSourceLayer.EndEdit();
                                    }
                                    //换了一层
                                    lName = curLName;
                                }

                                string curCName = r["单元名称"].ToString();
                                if (curCName.Length > 40)
                                {
                                    curCName = curCName.Substring(0, 40);
                                }
                                // A unit row is added whenever all three parents are set and the
                                // area cell is not empty; there is no duplicate check, so
                                // importing the same sheet twice keeps one copy of each building,
                                // section and floor but adds every unit twice. Building, section
                                // and floor rows written by the export leave 单元面积 empty and so add
                                // no unit.
                                if (bName != "" && sName != "" && lName != "" && r["单元面积"].ToString() != "")
                                {
                                    DataRow newRowC = dsProject.Tables["单元表"].NewRow();
                                    newRowC["建筑名称"] = bName;
                                    newRowC["分区名称"] = sName;
                                    newRowC["楼层名称"] = lName;
                                    // The unit name may be empty; the row is still added because
                                    // only the area cell decides.
                                    newRowC["单元名称"] = curCName;
                                    newRowC["单元数"] = Pub.GetValForceStrTo(r["单元数"].ToString());
                                    if (newRowC["单元数"].ToString() == "0")
                                    {
                                        newRowC["单元数"] = 1;
                                    }
                                    // The area is stored as parsed, and unlike the counts a value
                                    // of 0 is kept.
                                    newRowC["面积"] = Pub.GetValForceStrTo(r["单元面积"].ToString());

                                    string temp = r["本层分摊"].ToString();
                                    if (temp.Length > 1)
                                    {
                                        temp = temp.Substring(0, 1);
                                    }
                                    // The unit's share flag comes from 本层分摊 with the same
                                    // first-letter rule as the other levels.
                                    newRowC["分摊用"] = (temp.ToUpper() == "Y" ? true : false);
                                    dsProject.Tables["单元表"].Rows.Add(newRowC);
                                    bindingSourceCell.EndEdit();
                                }
                            }
                        }
                        catch
                        {
                            // The message points the user to the sample template file for the
                            // expected column headings.
                            MessageBox.Show("导入的Excel文件结构不符合！不能完整导入。\n请参阅示范文件“输入模版.xls”。", "提示");
                        }
                        // The cursor is restored both after a full import and after the format
                        // message.
                        Cursor = Cursors.Default;
                    }
                }
            }
        }
    }
}
