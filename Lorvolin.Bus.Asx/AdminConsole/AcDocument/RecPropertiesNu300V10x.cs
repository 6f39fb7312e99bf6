namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU300 V10x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu300V10x : RecPropertiesNu300
    {
    }
}
