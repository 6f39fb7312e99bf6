namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 機器設定の共通処理
    /// </summary>
    public static class DeviceSettingCommon
    {
        /// <summary>
        /// カメラ機種名からハイフンまでの接頭辞を除いた機種名を返す（例: "WV-S1131" → "S1131"）
        /// </summary>
        public static string SplitCameraModelName(string modelName)
        {
            if (string.IsNullOrEmpty(modelName))
            {
                return modelName;
            }
            int index = modelName.IndexOf('-');
            return index < 0 ? modelName : modelName.Substring(index + 1);
        }
    }
}
