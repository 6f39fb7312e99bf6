namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU101 V16x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu101V16x : RecPropertiesNu101
    {
    }
}
