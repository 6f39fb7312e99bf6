namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU201 v16x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu201v16x : DataFileCtrlNx
    {
    }
}
