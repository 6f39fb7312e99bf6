namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V30x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V30x : RecPropertiesNx300
    {
    }
}
