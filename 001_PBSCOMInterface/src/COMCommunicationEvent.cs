/*
 * Pairs a delegate with the argument array to hand it later, so a call can be packaged now and run
 * afterwards by whatever code takes this object; nothing here invokes it.
 */
using System;
using TorreVan;

namespace PBS_COMInterface
{
    /// <summary>
    /// COM通信時の引き渡しデータ
    /// </summary>
    internal class COMCommunicationEvent
    {
        #region フィールド
        private Delegate method;
        private object[] args;
        #endregion

        #region プロパティ
        /// <summary>
        /// 遅延処理を行うメソッドを持つデリゲートの取得／設定を行う。
        /// </summary>
        public Delegate Method
        {
            get { return this.method; }
            set { this.method = value; }
        }

        /// <summary>
        /// 遅延処理に渡す引き数の値を取得／設定を行う。
        /// </summary>
        public object[] Args
        {
            get { return this.args; }
            set { this.args = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// COM通信時の引き渡しデータのコンストラクタを行う。
        /// </summary>
        public COMCommunicationEvent(Delegate method, params object[] args)
        {
            this.method = method;
            this.args = args;
        }

        /// <summary>
        /// COM通信時の引き渡しデータのコンストラクタを行う。
        /// </summary>
        public COMCommunicationEvent(Delegate method)
        {
            // Passing only a delegate selects this constructor over the params one, so Args stays
            // null rather than an empty array, and consumers must allow for a null Args.
            this.method = method;
        }
        #endregion
    }
}
