namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU101 V13x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu101V13x : RecPropertiesNu101
    {
    }
}
