namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX100 V11x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx1V11x : RecPropertiesNx100
    {
    }
}
