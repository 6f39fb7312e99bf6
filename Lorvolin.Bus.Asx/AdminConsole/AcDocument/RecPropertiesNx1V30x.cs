namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX100 V30x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx1V30x : RecPropertiesNx100
    {
    }
}
