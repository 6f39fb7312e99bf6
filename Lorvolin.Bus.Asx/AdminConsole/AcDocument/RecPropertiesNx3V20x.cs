namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V20x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V20x : RecPropertiesNx300
    {
    }
}
