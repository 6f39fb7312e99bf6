namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V22x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V22x : RecPropertiesNd400
    {
    }
}
