namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V31x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V31x : RecPropertiesNd400
    {
    }
}
