/*
 * Handles edits to a four-level hierarchy of buildings, sections, floors and units, held in four
 * tables of dsProject. Each child row points to its parents only through name columns (建筑名称, 分区名称,
 * 楼层名称). Renaming rewrites those columns in every child table, copying clones child rows under the
 * new name, and deleting removes child rows that match the current names. The current-cell
 * handlers keep curSection and curLayer in step with the grids and rebuild the floor and unit
 * BindingSource filters from curBuilding, curSection and curLayer. Name checks skip Deleted rows
 * and compare ToUpper forms, so names must be unique regardless of case. Context-menu items
 * forward to the matching button handlers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

namespace MyBuildingStat
{
	public partial class FormProject : Form
	{
		/// <summary>
		/// Doubles single quotes so a name can sit inside a quoted DataView filter literal. For
		/// example, A'1 becomes A''1. Null is returned as null, and string concatenation then treats it
		/// as an empty literal.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Renames the selected building to the text in textBox当前建筑 and cascades the new name into
		/// the section, floor and unit tables. Without a current row nothing happens. A blank name,
		/// or a name already used by any non-deleted building, stops with a message. The selected
		/// building's own row takes part in the scan, so a change that differs only in case, such
		/// as a1 for A1, is refused.
		/// </summary>
		private void button改名建筑_Click(object sender, EventArgs e)
		{
			if (this.dataGridViewBuilding.CurrentRow != null)
			{
				// The old name is read from the grid before the edit, and child rows are later
				// matched on it.
				string oldBuildingName = this.dataGridViewBuilding.Rows[this.dataGridViewBuilding.CurrentRow.Index].Cells["建筑名称"].Value.ToString();
				string newBuildingName = this.textBox当前建筑.Text;
				if (newBuildingName.Trim() == "")
				{
					MessageBox.Show("[新[建筑名称]不能为空！", "提示");
				}
				else
				{
					bool isUnique = true;
					int rowIndex = 0;
					// The scan stops at the first clash. RowState is tested first because the
					// current values of a Deleted row cannot be read. Comparing ToUpper forms
					// makes "a1" and "A1" count as the same name.
					while (rowIndex < this.dsProject.Tables["建筑表"].Rows.Count && isUnique)
					{
						if (this.dsProject.Tables["建筑表"].Rows[rowIndex].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["建筑表"].Rows[rowIndex]["建筑名称"]).ToUpper() == newBuildingName.ToUpper())
						{
							isUnique = false;
						}
						rowIndex++;
					}
					if (!isUnique)
					{
						MessageBox.Show("[建筑名称]必须是唯一的！请更正。\n请先在[当前建筑]文本框中写好新建筑名称。", "提示");
					}
					else if (Pub.IsWarningYesNo("确定将建筑【" + oldBuildingName + "】改名为【" + newBuildingName + "】?"))
					{
						// Writing through the grid cell and then calling EndEdit commits the new
						// name to the bound building row before any child table is touched.
						this.dataGridViewBuilding.Rows[this.dataGridViewBuilding.CurrentRow.Index].Cells["建筑名称"].Value = newBuildingName;
						this.bindingSourceBuilding.EndEdit();
						// Child rows are matched on the old name, ignoring case, and given the new
						// name. No rows are added or removed in these loops, so reading Count on
						// each pass still visits every row once.
						for (int i = 0; i < this.dsProject.Tables["分区表"].Rows.Count; i++)
						{
							if (this.dsProject.Tables["分区表"].Rows[i].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["分区表"].Rows[i]["建筑名称"]).ToUpper() == oldBuildingName.ToUpper())
							{
								this.dsProject.Tables["分区表"].Rows[i]["建筑名称"] = newBuildingName;
							}
						}
						this.bindingSourceSection.EndEdit();
						for (int i = 0; i < this.dsProject.Tables["楼层表"].Rows.Count; i++)
						{
							if (this.dsProject.Tables["楼层表"].Rows[i].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["楼层表"].Rows[i]["建筑名称"]).ToUpper() == oldBuildingName.ToUpper())
							{
								this.dsProject.Tables["楼层表"].Rows[i]["建筑名称"] = newBuildingName;
							}
						}
						this.bindingSourceLayer.EndEdit();
						for (int i = 0; i < this.dsProject.Tables["单元表"].Rows.Count; i++)
						{
							if (this.dsProject.Tables["单元表"].Rows[i].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["单元表"].Rows[i]["建筑名称"]).ToUpper() == oldBuildingName.ToUpper())
							{
								this.dsProject.Tables["单元表"].Rows[i]["建筑名称"] = newBuildingName;
							}
						}
						this.bindingSourceCell.EndEdit();
						// Invoked directly, as if the current cell had moved, once every table
						// holds the new name.
						this.dataGridViewBuilding_CurrentCellChanged(new object(), new EventArgs());
					}
				}
			}
		}
		

		/// <summary>
		/// Adds a building named by textBox当前建筑 with the selected building's 栋数. It then duplicates
		/// every non-deleted section, floor and unit row of the old building under the new name.
		/// The same blank and uniqueness checks as renaming apply, and the user must confirm.
		/// </summary>
		private void button复制建筑_Click(object sender, EventArgs e)
		{
			if (this.dataGridViewBuilding.CurrentRow != null)
			{
				string oldBuildingName = this.dataGridViewBuilding.Rows[this.dataGridViewBuilding.CurrentRow.Index].Cells["建筑名称"].Value.ToString();
				string oldBuildingCount = this.dataGridViewBuilding.Rows[this.dataGridViewBuilding.CurrentRow.Index].Cells["栋数"].Value.ToString();
				string newBuildingName = this.textBox当前建筑.Text;
				if (newBuildingName.Trim() == "")
				{
					MessageBox.Show("新[建筑名称]不能为空！", "提示");
				}
				else
				{
					bool isUnique = true;
					int rowIndex = 0;
					while (rowIndex < this.dsProject.Tables["建筑表"].Rows.Count && isUnique)
					{
						if (this.dsProject.Tables["建筑表"].Rows[rowIndex].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["建筑表"].Rows[rowIndex]["建筑名称"]).ToUpper() == newBuildingName.ToUpper())
						{
							isUnique = false;
						}
						rowIndex++;
					}
					if (!isUnique)
					{
						MessageBox.Show("[建筑名称]必须是唯一的！请更正。\n请先在[当前建筑]文本框中写好新建筑名称。", "提示");
					}
					else if (Pub.IsWarningYesNo("确定将建筑【" + oldBuildingName + "】复制一份为【" + newBuildingName + "】?"))
					{
						DataRow newBuildingRow = this.dsProject.Tables["建筑表"].NewRow();
						newBuildingRow["建筑名称"] = newBuildingName;
						newBuildingRow["栋数"] = Pub.GetValForceStrTo(oldBuildingCount);
						this.dsProject.Tables["建筑表"].Rows.Add(newBuildingRow);
						this.bindingSourceBuilding.EndEdit();
						// The row count is captured before the loop, so only rows that existed
						// before copying are scanned. For example, with 3 rows of which 2 match,
						// indexes 0 to 2 are checked, and the copies appended at indexes 3 and 4
						// are not revisited.
						int rowCount = this.dsProject.Tables["分区表"].Rows.Count;
						for (int i = 0; i < rowCount; i++)
						{
							if (this.dsProject.Tables["分区表"].Rows[i].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["分区表"].Rows[i]["建筑名称"]).ToUpper() == oldBuildingName.ToUpper())
							{
								DataRow newSectionRow = this.dsProject.Tables["分区表"].NewRow();
								newSectionRow["建筑名称"] = newBuildingName;
								// Column 0 keeps the new name set just above, and every later
								// column is copied from the source row by position. This copy
								// therefore requires the building-name column to be the first
								// column of the table.
								for (int j = 1; j < this.dsProject.Tables["分区表"].Columns.Count; j++)
								{
									newSectionRow[j] = this.dsProject.Tables["分区表"].Rows[i][j];
								}
								this.dsProject.Tables["分区表"].Rows.Add(newSectionRow);
							}
						}
						this.bindingSourceSection.EndEdit();
						rowCount = this.dsProject.Tables["楼层表"].Rows.Count;
						for (int i = 0; i < rowCount; i++)
						{
							if (this.dsProject.Tables["楼层表"].Rows[i].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["楼层表"].Rows[i]["建筑名称"]).ToUpper() == oldBuildingName.ToUpper())
							{
								DataRow newLayerRow = this.dsProject.Tables["楼层表"].NewRow();
								newLayerRow["建筑名称"] = newBuildingName;
								for (int j = 1; j < this.dsProject.Tables["楼层表"].Columns.Count; j++)
								{
									newLayerRow[j] = this.dsProject.Tables["楼层表"].Rows[i][j];
								}
								this.dsProject.Tables["楼层表"].Rows.Add(newLayerRow);
							}
						}
						this.bindingSourceLayer.EndEdit();
						rowCount = this.dsProject.Tables["单元表"].Rows.Count;
						for (int i = 0; i < rowCount; i++)
						{
							if (this.dsProject.Tables["单元表"].Rows[i].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["单元表"].Rows[i]["建筑名称"]).ToUpper() == oldBuildingName.ToUpper())
							{
								DataRow newCellRow = this.dsProject.Tables["单元表"].NewRow();
								newCellRow["建筑名称"] = newBuildingName;
								for (int j = 1; j < this.dsProject.Tables["单元表"].Columns.Count; j++)
								{
									newCellRow[j] = this.dsProject.Tables["单元表"].Rows[i][j];
								}
								this.dsProject.Tables["单元表"].Rows.Add(newCellRow);
							}
						}
						this.bindingSourceCell.EndEdit();
					}
				}
			}
		}
		

		/// <summary>
		/// Replaces the grid's default data-error dialog with a short prompt asking for a valid
		/// value. The event args are left unchanged.
		/// </summary>
		private void dataGridViewBuilding_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			MessageBox.Show("请输入合法数值！", "提示");
		}
		
		/// <summary>
		/// Each context-menu item calls the matching button handler with placeholder sender and
		/// event arguments.
		/// </summary>
		private void 新增建筑ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.button新增建筑_Click(new object(), new EventArgs());
		}
		
		private void 删除建筑ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.button删除建筑_Click(new object(), new EventArgs());
		}
		
		private void 改名建筑ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.button改名建筑_Click(new object(), new EventArgs());
		}
		
		private void 复制建筑ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.button复制建筑_Click(new object(), new EventArgs());
		}
		
		/// <summary>
		/// Disables all four building actions while the grid's current cell holds an uncommitted
		/// edit and enables them otherwise. This stops the menu from running an action while a cell
		/// value is still being typed.
		/// </summary>
		private void contextMenuStripBuilding_Opening(object sender, CancelEventArgs e)
		{
			if (this.dataGridViewBuilding.IsCurrentCellDirty)
			{
				this.新增建筑ToolStripMenuItem.Enabled = false;
				this.删除建筑ToolStripMenuItem.Enabled = false;
				this.改名建筑ToolStripMenuItem.Enabled = false;
				this.复制建筑ToolStripMenuItem.Enabled = false;
			}
			else
			{
				this.新增建筑ToolStripMenuItem.Enabled = true;
				this.删除建筑ToolStripMenuItem.Enabled = true;
				this.改名建筑ToolStripMenuItem.Enabled = true;
				this.复制建筑ToolStripMenuItem.Enabled = true;
			}
		}
		
		/// <summary>
		/// Runs when the section grid's current cell moves, and when called directly after section
		/// edits. It stores the selected section name and narrows the floor grid to that building
		/// and section. It then takes the current floor from the filtered grid and narrows the unit
		/// grid to all three names.
		/// </summary>
		private void dataGridViewSection_CurrentCellChanged(object sender, EventArgs e)
		{
			// An empty grid or no current row means no section is selected. curSection then
			// becomes empty, and the filters below match only rows whose section name is empty.
			if (this.dataGridViewSection.RowCount > 0 && this.dataGridViewSection.CurrentRow != null)
			{
				// While rows are being removed, Mono moves the current cell to a row whose value is not there yet (null); it reads as "".
				this.curSection = Convert.ToString(this.dataGridViewSection.Rows[this.dataGridViewSection.CurrentRow.Index].Cells["分区名称"].Value);
			}
			else
			{
				this.curSection = "";
			}
			this.textBox当前分区.Text = this.curSection;
			// The floor filter must be set before the current floor is read below. Changing it
			// changes which rows the floor grid shows, and so which row is current.
			this.bindingSourceLayer.Filter = "建筑名称='" + EscapeFilterValue(this.curBuilding) + "'and 分区名称='" + EscapeFilterValue(this.curSection) + "'";
			if (this.dataGridViewLayer.RowCount > 0 && this.dataGridViewLayer.CurrentRow != null)
			{
				this.curLayer = this.dataGridViewLayer.Rows[this.dataGridViewLayer.CurrentRow.Index].Cells["楼层名称"].Value.ToString();
			}
			else
			{
				this.curLayer = "";
			}
			this.textBox当前楼层.Text = this.curLayer;
			// The unit filter uses all three names. With an empty curLayer, it shows only units
			// whose floor name is empty.
			this.bindingSourceCell.Filter = "建筑名称='" + EscapeFilterValue(this.curBuilding) + "' and 分区名称='" + EscapeFilterValue(this.curSection) + "' and 楼层名称='" + EscapeFilterValue(this.curLayer) + "'";
		}

		/// <summary>
		/// Adds a section named by textBox当前分区 to the current building, with 区数 1, 分摊用 false and
		/// 容积率属性 计入容积率. Section names only need to be unique within one building. The blank check
		/// trims the text, but the text is stored untrimmed, as typed.
		/// </summary>
		private void button新增分区_Click(object sender, EventArgs e)
		{
			if (this.curBuilding.Trim() != "" && this.textBox当前分区.Text.Trim() != "")
			{
				bool isUnique = true;
				int rowIndex = 0;
				while (rowIndex < this.dsProject.Tables["分区表"].Rows.Count && isUnique)
				{
					if (this.dsProject.Tables["分区表"].Rows[rowIndex].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["分区表"].Rows[rowIndex]["建筑名称"]).ToUpper() == this.curBuilding.ToUpper() && ((string)this.dsProject.Tables["分区表"].Rows[rowIndex]["分区名称"]).ToUpper() == this.textBox当前分区.Text.ToUpper())
					{
						isUnique = false;
					}
					rowIndex++;
				}
				if (isUnique)
				{
					DataRow newSectionRow = this.dsProject.Tables["分区表"].NewRow();
					newSectionRow["建筑名称"] = this.curBuilding;
					newSectionRow["分区名称"] = this.textBox当前分区.Text;
					newSectionRow["区数"] = 1;
					newSectionRow["分摊用"] = false;
					newSectionRow["容积率属性"] = "计入容积率";
					this.dsProject.Tables["分区表"].Rows.Add(newSectionRow);
					this.bindingSourceSection.EndEdit();
					return;
				}
				MessageBox.Show("[分区名称]必须是唯一的！请更正。\n请先在[当前分区]文本框中写好新分区名称。", "提示");
				return;
			}
			else
			{
				MessageBox.Show("[当前建筑]和新[分区名称]均不能为空！", "提示");
			}
		}
		
		/// <summary>
		/// Deletes the selected section after confirmation, then deletes its floors and units,
		/// matched by curBuilding and the section name read before the removal.
		/// </summary>
		private void button删除分区_Click(object sender, EventArgs e)
		{
			if (this.dataGridViewSection.CurrentRow != null)
			{
				string sectionName = this.dataGridViewSection.Rows[this.dataGridViewSection.CurrentRow.Index].Cells["分区名称"].Value.ToString();
				if (Pub.IsWarningYesNo("确定删除此分区【" + sectionName + "】？此分区下所有项目将被删除。"))
				{
					// The section name was read before RemoveCurrent, because afterwards the
					// current row is a different one.
					this.bindingSourceSection.RemoveCurrent();
					this.bindingSourceSection.EndEdit();
					for (int i = 0; i < this.dsProject.Tables["楼层表"].Rows.Count; i++)
					{
						if (this.dsProject.Tables["楼层表"].Rows[i].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["楼层表"].Rows[i]["建筑名称"]).ToUpper() == this.curBuilding.ToUpper() && ((string)this.dsProject.Tables["楼层表"].Rows[i]["分区名称"]).ToUpper() == sectionName.ToUpper())
						{
							this.dsProject.Tables["楼层表"].Rows[i].Delete();
							// Stepping back makes the loop examine index i again. A row added
							// since the last AcceptChanges is removed from the collection by
							// Delete, so the next row slides into index i. Any other row stays in
							// place marked Deleted and is skipped by the RowState test on the
							// second look. For example, deleting an Added row at index 2 moves the
							// old index-3 row to index 2, which is then checked.
							i--;
						}
					}
					this.bindingSourceLayer.EndEdit();
					for (int i = 0; i < this.dsProject.Tables["单元表"].Rows.Count; i++)
					{
						if (this.dsProject.Tables["单元表"].Rows[i].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["单元表"].Rows[i]["建筑名称"]).ToUpper() == this.curBuilding.ToUpper() && ((string)this.dsProject.Tables["单元表"].Rows[i]["分区名称"]).ToUpper() == sectionName.ToUpper())
						{
							this.dsProject.Tables["单元表"].Rows[i].Delete();
							i--;
						}
					}
					this.bindingSourceCell.EndEdit();
					// Rebuilds curSection, curLayer and both child filters from whichever section
					// the grid now shows as current.
					this.dataGridViewSection_CurrentCellChanged(new object(), new EventArgs());
				}
			}
		}
		
		/// <summary>
		/// Renames the selected section within curBuilding and carries the new name into matching
		/// floor and unit rows. As with buildings, the selected section's own row takes part in the
		/// uniqueness scan, so a change that differs only in case is refused.
		/// </summary>
		private void button改名分区_Click(object sender, EventArgs e)
		{
			if (this.dataGridViewSection.CurrentRow != null)
			{
				string oldSectionName = this.dataGridViewSection.Rows[this.dataGridViewSection.CurrentRow.Index].Cells["分区名称"].Value.ToString();
				string newSectionName = this.textBox当前分区.Text;
				if (newSectionName.Trim() == "")
				{
					MessageBox.Show("新[分区名称]不能为空！", "提示");
				}
				else
				{
					bool isUnique = true;
					int rowIndex = 0;
					while (rowIndex < this.dsProject.Tables["分区表"].Rows.Count && isUnique)
					{
						if (this.dsProject.Tables["分区表"].Rows[rowIndex].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["分区表"].Rows[rowIndex]["建筑名称"]).ToUpper() == this.curBuilding.ToUpper() && ((string)this.dsProject.Tables["分区表"].Rows[rowIndex]["分区名称"]).ToUpper() == newSectionName.ToUpper())
						{
							isUnique = false;
						}
						rowIndex++;
					}
					if (!isUnique)
					{
						MessageBox.Show("[分区名称]必须是唯一的！请更正。\n请先在[当前分区]文本框中写好新分区名称。", "提示");
					}
					else if (Pub.IsWarningYesNo("确定将分区【" + oldSectionName + "】改名为【" + newSectionName + "】?"))
					{
						// Committing through the grid cell and EndEdit updates the bound section
						// row before its floors and units are renamed.
						this.dataGridViewSection.Rows[this.dataGridViewSection.CurrentRow.Index].Cells["分区名称"].Value = newSectionName;
						this.bindingSourceSection.EndEdit();
						for (int i = 0; i < this.dsProject.Tables["楼层表"].Rows.Count; i++)
						{
							if (this.dsProject.Tables["楼层表"].Rows[i].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["楼层表"].Rows[i]["建筑名称"]).ToUpper() == this.curBuilding.ToUpper() && ((string)this.dsProject.Tables["楼层表"].Rows[i]["分区名称"]).ToUpper() == oldSectionName.ToUpper())
							{
								this.dsProject.Tables["楼层表"].Rows[i]["分区名称"] = newSectionName;
							}
						}
						this.bindingSourceLayer.EndEdit();
						for (int i = 0; i < this.dsProject.Tables["单元表"].Rows.Count; i++)
						{
							if (this.dsProject.Tables["单元表"].Rows[i].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["单元表"].Rows[i]["建筑名称"]).ToUpper() == this.curBuilding.ToUpper() && ((string)this.dsProject.Tables["单元表"].Rows[i]["分区名称"]).ToUpper() == oldSectionName.ToUpper())
							{
								this.dsProject.Tables["单元表"].Rows[i]["分区名称"] = newSectionName;
							}
						}
						this.bindingSourceCell.EndEdit();
						// Until this runs, curSection and the floor and unit filters still hold
						// the old section name, so the renamed child rows would stay hidden.
						this.dataGridViewSection_CurrentCellChanged(new object(), new EventArgs());
					}
				}
			}
		}
		

		/// <summary>
		/// Copies the selected section, with its 区数, 分摊用 and 容积率属性, under the name in textBox当前分区
		/// within curBuilding. It then clones the section's floors and units.
		/// </summary>
		private void button复制分区_Click(object sender, EventArgs e)
		{
			if (this.dataGridViewSection.CurrentRow != null)
			{
				string oldSectionName = this.dataGridViewSection.Rows[this.dataGridViewSection.CurrentRow.Index].Cells["分区名称"].Value.ToString();
				string oldSectionCount = this.dataGridViewSection.Rows[this.dataGridViewSection.CurrentRow.Index].Cells["区数"].Value.ToString();
				bool oldSectionIsApportion = (bool)this.dataGridViewSection.Rows[this.dataGridViewSection.CurrentRow.Index].Cells["分摊用"].Value;
				string oldSectionRatioAttr = this.dataGridViewSection.Rows[this.dataGridViewSection.CurrentRow.Index].Cells["容积率属性"].Value.ToString();
				string newSectionName = this.textBox当前分区.Text;
				if (newSectionName.Trim() == "")
				{
					MessageBox.Show("新[分区名称]不能为空！", "提示");
				}
				else
				{
					bool isUnique = true;
					int rowIndex = 0;
					while (rowIndex < this.dsProject.Tables["分区表"].Rows.Count && isUnique)
					{
						if (this.dsProject.Tables["分区表"].Rows[rowIndex].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["分区表"].Rows[rowIndex]["建筑名称"]).ToUpper() == this.curBuilding.ToUpper() && ((string)this.dsProject.Tables["分区表"].Rows[rowIndex]["分区名称"]).ToUpper() == newSectionName.ToUpper())
						{
							isUnique = false;
						}
						rowIndex++;
					}
					if (!isUnique)
					{
						MessageBox.Show("[分区名称]必须是唯一的！请更正。\n请先在[当前分区]文本框中写好新分区名称。", "提示");
					}
					else if (Pub.IsWarningYesNo("确定将分区【" + oldSectionName + "】复制一份为【" + newSectionName + "】?"))
					{
						DataRow newSectionRow = this.dsProject.Tables["分区表"].NewRow();
						newSectionRow["建筑名称"] = this.curBuilding;
						newSectionRow["分区名称"] = newSectionName;
						newSectionRow["区数"] = Pub.GetValForceStrTo(oldSectionCount);
						newSectionRow["分摊用"] = oldSectionIsApportion;
						newSectionRow["容积率属性"] = oldSectionRatioAttr;
						this.dsProject.Tables["分区表"].Rows.Add(newSectionRow);
						this.bindingSourceSection.EndEdit();
						// Capturing the count first limits the scan to rows that existed before
						// copying, as in the building copy.
						int rowCount = this.dsProject.Tables["楼层表"].Rows.Count;
						for (int i = 0; i < rowCount; i++)
						{
							if (this.dsProject.Tables["楼层表"].Rows[i].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["楼层表"].Rows[i]["建筑名称"]).ToUpper() == this.curBuilding.ToUpper() && ((string)this.dsProject.Tables["楼层表"].Rows[i]["分区名称"]).ToUpper() == oldSectionName.ToUpper())
							{
								DataRow newLayerRow = this.dsProject.Tables["楼层表"].NewRow();
								newLayerRow["建筑名称"] = this.curBuilding;
								newLayerRow["分区名称"] = newSectionName;
								// Columns 0 and 1 keep the building name and the new section name
								// set above, and copying starts at column 2. Both name columns
								// must therefore be the first two columns of the floor and unit
								// tables.
								for (int j = 2; j < this.dsProject.Tables["楼层表"].Columns.Count; j++)
								{
									newLayerRow[j] = this.dsProject.Tables["楼层表"].Rows[i][j];
								}
								this.dsProject.Tables["楼层表"].Rows.Add(newLayerRow);
							}
						}
						this.bindingSourceLayer.EndEdit();
						rowCount = this.dsProject.Tables["单元表"].Rows.Count;
						for (int i = 0; i < rowCount; i++)
						{
							if (this.dsProject.Tables["单元表"].Rows[i].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["单元表"].Rows[i]["建筑名称"]).ToUpper() == this.curBuilding.ToUpper() && ((string)this.dsProject.Tables["单元表"].Rows[i]["分区名称"]).ToUpper() == oldSectionName.ToUpper())
							{
								DataRow newCellRow = this.dsProject.Tables["单元表"].NewRow();
								newCellRow["建筑名称"] = this.curBuilding;
								newCellRow["分区名称"] = newSectionName;
								for (int j = 2; j < this.dsProject.Tables["单元表"].Columns.Count; j++)
								{
									newCellRow[j] = this.dsProject.Tables["单元表"].Rows[i][j];
								}
								this.dsProject.Tables["单元表"].Rows.Add(newCellRow);
							}
						}
						this.bindingSourceCell.EndEdit();
					}
				}
			}
		}
		

		/// <summary>
		/// Shows the same prompt as the building grid's data-error handler.
		/// </summary>
		private void dataGridViewSection_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			MessageBox.Show("请输入合法数值！", "提示");
		}
		
		private void 新增分区ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.button新增分区_Click(new object(), new EventArgs());
		}
		
		private void 删除分区ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.button删除分区_Click(new object(), new EventArgs());
		}
		
		private void 改名分区ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.button改名分区_Click(new object(), new EventArgs());
		}
		
		private void 复制分区ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.button复制分区_Click(new object(), new EventArgs());
		}
		
		/// <summary>
		/// Same rule as the building menu: all four section actions are off while the current cell
		/// holds an uncommitted edit.
		/// </summary>
		private void contextMenuStripSection_Opening(object sender, CancelEventArgs e)
		{
			if (this.dataGridViewSection.IsCurrentCellDirty)
			{
				this.新增分区ToolStripMenuItem.Enabled = false;
				this.删除分区ToolStripMenuItem.Enabled = false;
				this.改名分区ToolStripMenuItem.Enabled = false;
				this.复制分区ToolStripMenuItem.Enabled = false;
			}
			else
			{
				this.新增分区ToolStripMenuItem.Enabled = true;
				this.删除分区ToolStripMenuItem.Enabled = true;
				this.改名分区ToolStripMenuItem.Enabled = true;
				this.复制分区ToolStripMenuItem.Enabled = true;
			}
		}
		
		/// <summary>
		/// Keeps curLayer in step with the floor grid and narrows the unit grid to the current
		/// building, section and floor. Convert.ToString turns a null cell value into an empty
		/// name.
		/// </summary>
		private void dataGridViewLayer_CurrentCellChanged(object sender, EventArgs e)
		{
			if (this.dataGridViewLayer.RowCount > 0 && this.dataGridViewLayer.CurrentRow != null)
			{
				this.curLayer = Convert.ToString(this.dataGridViewLayer.Rows[this.dataGridViewLayer.CurrentRow.Index].Cells["楼层名称"].Value);
			}
			else
			{
				this.curLayer = "";
			}
			this.textBox当前楼层.Text = this.curLayer;
			this.bindingSourceCell.Filter = "建筑名称='" + EscapeFilterValue(this.curBuilding) + "' and 分区名称='" + EscapeFilterValue(this.curSection) + "' and 楼层名称='" + EscapeFilterValue(this.curLayer) + "'";
		}
		

		/// <summary>
		/// Adds a floor named by textBox当前楼层 under curBuilding and curSection, with 层数 1 and 分摊用
		/// false. A building and a section must be selected. The floor name must be unique within
		/// that section, ignoring case.
		/// </summary>
		private void button新增楼层_Click(object sender, EventArgs e)
		{
			if (this.curBuilding.Trim() != "" && this.curSection.Trim() != "" && this.textBox当前楼层.Text.Trim() != "")
			{
				bool isUnique = true;
				int rowIndex = 0;
				while (rowIndex < this.dsProject.Tables["楼层表"].Rows.Count && isUnique)
				{
					if (this.dsProject.Tables["楼层表"].Rows[rowIndex].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["楼层表"].Rows[rowIndex]["建筑名称"]).ToUpper() == this.curBuilding.ToUpper() && ((string)this.dsProject.Tables["楼层表"].Rows[rowIndex]["分区名称"]).ToUpper() == this.curSection.ToUpper() && ((string)this.dsProject.Tables["楼层表"].Rows[rowIndex]["楼层名称"]).ToUpper() == this.textBox当前楼层.Text.ToUpper())
					{
						isUnique = false;
					}
					rowIndex++;
				}
				if (isUnique)
				{
					DataRow newLayerRow = this.dsProject.Tables["楼层表"].NewRow();
					newLayerRow["建筑名称"] = this.curBuilding;
					newLayerRow["分区名称"] = this.curSection;
					newLayerRow["楼层名称"] = this.textBox当前楼层.Text;
					newLayerRow["层数"] = 1;
					newLayerRow["分摊用"] = false;
					this.dsProject.Tables["楼层表"].Rows.Add(newLayerRow);
					this.bindingSourceLayer.EndEdit();
					return;
				}
				MessageBox.Show("[楼层名称]必须是唯一的！请更正。\n请先在[当前楼层]文本框中写好新楼层名称。", "提示");
				return;
			}
			else
			{
				MessageBox.Show("[当前建筑]、[当前分区]和新[楼层名称]均不能为空！", "提示");
			}
		}
		
		/// <summary>
		/// Deletes the selected floor after confirmation, then deletes every unit under
		/// curBuilding, curSection and that floor name. It uses the same step-back loop as section
		/// deletion.
		/// </summary>
		private void button删除楼层_Click(object sender, EventArgs e)
		{
			if (this.dataGridViewLayer.CurrentRow != null)
			{
				string layerName = this.dataGridViewLayer.Rows[this.dataGridViewLayer.CurrentRow.Index].Cells["楼层名称"].Value.ToString();
				if (Pub.IsWarningYesNo("确定删除此楼层【" + layerName + "】？此楼层下所有项目将被删除。"))
				{
					this.bindingSourceLayer.RemoveCurrent();
					this.bindingSourceLayer.EndEdit();
					for (int i = 0; i < this.dsProject.Tables["单元表"].Rows.Count; i++)
					{
						if (this.dsProject.Tables["单元表"].Rows[i].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["单元表"].Rows[i]["建筑名称"]).ToUpper() == this.curBuilding.ToUpper() && ((string)this.dsProject.Tables["单元表"].Rows[i]["分区名称"]).ToUpper() == this.curSection.ToUpper() && ((string)this.dsProject.Tables["单元表"].Rows[i]["楼层名称"]).ToUpper() == layerName.ToUpper())
						{
							this.dsProject.Tables["单元表"].Rows[i].Delete();
							i--;
						}
					}
					this.bindingSourceCell.EndEdit();
					// Recomputes curLayer and the unit filter from whichever floor is current
					// after the removal.
					this.dataGridViewLayer_CurrentCellChanged(new object(), new EventArgs());
				}
			}
		}
		

		/// <summary>
		/// Renames the selected floor within curBuilding and curSection and carries the new name
		/// into matching unit rows. The floor's own row is included in the uniqueness scan.
		/// </summary>
		private void button改名楼层_Click(object sender, EventArgs e)
		{
			if (this.dataGridViewLayer.CurrentRow != null)
			{
				string oldLayerName = this.dataGridViewLayer.Rows[this.dataGridViewLayer.CurrentRow.Index].Cells["楼层名称"].Value.ToString();
				string newLayerName = this.textBox当前楼层.Text;
				if (newLayerName.Trim() == "")
				{
					MessageBox.Show("[新[楼层名称]不能为空！", "提示");
				}
				else
				{
					bool isUnique = true;
					int rowIndex = 0;
					while (rowIndex < this.dsProject.Tables["楼层表"].Rows.Count && isUnique)
					{
						if (this.dsProject.Tables["楼层表"].Rows[rowIndex].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["楼层表"].Rows[rowIndex]["建筑名称"]).ToUpper() == this.curBuilding.ToUpper() && ((string)this.dsProject.Tables["楼层表"].Rows[rowIndex]["分区名称"]).ToUpper() == this.curSection.ToUpper() && ((string)this.dsProject.Tables["楼层表"].Rows[rowIndex]["楼层名称"]).ToUpper() == newLayerName.ToUpper())
						{
							isUnique = false;
						}
						rowIndex++;
					}
					if (!isUnique)
					{
						MessageBox.Show("[楼层名称]必须是唯一的！请更正。\n请先在[当前楼层]文本框中写好新楼层名称。", "提示");
					}
					else if (Pub.IsWarningYesNo("确定将楼层【" + oldLayerName + "】改名为【" + newLayerName + "】?"))
					{
						// The grid write plus EndEdit commits the new floor name before units are
						// matched on the old one.
						this.dataGridViewLayer.Rows[this.dataGridViewLayer.CurrentRow.Index].Cells["楼层名称"].Value = newLayerName;
						this.bindingSourceLayer.EndEdit();
						for (int i = 0; i < this.dsProject.Tables["单元表"].Rows.Count; i++)
						{
							if (this.dsProject.Tables["单元表"].Rows[i].RowState != DataRowState.Deleted && ((string)this.dsProject.Tables["单元表"].Rows[i]["建筑名称"]).ToUpper() == this.curBuilding.ToUpper() && ((string)this.dsProject.Tables["单元表"].Rows[i]["分区名称"]).ToUpper() == this.curSection.ToUpper() && ((string)this.dsProject.Tables["单元表"].Rows[i]["楼层名称"]).ToUpper() == oldLayerName.ToUpper())
							{
								this.dsProject.Tables["单元表"].Rows[i]["楼层名称"] = newLayerName;
							}
						}
						this.bindingSourceCell.EndEdit();
						// Reruns the floor handler so curLayer and the unit filter pick up the new
						// floor name. Without this call, the renamed units would be filtered out.
						this.dataGridViewLayer_CurrentCellChanged(new object(), new EventArgs());
					}
				}
			}
		}
	}
}
