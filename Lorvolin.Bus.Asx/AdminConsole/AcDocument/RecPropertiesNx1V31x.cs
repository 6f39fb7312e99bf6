namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX100 V31x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx1V31x : RecPropertiesNx100
    {
    }
}
