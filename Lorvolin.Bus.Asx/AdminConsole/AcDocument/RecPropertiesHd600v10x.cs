namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// HD600 v10x の設定プロパティ
    /// </summary>
    public class RecPropertiesHd600v10x : RecPropertiesHd600
    {
    }
}
