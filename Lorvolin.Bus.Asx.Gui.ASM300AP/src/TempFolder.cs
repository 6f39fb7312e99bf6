/*
 * Creates a folder named after the machine and the current time under the user's temp directory,
 * and deletes it with all its contents when the object is disposed or finalized.
 */
using System;
using System.IO;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// Intended for a using block so the folder is removed at a known point; the finalizer only
    /// repeats the same deletion.
    /// </summary>
    class TempFolder : IDisposable
    {
        /// <summary>
        /// 作成したフォルダ名
        /// </summary>
        private string folderName;
        /// <summary>
        /// 圧縮ファイルの名前が入ります。
        /// </summary>
        private string fileName;

        /// <summary>
        /// 作成したフォルダ名
        /// </summary>
        public string FolderName
        {
            get {
                return folderName;
            }
        }

        public string FileName
        {
            get {
                return fileName;
            }
        }
        /// <summary>
        /// フォルダを作製する
        /// </summary>
        public TempFolder()
        {
            //フォルダ名を作る。
            this.fileName = "logs_" + System.Environment.MachineName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
            // The name has the form logs_, then the machine name, then a fourteen-digit timestamp
            // to the second; GetTempPath ends with a separator, so plain concatenation forms the
            // full path.
            this.folderName = Path.GetTempPath() + this.fileName;

            // Creation failures are caught and ignored, so the folder may not exist afterwards;
            // Dispose checks for it before deleting.
            try
            {
                // Two instances created within the same second share one folder: the second finds
                // it and returns, and whichever is disposed first deletes it for both.
                if (Directory.Exists(this.folderName))
                {
                    return;
                }
                // フォルダの作成
                Directory.CreateDirectory(this.folderName);
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            System.Console.WriteLine("Dispose()");
            // SuppressFinalize keeps the finalizer from attempting a second deletion after an
            // explicit Dispose.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 作成したフォルダを削除する
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Deletes recursively regardless of disposing, so Dispose and the finalizer perform
            // the same cleanup.
            if (Directory.Exists(folderName))
            {
                System.Console.WriteLine(string.Format("{0}が削除されました。", this.folderName));
                //作ったフォルダを削除する。
                Directory.Delete(this.folderName, true);
            }
        }

        ~TempFolder()
        {
            System.Console.WriteLine("デストラクタ");
            try
            {
                // Exceptions are caught here because one escaping a finalizer terminates the
                // process.
                Dispose(false);
            }
            catch (Exception)
            {
            }
        }
    }
}
