namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V20x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V20x : RecPropertiesNx400
    {
    }
}
