using System.IO;
using TorreVan;

namespace PBSANSER
{
    /// <summary>
    /// 初回起動時の環境作成（フォルダ、データベース、シスコン、グリッドレイアウト）
    /// </summary>
    public static class PBSSetup
    {
        /// <summary>
        /// 無いものだけを作成する。データベースはスキーマ(Astotal.sql)から作り、Init にも同じものを置く。
        /// </summary>
        public static void Prepare()
        {
            string source = Path.GetDirectoryName(typeof(PBSSetup).Assembly.Location);

            Directory.CreateDirectory(PBSBusiness.GetFolderPathLog(DivideMark.None));
            Directory.CreateDirectory(PBSBusiness.GetFolderPathGridInformation(DivideMark.None));
            Directory.CreateDirectory(PBSBusiness.GetFolderPathHUCOM(DivideMark.None));
            Directory.CreateDirectory(PBSBusiness.GetFolderPathSPCCOM(DivideMark.None));
            Directory.CreateDirectory(PBSBusiness.GetFolderPathInit(DivideMark.None));
            Directory.CreateDirectory(PBSBusiness.GetFolderPathUserFile(DivideMark.None));

            string database = PBSBusiness.GetFolderPathData(DivideMark.Add) + "Astotal.dat";
            if (!File.Exists(database))
            {
                CreateDatabase(database, Path.Combine(source, "Astotal.sql"));
            }
            CopyIfAbsent(database, PBSBusiness.GetFolderPathInit(DivideMark.Add) + "Astotal.dat");
            CopyIfAbsent(Path.Combine(source, "syscon.ini"), PBSBusiness.GetIniFilePath());
            CopyIfAbsent(Path.Combine(source, "syscon.ini"), PBSBusiness.GetFolderPathInit(DivideMark.Add) + "syscon.ini");
            foreach (string layout in Directory.GetFiles(Path.Combine(source, "Grid"), "*.fmt"))
            {
                CopyIfAbsent(layout, PBSBusiness.GetFolderPathGridInformation(DivideMark.Add) + Path.GetFileName(layout));
            }
        }

        /// <summary>
        /// 空のデータベースを作り、スキーマの文を一つずつ実行する
        /// </summary>
        private static void CreateDatabase(string database, string schema)
        {
            File.Create(database).Close();
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                databaseObject.BeginTransaction();
                // 文の区切りは行末の ; だけ
                foreach (string sql in File.ReadAllText(schema).Split(new[] { ";\n", ";\r\n" }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    PBSSQLStatement statement = new PBSSQLStatement();
                    statement.Sql = sql.Trim();
                    if (statement.Sql != "")
                    {
                        databaseObject.ExecuteSql(statement);
                    }
                }
                databaseObject.CommitTransaction();
            }
        }

        private static void CopyIfAbsent(string from, string to)
        {
            if (!File.Exists(to))
            {
                File.Copy(from, to);
            }
        }
    }
}
