namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V41x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V41x : RecPropertiesNx300
    {
    }
}
