namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX510 V14x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx510V14x : RecPropertiesNx510
    {
    }
}
