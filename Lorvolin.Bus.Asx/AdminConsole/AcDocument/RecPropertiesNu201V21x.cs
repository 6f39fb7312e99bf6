namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU201 V21x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu201V21x : RecPropertiesNu201
    {
    }
}
