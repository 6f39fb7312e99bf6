namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX100 V41x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx1V41x : RecPropertiesNx100
    {
    }
}
