namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX410 V11x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx410V11x : RecPropertiesNx410
    {
    }
}
