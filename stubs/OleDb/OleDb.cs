// 替身（stand-in）：System.Data.OleDb 的最小替代实现。
// 本机没有 Jet/Access 的 OLE DB 提供程序，工程文件改为 SQLite 数据库；
// 这里只提供程序调用到的成员，编入 MyBuildingStat.exe，实际工作交给 Mono.Data.Sqlite。
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// 工程文件的连接，连接字符串按 SQLite 的格式（见 Db.GetPrjConnStr）
    /// </summary>
    public class OleDbConnection
    {
        internal readonly SqliteConnection sqliteConnection;

        public OleDbConnection(string connectionString)
        {
            sqliteConnection = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            sqliteConnection.Open();
        }

        public void Close()
        {
            sqliteConnection.Close();
        }
    }

    public delegate void OleDbRowUpdatedEventHandler(object sender, OleDbRowUpdatedEventArgs e);

    /// <summary>
    /// 适配器写入一行之后的事件参数
    /// </summary>
    public sealed class OleDbRowUpdatedEventArgs : RowUpdatedEventArgs
    {
        /// <summary>
        /// Command here is the SQLite command the adapter ran, seen only as IDbCommand, whereas in
        /// System.Data.OleDb this class's Command property is an OleDbCommand.
        /// </summary>
        public OleDbRowUpdatedEventArgs(RowUpdatedEventArgs e)
            : base(e.Row, e.Command, e.StatementType, e.TableMapping)
        {
        }
    }

    /// <summary>
    /// 数据适配器：Fill 读表到 DataSet，Update 把 DataSet 的改动写回
    /// </summary>
    public class OleDbDataAdapter
    {
        internal readonly SqliteDataAdapter sqliteAdapter;

        public event OleDbRowUpdatedEventHandler RowUpdated;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            sqliteAdapter = new SqliteDataAdapter(selectCommandText, selectConnection.sqliteConnection);
            sqliteAdapter.RowUpdated += delegate(object sender, RowUpdatedEventArgs e)
            {
                if (RowUpdated != null)
                {
                    RowUpdated(this, new OleDbRowUpdatedEventArgs(e));
                }
            };
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            return sqliteAdapter.Fill(dataSet, srcTable);
        }

        public int Update(DataSet dataSet, string srcTable)
        {
            return sqliteAdapter.Update(dataSet, srcTable);
        }
    }

    /// <summary>
    /// 为适配器生成 INSERT、UPDATE 和 DELETE 命令
    /// </summary>
    public class OleDbCommandBuilder
    {
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            new SqliteCommandBuilder(adapter.sqliteAdapter);
        }
    }
}
