namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V10x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V10x : RecPropertiesNd400
    {
    }
}
