namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NV300 V14x の設定プロパティ
    /// </summary>
    public class RecPropertiesNv3V14x : RecPropertiesNv300
    {
    }
}
