namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX100 V56x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx1V56x : RecPropertiesNx100
    {
    }
}
