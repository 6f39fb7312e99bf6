namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// HD700 v10x 設定ファイルの読み書き
    /// </summary>
    public class DataFileCtrlHd700v10x : DataFileCtrl
    {
    }
}
