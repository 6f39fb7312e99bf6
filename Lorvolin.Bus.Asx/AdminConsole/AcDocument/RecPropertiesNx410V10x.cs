namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX410 V10x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx410V10x : RecPropertiesNx410
    {
    }
}
