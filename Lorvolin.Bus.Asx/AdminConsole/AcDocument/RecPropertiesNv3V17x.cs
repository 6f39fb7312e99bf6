namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NV300 V17x の設定プロパティ
    /// </summary>
    public class RecPropertiesNv3V17x : RecPropertiesNv300
    {
    }
}
