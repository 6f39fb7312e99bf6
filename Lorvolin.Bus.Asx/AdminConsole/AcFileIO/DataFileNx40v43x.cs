namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX400 v43x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx40v43x : DataFileCtrlNx
    {
    }
}
