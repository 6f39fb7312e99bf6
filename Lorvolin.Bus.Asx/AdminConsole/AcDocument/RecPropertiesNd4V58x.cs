namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V58x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V58x : RecPropertiesNd400
    {
    }
}
