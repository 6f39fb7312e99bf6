using System;

namespace n3rConverter.ipropsapi
{
    /// <summary>
    /// ファイル保存イベント引数
    /// </summary>
    public class OnSaveFileEventArgs : EventArgs
    {
        /// <summary>
        /// 保存したファイル
        /// </summary>
        public string fileName { get; private set; }

        /// <summary>
        /// 保存状態(0:通常終了、1:分割保存、2:強制終了)
        /// </summary>
        public int status { get; private set; }

        /// <summary>
        /// Passed on from the SDK's FileSaved callback without checks, so status is not limited to
        /// 0 to 2 here.
        /// </summary>
        public OnSaveFileEventArgs(string fileName, int status)
        {
            this.fileName = fileName;
            this.status = status;
        }
    }
}
