namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX100 V10x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx1V10x : RecPropertiesNx100
    {
    }
}
