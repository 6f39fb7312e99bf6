namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX400 v10x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx40v10x : DataFileCtrlNx
    {
    }
}
