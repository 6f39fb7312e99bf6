namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V56x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V56x : RecPropertiesNx300
    {
    }
}
