/*
 * Shows the COM processing form modally for one execution type and target, then reports whether it
 * was aborted. Start creates, initializes and shows the form inside a using block, so the form is
 * disposed once the dialog closes. Dispose releases whatever comForm still refers to and sets the
 * field to null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PBS_COMInterface
{
    /// <summary>
    /// COMインターフェースクラス
    /// </summary>
    public class COMInterface : IDisposable
    {
        private COMInterfaceForm comForm;

        #region IDisposable メンバ

        bool disposed;

        /// <summary>
        /// COMインターフェースを開始する。
        /// </summary>
        /// <param name="comInterfaceExecuteType">COMインターフェース実行種別</param>
        /// <param name="comTarget">COM処理対象</param>
        /// <param name="owner">親フォーム</param>
        public COMInterfaceResult Start(COMInterfaceExecuteType comInterfaceExecuteType, COMInterfaceTarget comTarget, ISynchronizeInvoke owner)
        {
            bool isCancel = false;
            // If owner is not a Form, ownerForm is null and the dialog opens without an owner,
            // while owner is still used as the form's SynchronizingObject.
            Form ownerForm = owner as Form;
            using (this.comForm = new COMInterfaceForm())
            {
                this.comForm.CreateControl();
                this.comForm.SynchronizingObject = owner;
                this.comForm.Initialize(comInterfaceExecuteType, comTarget);
                // ShowDialog blocks until the form closes, so Aborted is read after processing
                // ends but before the using block disposes the form.
                this.comForm.ShowDialog(ownerForm);
                isCancel = this.comForm.Aborted;
            }

            if (isCancel)
            {
                // There are only two results: Aborted when the form reports it, and Success
                // otherwise.
                return COMInterfaceResult.Aborted;
            }

            return COMInterfaceResult.Success;
        }

        /// <summary>
        /// Disposeメソッドで呼び出される仮想メソッド
        /// </summary>
        /// <param name="disposing">マネージオブジェクト・アンマネージオブジェクトを開放する場合:true / アンマネージオブジェクトのみ開放する場合:false</param>
        protected virtual void Dispose(bool disposing)
        {
            //すでに（Dispose（）を呼び出して）破棄されているかどうか
            if (!this.disposed)
            {
                // The disposed flag makes repeated calls no-ops. This class declares no finalizer,
                // so disposing is false only when a caller passes it.
                if (disposing)
                {
                    //マネージ・リソースの破棄
                    if (this.comForm != null)
                    {
                        this.comForm.Dispose();
                        this.comForm = null;
                    }
                }
                disposed = true;
            }
        }

        /// <summary>
        /// アンマネージオブジェクトの解放などの定型的なクリーンアップ処理を実行
        /// </summary>
        public void Dispose()
        {
            //full cleanup processing
            Dispose(true);
        }
        #endregion
    }
}
