namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU101 V10x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu101V10x : RecPropertiesNu101
    {
    }
}
