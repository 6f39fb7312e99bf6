namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V56x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V56x : RecPropertiesNx400
    {
    }
}
