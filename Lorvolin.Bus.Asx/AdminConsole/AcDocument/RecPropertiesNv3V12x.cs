namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NV300 V12x の設定プロパティ
    /// </summary>
    public class RecPropertiesNv3V12x : RecPropertiesNv300
    {
    }
}
