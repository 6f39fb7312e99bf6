namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// ASMServiceTypeの拡張メソッド
    /// </summary>
    public static class ASMServiceTypeExtensions
    {
        /// <summary>
        /// Windowsサービス名を返す（列挙子の名前がサービス名）
        /// </summary>
        public static string ServiceName(this ASMServiceType type)
        {
            return type.ToString();
        }
    }
}
