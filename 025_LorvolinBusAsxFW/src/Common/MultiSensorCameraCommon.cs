using System;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// マルチセンサーカメラ判定
    /// </summary>
    public static class MultiSensorCameraCommon
    {
        /// <summary>
        /// 定数定義のマルチPTZカメラ略称一覧(カンマ区切り)のキー
        /// </summary>
        private const string MULTI_PTZ_CAMERA_SHORT_NAME = "MultiPtzCameraShortName";

        /// <summary>
        /// マルチPTZカメラの略称か
        /// </summary>
        /// <param name="shortName">カメラ略称(hdr_infoのCAM_MODEL)</param>
        /// <returns>"_PTZ"/"_MULTI"を挿入する位置(略称の末尾)。マルチPTZカメラでなければ-1</returns>
        public static int IsMultiPtzCameraShortName(string shortName)
        {
            if (string.IsNullOrEmpty(shortName))
            {
                return -1;
            }
            string names;
            try
            {
                names = ConstantManager.Instance.GetAsString(MULTI_PTZ_CAMERA_SHORT_NAME);
            }
            catch (ArgumentException)
            {
                // 定数定義にない場合はマルチPTZカメラなし
                return -1;
            }
            foreach (string name in names.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (string.Equals(name.Trim(), shortName, StringComparison.Ordinal))
                {
                    return shortName.Length;
                }
            }
            return -1;
        }
    }
}
