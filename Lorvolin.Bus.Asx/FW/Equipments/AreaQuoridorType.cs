namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// クォリド表示タイプ
    /// </summary>
    public enum AreaQuoridorType
    {
        /// <summary>
        /// normal
        /// </summary>
        Normal,
        /// <summary>
        /// 他の版の呼び名(normal)
        /// </summary>
        None = Normal,
        /// <summary>
        /// horizontal
        /// </summary>
        Horizontal,
        /// <summary>
        /// 他の版の呼び名(horizontal)
        /// </summary>
        Transverse = Horizontal,
        /// <summary>
        /// vertical
        /// </summary>
        Vertical,
        /// <summary>
        /// quoridor
        /// </summary>
        QuoridorType,
        /// <summary>
        /// 16:9を4:3に回転
        /// </summary>
        Multi
    }
}
