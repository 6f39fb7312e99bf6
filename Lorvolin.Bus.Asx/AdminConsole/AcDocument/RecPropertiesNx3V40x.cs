namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V40x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V40x : RecPropertiesNx300
    {
    }
}
