namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU300 V13x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu300V13x : RecPropertiesNu300
    {
    }
}
