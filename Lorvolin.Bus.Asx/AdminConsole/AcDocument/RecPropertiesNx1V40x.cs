namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX100 V40x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx1V40x : RecPropertiesNx100
    {
    }
}
