namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V57x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V57x : RecPropertiesNx300
    {
    }
}
