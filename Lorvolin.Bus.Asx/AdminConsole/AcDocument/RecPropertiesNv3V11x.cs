namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NV300 V11x の設定プロパティ
    /// </summary>
    public class RecPropertiesNv3V11x : RecPropertiesNv300
    {
    }
}
