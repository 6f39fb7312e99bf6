namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NV300 V16x の設定プロパティ
    /// </summary>
    public class RecPropertiesNv3V16x : RecPropertiesNv300
    {
    }
}
