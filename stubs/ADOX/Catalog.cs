// Stand-in for ADOX.Catalog (the COM ADO Extensions library, Windows only). Create makes the
// empty database file named by the connection string's Data Source; the file is an SQLite
// database, which the System.Data.OleDb stand-in in stubs/OleDb opens.
using System.Data.OleDb;
using Mono.Data.Sqlite;

namespace ADOX
{
    public class Catalog
    {
        public object Create(string connectString)
        {
            SqliteConnection.CreateFile(OleDbConnection.DataSourceOf(connectString));
            return null;
        }
    }
}
