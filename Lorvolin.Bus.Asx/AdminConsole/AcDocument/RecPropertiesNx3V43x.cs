namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V43x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V43x : RecPropertiesNx300
    {
    }
}
