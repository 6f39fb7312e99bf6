namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V45x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V45x : RecPropertiesNx300
    {
    }
}
