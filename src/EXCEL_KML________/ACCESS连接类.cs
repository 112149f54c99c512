using System.Data;
using System.Data.OleDb;

namespace ACCESS连接类
{
    /// <summary>
    /// Access数据库（.mdb）的查询，经OleDb的ACE驱动。
    /// </summary>
    public class ConnDbForAcccess
    {
        private string connectionString;

        public ConnDbForAcccess(string path)
        {
            connectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + path;
        }

        public DataTable SelectToDataTable(string sql)
        {
            DataTable table = new DataTable();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, connectionString))
            {
                adapter.Fill(table);
            }
            return table;
        }
    }
}
