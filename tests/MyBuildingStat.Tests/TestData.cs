/*
 * Builds project files for the tests by copying the template project to a temp path and inserting
 * rows with parameterized SQL. The rows are buildings, sections, floors and units, each linked by
 * the names passed in. Sample makes the fixture behind the report figures, and its areaB lets a
 * test push building B past the trial limit.
 */
using System.IO;
using Mono.Data.Sqlite;

namespace MyBuildingStat.Tests
{
    /// <summary>
    /// 测试用的工程文件：由模板工程复制，再写入各行
    /// </summary>
    static class TestData
    {
        /// <summary>
        /// 两栋建筑：A（2栋）有住宅区（2区，标准层3层，带本层分摊的楼梯和本区分摊的设备层）、
        /// 本楼分摊的公共区和不计入容积率的车库；B（1栋）只有一个商铺。
        /// </summary>
        public static string Sample(string name = "sample.yqp", double areaB = 200)
        {
            string file = Empty(name);
            using (SqliteConnection conn = new SqliteConnection(Db.GetPrjConnStr(file)))
            {
                conn.Open();
                // A counts as 2 buildings, so every per-building figure doubles in A's totals.
                Building(conn, "A", 2);
                Section(conn, "A", "住宅", 2, false, "计入容积率");
                Floor(conn, "A", "住宅", "标准层", 3, false);
                // The last argument marks a unit as shared; here only the stairs are shared, 20
                // per floor, alongside the shared 设备层 with 30 and the shared 公共 section with 50.
                Unit(conn, "A", "住宅", "标准层", "101", 2, 80, false);
                Unit(conn, "A", "住宅", "标准层", "102", 1, 60, false);
                Unit(conn, "A", "住宅", "标准层", "楼梯", 1, 20, true);
                Floor(conn, "A", "住宅", "设备层", 1, true);
                Unit(conn, "A", "住宅", "设备层", "机房", 1, 30, false);
                Section(conn, "A", "公共", 1, true, "计入容积率");
                Floor(conn, "A", "公共", "首层", 1, false);
                Unit(conn, "A", "公共", "首层", "大堂", 1, 50, false);
                Section(conn, "A", "车库", 1, false, "不计入容积率");
                Floor(conn, "A", "车库", "地下", 1, false);
                Unit(conn, "A", "车库", "地下", "车位", 1, 100, false);
                Building(conn, "B", 1);
                Section(conn, "B", "商业", 1, false, "计入容积率");
                Floor(conn, "B", "商业", "一层", 1, false);
                Unit(conn, "B", "商业", "一层", "商铺", 1, areaB, false);
                // Sets the 编制单位 value, which is the prefix every report title is asserted to begin
                // with.
                Exec(conn, "UPDATE 封面资料表 SET 工程名称 = @p0, 编制单位 = @p1, 编制人 = @p2, 打印编制人 = @p3, 打印日期 = @p4",
                    "测试工程", "甲设计院", "张三", true, "2026-12-01");
            }
            return file;
        }

        public static string Empty(string name)
        {
            string file = Ui.Temp(name);
            // Every project starts as a copy of the template, so its tables and columns already
            // exist before any row is inserted.
            File.Copy(Db.PathMyBuildingStat + Db.FileProjectSource, file);
            return file;
        }

        public static void Building(SqliteConnection conn, string name, int count)
        {
            Exec(conn, "INSERT INTO 建筑表 (建筑名称, 栋数) VALUES (@p0, @p1)", name, count);
        }

        public static void Section(SqliteConnection conn, string b, string name, int count, bool shared, string attribute)
        {
            Exec(conn, "INSERT INTO 分区表 (建筑名称, 分区名称, 区数, 分摊用, 容积率属性) VALUES (@p0, @p1, @p2, @p3, @p4)", b, name, count, shared, attribute);
        }

        public static void Floor(SqliteConnection conn, string b, string s, string name, int count, bool shared)
        {
            Exec(conn, "INSERT INTO 楼层表 (建筑名称, 分区名称, 楼层名称, 层数, 分摊用) VALUES (@p0, @p1, @p2, @p3, @p4)", b, s, name, count, shared);
        }

        public static void Unit(SqliteConnection conn, string b, string s, string f, string name, int count, double area, bool shared)
        {
            Exec(conn, "INSERT INTO 单元表 (建筑名称, 分区名称, 楼层名称, 单元名称, 单元数, 面积, 分摊用) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", b, s, f, name, count, area, shared);
        }

        static void Exec(SqliteConnection conn, string sql, params object[] values)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                cmd.ExecuteNonQuery();
            }
        }
    }
}
