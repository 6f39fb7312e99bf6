/*
 * Explicit values 0 and 1 match the stored setting, so the members must not be renumbered.
 */
namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// NXレコーダーの録画データ(n3r)のダウンロード方法(DownLoadSettingModel.N3rDlMethodNx、設定画面の「FTP」が0、「HTTP」が1)
    /// </summary>
    public enum N3R_USEDL_METHOD_NX
    {
        N3RUSEDL_FTPDOWNLOAD = 0,
        N3RUSEDL_HTTPDOWNLOAD = 1,
    }
}
