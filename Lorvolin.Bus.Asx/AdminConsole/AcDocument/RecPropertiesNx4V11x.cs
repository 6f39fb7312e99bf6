namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V11x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V11x : RecPropertiesNx400
    {
    }
}
