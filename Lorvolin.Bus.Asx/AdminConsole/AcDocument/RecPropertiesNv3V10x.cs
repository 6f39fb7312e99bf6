namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NV300 V10x の設定プロパティ
    /// </summary>
    public class RecPropertiesNv3V10x : RecPropertiesNv300
    {
    }
}
