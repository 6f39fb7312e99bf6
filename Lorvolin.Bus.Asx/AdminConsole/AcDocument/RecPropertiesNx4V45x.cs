namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V45x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V45x : RecPropertiesNx400
    {
    }
}
