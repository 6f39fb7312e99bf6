namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX10 v50x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx10v50x : DataFileCtrlNx
    {
    }
}
