namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU300 V15x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu300V15x : RecPropertiesNu300
    {
    }
}
