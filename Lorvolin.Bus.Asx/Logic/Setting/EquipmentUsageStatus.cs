namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 機器の使用状況を定義する列挙型
    /// </summary>
    public enum EquipmentUsageStatus
    {
        /// <summary>
        /// 未使用
        /// </summary>
        NotUse,
        /// <summary>
        /// 機器で使用
        /// </summary>
        UsedByEnableEquipment,
        /// <summary>
        /// カメラで使用
        /// </summary>
        UsedByEnableCamera,
        /// <summary>
        /// カメラグループで使用
        /// </summary>
        UsedByCameraGroup,
        /// <summary>
        /// マップで使用
        /// </summary>
        UsedByMap,
        /// <summary>
        /// カメラパーツで使用
        /// </summary>
        UsedByCameraPart,
        /// <summary>
        /// アラーム連動で使用
        /// </summary>
        UsedByAlarmLinkage,
        /// <summary>
        /// POS表示連動で使用
        /// </summary>
        UsedByPOSLinkageCamera,
        /// <summary>
        /// 階層ビューで使用
        /// </summary>
        UsedByHierarchy,
    }
}
