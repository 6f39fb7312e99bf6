namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NV300 V13x の設定プロパティ
    /// </summary>
    public class RecPropertiesNv3V13x : RecPropertiesNv300
    {
    }
}
