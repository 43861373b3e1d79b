/*
 * Deletes rows from two tables through a PBSDatabase that the caller opens and passes in, so the
 * caller keeps control of the connection and of any transaction. Each shorter overload passes null
 * for the keys it leaves out to the fuller overload. The WHERE clause is then built only from the
 * keys that are not null.
 */
using System.Text;
using TorreVan;

namespace PBS_NoticePaid
{
    /// <summary>
    /// Every member is static, and none of them opens, commits or closes the database they are
    /// given.
    /// </summary>
    class CommonFunction
    {
        /// <summary>
        /// グループ明細払テーブルを削除します。
        /// </summary>
        /// <param name="groupNO">グループ番号</param>
        internal static void DeleteGorupDetailPaid(
            string groupNO,
            PBSDatabase databaseObject)
        {
            // With a null detail number, every row for the group number is deleted.
            CommonFunction.DeleteGorupDetailPaid(groupNO, null, databaseObject);
        }

        /// <summary>
        /// グループ明細払テーブルを削除します。
        /// </summary>
        /// <param name="groupNO">グループ番号</param>
        /// <param name="detailNO">明細番号</param>
        internal static void DeleteGorupDetailPaid(
            string groupNO,
            int? detailNO,
            PBSDatabase databaseObject)
        {
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            StringBuilder sqlString = new StringBuilder();

            sqlString.Append("DELETE FROM T_Group_Detail_Paid");
            sqlString.Append(" WHERE");
            sqlString.Append(" Group_NO = ?");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, groupNO));
            // Example: with group "G1" and detail 5, the SQL is "DELETE FROM T_Group_Detail_Paid
            // WHERE Group_NO = ? AND Detail_NO = ?" and the parameters are "G1" then 5.
            if (detailNO != null)
            {
                sqlString.Append(" AND Detail_NO = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, detailNO));
            }

            sqlStatement.Sql = sqlString.ToString();
            // The statement runs on the caller's database object and shares whatever transaction
            // that object has open.
            databaseObject.ExecuteSql(sqlStatement);
        }

        /// <summary>
        /// COM払明細テーブルを削除します。
        /// </summary>
        internal static void DeleteCOMResultPaid(
            PBSDatabase databaseObject)
        {
            // Passing null for both keys adds no WHERE clause, so every row in T_COM_Result_Paid
            // is deleted.
            CommonFunction.DeleteCOMResultPaid(null, null, databaseObject);
        }

        /// <summary>
        /// COM払明細テーブルを削除します。
        /// </summary>
        /// <param name="detailNO">明細番号</param>
        internal static void DeleteCOMResultPaid(
            int? detailNO,
            int? detailBranchNO,
            PBSDatabase databaseObject)
        {
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            StringBuilder sqlString = new StringBuilder();

            sqlString.Append("DELETE FROM T_COM_Result_Paid");
            // The branch number is used only when a detail number is given. If the detail number
            // is null, a branch value is ignored and the whole table is cleared.
            if (detailNO != null)
            {
                sqlString.Append(" WHERE Detail_NO = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, detailNO));

                if (detailBranchNO != null)
                {
                    sqlString.Append(" AND Detail_Branch_NO = ?");
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, detailBranchNO));
                }
            }

            sqlStatement.Sql = sqlString.ToString();
            databaseObject.ExecuteSql(sqlStatement);
        }
    }
}
