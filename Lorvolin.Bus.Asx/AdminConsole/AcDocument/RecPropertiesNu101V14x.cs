namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU101 V14x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu101V14x : RecPropertiesNu101
    {
    }
}
