namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V21x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V21x : RecPropertiesNd400
    {
    }
}
