namespace Lorvolin.Bus.Asx.FW.Account
{
    /// <summary>
    /// 利用可能な機器・カメラの一覧（EnableCameraCollection）の項目の種別
    /// </summary>
    public enum DivisionType
    {
        /// <summary>機器</summary>
        EQUIPMENT = 0,
        /// <summary>カメラ</summary>
        CAMERA = 1,
    }
}
