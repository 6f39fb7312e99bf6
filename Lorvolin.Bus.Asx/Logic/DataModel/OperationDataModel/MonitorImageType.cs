namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// 機器のカメラ一覧(EquipmentModel.CameraList、チャンネル番号がキー)のうちの映像
    /// </summary>
    public enum MonitorImageType
    {
        /// <summary>左(1チャンネル目)の映像</summary>
        Left = 1,
    }
}
