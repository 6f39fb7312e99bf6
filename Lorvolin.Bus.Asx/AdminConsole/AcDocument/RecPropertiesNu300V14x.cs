namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU300 V14x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu300V14x : RecPropertiesNu300
    {
    }
}
