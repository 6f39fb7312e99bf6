namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU201 V15x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu201V15x : RecPropertiesNu201
    {
    }
}
