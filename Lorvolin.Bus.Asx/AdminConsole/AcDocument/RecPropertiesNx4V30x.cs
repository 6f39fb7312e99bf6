namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V30x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V30x : RecPropertiesNx400
    {
    }
}
