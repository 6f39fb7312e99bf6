namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V24x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V24x : RecPropertiesNd400
    {
    }
}
