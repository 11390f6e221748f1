/*
 * Splits one building's area into unit space and three levels of shared space, and copies the
 * project cover details between the dataset and Db. calculateBuilding works on the building,
 * section, floor and unit tables of dsProject, which are linked by name, and makes four passes
 * over them in a fixed order. The first pass sums the pools and writes the building totals. The
 * later passes scale each unit's area by the building rate, then the section rate, then the floor
 * rate, and each pass reads the columns the one before it wrote. After each write the matching
 * binding source's EndEdit is called. ReadProjectInfo and WriteProjectInfo copy the first cover
 * row to and from the Db members, in opposite directions.
 */
#region //Using

using System;
using System.Windows.Forms;

#endregion

#region //Namespace(s)

namespace MyBuildingStat
{
	public partial class FormProject : System.Windows.Forms.Form
	{
        #region //Private Function(s)

        /// <summary>
        /// Returns false after showing a message if the data is invalid, and true once all four
        /// passes finish. Names are compared after ToUpper, so Latin letters match in any case. The
        /// building total 栋建筑面积 is set in the first pass and then raised in the third and fourth
        /// passes. Because the first pass overwrites it, running the method again for the same
        /// building does not add the shares twice.
        /// </summary>
        private bool calculateBuilding(string strBuilding)
        {
            // Refuses to calculate while a grid cell still holds an uncommitted edit, because that
            // value is not yet in the dataset and would be left out of every sum.
            if (this.isCellDirty)
            {
                MessageBox.Show("数据区有未提交的单元格数据！可点选该数据旁边的单元格确定。", "提示");
                return false;
            }//未输入完单元表的用户提示

            // The loop does not break, so if two rows carry the same name, the last undeleted
            // match is the row that gets updated.
            int r=-1, rRet=-1;
            for (r = 0; r < this.dsProject.Tables["建筑表"].Rows.Count; r++)
            {
                if (this.dsProject.Tables["建筑表"].Rows[r].RowState != System.Data.DataRowState.Deleted 
                    && ((string)this.dsProject.Tables["建筑表"].Rows[r]["建筑名称"]).ToUpper() == strBuilding.ToUpper())
                {
                    rRet = r;//获取要处理的建筑物在建筑表中的行位置
                }
            }
            // This failure, the one for a wrongly flagged shared section and the zero-area check
            // below all return before the first write, so on these paths the dataset is unchanged.
            if (rRet < 0)
            {
                MessageBox.Show("无此建筑物[" + strBuilding + "]！", "提示");
                return false;
            }//在建筑表中未找到指定的建筑物

            // The first pass fills these totals. gfaBldItem is the only base for the building
            // share rate. The other three are added to the building's own area but take no
            // building share.
            double gfaBldItem = 0;//非分摊的建筑面积
            double gfaSpitItem = 0;//分摊的建筑面积
            double coefSpitBldItem = 0;//房屋分摊系数
            double gfaBldIncludeOtherItem = 0;//其他用途
            double gfaBldNotIncludeItem = 0;//地下室等
            double gfaNetChip = 0;//核增面积
            // First pass: each section of the building adds either to the shared pool or to one of
            // the four buckets, chosen by its 容积率属性 value, and every amount is multiplied by floor
            // count and section count.
            for (int s = 0; s < this.dsProject.Tables["分区表"].Rows.Count; s++)//处理建筑物内每一个分区
            {
                if (this.dsProject.Tables["分区表"].Rows[s].RowState != System.Data.DataRowState.Deleted
                    && ((string)this.dsProject.Tables["分区表"].Rows[s]["建筑名称"]).ToUpper() == strBuilding.ToUpper())
                {
                    string strSection = this.dsProject.Tables["分区表"].Rows[s]["分区名称"].ToString();//获取要处理的分区名称
                    double gFactor = Pub.GetValForceStrTo(this.dsProject.Tables["分区表"].Rows[s]["区数"].ToString());//获取要处理的分区的区数
                    // In a shared section, every floor and unit is summed whatever its own 分摊用
                    // flag is, so the whole section becomes building-level shared area.
                    if ((bool)this.dsProject.Tables["分区表"].Rows[s]["分摊用"])//判断要处理的分区是否为专门用于建筑物分摊的分区
                    {
                        // A shared section with any other attribute stops the calculation here,
                        // before anything has been written.
                        if (this.dsProject.Tables["分区表"].Rows[s]["容积率属性"].ToString() != "计入容积率")
                        {
                            MessageBox.Show("分摊用分区[" + strSection + "]的容积率属性只能是“计入容积率”的!", "提示");
                            return false;
                        }
                        double gfaSectionItem = 0;
                        for (int f = 0; f < this.dsProject.Tables["楼层表"].Rows.Count; f++)//处理分区内每一个楼层
                        {
                            if (this.dsProject.Tables["楼层表"].Rows[f].RowState != System.Data.DataRowState.Deleted
                                && ((string)this.dsProject.Tables["楼层表"].Rows[f]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                                && ((string)this.dsProject.Tables["楼层表"].Rows[f]["分区名称"]).ToUpper() == strSection.ToUpper())
                            {
                                string strFloor = this.dsProject.Tables["楼层表"].Rows[f]["楼层名称"].ToString();//获取要处理的楼层名称
                                double gFactorFloor = Pub.GetValForceStrTo(this.dsProject.Tables["楼层表"].Rows[f]["层数"].ToString());//获取要处理的楼层的层数

                                double gfaFloorItem = 0;
                                for (int c = 0; c < this.dsProject.Tables["单元表"].Rows.Count; c++)//处理楼层内每一个单元
                                {
                                    if (this.dsProject.Tables["单元表"].Rows[c].RowState != System.Data.DataRowState.Deleted
                                        && ((string)this.dsProject.Tables["单元表"].Rows[c]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                                        && ((string)this.dsProject.Tables["单元表"].Rows[c]["分区名称"]).ToUpper() == strSection.ToUpper()
                                        && ((string)this.dsProject.Tables["单元表"].Rows[c]["楼层名称"]).ToUpper() == strFloor.ToUpper())
                                    {
                                        gfaFloorItem =
                                            gfaFloorItem
                                            + Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["面积"].ToString())
                                            * Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["单元数"].ToString());
                                    }
                                }//处理楼层内每一个单元
                                // The floor count multiplies the floor total. A floor of 130
                                // entered with count 3 adds 390. With a section count of 2, the
                                // section total then adds 780 to the shared area.
                                gfaSectionItem = gfaSectionItem + gfaFloorItem * gFactorFloor;
                            }
                        }//处理分区内每一个楼层
                        gfaSpitItem = gfaSpitItem + gfaSectionItem * gFactor;
                    }
                    else//分区用于统计
                    {
                        // A statistical section skips shared floors and shared units, which are
                        // left for the section-level and floor-level pools in the later passes.
                        double gfaFloorItem = 0;
                        for (int f = 0; f < this.dsProject.Tables["楼层表"].Rows.Count; f++)//处理分区内每一个楼层
                        {
                            if (this.dsProject.Tables["楼层表"].Rows[f].RowState != System.Data.DataRowState.Deleted
                                && ((string)this.dsProject.Tables["楼层表"].Rows[f]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                                && ((string)this.dsProject.Tables["楼层表"].Rows[f]["分区名称"]).ToUpper() == strSection.ToUpper() 
                                && (!(bool)this.dsProject.Tables["楼层表"].Rows[f]["分摊用"]))
                            {
                                string strFloor = this.dsProject.Tables["楼层表"].Rows[f]["楼层名称"].ToString();//获取要处理的楼层名称
                                double gFactorFloor = Pub.GetValForceStrTo(this.dsProject.Tables["楼层表"].Rows[f]["层数"].ToString());//获取要处理的楼层的层数

                                double gfaUnitItem = 0;
                                for (int c = 0; c < this.dsProject.Tables["单元表"].Rows.Count; c++)//处理楼层内每一个单元
                                {
                                    if (this.dsProject.Tables["单元表"].Rows[c].RowState != System.Data.DataRowState.Deleted
                                        && ((string)this.dsProject.Tables["单元表"].Rows[c]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                                        && ((string)this.dsProject.Tables["单元表"].Rows[c]["分区名称"]).ToUpper() == strSection.ToUpper()
                                        && ((string)this.dsProject.Tables["单元表"].Rows[c]["楼层名称"]).ToUpper() == strFloor.ToUpper()
                                        && (!(bool)this.dsProject.Tables["单元表"].Rows[c]["分摊用"]))
                                    {
                                        gfaUnitItem =
                                            gfaUnitItem
                                            + Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["面积"].ToString())
                                            * Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["单元数"].ToString());
                                    }
                                }//处理楼层内每一个单元
                                gfaFloorItem = gfaFloorItem + gfaUnitItem * gFactorFloor;
                            }
                        }//处理分区内每一个楼层

                        // A value that matches none of these cases adds nothing, so such a section
                        // counts neither in the totals nor in the zero-area check. For example, a
                        // section of 500 per copy with a count of 2 and the value 计入但不分摊 adds 1000
                        // to gfaBldIncludeOtherItem.
                        switch (this.dsProject.Tables["分区表"].Rows[s]["容积率属性"].ToString())
                        {
                            case "计入容积率":
                                gfaBldItem = gfaBldItem + gfaFloorItem * gFactor;
                                break;
                            case "计入但不分摊":
                                gfaBldIncludeOtherItem = gfaBldIncludeOtherItem + gfaFloorItem * gFactor;                                
                                break;
                            case "不计入容积率":
                                gfaBldNotIncludeItem = gfaBldNotIncludeItem + gfaFloorItem * gFactor;
                                break;
                            case "核增面积":
                                gfaNetChip = gfaNetChip + gfaFloorItem * gFactor;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }//处理建筑物内每一个分区
            // The shared pool is left out of this sum, so a building that has only shared sections
            // is rejected.
            if ((gfaBldItem + gfaBldIncludeOtherItem + gfaBldNotIncludeItem + gfaNetChip) <= 0)
            {
                MessageBox.Show("建筑物[" + strBuilding + "]内分区面积(非分摊)之和必须大于0！", "提示");
                return false;
            }
            // Building share rate is shared area over included area. For example, 200 shared over
            // 1000 included gives 0.2. With no included area nothing takes a share, and the rate is 0.
            coefSpitBldItem = (gfaBldItem > 0) ? gfaSpitItem / gfaBldItem : 0;

            // The building's gross area is its own area plus the building-level pool. The later
            // passes add section and floor pools onto this value, while the net area and the pool
            // written here stay fixed.
            this.dsProject.Tables["建筑表"].Rows[rRet]["栋建筑面积"] = gfaBldItem + gfaSpitItem + gfaBldIncludeOtherItem + gfaBldNotIncludeItem + gfaNetChip;
            this.dsProject.Tables["建筑表"].Rows[rRet]["栋套内净面积"] = gfaBldItem + gfaBldIncludeOtherItem + gfaBldNotIncludeItem + gfaNetChip;
            this.dsProject.Tables["建筑表"].Rows[rRet]["栋分摊面积"] = gfaSpitItem;
            this.dsProject.Tables["建筑表"].Rows[rRet]["栋分摊率"] = coefSpitBldItem;
            this.bindingSourceBuilding.EndEdit();
            // Every non-shared unit of the building first gets its plain area. Units in sections
            // outside the included bucket keep that value, and a rerun starts from raw area
            // instead of a value already scaled up.
            for (int c = 0; c < this.dsProject.Tables["单元表"].Rows.Count; c++)
            {
                if (this.dsProject.Tables["单元表"].Rows[c].RowState != System.Data.DataRowState.Deleted
                    && (!(bool)this.dsProject.Tables["单元表"].Rows[c]["分摊用"])
                    && ((string)this.dsProject.Tables["单元表"].Rows[c]["建筑名称"]).ToUpper() == strBuilding.ToUpper())
                {
                    this.dsProject.Tables["单元表"].Rows[c]["栋分摊后面积"]
                        = Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["面积"].ToString());
                }
            }//每一个单元
            this.bindingSourceCell.EndEdit();

            // Second pass: only units in included, non-shared sections on non-shared floors get
            // the building share, because gfaBldItem summed exactly these units.
            for (int s = 0; s < this.dsProject.Tables["分区表"].Rows.Count; s++)//处理建筑物内每一个分区，做栋分摊计算
            {
                if (this.dsProject.Tables["分区表"].Rows[s].RowState != System.Data.DataRowState.Deleted
                    && ((string)this.dsProject.Tables["分区表"].Rows[s]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                    && ((string)this.dsProject.Tables["分区表"].Rows[s]["容积率属性"]).ToUpper()=="计入容积率"
                    && (!(bool)this.dsProject.Tables["分区表"].Rows[s]["分摊用"]))
                {
                    string strSection = this.dsProject.Tables["分区表"].Rows[s]["分区名称"].ToString();//获取要处理的分区名称
                    for (int f = 0; f < this.dsProject.Tables["楼层表"].Rows.Count; f++)//处理分区内每一个楼层
                    {
                        if (this.dsProject.Tables["楼层表"].Rows[f].RowState != System.Data.DataRowState.Deleted
                            && ((string)this.dsProject.Tables["楼层表"].Rows[f]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                            && ((string)this.dsProject.Tables["楼层表"].Rows[f]["分区名称"]).ToUpper() == strSection.ToUpper()
                            && (!(bool)this.dsProject.Tables["楼层表"].Rows[f]["分摊用"]))
                        {
                            string strFloor = this.dsProject.Tables["楼层表"].Rows[f]["楼层名称"].ToString();//获取要处理的楼层名称
                            for (int c = 0; c < this.dsProject.Tables["单元表"].Rows.Count; c++)//处理楼层内每一个单元
                            {
                                if (this.dsProject.Tables["单元表"].Rows[c].RowState != System.Data.DataRowState.Deleted
                                    && ((string)this.dsProject.Tables["单元表"].Rows[c]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                                    && ((string)this.dsProject.Tables["单元表"].Rows[c]["分区名称"]).ToUpper() == strSection.ToUpper()
                                    && ((string)this.dsProject.Tables["单元表"].Rows[c]["楼层名称"]).ToUpper() == strFloor.ToUpper()
                                    && (!(bool)this.dsProject.Tables["单元表"].Rows[c]["分摊用"]))
                                {
                                    // The area is grown by the building rate. With a rate of 0.2,
                                    // a unit of 100 becomes 120. Unit count is not applied, so the
                                    // value is for a single unit.
                                    this.dsProject.Tables["单元表"].Rows[c]["栋分摊后面积"]
                                        = Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["面积"].ToString())
                                        + Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["面积"].ToString())
                                        * coefSpitBldItem;
                                }
                            }//处理楼层内每一个单元
                        }
                    }//处理分区内每一个楼层
                }
            }//处理建筑物内每一个分区，做栋分摊计算

            this.bindingSourceCell.EndEdit();

            // Third pass: this needs 栋分摊后面积 from the second pass. For each non-shared section it
            // builds the section pool from its shared floors and spreads that pool over the units
            // scaled by the building rate.
            for (int s = 0; s < this.dsProject.Tables["分区表"].Rows.Count; s++)//处理建筑物内每一个分区，做区内分摊计算，以及区数分摊计算
            {
                if (this.dsProject.Tables["分区表"].Rows[s].RowState != System.Data.DataRowState.Deleted
                    && ((string)this.dsProject.Tables["分区表"].Rows[s]["建筑名称"]).ToUpper() == strBuilding.ToUpper())
                {
                    if (!(bool)this.dsProject.Tables["分区表"].Rows[s]["分摊用"])
                    {
                        string strSection = this.dsProject.Tables["分区表"].Rows[s]["分区名称"].ToString();//获取要处理的分区名称
                        double gFactor = Pub.GetValForceStrTo(this.dsProject.Tables["分区表"].Rows[s]["区数"].ToString());//获取要处理的分区的区数
                        double gfaSectionNetItem = 0;//分区内非分摊的套内面积之和
                        double gfaSectionThisItem = 0;//分区内栋分摊后的套内面
                        double gfaSectionSpitItem = 0;//分区内分摊的面积
                        for (int f = 0; f < this.dsProject.Tables["楼层表"].Rows.Count; f++)//处理分区内每一个楼层
                        {
                            if (this.dsProject.Tables["楼层表"].Rows[f].RowState != System.Data.DataRowState.Deleted
                                && ((string)this.dsProject.Tables["楼层表"].Rows[f]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                                && ((string)this.dsProject.Tables["楼层表"].Rows[f]["分区名称"]).ToUpper() == strSection.ToUpper())
                            {
                                // On a floor flagged as shared, every unit is summed whatever its
                                // own flag is, and the whole floor goes into the section pool.
                                if ((bool)this.dsProject.Tables["楼层表"].Rows[f]["分摊用"])//判断要处理的楼层是否为专门用于分区分摊的楼层
                                {
                                    string strFloor = this.dsProject.Tables["楼层表"].Rows[f]["楼层名称"].ToString();//获取要处理的楼层名称
                                    double gFactorFloor = Pub.GetValForceStrTo(this.dsProject.Tables["楼层表"].Rows[f]["层数"].ToString());//获取要处理的楼层的层数

                                    double gfaFloorItem = 0;
                                    for (int c = 0; c < this.dsProject.Tables["单元表"].Rows.Count; c++)//处理楼层内每一个单元
                                    {
                                        if (this.dsProject.Tables["单元表"].Rows[c].RowState != System.Data.DataRowState.Deleted
                                            && ((string)this.dsProject.Tables["单元表"].Rows[c]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                                            && ((string)this.dsProject.Tables["单元表"].Rows[c]["分区名称"]).ToUpper() == strSection.ToUpper()
                                            && ((string)this.dsProject.Tables["单元表"].Rows[c]["楼层名称"]).ToUpper() == strFloor.ToUpper())
                                        {
                                            gfaFloorItem =
                                                gfaFloorItem
                                                + Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["面积"].ToString())
                                                * Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["单元数"].ToString());
                                        }
                                    }//处理楼层内每一个单元
                                    gfaSectionSpitItem = gfaSectionSpitItem + gfaFloorItem * gFactorFloor;
                                }
                                else//楼层用于统计
                                {
                                    string strFloor = this.dsProject.Tables["楼层表"].Rows[f]["楼层名称"].ToString();//获取要处理的楼层名称
                                    double gFactorFloor = Pub.GetValForceStrTo(this.dsProject.Tables["楼层表"].Rows[f]["层数"].ToString());//获取要处理的楼层的层数

                                    // gfaFloorItem sums the raw unit areas and gfaFloorThisItem
                                    // sums the areas after the building share. The section rate is
                                    // based on the second, so units that already took a building
                                    // share also take a larger part of the section pool.
                                    double gfaFloorItem = 0, gfaFloorThisItem=0;
                                    for (int c = 0; c < this.dsProject.Tables["单元表"].Rows.Count; c++)//处理楼层内每一个单元
                                    {
                                        if (this.dsProject.Tables["单元表"].Rows[c].RowState != System.Data.DataRowState.Deleted
                                            && (!(bool)this.dsProject.Tables["单元表"].Rows[c]["分摊用"])
                                            && ((string)this.dsProject.Tables["单元表"].Rows[c]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                                            && ((string)this.dsProject.Tables["单元表"].Rows[c]["分区名称"]).ToUpper() == strSection.ToUpper()
                                            && ((string)this.dsProject.Tables["单元表"].Rows[c]["楼层名称"]).ToUpper() == strFloor.ToUpper())
                                        {
                                            gfaFloorItem =
                                                gfaFloorItem
                                                + Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["面积"].ToString())
                                                * Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["单元数"].ToString());
                                            gfaFloorThisItem =
                                                gfaFloorThisItem
                                                + Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["栋分摊后面积"].ToString())
                                                * Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["单元数"].ToString());
                                        }
                                    }//处理楼层内每一个单元
                                    gfaSectionThisItem = gfaSectionThisItem + gfaFloorThisItem * gFactorFloor;
                                    gfaSectionNetItem = gfaSectionNetItem + gfaFloorItem * gFactorFloor;
                                }
                            }
                        }//处理分区内每一个楼层

                        // This stops a division by zero in the section rate. The whole calculation ends at
                        // the first section that fails, and earlier sections keep their new
                        // values.
                        if (gfaSectionThisItem <= 0)
                        {
                            MessageBox.Show("分区[" + strSection + "]套内单元面积之和必须大于0！", "提示");
                            return false;
                        }
                        // For example, a pool of 60 over a base of 600 gives 0.1.
                        double coefSpitSectionItem = gfaSectionSpitItem / gfaSectionThisItem;
                        // Section totals are for one copy of the section. The section count is
                        // applied only when the building total is raised below.
                        this.dsProject.Tables["分区表"].Rows[s]["区建筑面积"] = gfaSectionThisItem + gfaSectionSpitItem;
                        this.dsProject.Tables["分区表"].Rows[s]["区套内净面积"] = gfaSectionNetItem;
                        this.dsProject.Tables["分区表"].Rows[s]["区套内面积"] = gfaSectionThisItem;
                        this.dsProject.Tables["分区表"].Rows[s]["区分摊面积"] = gfaSectionSpitItem;
                        this.dsProject.Tables["分区表"].Rows[s]["区分摊率"] = coefSpitSectionItem;
                        this.bindingSourceSection.EndEdit();

                        // This adds the section-level shared area to the building total written after
                        // the first pass, multiplied by the section count. For example, 150 x 2 adds
                        // 300.
                        this.dsProject.Tables["建筑表"].Rows[rRet]["栋建筑面积"] = Pub.GetValForceStrTo(this.dsProject.Tables["建筑表"].Rows[rRet]["栋建筑面积"].ToString())
                            + gfaSectionSpitItem * gFactor;
                        this.bindingSourceBuilding.EndEdit();

                        // Units are chosen by section only, without checking the floor flag, so
                        // non-shared units on a shared floor also get 区分摊后面积.
                        for (int c = 0; c < this.dsProject.Tables["单元表"].Rows.Count; c++)
                        {
                            if (this.dsProject.Tables["单元表"].Rows[c].RowState != System.Data.DataRowState.Deleted
                                && !(bool)this.dsProject.Tables["单元表"].Rows[c]["分摊用"]
                                && ((string)this.dsProject.Tables["单元表"].Rows[c]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                                && ((string)this.dsProject.Tables["单元表"].Rows[c]["分区名称"]).ToUpper() == strSection.ToUpper())
                            {
                                // Continuing the example, a unit at 120 after the building share
                                // becomes 132 with a section rate of 0.1.
                                this.dsProject.Tables["单元表"].Rows[c]["区分摊后面积"]
                                    = Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["栋分摊后面积"].ToString())
                                    + Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["栋分摊后面积"].ToString())
                                    * coefSpitSectionItem;
                            }
                        }//每一个单元
                        this.bindingSourceCell.EndEdit();
                       
                    }
                    else
                    {
                        // Shared sections have been folded into the building pool, so their own
                        // section figures are set to zero, and any values left from an earlier run
                        // are cleared.
                        this.dsProject.Tables["分区表"].Rows[s]["区建筑面积"] = 0;
                        this.dsProject.Tables["分区表"].Rows[s]["区套内净面积"] = 0;
                        this.dsProject.Tables["分区表"].Rows[s]["区套内面积"] = 0;
                        this.dsProject.Tables["分区表"].Rows[s]["区分摊面积"] = 0;
                        this.dsProject.Tables["分区表"].Rows[s]["区分摊率"] = 0;
                        this.bindingSourceSection.EndEdit();
                    }
                }
            }//处理建筑物内每一个分区，做区内分摊计算，以及区数分摊计算

            // Fourth pass: this must follow the third, because it reads 区分摊后面积 and raises the
            // 区建筑面积 written there. On each non-shared floor, the shared units form a pool that is
            // spread over the non-shared units.
            for (int s = 0; s < this.dsProject.Tables["分区表"].Rows.Count; s++)//处理建筑物内每一个分区，做层分摊计算及层数计算
            {
                if (this.dsProject.Tables["分区表"].Rows[s].RowState != System.Data.DataRowState.Deleted
                    && ((string)this.dsProject.Tables["分区表"].Rows[s]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                    && (!(bool)this.dsProject.Tables["分区表"].Rows[s]["分摊用"]))
                {
                    string strSection = this.dsProject.Tables["分区表"].Rows[s]["分区名称"].ToString();//获取要处理的分区名称
                    double gFactor = Pub.GetValForceStrTo(this.dsProject.Tables["分区表"].Rows[s]["区数"].ToString());//获取要处理的分区的区数
                    double gfaSectionSpitItem = 0;//分区内分摊的面积之和
                    for (int f = 0; f < this.dsProject.Tables["楼层表"].Rows.Count; f++)//处理分区内每一个楼层
                    {
                        if (this.dsProject.Tables["楼层表"].Rows[f].RowState != System.Data.DataRowState.Deleted
                            && ((string)this.dsProject.Tables["楼层表"].Rows[f]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                            && ((string)this.dsProject.Tables["楼层表"].Rows[f]["分区名称"]).ToUpper() == strSection.ToUpper())
                        {
                            if (!(bool)this.dsProject.Tables["楼层表"].Rows[f]["分摊用"])//判断要处理的楼层是否为专门用于分区分摊的楼层
                            {
                                string strFloor = this.dsProject.Tables["楼层表"].Rows[f]["楼层名称"].ToString();//获取要处理的楼层名称
                                double gFactorFloor = Pub.GetValForceStrTo(this.dsProject.Tables["楼层表"].Rows[f]["层数"].ToString());//获取要处理的楼层的层数

                                // These sums are for a single floor and are not multiplied by the
                                // floor count. The floor count is applied only when the pool is
                                // added to the section and building totals.
                                double gfaFloorNetItem = 0;
                                double gfaFloorThisItem = 0;
                                double gfaFloorSpitItem = 0;
                                for (int c = 0; c < this.dsProject.Tables["单元表"].Rows.Count; c++)//处理楼层内每一个单元
                                {
                                    if (this.dsProject.Tables["单元表"].Rows[c].RowState != System.Data.DataRowState.Deleted
                                        && ((string)this.dsProject.Tables["单元表"].Rows[c]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                                        && ((string)this.dsProject.Tables["单元表"].Rows[c]["分区名称"]).ToUpper() == strSection.ToUpper()
                                        && ((string)this.dsProject.Tables["单元表"].Rows[c]["楼层名称"]).ToUpper() == strFloor.ToUpper())
                                    {
                                        // Here the unit's own 分摊用 flag decides whether its area
                                        // goes to the floor pool or to the floor base. The base
                                        // uses the area after the section share.
                                        if ((bool)this.dsProject.Tables["单元表"].Rows[c]["分摊用"])
                                        {
                                            gfaFloorSpitItem =
                                                gfaFloorSpitItem
                                                + Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["面积"].ToString())
                                                * Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["单元数"].ToString());
                                        }
                                        else
                                        {
                                            gfaFloorNetItem =
                                                gfaFloorNetItem
                                                + Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["面积"].ToString())
                                                * Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["单元数"].ToString());
                                            gfaFloorThisItem =
                                                gfaFloorThisItem
                                                + Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["区分摊后面积"].ToString())
                                                * Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["单元数"].ToString());
                                        }
                                    }
                                }//处理楼层内每一个单元

                                // A floor whose non-shared units sum to 0 after the section share
                                // stops the whole calculation here, before the division in the
                                // floor rate.
                                if (gfaFloorThisItem <= 0)
                                {
                                    MessageBox.Show("楼层[" + strFloor + "]的套内单元面积之和必须大于0！", "提示");
                                    return false;
                                }
                                // For example, a floor pool of 40 over a section-adjusted base of
                                // 400 gives 0.1. A unit of 105.6 then becomes 116.16 below.
                                double coefSpitFloorItem = gfaFloorSpitItem / gfaFloorThisItem;

                                // The floor fields describe one copy of the floor. For example, a
                                // base of 400 with a pool of 40 gives 440.
                                this.dsProject.Tables["楼层表"].Rows[f]["层建筑面积"] = gfaFloorThisItem + gfaFloorSpitItem;
                                this.dsProject.Tables["楼层表"].Rows[f]["层套内净面积"] = gfaFloorNetItem;
                                this.dsProject.Tables["楼层表"].Rows[f]["层套内面积"] = gfaFloorThisItem;
                                this.dsProject.Tables["楼层表"].Rows[f]["层分摊面积"] = gfaFloorSpitItem;
                                this.dsProject.Tables["楼层表"].Rows[f]["层分摊率"] = coefSpitFloorItem;
                                this.bindingSourceLayer.EndEdit();

                                // Raises the section total set above by this floor's
                                // shared area times its floor count. This keeps the section total
                                // equal to units plus both levels of sharing.
                                this.dsProject.Tables["分区表"].Rows[s]["区建筑面积"] = Pub.GetValForceStrTo(this.dsProject.Tables["分区表"].Rows[s]["区建筑面积"].ToString())
                                    + gfaFloorSpitItem * gFactorFloor;
                                this.bindingSourceSection.EndEdit();

                                // This collects the floor pools, multiplied by their floor counts,
                                // so that the building total can be raised once per section after
                                // the floor loop.
                                gfaSectionSpitItem = gfaSectionSpitItem + gfaFloorSpitItem * gFactorFloor;

                                for (int c = 0; c < this.dsProject.Tables["单元表"].Rows.Count; c++)
                                {
                                    if (this.dsProject.Tables["单元表"].Rows[c].RowState != System.Data.DataRowState.Deleted
                                        && ((string)this.dsProject.Tables["单元表"].Rows[c]["建筑名称"]).ToUpper() == strBuilding.ToUpper()
                                        && ((string)this.dsProject.Tables["单元表"].Rows[c]["分区名称"]).ToUpper() == strSection.ToUpper()
                                        && ((string)this.dsProject.Tables["单元表"].Rows[c]["楼层名称"]).ToUpper() == strFloor.ToUpper()
                                        && !(bool)this.dsProject.Tables["单元表"].Rows[c]["分摊用"])
                                    {
                                        // Finishing the earlier example, 132 with a floor rate of
                                        // 0.05 becomes 138.6. This column is the unit's final area
                                        // after all three shares.
                                        this.dsProject.Tables["单元表"].Rows[c]["层分摊后面积"]
                                            = Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["区分摊后面积"].ToString())
                                            + Pub.GetValForceStrTo(this.dsProject.Tables["单元表"].Rows[c]["区分摊后面积"].ToString())
                                            * coefSpitFloorItem;
                                    }
                                }//每一个单元
                                this.bindingSourceCell.EndEdit();
                            }
                            else
                            {
                                // Shared floors were counted in the section pool in the third
                                // pass, so their floor figures are set to zero.
                                this.dsProject.Tables["楼层表"].Rows[f]["层建筑面积"] = 0;
                                this.dsProject.Tables["楼层表"].Rows[f]["层套内净面积"] = 0;
                                this.dsProject.Tables["楼层表"].Rows[f]["层套内面积"] = 0;
                                this.dsProject.Tables["楼层表"].Rows[f]["层分摊面积"] = 0;
                                this.dsProject.Tables["楼层表"].Rows[f]["层分摊率"] = 0;
                                this.bindingSourceLayer.EndEdit();
                            }
                        }
                    }//处理分区内每一个楼层
                    // The building total now equals unit area plus the building, section and floor
                    // pools, each multiplied by its counts.
                    this.dsProject.Tables["建筑表"].Rows[rRet]["栋建筑面积"] = Pub.GetValForceStrTo(this.dsProject.Tables["建筑表"].Rows[rRet]["栋建筑面积"].ToString())
                        + gfaSectionSpitItem * gFactor;
                    this.bindingSourceBuilding.EndEdit();
                }
            }//处理建筑物内每一个分区，做层分摊计算及层数计算
            // True is reached only when no section or floor had a zero base. An earlier false
            // return can leave some rows updated and others not.
            return true;
        }

        #endregion

        #region //Internal Function(s)

        /// <summary>
        /// Copies the first cover row into the Db members, converting text fields with ToString and
        /// casting the three print flags to bool. It returns false after a message if there is no
        /// usable row.
        /// </summary>
        internal bool ReadProjectInfo()
        {
            // Only row 0 is used. An empty table, or a row 0 marked deleted, counts as a broken
            // cover record.
            if (this.dsProject.Tables["封面资料表"].Rows.Count > 0
                && this.dsProject.Tables["封面资料表"].Rows[0].RowState != System.Data.DataRowState.Deleted)
            {//以找到工程项目封面资料表的情况
                Db.NameProjectNo = this.dsProject.Tables["封面资料表"].Rows[0]["工程编号"].ToString();
                Db.NameProject = this.dsProject.Tables["封面资料表"].Rows[0]["工程名称"].ToString();
                Db.NameConstructor = this.dsProject.Tables["封面资料表"].Rows[0]["建设单位"].ToString();
                Db.NameCompany = this.dsProject.Tables["封面资料表"].Rows[0]["编制单位"].ToString();
                Db.NameEditor = this.dsProject.Tables["封面资料表"].Rows[0]["编制人"].ToString();
                Db.NameCollator = this.dsProject.Tables["封面资料表"].Rows[0]["校对人"].ToString();
                Db.NameAssessor = this.dsProject.Tables["封面资料表"].Rows[0]["审核人"].ToString();
                Db.CheckedEditor = (bool)this.dsProject.Tables["封面资料表"].Rows[0][ "打印编制人"];
                Db.CheckedCollator = (bool)this.dsProject.Tables["封面资料表"].Rows[0][ "打印校对人"];
                Db.CheckedAssessor = (bool)this.dsProject.Tables["封面资料表"].Rows[0][ "打印审核人"];
                // The print date is stored as text, in whatever form ToString gives the column
                // value.
                Db.StrDateToPrint = this.dsProject.Tables["封面资料表"].Rows[0][ "打印日期"].ToString();
            }//以找到工程项目封面资料表的情况
            else
            {
                MessageBox.Show("封面资料库有误！", "提示");
                return false;
            }//未找到工程项目封面资料表的情况
            return true;
        }

        /// <summary>
        /// Does the reverse of ReadProjectInfo: it writes the Db members back into row 0 under the
        /// same rule for a missing or deleted row. It calls no EndEdit, so any binding-source
        /// commit is left to the caller.
        /// </summary>
        internal bool WriteProjectInfo()
        {
            if (this.dsProject.Tables["封面资料表"].Rows.Count > 0 
                && this.dsProject.Tables["封面资料表"].Rows[0].RowState != System.Data.DataRowState.Deleted)
            {//以找到工程项目封面资料表的情况
                this.dsProject.Tables["封面资料表"].Rows[0]["工程编号"] = Db.NameProjectNo;
                this.dsProject.Tables["封面资料表"].Rows[0]["工程名称"] = Db.NameProject;
                this.dsProject.Tables["封面资料表"].Rows[0]["建设单位"] = Db.NameConstructor;
                this.dsProject.Tables["封面资料表"].Rows[0]["编制单位"] = Db.NameCompany;
                this.dsProject.Tables["封面资料表"].Rows[0]["编制人"] = Db.NameEditor;
                this.dsProject.Tables["封面资料表"].Rows[0]["校对人"] = Db.NameCollator;
                this.dsProject.Tables["封面资料表"].Rows[0]["审核人"] = Db.NameAssessor;
                this.dsProject.Tables["封面资料表"].Rows[0]["打印编制人"] = Db.CheckedEditor;
                this.dsProject.Tables["封面资料表"].Rows[0]["打印校对人"] = Db.CheckedCollator;
                this.dsProject.Tables["封面资料表"].Rows[0]["打印审核人"] = Db.CheckedAssessor;
                this.dsProject.Tables["封面资料表"].Rows[0]["打印日期"] = Db.StrDateToPrint;
            }//以找到工程项目封面资料表的情况
            else
            {
                // Nothing is written on this path, so the Db members and the dataset can stay out
                // of step until a cover row exists.
                MessageBox.Show("封面资料库有误！", "提示");
                return false;
            }//未找到工程项目封面资料表的情况
            return true;
        }

        #endregion
	}
}

#endregion
