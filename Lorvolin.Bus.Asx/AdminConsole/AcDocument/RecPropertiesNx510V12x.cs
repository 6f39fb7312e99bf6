namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX510 V12x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx510V12x : RecPropertiesNx510
    {
    }
}
