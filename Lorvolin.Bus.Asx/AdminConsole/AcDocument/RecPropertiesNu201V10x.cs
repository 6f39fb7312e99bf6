namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU201 V10x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu201V10x : RecPropertiesNu201
    {
    }
}
