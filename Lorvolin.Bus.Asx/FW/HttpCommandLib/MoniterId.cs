/*
 * Monitor targets: Initialize is -1, Operation 0, Camera1 1, Live1 to Live4 2 to 5.
 */
namespace Lorvolin.Bus.Asx.FW.HttpCommandLib
{
    /// <summary>
    /// 外部制御の対象モニター
    /// </summary>
    public enum MoniterId
    {
        Initialize = -1,
        Operation = 0,
        Camera1, Live1, Live2, Live3, Live4,
    }
}
