namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// カメラの切り出し解像度（T_MCROPPING_RESOLUTION）。呼び出し側は作るだけで、値は ASDBRemoteObjectWrapper の
    /// JudgeAndGetCroppingType/SetCroppingType でやりとりする
    /// </summary>
    public class CroppingResolution
    {
    }
}
