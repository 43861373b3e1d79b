/*
 * Builds and runs parameterized DELETE statements on a PBSDatabase the caller has already opened,
 * against the group-detail deposit table and the COM deposit-result table. Each short overload
 * forwards to its fuller overload with null filters, and each null filter widens what gets
 * deleted. SQL text and parameters are appended in step, so every '?' lines up with the parameter
 * added beside it.
 */
using System.Text;
using TorreVan;


namespace PBS_NoticeDeposit {
	class CommonFunction {

		/// <summary>
		/// 指定されたグループのグループ明細経理レコードを削除します。
		/// </summary>
		/// <param name="groupNO">グループ番号</param>
		/// <param name="databaseObject">データベース管理オブジェクト</param>
		static internal void DeleteGorupDetailDeposit(string groupNO, PBSDatabase databaseObject) {

			// A null detail number drops the Detail_NO condition, so every row of the group is
			// deleted.
			DeleteGorupDetailDeposit (groupNO, null, databaseObject);
		}

		/// <summary>
		/// 指定された明細のグループ明細経理レコードを削除します。
		/// </summary>
		/// <param name="groupNO">グループ番号</param>
		/// <param name="detailNO">明細番号</param>
		/// <param name="databaseObject">データベース管理オブジェクト</param>
		static internal void DeleteGorupDetailDeposit(string groupNO, int? detailNO, PBSDatabase databaseObject) {

			PBSSQLStatement statement = new PBSSQLStatement();
			StringBuilder sb = new StringBuilder();

			sb.Append("DELETE FROM T_Group_Detail_Deposit WHERE Group_NO = ?");
			// Added first because Group_NO is the first placeholder, and these parameters carry no
			// name, only a position.
			statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CHAR, groupNO));

			if (detailNO != null) {
				sb.Append(" AND Detail_NO = ?");
				statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, detailNO));
			}
			statement.Sql = sb.ToString();

			databaseObject.ExecuteSql(statement);
		}


		/// <summary>
		/// 全明細のCOM入金結果テーブルのレコードを削除します。
		/// </summary>
		/// <param name="databaseObject">データベース管理オブジェクト</param>
		static internal void DeleteCOMResultDeposit(PBSDatabase databaseObject) {

			// With both filters null the statement gets no WHERE clause and deletes every row in
			// the table.
			DeleteCOMResultDeposit(null, null, databaseObject);
		}

		/// <summary>
		/// 指定された明細のCOM入金結果テーブルのレコードを削除します。
		/// </summary>
		/// <param name="detailNO">明細番号</param>
		/// <param name="detailBranchNO">明細枝番号</param>
		/// <param name="databaseObject">データベース管理オブジェクト</param>
		static internal void DeleteCOMResultDeposit(int? detailNO, int? detailBranchNO, PBSDatabase databaseObject) {

			PBSSQLStatement statement = new PBSSQLStatement();
			StringBuilder sb = new StringBuilder();


			sb.Append("DELETE FROM T_COM_Result_Deposit");

			if (detailNO != null) {
				sb.Append(" WHERE Detail_NO = ?");
				statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, detailNO));
				// The branch number narrows the delete only when a detail number is also given;
				// with detailNO null it is ignored.
				if (detailBranchNO != null) {
					sb.Append(" AND Detail_Branch_NO = ?");
					statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, detailBranchNO));
				}
			}

			statement.Sql = sb.ToString();

			databaseObject.ExecuteSql(statement);
		}
	}
}
