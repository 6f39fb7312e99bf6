namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// WebExceptionのエラーコード(WebException.Data["errcode"])
    /// </summary>
    public class WebExceptionRemappingProvider
    {
        /// <summary>
        /// エラーコード(証明書エラーの1,2,4,16と重ならない値)
        /// </summary>
        public enum ErrCode
        {
            /// <summary>
            /// HTTPタイムアウト
            /// </summary>
            ERR_CODE_HTTPTIMEOUT = 0x100,
            /// <summary>
            /// 接続拒否
            /// </summary>
            ERR_CODE_REJECT = 0x200,
            /// <summary>
            /// 接続切断
            /// </summary>
            ERR_CODE_CONNECTIONCLOSED = 0x400,
            /// <summary>
            /// HTTPエラー
            /// </summary>
            ERR_CODE_HTTPERROR = 0x800
        }
    }
}
