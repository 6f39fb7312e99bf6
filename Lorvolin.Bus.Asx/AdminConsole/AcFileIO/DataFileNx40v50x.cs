namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX40 v50x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx40v50x : DataFileCtrlNx
    {
    }
}
