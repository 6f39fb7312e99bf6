namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU201 v21x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu201v21x : DataFileCtrlNx
    {
    }
}
