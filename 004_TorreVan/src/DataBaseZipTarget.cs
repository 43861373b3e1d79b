/*
 * Holds a base folder and a relative path and joins them into one backslash-separated full path.
 * The setters normalize input: one trailing backslash is removed from the base, slashes in the
 * relative path become backslashes, and one leading backslash is dropped. As a result, C:\db\ with
 * /sub/a.mdb gives C:\db\sub\a.mdb.
 */
using System;

namespace TorreVan
{
	public class DataBaseZipTarget
	{
		#region 定数

		private const string SEPARATOR_YEN = @"\";

		private const string SEPARATOR_SLASH = @"/";

		#endregion

		#region フィールド

		/// <summary>
		/// ベースフォルダ
		/// </summary>
		private string baseFolder;

		/// <summary>
		/// 相対パス
		/// </summary>
		private string relatePath;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DataBaseZipTarget()
			: this("", "")
		{
			// 未設定
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DataBaseZipTarget(string baseFolder, string relatePath)
		{
			this.BaseFolder = baseFolder;
			this.RelatePath = relatePath;
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// ベースフォルダ
		/// </summary>
		public string BaseFolder
		{
			set
			{
				// Null input throws here, because the setters call string methods on value.
				if (value.EndsWith(SEPARATOR_YEN))
				{
					this.baseFolder = value.Substring(0, value.Length - 1);
				}
				else
				{
					this.baseFolder = value;
				}
			}
			get
			{
				return this.baseFolder;
			}
		}

		/// <summary>
		/// 相対パス
		/// </summary>
		public string RelatePath
		{
			set
			{
				value = value.Replace(SEPARATOR_SLASH, SEPARATOR_YEN);

				if (value.StartsWith(SEPARATOR_YEN))
				{
					this.relatePath = value.Substring(1);
				}
				else
				{
					this.relatePath = value;
				}
			}
			get
			{
				return this.relatePath;
			}
		}

		/// <summary>
		/// フルファイル名
		/// </summary>
		public string FullFileName
		{
			get
			{
				return string.Format(@"{0}{1}{2}", this.baseFolder, SEPARATOR_YEN, this.relatePath);
			}
		}

		#endregion
	}
}
