namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU101 V15x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu101V15x : RecPropertiesNu101
    {
    }
}
