namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V10x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V10x : RecPropertiesNx400
    {
    }
}
