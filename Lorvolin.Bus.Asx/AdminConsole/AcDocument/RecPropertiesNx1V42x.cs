namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX100 V42x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx1V42x : RecPropertiesNx100
    {
    }
}
