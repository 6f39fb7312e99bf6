namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX210 V21x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx210V21x : RecPropertiesNx210
    {
    }
}
