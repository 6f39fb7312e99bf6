namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V24x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V24x : RecPropertiesNx300
    {
    }
}
