/*
 * Expands a compressed file into a new file through the Windows lz32 library via P/Invoke.
 * DecompressFile opens the source for reading and the target for creation, lets LZCopy expand the
 * data while writing, and closes both handles before turning the copy result into a bool. Dispose
 * calls Close, which releases the handle held in hFile when it is non-zero.
 */
using System;
using System.Runtime.InteropServices;

namespace PBS_DBMove
{
    internal class LZFile : IDisposable
    {

        #region LZ32関連

        /// <summary>入力ファイルのファイルハンドルが無効です。</summary>
        private const int LZERROR_BADINHANDLE = (-1);
        /// <summary>出力ファイルのファイルハンドルが無効です。</summary>
        private const int LZERROR_BADOUTHANDLE = (-2);
        /// <summary>入力ファイルの読み取り中にエラーが発生しました。</summary>
        private const int LZERROR_READ = (-3);
        /// <summary>出力ファイル書き込み中にエラーが発生しました。</summary>
        private const int LZERROR_WRITE = (-4);
        /// <summary>ヒープ メモリが足りません。</summary>
        private const int LZERROR_GLOBALLOC = (-5);
        /// <summary>ヒープ メモリがロックされています。</summary>
        private const int LZERROR_GLOBLOCK = (-6);
        /// <summary>指定された値が正しくありません。</summary>
        private const int LZERROR_BADVALUE = (-7);
        /// <summary>入力ファイルが不明な圧縮アルゴリズムで圧縮されています。</summary>  
        private const int LZERROR_UNKNOWNALG = (-8);


        /// <summary>
        /// Managed form of the OFSTRUCT that LZOpenFile receives by reference. Sequential layout
        /// keeps the fields in declaration order, and szPathName is marshaled inline as a fixed
        /// 260-character buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct OFSTRUCT
        {
            internal byte cBytes;
            internal byte fFixedDisk;
            internal int nErrCode;
            internal int Reserved1;
            internal int Reserved2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            private string szPathName;
            private const int OFS_MAXPATHNAME = 128;
            private const int MAX_PATH = 260;
        }

        /// <summary>
        /// Mode flags passed as wstyle; DecompressFile uses OF_READ for the source and OF_CREATE
        /// for the target.
        /// </summary>
        private const int OF_READ = 0x00000000;
        private const int OF_WRITE = 0x00000001;
        private const int OF_READWRITE = 0x00000002;
        /// <summary>※ 未使用</summary>
        private const int OF_SHARE_COMPAT = 0x00000000;
        /// <summary>他プロセスは読み書きとも占有できない</summary>
        private const int OF_SHARE_EXCLUSIVE = 0x00000010;
        /// <summary>他プロセスはファイルにデータを書き込めない</summary>
        private const int OF_SHARE_DENY_WRITE = 0x00000020;
        /// <summary>他プロセスはファイルからデータを読み込めない</summary>
        private const int OF_SHARE_DENY_READ = 0x00000030;
        /// <summary>他プロセスのアクセスを拒否しない</summary>
        private const int OF_SHARE_DENY_NONE = 0x00000040;
        /// <summary>ファイル名の妥当性をチェックしファイル名をszPathNameに格納（アクセスは全部失敗）</summary>  
        private const int OF_PARSE = 0x00000100;
        /// <summary>※ 未使用</summary>  
        private const int OF_DELETE = 0x00000200;
        /// <summary>ファイルの日時を比較して、ファイルが指定できない場合)）</summary>  
        private const int OF_VERIFY = 0x00000400;
        /// <summary>ダイアログを閉じる（アクセスは全部失敗）</summary>  
        private const int OF_CANCEL = 0x00000800;
        /// <summary>新しいファイルを作成する</summary>  
        private const int OF_CREATE = 0x00001000;
        /// <summary>ファイルが存在していない場合,ダイアログが出力される</summary>  
        private const int OF_PROMPT = 0x00002000;
        /// <summary>ファイルが存在するか調べるだけ</summary>  
        private const int OF_EXIST = 0x00004000;
        /// <summary>構造体に開いたファイルの情報を格納する</summary>  
        private const int OF_REOPEN = 0x00008000;

        [DllImport("lz32", CharSet = CharSet.Ansi)]
        private static extern IntPtr LZOpenFile(
            string lpFileName,
            ref OFSTRUCT lpReOpenBuf,
            int wstyle);

        /// <summary>
        /// Copies hfSource to hfDest, expanding compressed input. It returns the byte count
        /// written, or a negative LZERROR code.
        /// </summary>
        [DllImport("lz32")]
        private static extern int LZCopy(IntPtr hfSource, IntPtr hfDest);

        [DllImport("lz32")]
        private static extern void LZClose(IntPtr hFile);

        private IntPtr hFile = IntPtr.Zero;

#endregion LZ32関連

        /// <summary>
        /// 圧縮ファイルをデコードして保存
        /// </summary>
        internal bool DecompressFile(string compressedFilePath, string decompressedFilePath)
        {
            // One OFSTRUCT is shared by both opens, so after the second call it describes the
            // target file.
            OFSTRUCT ofstruct = new OFSTRUCT();

            IntPtr hSrc = LZOpenFile(compressedFilePath, ref ofstruct, OF_READ);
            // OF_CREATE creates the target, truncating it if it already exists.
            IntPtr hDest = LZOpenFile(decompressedFilePath, ref ofstruct, OF_CREATE);

            int returnCode = LZCopy(hSrc, hDest);

            // Both handles are closed before the result is checked, so they are released on a
            // failed copy too.
            LZClose(hDest);
            LZClose(hSrc);

            // For example, a copy that writes 4096 bytes returns 4096 and gives true, while
            // LZERROR_READ (-3) gives false; zero bytes still counts as success.
            if (returnCode < 0)
            {
                return false;
            }

            return true;
        }
        #region IDisposable メンバ

        // デストラクタの明示定義は避けて下さい。
        // 基本的には CLR にファイナライズを任せる事が推奨されています。
        // 確実にファイナライズを行いたい場合は、public の Dispose メソッドからです。
        internal void Close()
        {
            // Resetting the field after closing means a later Close or Dispose finds IntPtr.Zero
            // and does nothing.
            if (hFile != IntPtr.Zero)
            {
                LZClose(hFile);
                hFile = IntPtr.Zero;
            }
        }
        public void Dispose()
        {
            Close();
        }
        #endregion
    }
}
