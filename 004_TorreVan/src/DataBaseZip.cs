/*
 * Packs files and folder trees into a zip-based System.IO.Packaging package and extracts one back
 * to disk, keeping relative paths. PackFiles expands every target through GetZipTargetFileList
 * into a flat list of files, then writes each file as a part named by its relative path.
 * UnPackFiles rebuilds a target under the destination for each part, rejects any path that
 * resolves outside that folder, and writes the file. Both copy bytes through CopyStream and return
 * the full paths they handled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Windows.Forms;

namespace TorreVan
{
	/// <summary>
	/// 圧縮・解凍クラス
	/// </summary>
	public static class DataBaseZip
	{
		#region 定数

		private const int BUFFER_SIZE = 4096;

		#endregion

		#region パブリックメソッド

		/// <summary>
		/// 複数ファイルからZIPファイルを作成
		/// </summary>
		/// <param name="zipTargetList">圧縮対象リスト</param>
		/// <param name="zipfileName">ZIPファイル名</param>
		/// <returns>圧縮したファイル一覧</returns>
		public static List<string> PackFiles(List<DataBaseZipTarget> zipTargetList,string zipfileName)
		{
			List<string> zipFileNameList = new List<string>();

			List<DataBaseZipTarget> fileNameList = new List<DataBaseZipTarget>();

			foreach (DataBaseZipTarget zipTarget in zipTargetList)
			{
				// A target that is neither an existing file nor an existing folder expands to an
				// empty list, so it is skipped without error.
				fileNameList.AddRange(GetZipTargetFileList(zipTarget));
			}

			using (Package package = Package.Open(zipfileName, FileMode.Create))
			{
				foreach (DataBaseZipTarget fileName in fileNameList)
				{
					Uri uri = PackUriHelper.CreatePartUri(new Uri(fileName.RelatePath, UriKind.Relative));

					PackagePart packagePart = package.CreatePart(uri, System.Net.Mime.MediaTypeNames.Application.Octet);

					using (FileStream fileStream = new FileStream(fileName.FullFileName, FileMode.Open, FileAccess.Read))
					{
						CopyStream(fileStream, packagePart.GetStream());
					}

					zipFileNameList.Add(fileName.FullFileName);
				}
			}

			return zipFileNameList;
		}


		/// <summary>
		/// ZIPファイルをディレクトリ構成を保持して解凍
		/// </summary>
		/// <param name="zipFileName">圧縮ファイル名</param>
		/// <param name="destinationFolderName">解凍先フォルダ</param>
		public static List<string> UnPackFiles(string zipFileName, string destinationFolderName)
		{
			List<string> zipFileNameList = new List<string>();

			using (FileStream stream = File.OpenRead(zipFileName))
			{
				using (Package package = Package.Open(stream))
				{
					foreach (PackagePart packagePart in package.GetParts())
					{
						// Part URIs are escaped, so unescaping turns /data/a%20b.txt into /data/a
						// b.txt. The RelatePath setter then changes slashes to backslashes and
						// drops the leading one, giving data\a b.txt under the destination.
						DataBaseZipTarget zipTarget = new DataBaseZipTarget(destinationFolderName,Uri.UnescapeDataString(packagePart.Uri.OriginalString));

						// Checked before any folder or file is created for this part. A rejected
						// part aborts the whole extraction, but files written for earlier parts
						// stay on disk.
						if (!IsInsideBaseFolder(zipTarget))
						{
							throw new InvalidDataException(string.Format("解凍先フォルダ外のパスです: {0}", zipTarget.RelatePath));
						}

						FileInfo fileInfo = new FileInfo(zipTarget.FullFileName);

						Directory.CreateDirectory(fileInfo.DirectoryName);

						using (FileStream fileStream = new FileStream(zipTarget.FullFileName, FileMode.Create))
						{
							CopyStream(packagePart.GetStream(), fileStream);
						}

						zipFileNameList.Add(zipTarget.FullFileName);
					}
				}
			}

			return zipFileNameList;
		}
		
		#endregion

		#region プライベートメソッド

		/// <summary>
		/// 対象ファイルがベースフォルダ配下にあるか判定
		/// </summary>
		/// <param name="zipTarget">対象</param>
		/// <returns>ベースフォルダ配下の場合true</returns>
		private static bool IsInsideBaseFolder(DataBaseZipTarget zipTarget)
		{
			// The BaseFolder setter has already removed one trailing backslash, so appending one
			// gives a prefix such as C:\out\ that a sibling like C:\output\x.txt cannot match.
			// GetFullPath resolves .. segments, so C:\out\..\x.txt becomes C:\x.txt and fails. The
			// length test rejects the base folder itself, and case is ignored.
			string basePath = Path.GetFullPath(string.Format(@"{0}\", zipTarget.BaseFolder));
			string targetPath = Path.GetFullPath(zipTarget.FullFileName);

			return targetPath.Length > basePath.Length
				&& targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// ストリームをコピー
		/// </summary>
		/// <param name="source">コピー元</param>
		/// <param name="target">コピー先</param>
		private static void CopyStream(Stream source, Stream target)
		{
			byte[] buffer = new byte[BUFFER_SIZE];
			int readSize = 0;

			// The last read may return fewer bytes than the buffer, so only readSize bytes are
			// written; a 10000-byte file is copied as 4096, 4096 and 1808.
			while ((readSize = source.Read(buffer, 0, BUFFER_SIZE)) > 0)
			{
				target.Write(buffer, 0, readSize);
			}
		}

		/// <summary>
		/// 指定フォルダ配下のすべてのファイルのフルパスを取得する
		/// </summary>
		/// <param name="zipTarget">対象フォルダ</param>
		/// <returns>指定フォルダ配下のすべてのファイルのフルパス</returns>
		private static List<DataBaseZipTarget> GetZipTargetFileList(DataBaseZipTarget zipTarget)
		{
			List<DataBaseZipTarget> fileNameList = new List<DataBaseZipTarget>();

			if (File.Exists(zipTarget.FullFileName) == true)
			{
				fileNameList.Add(zipTarget);
			}
			else if (Directory.Exists(zipTarget.FullFileName) == true)
			{
				// Subfolders are recursed before the folder's own files, so deeper entries come
				// first. Each child keeps the original BaseFolder and extends the relative path
				// with a backslash.
				string[] folderList = Directory.GetDirectories(zipTarget.FullFileName);

				foreach (string folderName in folderList)
				{
					DirectoryInfo directoryInfo = new DirectoryInfo(folderName);

					fileNameList.AddRange(GetZipTargetFileList(new DataBaseZipTarget(zipTarget.BaseFolder,string.Format(@"{0}\{1}", zipTarget.RelatePath, directoryInfo.Name))));
				}

				string[] fileList = Directory.GetFiles(zipTarget.FullFileName);

				foreach (string fileName in fileList)
				{
					FileInfo fileInfo = new FileInfo(fileName);

					fileNameList.AddRange(GetZipTargetFileList(new DataBaseZipTarget(zipTarget.BaseFolder, string.Format(@"{0}\{1}", zipTarget.RelatePath, fileInfo.Name))));
				}
			}

			return fileNameList;
		}

		#endregion
	}
}
