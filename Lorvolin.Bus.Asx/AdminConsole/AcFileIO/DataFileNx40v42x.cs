namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX400 v42x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx40v42x : DataFileCtrlNx
    {
    }
}
