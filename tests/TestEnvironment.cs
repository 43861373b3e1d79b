using System.IO;
using Mono.Data.Sqlite;
using TorreVan;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PBS.Tests
{
    /// <summary>
    /// The program keeps its data under a fixed folder (PBSBusiness.GetFolderPath*), so every test
    /// starts by laying a fresh database there, made from the schema that ships with TorreVan.
    /// </summary>
    internal static class TestEnvironment
    {
        internal static string DataFolder
        {
            get { return ToLocal(PBSBusiness.GetFolderPathData(DivideMark.Add)); }
        }

        internal static string ToLocal(string windowsPath)
        {
            return windowsPath.Replace('\\', '/');
        }

        /// <summary>Data\Astotal.dat anew from Astotal.sql, and an empty syscon.ini.</summary>
        internal static void FreshDatabase()
        {
            Directory.CreateDirectory(DataFolder);
            string database = DataFolder + "Astotal.dat";
            File.Delete(database);
            File.WriteAllText(DataFolder + "syscon.ini", "");
            SqliteConnection.CreateFile(database);
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + database))
            using (SqliteCommand command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(TestEnvironment).Assembly.Location), "Astotal.sql"));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Runs one statement through the program's own database class.</summary>
        internal static object Scalar(string sql, params object[] values)
        {
            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                PBSSQLStatement statement = new PBSSQLStatement();
                statement.Sql = sql;
                foreach (object value in values)
                {
                    SQLDbType type = value is int ? SQLDbType.Int : value is System.DateTime ? SQLDbType.Date : SQLDbType.String;
                    statement.SqlParameterList.Add(new PBSSQLParameter(type, value));
                }
                return sql.StartsWith("SELECT") ? database.ExecuteScalar(statement) : database.ExecuteSql(statement);
            }
        }
    }
}
