/*
 * Builds three area summary reports: one for the building selected in dataGridViewBuilding, one
 * for the whole project, and one for the whole project broken down by building. Each Get…Body
 * method fills a string DataTable, wraps it in a GoldPrinter Body, or returns null after an
 * optional message. Each menu handler builds a Body, adds a Title made from Db.NameCompany, and
 * passes both to Db for preview, print, Excel or CSV output. The project methods run
 * calculateBuilding on every building before reading its area cells; the single-building handlers
 * run it for curBuilding before calling the body method.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using GoldPrinter;

namespace MyBuildingStat
{
	public partial class FormProject : System.Windows.Forms.Form
	{
		/// <summary>
		/// 获得“建筑汇总表”主体部分
		/// </summary>
		/// <returns></returns>
		private Body GetTotalBuildingBody()
		{
			Body body = null;
			// Later code fills cells by position: 0 is the building name, 1 the 栋数, 2 the category
			// label, 3 the section name and 4 the area. Every column is a string, so areas are
			// formatted with Db.StrNx before they are stored.
			DataTable totalTable = new DataTable();
	
			#region 数据库对象设置
	
			totalTable.Columns.Add(new DataColumn("建筑物名称",typeof(string)));
			totalTable.Columns.Add(new DataColumn("栋数",typeof(string)));
			totalTable.Columns.Add(new DataColumn("容积率属性",typeof(string)));
			totalTable.Columns.Add(new DataColumn("功能分区名称",typeof(string)));
			totalTable.Columns.Add(new DataColumn("建筑面积",typeof(string)));
	
			DataRow row;
	
			#endregion
		
			#region 判断是否正确（每栋至少有一个有效的分区）、并主体数据生成
			//判断“栋套内”是否有值，以此作判断（不为零即认为分区表有效）

			if(!Db.IsRegistered && Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋建筑面积"].Value.ToString()) > 15000)
			{
				// The trial limit compares the selected row's single 栋建筑面积 with 15000, without
				// multiplying by 栋数. Returning null here stops the callers before any output.
				MessageBox.Show("抱歉：试用版仅能输出[建筑面积]少于15,000平米的工程！","提示");
				return null;
			}

			// Every read in this method uses dataGridViewBuilding's CurrentRow, so that grid must
			// have a current row. A 栋套内净面积 of zero or less skips to the else branch, which shows a
			// message and returns null.
			if(Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋套内净面积"].Value.ToString()) > 0)
			{
				double db_building_num = Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋数"].Value.ToString());
				double db_sectArea = Pub.GetValForceStrTo(dataGridViewBuilding.Rows[dataGridViewBuilding.CurrentRow.Index].Cells["栋建筑面积"].Value.ToString());

				#region 第一块之“栋数”与“栋建筑面积
				row = totalTable.NewRow();
				row[0] = curBuilding;
				row[1] = db_building_num.ToString();
				// The first row shows the total for all copies of the building: 栋数 3 with 栋建筑面积
				// 1000 gives 3000.
				row[4] = (db_building_num * db_sectArea).ToString(Db.StrNx);
				totalTable.Rows.Add(row);

				// Any count other than 1, including 0 or a fraction, adds a "(单栋)" row with the
				// area of one building. For the example above that row shows 1000.
				if(db_building_num != 1)
				{
					row = totalTable.NewRow();
					row[0] = "(单栋)";
					row[4] = db_sectArea.ToString(Db.StrNx);
					totalTable.Rows.Add(row);
				}
				#endregion

				#region 第二块之分区(区分容积率属性)
				// Each category keeps a running sum plus the list of its nameAndArea entries in
				// grid order. Sections with the same name are listed separately and are not
				// merged.
				double db_rateArea = 0,db_unRateArea = 0,db_hzArea = 0;
				ArrayList al_rateArea = new ArrayList();
				ArrayList al_unRateArea = new ArrayList();
				ArrayList al_hzArea = new ArrayList();
				nameAndArea sar;

				for(int i=0;i<dataGridViewSection.Rows.Count;i++)
				{
					string stName = dataGridViewSection.Rows[i].Cells["分区名称"].Value.ToString();
					int iNum = (int)Pub.GetValForceStrTo(dataGridViewSection.Rows[i].Cells["区数"].Value.ToString());

					// Rows flagged 分摊用 are left out of every category. The cast requires a bool in
					// that cell.
					if((bool)dataGridViewSection.Rows[i].Cells["分摊用"].Value == false)
					{
						sar = new nameAndArea();
						sar.name = dataGridViewSection.Rows[i].Cells["分区名称"].Value.ToString();
						// This area is for one building and is not multiplied by 栋数. For example,
						// 区数 2 × 区建筑面积 150 gives 300.
						sar.area = Pub.GetValForceStrTo(dataGridViewSection.Rows[i].Cells["区数"].Value.ToString()) * Pub.GetValForceStrTo(dataGridViewSection.Rows[i].Cells["区建筑面积"].Value.ToString());	

						// "计入但不分摊" goes into the same sum as "计入容积率". A value that matches no case
						// drops the section from every block.
						switch(dataGridViewSection.Rows[i].Cells["容积率属性"].Value.ToString())
						{
							case "计入容积率":
							case "计入但不分摊":
								db_rateArea = db_rateArea + sar.area;
								al_rateArea.Add(sar);
								break;
							case "不计入容积率":
								db_unRateArea = db_unRateArea + sar.area;
								al_unRateArea.Add(sar);
								break;
							case "核增面积":
								db_hzArea = db_hzArea + sar.area;
								al_hzArea.Add(sar);
								break;
						}
					}
				}

				// A block is emitted only when its sum is positive. It starts with a row holding
				// "" in column 0 and Db.StrToMergeAGridRow in column 1, then a heading row with
				// the label in column 2 and the sum in column 4, then one row per section with the
				// name in column 3.
				if(db_rateArea > 0)
				{
					row = totalTable.NewRow();
					row[0] = "";
					row[1] = Db.StrToMergeAGridRow;
					totalTable.Rows.Add(row);
					row = totalTable.NewRow();
					row[2] = "计入容积率面积";
					row[4] = db_rateArea.ToString(Db.StrNx);
					totalTable.Rows.Add(row);
					foreach(nameAndArea tmp in al_rateArea)
					{
						row = totalTable.NewRow();
						row[3] = tmp.name;
						row[4] = tmp.area.ToString(Db.StrNx);
						totalTable.Rows.Add(row);	
					}
				}

				// This block has the same layout as the one above, for sections marked 不计入容积率.
				if(db_unRateArea > 0)
				{
					row = totalTable.NewRow();
					row[0] = "";
					row[1] = Db.StrToMergeAGridRow;
					totalTable.Rows.Add(row);
					row = totalTable.NewRow();
					row[2] = "不计入容积率面积";
					row[4] = db_unRateArea.ToString(Db.StrNx);
					totalTable.Rows.Add(row);
					foreach(nameAndArea tmp in al_unRateArea)
					{
						row = totalTable.NewRow();
						row[3] = tmp.name;
						row[4] = tmp.area.ToString(Db.StrNx);
						totalTable.Rows.Add(row);	
					}
				}

				// This block has the same layout again, for sections marked 核增面积.
				if(db_hzArea > 0)
				{
					row = totalTable.NewRow();
					row[0] = "";
					row[1] = Db.StrToMergeAGridRow;
					totalTable.Rows.Add(row);
					row = totalTable.NewRow();
					row[2] = "核增建筑面积";
					row[4] = db_hzArea.ToString(Db.StrNx);
					totalTable.Rows.Add(row);
					foreach(nameAndArea tmp in al_hzArea)
					{
						row = totalTable.NewRow();
						row[3] = tmp.name;
						row[4] = tmp.area.ToString(Db.StrNx);
						totalTable.Rows.Add(row);	
					}
				}

				#endregion

				#region 表格的绘制
				// The alignment string has one character per column and ColsWidth has one width
				// per column, so both must change whenever a column is added to totalTable.
				body = new Body();
		
				body.DataSource = totalTable;
				//Grid属性
				body.ColsAlignString = "CCCCR";
		
				body.IsAverageColsWidth = false;
				body.ColsWidth = new int[]{150,70,150,150,150};
				body.Merge = GridMergeFlag.NONE;
				#endregion

			}
			else
			{
				// body is still null here, so the callers produce no output.
				MessageBox.Show("栋内单元面积(非分摊)之和必须大于0！","提示");
			}

			#endregion

			return body;
		}

		/// <summary>
		/// 建筑物的总面积、以及整个工程的总建筑面积
		/// </summary>
		private void 建筑汇总表_打印预览ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The && checks short-circuit, so calculateBuilding(curBuilding) runs only when the
			// section grid has rows and a current row. If it returns false, nothing is output.
			Cursor = Cursors.WaitCursor;
			
			if((dataGridViewSection.RowCount > 0) && (dataGridViewSection.CurrentRow != null) && calculateBuilding(curBuilding))
			{
				Body body = GetTotalBuildingBody();

				if(body !=  null)
				{
					Title title = new Title();
					title.Text = Db.NameCompany + @"  建筑面积汇总表";

					// The Body and Title are first loaded into the shared Db.misGoldPrinter
					// document, and then Preview shows it.
					Db.PreparePrintDocument(body,title);
					Db.misGoldPrinter.Preview();
				}
			}

			Cursor = Cursors.Default;
		}
		
		private void 建筑汇总表_打印ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			
			// This uses the same guard and body as the preview handler, but ends in Print.
			if((dataGridViewSection.RowCount > 0) && (dataGridViewSection.CurrentRow != null) && calculateBuilding(curBuilding))
			{
				Body body = GetTotalBuildingBody();
		
				if(body !=  null)
				{
					Title title = new Title();
					title.Text = Db.NameCompany + @"  建筑面积汇总表";
			
					Db.PreparePrintDocument(body,title);
					Db.misGoldPrinter.Print();
				}
			}

			Cursor = Cursors.Default;
		}

		private void 建筑汇总表_输出到ExcelToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			
			if((dataGridViewSection.RowCount > 0) && (dataGridViewSection.CurrentRow != null) && calculateBuilding(curBuilding))
			{
				Body body = GetTotalBuildingBody();
		
				if(body !=  null)
				{
					Title title = new Title();
					title.Text = Db.NameCompany + @"  建筑面积汇总表";
			
					// The Excel export takes the Body and Title directly, without
					// PreparePrintDocument.
					Db.ExportBodyToExcel(body, title);
				}
			}

			Cursor = Cursors.Default;
		}

		private void 建筑汇总表_输出csv文件ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			
			if((dataGridViewSection.RowCount > 0) && (dataGridViewSection.CurrentRow != null) && calculateBuilding(curBuilding))
			{
				Body body = GetTotalBuildingBody();
		
				if(body !=  null)
				{
					Title title = new Title();
					title.Text = Db.NameCompany + @"  建筑面积汇总表";
			
					// The CSV export receives the same Body and Title as the Excel export.
					Db.ExportBodyToCsv(body,title);
				}
			}

			Cursor = Cursors.Default;
		}
	
		private void toolStripSplitButton建筑汇总表_ButtonClick(object sender, System.EventArgs e)
		{
			// Clicking the split button itself runs print preview.
			建筑汇总表_打印预览ToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// 获得“总工程汇总表”主体部分
		/// </summary>
		/// <returns></returns>
		private Body GetTotalProjectBody()
		{
			Body body = null;
			// This layout has no 栋数 column, so the category label is in column 1, the section name
			// in column 2 and the area in column 3.
			DataTable totalTable = new DataTable();

			#region 数据对象设置

			totalTable.Columns.Add(new DataColumn("建筑物名称",typeof(string)));
			totalTable.Columns.Add(new DataColumn("容积率属性",typeof(string)));
			totalTable.Columns.Add(new DataColumn("功能分区名称",typeof(string)));
			totalTable.Columns.Add(new DataColumn("建筑面积",typeof(string)));

			DataRow row;

			#region 三个标志量

			//计入容积率有关的数量关系（总表）
			DataTable rateTable = new DataTable();
			// Each of these three tables merges project-wide section areas by name. The area
			// column is double so that areas can be added before they are formatted.
			rateTable.Columns.Add(new DataColumn("名称",typeof(string)));
			rateTable.Columns.Add(new DataColumn("面积",typeof(double)));
			//不计入容积率有关的数量关系（总表）
			DataTable unRateTable = new DataTable();
			unRateTable.Columns.Add(new DataColumn("名称",typeof(string)));
			unRateTable.Columns.Add(new DataColumn("面积",typeof(double)));
			//核增有关的数量关系（总表）
			DataTable hzTable = new DataTable();
			hzTable.Columns.Add(new DataColumn("名称",typeof(string)));
			hzTable.Columns.Add(new DataColumn("面积",typeof(double)));

			// totalArea comes from the building cells, while rate, unRate and hz come from the
			// non-分摊 section rows, so the category sums need not add up to totalArea.
			double totalArea = 0;
			double rate = 0;
			double unRate = 0;
			double hz = 0;
			#endregion

			#endregion

			#region 判断是否正确（每栋至少有一个有效的分区）、并主体数据生成

			// In the first pass, an empty building grid returns null with no message.
			if(dataGridViewBuilding.Rows.Count > 0)
			{
				for(int i=0;i<dataGridViewBuilding.Rows.Count;i++)
				{
					// Each building goes through calculateBuilding before its 栋建筑面积 and 栋数 cells
					// are read. One false result aborts the whole table.
					if(!calculateBuilding(dataGridViewBuilding.Rows[i].Cells["建筑名称"].Value.ToString()))
					{
						return null;
					}
					// For example, buildings of 1000 × 3 and 500 × 1 give a totalArea of 3500.
					totalArea = totalArea + Pub.GetValForceStrTo(dataGridViewBuilding.Rows[i].Cells["栋建筑面积"].Value.ToString()) * Pub.GetValForceStrTo(dataGridViewBuilding.Rows[i].Cells["栋数"].Value.ToString());
				}
			}
			else
			{
				return null;
			}

			// This trial limit applies to the whole project total and calls Db.CheckIsRegistered()
			// rather than reading Db.IsRegistered.
			if(!Db.CheckIsRegistered() && totalArea > 15000)
			{
				MessageBox.Show("抱歉：试用版仅能输出[建筑面积]少于15,000平米的工程！","提示");
				return null;
			}

			if(totalArea > 0)
			{
				for(int i=0;i<dataGridViewBuilding.Rows.Count;i++)
				{
					string buildingName = dataGridViewBuilding.Rows[i].Cells["建筑名称"].Value.ToString();
					double building_num = Pub.GetValForceStrTo(dataGridViewBuilding.Rows[i].Cells["栋数"].Value.ToString());
					// The whole section table is scanned once for each building, so the work grows
					// as buildings × sections.
					for(int k=0;k<dsProject.Tables["分区表"].Rows.Count;k++)
					{
						// RowState is tested first because reading fields of a Deleted DataRow
						// throws. Building names are compared case-insensitively through ToUpper.
						// The casts require a string name and a bool 分摊用 value.
						if(dsProject.Tables["分区表"].Rows[k].RowState != System.Data.DataRowState.Deleted && ((string)dsProject.Tables["分区表"].Rows[k]["建筑名称"]).ToUpper() == buildingName.ToUpper() && (bool)dsProject.Tables["分区表"].Rows[k]["分摊用"] == false)
						{
							string stName = dsProject.Tables["分区表"].Rows[k]["分区名称"].ToString();
							double db_num = Pub.GetValForceStrTo(dsProject.Tables["分区表"].Rows[k]["区数"].ToString());
							string tmpName = dsProject.Tables["分区表"].Rows[k]["分区名称"].ToString();
							// Unlike the per-building tables, this area is multiplied by 栋数: 区建筑面积
							// 500 × 区数 1 × 栋数 2 gives 1000.
							double db_tmpArea = Pub.GetValForceStrTo(dsProject.Tables["分区表"].Rows[k]["区建筑面积"].ToString()) * db_num * building_num;
							bool bl;

							switch(dsProject.Tables["分区表"].Rows[k]["容积率属性"].ToString())
							{
								case "计入容积率":
								case "计入但不分摊":
									rate = rate + db_tmpArea;
									bl = false;
									// This is a linear search on the exact, case-sensitive name.
									// 住宅 with 1000 from one building and 300 from another ends up
									// as a single row of 1300, placed where the name first
									// appeared.
									for(int am=0;am<rateTable.Rows.Count;am++)
									{
										if(rateTable.Rows[am]["名称"].ToString() == tmpName)
										{
											bl = true;
											rateTable.Rows[am]["面积"] = (double)rateTable.Rows[am]["面积"] + db_tmpArea;
											break;
										}
									}
									if(!bl)
									{
										row = rateTable.NewRow();
										row["名称"] = tmpName;
										row["面积"] = db_tmpArea;
										rateTable.Rows.Add(row);
									}
									break;

								case "不计入容积率":
									unRate = unRate + db_tmpArea;
									bl = false;
									// This is the same merge-by-name step, applied to the 不计入容积率
									// table.
									for(int am=0;am<unRateTable.Rows.Count;am++)
									{
										if(unRateTable.Rows[am]["名称"].ToString() == tmpName)
										{
											bl = true;
											unRateTable.Rows[am]["面积"] = (double)unRateTable.Rows[am]["面积"] + db_tmpArea;
											break;
										}
									}
									if(!bl)
									{
										row = unRateTable.NewRow();
										row["名称"] = tmpName;
										row["面积"] = db_tmpArea;
										unRateTable.Rows.Add(row);
									}
									break;

								case "核增面积":
									hz = hz + db_tmpArea;
									bl = false;
									// This is the same merge-by-name step, applied to the 核增面积
									// table.
									for(int am=0;am<hzTable.Rows.Count;am++)
									{
										if(hzTable.Rows[am]["名称"].ToString() == tmpName)
										{
											bl = true;
											hzTable.Rows[am]["面积"] = (double)hzTable.Rows[am]["面积"] + db_tmpArea;
											break;
										}
									}
									if(!bl)
									{
										row = hzTable.NewRow();
										row["名称"] = tmpName;
										row["面积"] = db_tmpArea;
										hzTable.Rows.Add(row);
									}
									break;
							}
						}
					}
				}

				#region （上块）

				#region 第一块之“总工程建筑面积”
				// The grand total row comes first, with its area in column 3.
				row = totalTable.NewRow();
				row[0] = "工程总建筑面积";
				row[3] = totalArea.ToString(Db.StrNx);
				totalTable.Rows.Add(row);
				#endregion

				#region 第二块之分区(区分容积率属性)

				// Each block begins with the same marker row as the building table, then a heading
				// in column 1 with the sum in column 3, then one merged name per row.
				if(rate>0)
				{
					row = totalTable.NewRow();
					row[0] = "";
					row[1] = Db.StrToMergeAGridRow;
					totalTable.Rows.Add(row);
					row = totalTable.NewRow();
					row[1] = "计入容积率面积";
					row[3] = rate.ToString(Db.StrNx);
					totalTable.Rows.Add(row);
					for(int i=0;i<rateTable.Rows.Count;i++)
					{
						row = totalTable.NewRow();
						row[2] = rateTable.Rows[i]["名称"];
						row[3] = ((double)rateTable.Rows[i]["面积"]).ToString(Db.StrNx);
						totalTable.Rows.Add(row);
					}
				}

				if(unRate>0)
				{
					row = totalTable.NewRow();
					row[0] = "";
					row[1] = Db.StrToMergeAGridRow;
					totalTable.Rows.Add(row);
					row = totalTable.NewRow();
					row[1] = "不计入容积率面积";
					row[3] = unRate.ToString(Db.StrNx);
					totalTable.Rows.Add(row);
					for(int i=0;i<unRateTable.Rows.Count;i++)
					{
						row = totalTable.NewRow();
						row[2] = unRateTable.Rows[i]["名称"];
						row[3] = ((double)unRateTable.Rows[i]["面积"]).ToString(Db.StrNx);
						totalTable.Rows.Add(row);
					}
				}

				if(hz>0)
				{
					row = totalTable.NewRow();
					row[0] = "";
					row[1] = Db.StrToMergeAGridRow;
					totalTable.Rows.Add(row);
					row = totalTable.NewRow();
					row[1] = "核增建筑面积";
					row[3] = hz.ToString(Db.StrNx);
					totalTable.Rows.Add(row);
					for(int i=0;i<hzTable.Rows.Count;i++)
					{
						row = totalTable.NewRow();
						row[2] = hzTable.Rows[i]["名称"];
						row[3] = ((double)hzTable.Rows[i]["面积"]).ToString(Db.StrNx);
						totalTable.Rows.Add(row);
					}
				}
				#endregion

				#endregion

				#region 表格生成

				// There are four alignment characters and four widths to match the four columns of
				// totalTable.
				body = new Body();
		
				body.DataSource = totalTable;
				//Grid属性
				body.ColsAlignString = "CCCR";
		
				body.IsAverageColsWidth = false;
				body.ColsWidth = new int[]{170,170,170,170};
				body.Merge = GridMergeFlag.NONE;
				#endregion

			}
			else
			{
				// A totalArea of zero or less leaves body null.
				MessageBox.Show("总工程建筑面积(非分摊)之和必须大于0！","提示");
			}

			#endregion

			return body;
		}
		
		private void 总工程汇总表_打印预览ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			
			// This guard does not call calculateBuilding, because GetTotalProjectBody runs it for
			// each building itself.
			if((dataGridViewBuilding.RowCount > 0) && (dataGridViewBuilding.CurrentRow != null))
			{
				Body body = GetTotalProjectBody();

				if(body !=  null)
				{
					Title title = new Title();
					title.Text = Db.NameCompany + @"  总工程面积汇总表";

					Db.PreparePrintDocument(body, title);
					Db.misGoldPrinter.Preview();
				}
			}

			Cursor = Cursors.Default;
		}

		private void 总工程汇总表_打印ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			
			if((dataGridViewBuilding.RowCount > 0) && (dataGridViewBuilding.CurrentRow != null))
			{
				Body body = GetTotalProjectBody();
		
				if(body !=  null)
				{
					Title title = new Title();
					title.Text = Db.NameCompany + @"  总工程面积汇总表";
					
					Db.PreparePrintDocument(body, title);
					Db.misGoldPrinter.Print();
				}
			}

			Cursor = Cursors.Default;
		}

		private void 总工程汇总表_输出到ExcelToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			if((dataGridViewBuilding.RowCount > 0) && (dataGridViewBuilding.CurrentRow != null))
			{
				Body body = GetTotalProjectBody();
		
				if(body !=  null)
				{
					Title title = new Title();
					title.Text = Db.NameCompany + @"  总工程面积汇总表";
			
					Db.ExportBodyToExcel(body,title);
				}
			}

			Cursor = Cursors.Default;
		}

		private void 总工程汇总表_输出csv文件ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;

			if((dataGridViewBuilding.RowCount > 0) && (dataGridViewBuilding.CurrentRow != null))
			{
				Body body = GetTotalProjectBody();
		
				if(body !=  null)
				{
					Title title = new Title();
					title.Text = Db.NameCompany + @"  总工程面积汇总表";
			
					Db.ExportBodyToCsv(body,title);
				}
			}

			Cursor = Cursors.Default;
		}

		private void toolStripSplitButton总工程汇总表_ButtonClick(object sender, System.EventArgs e)
		{
			// Clicking the split button itself runs the project print preview.
			总工程汇总表_打印预览ToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// 获得“总工程按建筑分类的汇总表”主体部分
		/// </summary>
		/// <returns></returns>
		private Body GetTotalProjectBodyByBuilding()
		{
			Body body = null;
			// This uses the same five-column layout as GetTotalBuildingBody, so the same cell
			// positions apply.
			DataTable totalTable = new DataTable();

			#region 数据库对象设置
	
			totalTable.Columns.Add(new DataColumn("建筑物名称",typeof(string)));
			totalTable.Columns.Add(new DataColumn("栋数",typeof(string)));
			totalTable.Columns.Add(new DataColumn("容积率属性",typeof(string)));
			totalTable.Columns.Add(new DataColumn("功能分区名称",typeof(string)));
			totalTable.Columns.Add(new DataColumn("建筑面积",typeof(string)));
	
			DataRow row;
	
			#endregion

			#region 判断是否正确（每栋至少有一个有效的分区）、并主体数据生成

			double totalArea = 0;
			if(dataGridViewBuilding.Rows.Count > 0)
			{
				for(int i=0;i<dataGridViewBuilding.Rows.Count;i++)
				{
					// The first pass is the same as in GetTotalProjectBody: any failed
					// calculateBuilding, or an empty grid, returns null.
					if(!calculateBuilding(dataGridViewBuilding.Rows[i].Cells["建筑名称"].Value.ToString()))
					{
						return null;
					}
					totalArea = totalArea + Pub.GetValForceStrTo(dataGridViewBuilding.Rows[i].Cells["栋建筑面积"].Value.ToString()) * Pub.GetValForceStrTo(dataGridViewBuilding.Rows[i].Cells["栋数"].Value.ToString());
				}
			}
			else
			{
				return null;
			}

			if(!Db.CheckIsRegistered() && totalArea > 15000)
			{
				MessageBox.Show("抱歉：试用版仅能输出[建筑面积]少于15,000平米的工程！","提示");
				return null;
			}

			if(totalArea > 0)
			{
				#region 第一块之“总工程建筑面积”
				// The project total row is written once, and after it come the blocks for each
				// building.
				row = totalTable.NewRow();
				row[0] = "工程总建筑面积";
				row[4] = totalArea.ToString(Db.StrNx);
				totalTable.Rows.Add(row);
				#endregion

				for(int i=0;i<dataGridViewBuilding.Rows.Count;i++)
				{
					string buildingName = dataGridViewBuilding.Rows[i].Cells["建筑名称"].Value.ToString();
					double building_num = Pub.GetValForceStrTo(dataGridViewBuilding.Rows[i].Cells["栋数"].Value.ToString());
					double db_sectArea = Pub.GetValForceStrTo(dataGridViewBuilding.Rows[i].Cells["栋建筑面积"].Value.ToString());
					
					#region 第一块之建筑名称与相应的面积
					// Every building begins with a marker row, followed by its name, 栋数 and total
					// area (栋数 × 栋建筑面积).
					row = totalTable.NewRow();
					row[0] = "";
					row[1] = Db.StrToMergeAGridRow;
					totalTable.Rows.Add(row);
					row = totalTable.NewRow();
					row[0] = buildingName;
					row[1] = building_num;
					row[4] = (building_num * db_sectArea).ToString(Db.StrNx);
					totalTable.Rows.Add(row);

					// As in the single-building table, a count other than 1 adds a "(单栋)" row.
					if(building_num != 1)
					{
						row = totalTable.NewRow();
						row[0] = "(单栋)";
						row[4] = db_sectArea.ToString(Db.StrNx);
						totalTable.Rows.Add(row);
					}
					#endregion

					#region 第二块之分区(区分容积率属性)
					double db_rateArea = 0,db_unRateArea = 0,db_hzArea = 0;
					ArrayList al_rateArea = new ArrayList();
					ArrayList al_unRateArea = new ArrayList();
					ArrayList al_hzArea = new ArrayList();
					nameAndArea sar;

					// Sections are read from dsProject instead of dataGridViewSection, so every
					// building's sections are included whichever building is selected. The row
					// filter is the same as in GetTotalProjectBody.
					for(int k=0;k<dsProject.Tables["分区表"].Rows.Count;k++)
					{
						if(dsProject.Tables["分区表"].Rows[k].RowState != System.Data.DataRowState.Deleted && ((string)dsProject.Tables["分区表"].Rows[k]["建筑名称"]).ToUpper() == buildingName.ToUpper() && (bool)dsProject.Tables["分区表"].Rows[k]["分摊用"] == false)
						{
							sar = new nameAndArea();
							sar.name = dsProject.Tables["分区表"].Rows[k]["分区名称"].ToString();
							// This is an area for one building, as in GetTotalBuildingBody, and
							// sections are listed without merging by name.
							sar.area = Pub.GetValForceStrTo(dsProject.Tables["分区表"].Rows[k]["区数"].ToString()) * Pub.GetValForceStrTo(dsProject.Tables["分区表"].Rows[k]["区建筑面积"].ToString());	

							switch(dsProject.Tables["分区表"].Rows[k]["容积率属性"].ToString())
							{
								case "计入容积率":
								case "计入但不分摊":
									db_rateArea = db_rateArea + sar.area;
									al_rateArea.Add(sar);
									break;
								case "不计入容积率":
									db_unRateArea = db_unRateArea + sar.area;
									al_unRateArea.Add(sar);
									break;
								case "核增面积":
									db_hzArea = db_hzArea + sar.area;
									al_hzArea.Add(sar);
									break;
							}
						}
					}

					// The category blocks have the same layout as the single-building table,
					// repeated for each building.
					if(db_rateArea > 0)
					{
						row = totalTable.NewRow();
						row[0] = "";
						row[1] = Db.StrToMergeAGridRow;
						totalTable.Rows.Add(row);
						row = totalTable.NewRow();
						row[2] = "计入容积率面积";
						row[4] = db_rateArea.ToString(Db.StrNx);
						totalTable.Rows.Add(row);
						foreach(nameAndArea tmp in al_rateArea)
						{
							row = totalTable.NewRow();
							row[3] = tmp.name;
							row[4] = tmp.area.ToString(Db.StrNx);
							totalTable.Rows.Add(row);	
						}
					}

					if(db_unRateArea > 0)
					{
						row = totalTable.NewRow();
						row[0] = "";
						row[1] = Db.StrToMergeAGridRow;
						totalTable.Rows.Add(row);
						row = totalTable.NewRow();
						row[2] = "不计入容积率面积";
						row[4] = db_unRateArea.ToString(Db.StrNx);
						totalTable.Rows.Add(row);
						foreach(nameAndArea tmp in al_unRateArea)
						{
							row = totalTable.NewRow();
							row[3] = tmp.name;
							row[4] = tmp.area.ToString(Db.StrNx);
							totalTable.Rows.Add(row);	
						}
					}

					if(db_hzArea > 0)
					{
						row = totalTable.NewRow();
						row[0] = "";
						row[1] = Db.StrToMergeAGridRow;
						totalTable.Rows.Add(row);
						row = totalTable.NewRow();
						row[2] = "核增建筑面积";
						row[4] = db_hzArea.ToString(Db.StrNx);
						totalTable.Rows.Add(row);
						foreach(nameAndArea tmp in al_hzArea)
						{
							row = totalTable.NewRow();
							row[3] = tmp.name;
							row[4] = tmp.area.ToString(Db.StrNx);
							totalTable.Rows.Add(row);	
						}
					}

					#endregion
				}

				#region 生成表格
				// The alignment and widths match the five columns of totalTable.
				body = new Body();
		
				body.DataSource = totalTable;
				//Grid属性
				body.ColsAlignString = "CCCCR";
		
				body.IsAverageColsWidth = false;
				body.ColsWidth = new int[]{150,70,150,150,150};
				body.Merge = GridMergeFlag.NONE;
				#endregion
			}
			else
			{
				MessageBox.Show("总工程建筑面积(非分摊)之和必须大于0！","提示");
			}

			#endregion

			return body;
		}

		private void 总工程分建筑汇总表_打印预览ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;

			// As in the other project handlers, calculateBuilding is left to
			// GetTotalProjectBodyByBuilding.
			if((dataGridViewBuilding.RowCount > 0) && (dataGridViewBuilding.CurrentRow != null))
			{
				Body body = GetTotalProjectBodyByBuilding();

				if(body !=  null)
				{
					Title title = new Title();
					title.Text = Db.NameCompany + @"  总工程分建筑面积汇总表";

					Db.PreparePrintDocument(body, title);
					Db.misGoldPrinter.Preview();
				}
			}

			Cursor = Cursors.Default;
		}

		private void 总工程分建筑汇总表_打印ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			
			if((dataGridViewBuilding.RowCount > 0) && (dataGridViewBuilding.CurrentRow != null))
			{
				// The by-building table goes to the printer through the shared print document.
				Body body = GetTotalProjectBodyByBuilding();

				if(body !=  null)
				{
					Title title = new Title();
					title.Text = Db.NameCompany + @"  总工程分建筑面积汇总表";
					
					Db.PreparePrintDocument(body, title);
					Db.misGoldPrinter.Print();
				}
			}

			Cursor = Cursors.Default;
		}

		private void 总工程分建筑汇总表_输出到ExcelToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;

			if((dataGridViewBuilding.RowCount > 0) && (dataGridViewBuilding.CurrentRow != null))
			{
				Body body = GetTotalProjectBodyByBuilding();
		
				if(body !=  null)
				{
					Title title = new Title();
					title.Text = Db.NameCompany + @"  总工程分建筑面积汇总表";
			
					// The Excel export receives the by-building table with its own title.
					Db.ExportBodyToExcel(body, title);
				}
			}

			Cursor = Cursors.Default;
		}

		private void 总工程分建筑汇总表_输出csv文件ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;

			if((dataGridViewBuilding.RowCount > 0) && (dataGridViewBuilding.CurrentRow != null))
			{
				Body body = GetTotalProjectBodyByBuilding();
		
				if(body !=  null)
				{
					Title title = new Title();
					title.Text = Db.NameCompany + @"  总工程分建筑面积汇总表";
			
					// The CSV export receives the same Body and Title as the Excel export.
					Db.ExportBodyToCsv(body,title);
				}
			}

			Cursor = Cursors.Default;
		}
	}
}
