namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU300 V21x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu300V21x : RecPropertiesNu300
    {
    }
}
