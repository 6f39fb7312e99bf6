namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX100 V57x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx1V57x : RecPropertiesNx100
    {
    }
}
