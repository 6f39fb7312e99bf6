namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX510 V11x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx510V11x : RecPropertiesNx510
    {
    }
}
