/*
 * Aspect ratio choices, 4:3, 16:9 and 1:1, numbered 0, 1 and 2.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera
{
    /// <summary>
    /// アスペクト比
    /// </summary>
    public enum RatioType
    {
        four_three = 0,
        sixteen_nine = 1,
        one_one = 2,
    }
}
