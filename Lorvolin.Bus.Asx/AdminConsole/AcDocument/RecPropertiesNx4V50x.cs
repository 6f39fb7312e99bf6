namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V50x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V50x : RecPropertiesNx400
    {
    }
}
