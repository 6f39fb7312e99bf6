/*
 * Picks a camera's maximum stream count from three sources in priority order. First comes
 * capability info for the display model and version, then the camera settings file under the
 * display or base model name, then the catalog definition for the catalog name.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// カメラの機種情報(ケーパビリティ情報・カメラ設定・機器種別定義)から値を得る
    /// </summary>
    public static class CameraInfoCommon
    {
        /// <summary>
        /// 最大ストリーム数。ケーパビリティ情報のある機種はそのストリーム数、
        /// カメラ設定(CameraSetting.xml)にある機種はその maxstream、どちらもない場合は機器種別定義のストリーム数。
        /// </summary>
        public static int GetMaxStreamCount(string catalogName, string dispCatalogName, string baseCatalogName, string versionNo)
        {
            if (CapabilityInfoCommon.ExistCapabilityInfo(dispCatalogName, versionNo))
            {
                return CapabilityInfoCommon.GetStreamTypes(dispCatalogName, versionNo).Count;
            }
            // A match on either name is enough. Both names are passed on so CameraSettingManager
            // can choose between them.
            if (CameraSettingManager.Instance.ContainsCamera(dispCatalogName) || CameraSettingManager.Instance.ContainsCamera(baseCatalogName))
            {
                return CameraSettingManager.Instance.GetMaxStreamCount(dispCatalogName, baseCatalogName);
            }
            return CatalogInfoCommon.GetStreamTypes(catalogName, versionNo).Count;
        }
    }
}
