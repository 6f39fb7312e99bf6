namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX100 v56x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx10v56x : DataFileCtrlNx
    {
    }
}
