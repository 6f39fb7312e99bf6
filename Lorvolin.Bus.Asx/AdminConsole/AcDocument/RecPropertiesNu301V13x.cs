namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU301 V13x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu301V13x : RecPropertiesNu301
    {
    }
}
