namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX100 V43x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx1V43x : RecPropertiesNx100
    {
    }
}
