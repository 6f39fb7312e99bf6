namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V50x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V50x : RecPropertiesNx300
    {
    }
}
