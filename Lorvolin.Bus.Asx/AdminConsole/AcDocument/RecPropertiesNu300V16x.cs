namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU300 V16x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu300V16x : RecPropertiesNu300
    {
    }
}
