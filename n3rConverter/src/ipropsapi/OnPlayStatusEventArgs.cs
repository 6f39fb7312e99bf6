using System;

namespace n3rConverter.ipropsapi
{
    /// <summary>
    /// 再生状態イベント引数
    /// </summary>
    public class OnPlayStatusEventArgs : EventArgs
    {
        /// <summary>
        /// 再生状態(1:再生終了、2:再生開始)
        /// </summary>
        public int Status { get; private set; }

        /// <summary>
        /// One SDK PlayStatus call builds one of these for OnPlayStatus and another for
        /// OnPlayStatusCB, both with the same status.
        /// </summary>
        public OnPlayStatusEventArgs(int status)
        {
            this.Status = status;
        }
    }
}
