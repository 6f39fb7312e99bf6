namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V42x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V42x : RecPropertiesNx200
    {
    }
}
