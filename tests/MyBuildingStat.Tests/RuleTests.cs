/*
 * Checks the allocation rule behind the reports, and the project file check, each on a project
 * built from the empty template through TestData. calculateBuilding is called by name through
 * Ui.Call and returns false, logging one message, in each failing case. Db.isPrjFileMatch must
 * accept the template and reject a damaged or missing file.
 */
using System.Data;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

namespace MyBuildingStat.Tests
{
    /// <summary>
    /// 报表所依据的分摊规则（calculateBuilding）及其出错的情形，工程文件结构的检查
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Building C has one section per attribute, and S1 is the shared one with 20. The total is
        /// 100+20+50+30+40 = 240 and the net area 240−20 = 220. The whole 20 goes to S0, the only
        /// counted non-shared section, so the rate is 20/100 = 0.2 and U0 becomes 120.
        /// </summary>
        [Fact]
        public void 栋分摊只摊给计入容积率的分区()
        {
            Ui.Run(() =>
            {
                string file = TestData.Empty("规则.yqp");
                using (SqliteConnection conn = new SqliteConnection(Db.GetPrjConnStr(file)))
                {
                    conn.Open();
                    TestData.Building(conn, "C", 1);
                    string[] attributes = { "计入容积率", "计入容积率", "计入但不分摊", "核增面积", "不计入容积率" };
                    double[] areas = { 100, 20, 50, 30, 40 };
                    for (int i = 0; i < attributes.Length; i++)
                    {
                        TestData.Section(conn, "C", "S" + i, 1, i == 1, attributes[i]);
                        TestData.Floor(conn, "C", "S" + i, "F", 1, false);
                        TestData.Unit(conn, "C", "S" + i, "F", "U" + i, 1, areas[i], false);
                    }
                }
                FormProject p = Ui.Start(file).formProject;
                Assert.True((bool)Ui.Call(p, "calculateBuilding", "C"));
                DataRow building = Prj.Table(p, "建筑表").Rows[0];
                Assert.Equal(240.0, building["栋建筑面积"]);
                Assert.Equal(220.0, building["栋套内净面积"]);
                Assert.Equal(20.0, building["栋分摊面积"]);
                Assert.Equal(0.2, (double)building["栋分摊率"], 10);
                // 分摊用分区 S1 里的单元不参与统计
                foreach (DataRow unit in Prj.Table(p, "单元表").Select("单元名称 <> 'U1'"))
                {
                    // Every other unit keeps its own area, since sections that are counted but not
                    // allocated, extra, or not counted get no share.
                    double expected = unit["单元名称"].ToString() == "U0" ? 120 : (double)unit["面积"];
                    Assert.Equal(expected, (double)unit["层分摊后面积"], 10);
                }
            });
        }

        [Fact]
        public void 分摊计算的出错情形()
        {
            Ui.Run(() =>
            {
                string file = TestData.Empty("出错.yqp");
                using (SqliteConnection conn = new SqliteConnection(Db.GetPrjConnStr(file)))
                {
                    conn.Open();
                    // E1：分摊用分区不计入容积率
                    TestData.Building(conn, "E1", 1);
                    TestData.Section(conn, "E1", "住", 1, false, "计入容积率");
                    TestData.Floor(conn, "E1", "住", "F", 1, false);
                    TestData.Unit(conn, "E1", "住", "F", "U", 1, 100, false);
                    TestData.Section(conn, "E1", "公", 1, true, "不计入容积率");
                    // E2：一层只有分摊用单元
                    TestData.Building(conn, "E2", 1);
                    TestData.Section(conn, "E2", "住", 1, false, "计入容积率");
                    TestData.Floor(conn, "E2", "住", "F1", 1, false);
                    TestData.Unit(conn, "E2", "住", "F1", "U", 1, 100, false);
                    TestData.Floor(conn, "E2", "住", "F2", 1, false);
                    TestData.Unit(conn, "E2", "住", "F2", "梯", 1, 10, true);
                    // E3：只有分摊用分区
                    TestData.Building(conn, "E3", 1);
                    TestData.Section(conn, "E3", "公", 1, true, "计入容积率");
                }
                FormProject p = Ui.Start(file).formProject;
                // Each call logs one message, in call order, and all four are checked together
                // below; E2 fails on F2 because its only unit is shared, so the net sum there is
                // zero.
                Assert.False((bool)Ui.Call(p, "calculateBuilding", "E1"));
                Assert.False((bool)Ui.Call(p, "calculateBuilding", "E2"));
                Assert.False((bool)Ui.Call(p, "calculateBuilding", "E3"));
                // A name with no building row is refused as well.
                Assert.False((bool)Ui.Call(p, "calculateBuilding", "无"));
                Assert.Equal(new[] { "分摊用分区[公]的容积率属性只能是“计入容积率”的!", "楼层[F2]的套内单元面积之和必须大于0！",
                    "建筑物[E3]内分区面积(非分摊)之和必须大于0！", "无此建筑物[无]！" }, Ui.Log);
            });
        }

        [Fact]
        public void 工程文件须有五个表及其各列()
        {
            Ui.Run(() =>
            {
                Assert.True(Db.isPrjFileMatch(Db.GetPrjConnStr(TestData.Empty("好.yqp"))));
                string file = TestData.Empty("缺列.yqp");
                using (SqliteConnection conn = new SqliteConnection(Db.GetPrjConnStr(file)))
                {
                    conn.Open();
                    // Replaces 楼层表 with a table lacking 楼层名称, 层数 and 分摊用, which must make the
                    // check fail.
                    new SqliteCommand("DROP TABLE 楼层表; CREATE TABLE 楼层表 (建筑名称 VARCHAR(20), 分区名称 VARCHAR(20), ID INTEGER PRIMARY KEY AUTOINCREMENT)", conn).ExecuteNonQuery();
                }
                Assert.False(Db.isPrjFileMatch(Db.GetPrjConnStr(file)));
                // A missing file is rejected, and the check must not leave a file behind at that
                // path.
                Assert.False(Db.isPrjFileMatch(Db.GetPrjConnStr(Ui.Temp("不存在.yqp"))));
                Assert.False(File.Exists(Ui.Temp("不存在.yqp")));
            });
        }
    }
}
