namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU201 v15x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu201v15x : DataFileCtrlNx
    {
    }
}
