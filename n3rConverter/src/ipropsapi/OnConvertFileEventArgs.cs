using System;

namespace n3rConverter.ipropsapi
{
    /// <summary>
    /// 変換進捗イベント引数
    /// </summary>
    public class OnConvertFileEventArgs : EventArgs
    {
        /// <summary>
        /// 変換中のファイル番号(1から)
        /// </summary>
        public int fileNo { get; private set; }

        /// <summary>
        /// 進捗(%)
        /// </summary>
        public int progress { get; private set; }

        /// <summary>
        /// Built from the SDK's ConvertProgress callback; values are passed on unchecked, so no
        /// range is enforced.
        /// </summary>
        public OnConvertFileEventArgs(int fileNo, int progress)
        {
            this.fileNo = fileNo;
            this.progress = progress;
        }
    }
}
