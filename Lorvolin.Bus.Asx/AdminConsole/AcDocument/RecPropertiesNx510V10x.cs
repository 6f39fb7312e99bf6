namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX510 V10x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx510V10x : RecPropertiesNx510
    {
    }
}
