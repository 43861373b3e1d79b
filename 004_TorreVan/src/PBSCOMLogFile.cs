/*
 * Moves COM trace and error log records from binary files into the T_COM_Trace_Log and
 * T_COM_Error_Log tables, then trims each table to a configured row count. The COM type string
 * picks the folder. The same file-name helpers feed PBSCOMSettingLoader, so the import reads the
 * files the COM settings point to. Each import runs in one transaction and reuses a single
 * parameterized insert for every record. It deletes the file before committing, and only
 * afterwards runs the trim, which opens its own connections.
 */
using System;
using System.IO;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System.Text;
using COMIF;

namespace TorreVan
{
	/// <summary>
	/// COMログファイルへの入出力、COMログテーブルへのインポートを行うクラス
	/// </summary>
	public static class PBSCOMLogFile
	{
		// COMログファイル名
		private const string COM_TRACE_LOG = @"ComTraceLog";
		private const string COM_ERROR_LOG = @"ComErrorLog";
		
		/// <summary>
		/// COMトレースログファイルのフルパスを取得
		/// </summary>
		/// <returns>COMトレースログファイルのフルパス</returns>
		internal static string GetComTraceLogFileName(string comType)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(GetBaseDirectory(comType));
			sb.Append(COM_TRACE_LOG);

			return sb.ToString();
		}

		/// <summary>
		/// COMエラーログファイルのフルパスを取得
		/// </summary>
		/// <returns>COMエラーログファイルのフルパス</returns>
		internal static string GetComErrorLogFileName(string comType)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(GetBaseDirectory(comType));
			sb.Append(COM_ERROR_LOG);

			return sb.ToString();
		}

		private static string GetBaseDirectory(string comType)
		{
			// Only "0" selects the HU folder; "1" and every other value fall through to the SPC
			// folder.
			if (comType == "0")
			{
				return PBSBusiness.GetFolderPathHUCOM(DivideMark.Add);
			}
			else
			{
				return PBSBusiness.GetFolderPathSPCCOM(DivideMark.Add);
			}
		}

		/// <summary>
		/// ログファイルのデータベースへの取り込み
		/// </summary>
		public static void ImportComLogFiles()
		{
			// Types run in a fixed order, "0" before "1" and trace before error. Nothing here
			// catches, so a failure in any import stops the ones after it.
			List<string> comTypeList = new List<string>();

			comTypeList.Add("0");
			comTypeList.Add("1");

			foreach (string comType in comTypeList)
			{
				// ComTraceLogファイルの取り込み
				ImportComTraceLogFile(comType);

				// ComErrorLogファイルの取り込み
				ImportComErrorLogFile(comType);
			}
		}

		/// <summary>
		/// ComTraceLogファイルのデータベースへの取り込み
		/// </summary>
		/// <remarks>取り込み後、ComTraceLogテーブルにトレースデータがDataSave.TraceTbl件を超えて存在した場合、条件を満たすデータを削除する。</remarks>
		private static void ImportComTraceLogFile(string comType)
		{
			string comTraceLogFileName = PBSCOMLogFile.GetComTraceLogFileName(comType);

			// A missing file means nothing to import, and the trim step for this table is skipped
			// as well.
			if (!File.Exists(comTraceLogFileName))
			{
				return;
			}

			using (PBSDatabase dBase = new PBSDatabase())
			{
				dBase.DBOpen(PBSBusiness.GetConnectionString());

				dBase.BeginTransaction();

				//SEQ用変数
				int traceSeq = 0;

				// BinaryFormatterのインスタンス生成
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				// The binder limits which types the stream may name. A disallowed type makes
				// Deserialize throw, which leaves the file undeleted and the transaction
				// uncommitted.
				binaryFormatter.Binder = new ComLogBinder();

				#region SQL文生成

				//SQL文
				StringBuilder sql = new StringBuilder();
				//SQL文
				PBSSQLStatement sqlInfo = new PBSSQLStatement();


				sql.Append("insert into T_COM_Trace_Log");
				sql.Append("(Trace_Datetime");
				sql.Append(",Trace_SEQ");
				sql.Append(",COM_Type");
				sql.Append(",Trace_Data");
				sql.Append(") values (");
				// The four parameters below are bound positionally in the column order listed
				// above; only their values change per record.
				sql.Append(PBSCommon.GetSQLParamString(4));
				sql.Append(")");

				sqlInfo.Sql = sql.ToString();

				//パラメータ1
				sqlInfo.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Date, null));

				//パラメータ2
				sqlInfo.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, null));

				//パラメータ3
				sqlInfo.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, null));

				//パラメータ4
				sqlInfo.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, null));

				#endregion

				// ファイルストリーム取得

				using (FileStream fileStreamReader = new FileStream(comTraceLogFileName, FileMode.Open, FileAccess.Read))
				{
					// ログファイルの取り込みを行う
					while (fileStreamReader.Position < fileStreamReader.Length)
					{
						// ファイルよりログを逆シリアライズ
						COMIF.ComTraceLogFile item = (COMIF.ComTraceLogFile)binaryFormatter.Deserialize(fileStreamReader);

						// SEQ restarts at 1 for every file import. Together with Trace_Datetime it
						// orders records that share a timestamp, but it is not unique across
						// imports.
						traceSeq++;

						// パラメータ内容設定
						sqlInfo.SqlParameterList[0].Value = item.DateNow;
						sqlInfo.SqlParameterList[1].Value = traceSeq;
						// The COM type string is stored as is, so both types share one table and
						// the trim below counts them together.
						sqlInfo.SqlParameterList[2].Value = comType;
						sqlInfo.SqlParameterList[3].Value = item.Details;

						// ログレコード作成
						dBase.ExecuteSql(sqlInfo);
					}
				}

				// Deletion is reached only after every record was inserted, so an exception
				// earlier leaves the file on disk for the next import; the delete happens before
				// the commit.
				File.Delete(comTraceLogFileName);

				dBase.CommitTransaction();
			}


			// 不要な既存ログ削除処理
			DeleteComTraceLogData();
		}

		/// <summary>
		/// ComErrorLogファイルのデータベースへの取り込み
		/// </summary>
		/// <remarks>取り込み後、ComErrorLogテーブルにエラーデータがDataSave.ErrorLogTbl件を超えて存在した場合、条件を満たすデータを削除する。</remarks>
		private static void ImportComErrorLogFile(string comType)
		{
			string comTraceLogFileName = PBSCOMLogFile.GetComErrorLogFileName(comType);

			if (!File.Exists(comTraceLogFileName))
			{
				return;
			}

			using (PBSDatabase dBase = new PBSDatabase())
			{
				dBase.DBOpen(PBSBusiness.GetConnectionString());

				dBase.BeginTransaction();

				//SEQ用変数
				int traceSeq = 0;

				// BinaryFormatterのインスタンス生成
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				binaryFormatter.Binder = new ComLogBinder();

				#region SQL文生成

				//SQL文
				StringBuilder sql = new StringBuilder();
				//SQL文
				PBSSQLStatement sqlInfo = new PBSSQLStatement();


				sql.Append("insert into T_COM_Error_Log");
				sql.Append("(Receive_Datetime");
				sql.Append(",Receive_SEQ");
				sql.Append(",COM_Type");
				sql.Append(",Receive_Data");
				sql.Append(") values (");
				sql.Append(PBSCommon.GetSQLParamString(4));
				sql.Append(")");

				sqlInfo.Sql = sql.ToString();

				//パラメータ1
				sqlInfo.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Date, null));

				//パラメータ2
				sqlInfo.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, null));

				//パラメータ3
				sqlInfo.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, null));

				//パラメータ4
				sqlInfo.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, null));

				#endregion

				// ファイルストリーム取得
				using (FileStream fileStreamReader = new FileStream(comTraceLogFileName, FileMode.Open, FileAccess.Read))
				{

					// ログファイルの取り込みを行う
					while (fileStreamReader.Position < fileStreamReader.Length)
					{

						// ファイルよりログを逆シリアライズ
						COMIF.ComErrorLogFile item = (COMIF.ComErrorLogFile)binaryFormatter.Deserialize(fileStreamReader);

						// Numbered per file from 1, as in the trace import.
						traceSeq++;

						// パラメータ内容設定
						sqlInfo.SqlParameterList[0].Value = item.DateNow;
						sqlInfo.SqlParameterList[1].Value = traceSeq;
						sqlInfo.SqlParameterList[2].Value = comType;
						// The error record's ScreenImage is what goes into Receive_Data.
						sqlInfo.SqlParameterList[3].Value = item.ScreenImage;

						// ログレコード作成
						dBase.ExecuteSql(sqlInfo);
					}
				}

				// As with the trace file, deletion is reached only after all records were
				// inserted.
				File.Delete(comTraceLogFileName);

				dBase.CommitTransaction();
			}


			// 不要な既存ログ削除処理
			DeleteComErrorLogData();
		}

		/// <summary>
		/// トレースデータの削除
		/// </summary>
		/// <remarks>トレースデータが指定された件数を超えて存在した場合、指定件数のレコードを除き、
		/// 指定件数目のデータより古いデータを削除する</remarks>
		private static void DeleteComTraceLogData()
		{
			#region 指定件数のレコードを取得

			//SQL文
			StringBuilder sql = new StringBuilder();
			//SQL文
			PBSSQLStatement sqlInfo = new PBSSQLStatement();


			//SQL生成
			sql.Append("SELECT");
			// Only the key columns are fetched, but every row of the table is loaded to find the
			// boundary row.
			sql.Append(" Trace_Datetime ,Trace_SEQ");
			sql.Append(" FROM");
			sql.Append(" T_COM_Trace_Log");
			// Newest first, with SEQ breaking ties within one timestamp, so row index n-1 is the
			// n-th newest record.
			sql.Append(" ORDER BY Trace_Datetime DESC,Trace_SEQ DESC");

			//SQLに設定
			sqlInfo.Sql = "";
			sqlInfo.Sql = sql.ToString();

			//取得結果
			DataTable dtComTraceLog = new DataTable();

			//データベースオープン
			using (PBSDatabase dBase = new PBSDatabase())
			{
				dBase.DBOpen(PBSBusiness.GetConnectionString());

				//SQL発行
				dBase.FillDataTable(dtComTraceLog, sqlInfo);
			}

			//初期化
			sqlInfo.Sql = "";
			// The same statement object is reused for the delete, so its SQL and parameters are
			// reset first.
			sqlInfo.SqlParameterList.Clear();

			#endregion

			#region 指定件数のレコード以外削除

			//初期化
			sql = new StringBuilder();

			//指定件数を取得
			int maxCntComTraceLog = Convert.ToInt32(PBSIniFileIO.ReadIniData("DataSave", "TraceTbl", "5000"));

			//ComTraceログの件数が指定件数以下の場合
			if (dtComTraceLog.Rows.Count <= maxCntComTraceLog)
			{
				// At or under the limit nothing is deleted; with the default of 5000, a table of
				// exactly 5000 rows is left alone. A non-numeric TraceTbl value makes
				// Convert.ToInt32 throw before this point.
				return;
			}

			//指定件数の最終データのSEQを取得
			int delSeqComTraceLog = Convert.ToInt32(dtComTraceLog.Rows[maxCntComTraceLog - 1]["Trace_SEQ"]);

			//指定件数の最終データの日付を取得
			DateTime delDateComTraceLog = Convert.ToDateTime(dtComTraceLog.Rows[maxCntComTraceLog - 1]["Trace_Datetime"]);


			//SQL生成
			sql.Append("DELETE");
			sql.Append(" FROM");
			sql.Append(" T_COM_Trace_Log");
			sql.Append(" WHERE");
			// Deletes rows strictly older than the boundary key. With a limit of 3 and rows
			// (10:02,1), (10:01,2), (10:01,1), (10:00,5), the boundary is (10:01,1), so only
			// (10:00,5) is removed. Rows equal to the boundary key are kept.
			sql.Append(" (Trace_Datetime < ? )");
			sql.Append(" OR");
			sql.Append(" (Trace_Datetime = ? AND Trace_SEQ < ? )");

			//SQLに設定
			sqlInfo.Sql = sql.ToString();

			//データベースオープン
			using (PBSDatabase dBase = new PBSDatabase())
			{
				// Runs on its own connection with no explicit transaction, after the import
				// transaction has committed.
				dBase.DBOpen(PBSBusiness.GetConnectionString());

				//パラメータ1
				sqlInfo.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Date, delDateComTraceLog));

				//パラメータ2
				sqlInfo.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Date, delDateComTraceLog));

				//パラメータ3
				sqlInfo.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, delSeqComTraceLog));

				//SQL発行
				dBase.ExecuteSql(sqlInfo);
			}

			#endregion
		}

		/// <summary>
		/// エラートレースデータの削除
		/// </summary>
		/// <remarks>エラートレースデータが指定された件数を超えて存在した場合、指定件数のレコードを除き、
		/// 指定件数目のデータより古いデータを削除する</remarks>
		private static void DeleteComErrorLogData()
		{
			#region 指定件数のレコードを取得
			//SQL文
			StringBuilder sql = new StringBuilder();
			//SQL文
			PBSSQLStatement sqlInfo = new PBSSQLStatement();


			//SQL生成
			sql.Append("SELECT");
			sql.Append(" Receive_Datetime ,Receive_SEQ");
			sql.Append(" FROM");
			sql.Append(" T_COM_Error_Log");
			// Same scheme as the trace trim, applied to T_COM_Error_Log with the ErrorLogTbl
			// limit, whose default is 5000.
			sql.Append(" ORDER BY Receive_Datetime DESC,Receive_SEQ DESC");

			//SQLに設定
			sqlInfo.Sql = "";
			sqlInfo.Sql = sql.ToString();

			//取得結果
			DataTable dtComErrorLog = new DataTable();

			//データベースオープン
			using (PBSDatabase dBase = new PBSDatabase())
			{
				dBase.DBOpen(PBSBusiness.GetConnectionString());

				//SQL発行
				dBase.FillDataTable(dtComErrorLog, sqlInfo);
			}

			//初期化
			sqlInfo.Sql = "";
			sqlInfo.SqlParameterList.Clear();

			#endregion

			#region 指定件数のレコード以外削除
			//初期化
			sql = new StringBuilder();

			//指定件数を取得
			int maxCntComErrorLog = Convert.ToInt32(PBSIniFileIO.ReadIniData("DataSave", "ErrorLogTbl", "5000"));

			//ComErrorログの件数が指定件数以下の場合
			if (dtComErrorLog.Rows.Count <= maxCntComErrorLog)
			{
				return;
			}

			//指定件数の最終データのSEQを取得
			int delSeqComLog = Convert.ToInt32(dtComErrorLog.Rows[maxCntComErrorLog - 1]["Receive_SEQ"]);

			//指定件数の最終データの日付を取得
			DateTime delDateComLog = Convert.ToDateTime(dtComErrorLog.Rows[maxCntComErrorLog - 1]["Receive_Datetime"]);


			//SQL生成
			sql.Append("DELETE");
			sql.Append(" FROM");
			sql.Append(" T_COM_Error_Log");
			sql.Append(" WHERE");
			// Same strictly-older condition on Receive_Datetime and Receive_SEQ; the boundary row
			// itself survives.
			sql.Append(" (Receive_Datetime < ? )");
			sql.Append(" OR");
			sql.Append(" (Receive_Datetime = ? AND Receive_SEQ < ? )");

			//SQLに設定
			sqlInfo.Sql = sql.ToString();

			//データベースオープン
			using (PBSDatabase dBase = new PBSDatabase())
			{
				dBase.DBOpen(PBSBusiness.GetConnectionString());

				//パラメータ1
				sqlInfo.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Date, delDateComLog));

				//パラメータ2
				sqlInfo.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Date, delDateComLog));

				//パラメータ3
				sqlInfo.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, delSeqComLog));

				//SQL発行
				dBase.ExecuteSql(sqlInfo);
			}

			#endregion
		}

		/// <summary>
		/// COMログファイルの逆シリアライズで許可する型を制限するバインダー
		/// </summary>
		private sealed class ComLogBinder : SerializationBinder
		{
			/// <summary>
			/// BinaryFormatter calls this for each type named in the stream. A type passes if it
			/// comes from the assembly that defines COMIF.ComTraceLogFile, or from mscorlib outside
			/// System.Security. and System.DelegateSerializationHolder. Anything else throws
			/// SerializationException and aborts that import.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				string name = new AssemblyName(assemblyName).Name;

				bool allowed = name == typeof(COMIF.ComTraceLogFile).Assembly.GetName().Name
					|| (name == "mscorlib"
						&& !typeName.StartsWith("System.Security.")
						&& typeName != "System.DelegateSerializationHolder");

				if (!allowed)
				{
					throw new SerializationException(string.Format("許可されていない型です: {0}", typeName));
				}

				// The type is resolved from its assembly-qualified name with throwOnError set, so
				// a permitted but unresolvable name also throws.
				return Type.GetType(string.Format("{0}, {1}", typeName, assemblyName), true);
			}
		}
	}
}
