namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V23x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V23x : RecPropertiesNx300
    {
    }
}
