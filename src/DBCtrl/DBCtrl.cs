/*
 * Creates an empty Jet database file, builds OLE DB connection strings for it, and adds a table to
 * it only when no user table of that name exists. MakeDBFile gets its string from ConnectMDBFile
 * and passes it to ADOX, which creates the file. CreateTable opens its own connection from such a
 * string, so the file has to exist before CreateTable can reach it.
 */
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace DradaRel.DBCtrl
{
    /// <summary>
    /// MDB 파일의 생성, 연결 문자열, 테이블 생성.
    /// </summary>
    public static class DBCtrl
    {
        /// <summary>
        /// 빈 DB 파일을 만들고 그 연결 문자열을 돌려준다.
        /// </summary>
        public static string MakeDBFile(string fileName, string version, bool isCreate)
        {
            string dir = Path.GetDirectoryName(fileName);
            // A file name with no folder part skips this step. CreateDirectory also makes any
            // parent folders that are absent, so one call is enough for a nested path.
            if (dir != "" && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            string conn = ConnectMDBFile(fileName, "");
            // The catalog creates the database at the Data Source path inside the string, and the
            // same string is returned so the caller can open the new file with it.
            new ADOX.Catalog().Create(conn);
            return conn;
        }

        public static string ConnectMDBFile(string fileName, string password)
        {
            // The string is plain concatenation with no quoting, so a path or password containing
            // a semicolon changes how the provider splits the string.
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName + ";Jet OLEDB:Database Password=" + password;
        }

        /// <summary>
        /// 테이블이 없을 때만 fieldString의 필드로 만든다.
        /// </summary>
        public static void CreateTable(string connection, string tableName, string fieldString)
        {
            OleDbConnection cn = new OleDbConnection(connection);
            cn.Open();
            try
            {
                // The restriction array is catalog, schema, table name and table type, so only
                // user tables with this name come back. Column 2 of each schema row is TABLE_NAME.
                DataTable tables = cn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, tableName, "TABLE" });
                foreach (DataRow row in tables.Rows)
                {
                    // The exact-text match repeats the filter. Returning from inside the try still
                    // runs the finally block, so the connection is closed on the early exit as
                    // well as after the create.
                    if (row[2].ToString() == tableName)
                        return;
                }
                // fieldString goes between the parentheses unchanged. For example, table T with "a
                // TEXT(10), b INTEGER" gives CREATE TABLE [T] (a TEXT(10), b INTEGER).
                OleDbCommand cmd = new OleDbCommand("CREATE TABLE [" + tableName + "] (" + fieldString + ")", cn);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            finally
            {
                // Runs on every path, including when the schema query or the CREATE statement
                // throws, and the exception still reaches the caller.
                cn.Close();
            }
        }
    }
}
