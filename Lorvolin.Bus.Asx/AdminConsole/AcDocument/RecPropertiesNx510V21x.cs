namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX510 V21x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx510V21x : RecPropertiesNx510
    {
    }
}
