namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 装置アクセスユーザー設定状況を定義する列挙型
    /// </summary>
    public enum EquipmentAccessUserUsageStatus
    {
        /// <summary>
        /// 装置アクセスユーザー設定されてない
        /// </summary>
        NotUse,
        /// <summary>
        /// 装置アクセスユーザー設定されている
        /// </summary>
        UsedByUser,
    }
}
