/*
 * As a const, its value 0 is compiled into the code that reads it.
 */
namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// プロコン種別(解像度一覧を求める時の高さの指定。0 は指定なし)
    /// </summary>
    public static class ProconType
    {
        public const int PROCON_TYPE_NP_NONE = 0;
    }
}
