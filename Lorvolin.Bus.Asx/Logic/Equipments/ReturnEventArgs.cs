using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ライブ専用モニタからの処理結果通知イベント
    /// </summary>
    public class ReturnEventArgs : EventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="returnInfo">処理結果</param>
        public ReturnEventArgs(ReturnInfo returnInfo)
        {
            ReturnInfo = returnInfo;
        }

        /// <summary> 処理結果 </summary>
        public ReturnInfo ReturnInfo { get; private set; }
    }
}
