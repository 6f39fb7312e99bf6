namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX410 V13x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx410V13x : RecPropertiesNx410
    {
    }
}
