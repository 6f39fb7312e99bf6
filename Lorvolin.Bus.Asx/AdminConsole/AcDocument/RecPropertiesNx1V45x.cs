namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX100 V45x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx1V45x : RecPropertiesNx100
    {
    }
}
