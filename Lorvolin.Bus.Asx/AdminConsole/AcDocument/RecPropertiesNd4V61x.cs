namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V61x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V61x : RecPropertiesNd400
    {
    }
}
