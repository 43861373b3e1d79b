/*
 * Holds the logged-on user's identity and permission flags as plain properties over private
 * fields. The strings start empty and the four permission shorts start at -1, so an object that
 * was never filled in still has values. WriteOperateLog reads UserID, UserName and AdminKengen
 * from this type through PBSZenginFunction.LogOnUserInfo.
 */
namespace TorreVan
{
    /// <summary>
    /// ログインユーザー情報保持クラス
    /// </summary>
    public class PBSUserInfo
    {
        /// <summary>
        /// ユーザＩＤ
        /// </summary>
        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        /// <summary>
        /// ユーザ名
        /// </summary>

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// パスワード
        /// </summary>

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// 管理権限
        /// </summary>
        public short AdminKengen
        {
            get { return adminKengen; }
            set { adminKengen = value; }
        }

        /// <summary>
        /// 照会権限
        /// </summary>
        public short ReferKengen
        {
            get { return referKengen; }
            set { referKengen = value; }
        }

        /// <summary>
        /// 転送権限
        /// </summary>
        public short TransKengen
        {
            get { return transKengen; }
            set { transKengen = value; }
        }

        /// <summary>
        /// 個別振込権限
        /// </summary>
        public short EachTransKengen
        {
            get { return eachTransKengen; }
            set { eachTransKengen = value; }
        }

        /// <summary>
        /// 権利処理添付ファイルパスワード
        /// </summary>
        public string KenriPassword
        {
            get { return kenriPassword; }
            set { kenriPassword = value; }
        }

        private string userID = "";
        private string userName = "";
        private string password = "";
        /// <summary>
        /// -1 marks a permission that has not been set; WriteOperateLog treats only AdminKengen ==
        /// 1 as administrator, so both -1 and 0 are logged as a non-admin user.
        /// </summary>
        private short adminKengen = -1;
        private short referKengen = -1;
        private short transKengen = -1;
        private short eachTransKengen = -1;
        private string kenriPassword = "";
    }
}
