namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU301 V21x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu301V21x : RecPropertiesNu301
    {
    }
}
