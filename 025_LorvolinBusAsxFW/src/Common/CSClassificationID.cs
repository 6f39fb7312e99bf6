namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// カメラ設定(CameraSetting.xml)の親機器の分類ID（他の版の録画機・カメラの分類。値は製品の値ではない）
    /// </summary>
    public enum CSClassificationID
    {
        CAMERA_IP = 30000,
        REC_DVR,
        REC_IP,
        HARD_DVR,
        HARD_IP,
        AMOS_HARD_R10,
        AMOS_HARD_E10,
        AMOS_REC_PRO,
        AMOS_REC_ENT,
        AMOS_LICW1000,
        AMOS_LICW2000,
        AMOS_MVAS2016_R10,
        AMOS_MVAS2016_R10_USEDPREV,
        AMOS_MVAS2016_R20,
        AMOS_MVAS2021_R10,
        AMOS_MVAS2021_R20,
    }
}
