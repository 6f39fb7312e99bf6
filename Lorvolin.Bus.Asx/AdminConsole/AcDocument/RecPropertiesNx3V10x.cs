namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V10x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V10x : RecPropertiesNx300
    {
    }
}
