namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX510 V13x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx510V13x : RecPropertiesNx510
    {
    }
}
