namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU101 V21x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu101V21x : RecPropertiesNu101
    {
    }
}
