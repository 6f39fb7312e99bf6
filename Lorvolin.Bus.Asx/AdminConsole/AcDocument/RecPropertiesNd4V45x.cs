namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V45x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V45x : RecPropertiesNd400
    {
    }
}
