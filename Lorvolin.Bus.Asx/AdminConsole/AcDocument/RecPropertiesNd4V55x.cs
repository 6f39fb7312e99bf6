namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V55x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V55x : RecPropertiesNd400
    {
    }
}
