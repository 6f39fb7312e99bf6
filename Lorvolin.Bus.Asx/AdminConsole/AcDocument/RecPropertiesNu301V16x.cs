namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU301 V16x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu301V16x : RecPropertiesNu301
    {
    }
}
