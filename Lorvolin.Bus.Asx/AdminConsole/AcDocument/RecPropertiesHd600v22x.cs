namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// HD600 v22x の設定プロパティ
    /// </summary>
    public class RecPropertiesHd600v22x : RecPropertiesHd600
    {
    }
}
