namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V31x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V31x : RecPropertiesNx300
    {
    }
}
