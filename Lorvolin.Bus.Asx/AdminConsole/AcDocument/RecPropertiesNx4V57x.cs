namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V57x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V57x : RecPropertiesNx400
    {
    }
}
