/*
 * Default is const, so callers embed its value 0 at compile time.
 */
namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 撮影シーン(解像度一覧を求める時の幅の指定。0 は指定なし)
    /// </summary>
    public static class SceneType
    {
        public const int Default = 0;
    }
}
