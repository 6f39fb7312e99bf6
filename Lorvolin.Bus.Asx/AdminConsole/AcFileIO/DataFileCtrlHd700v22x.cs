namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// HD700 v22x 設定ファイルの読み書き
    /// </summary>
    public class DataFileCtrlHd700v22x : DataFileCtrl
    {
    }
}
