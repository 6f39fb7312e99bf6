namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// ログ共通部コントロールクラス
    /// </summary>
    public partial class LogCommonControl
    {
        #region メソッド

        /// <summary>
        /// 文字列を取得する
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="valueNo">配列番号</param>
        /// <returns>文字列</returns>
        public string GetString(string key, int valueNo)
        {
            // An unknown key yields a fixed error text instead of throwing, though valueNo must
            // still be in range for a known key's array.
            if (_resources.ContainsKey(key))
            {
                return _resources[key][valueNo];
            }
            else
            {
                return Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.LogResource.SYS_LOG_GET_STRING_ERROR;
            }
        }

        #endregion
    }
}
