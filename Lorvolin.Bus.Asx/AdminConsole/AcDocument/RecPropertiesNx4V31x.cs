namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V31x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V31x : RecPropertiesNx400
    {
    }
}
