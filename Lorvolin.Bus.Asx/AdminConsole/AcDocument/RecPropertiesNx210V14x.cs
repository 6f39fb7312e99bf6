namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX210 V14x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx210V14x : RecPropertiesNx210
    {
    }
}
