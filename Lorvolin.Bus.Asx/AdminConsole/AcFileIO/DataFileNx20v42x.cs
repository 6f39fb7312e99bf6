namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX200 v42x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx20v42x : DataFileCtrlNx
    {
    }
}
