/*
 * Runs one query and returns its rows as a new DataTable. It opens a PBSDatabase with
 * PBSBusiness's connection string and fills the table from the statement.
 */
using System.Data;
using TorreVan;

namespace PBS_UIBase
{
    /// <summary>
    /// 画面に表示するデータをデータベースから読み込みます。
    /// </summary>
    internal static class PBSFormData
    {
        /// <summary>
        /// SQL文の結果を新しい DataTable に読み込みます。
        /// </summary>
        /// <param name="statement">SQL文とパラメータ</param>
        /// <returns>結果の DataTable</returns>
        internal static DataTable Fill(PBSSQLStatement statement)
        {
            DataTable table = new DataTable();
            // The using block disposes the database object before the table is returned, even when
            // the fill throws.
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                databaseObject.FillDataTable(table, statement);
            }
            return table;
        }
    }
}
