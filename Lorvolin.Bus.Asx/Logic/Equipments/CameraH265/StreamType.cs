/*
 * Members carry explicit values, so an int casts straight to a stream. A zero-based index of 2
 * becomes STREAM3 only after 1 is added.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.CameraH265
{
    /// <summary>
    /// H.265カメラのストリーム
    /// </summary>
    /// <remarks>
    /// ストリーム1～4は1～4(ライブ表示は定数定義のストリーム番号(0から)に1を足して、エリア指定のストリームはそのまま変換する)。
    /// NONEは指定なし、AUTOは画面分割数による自動選択。
    /// </remarks>
    public enum StreamType
    {
        NONE = 0,
        STREAM1 = 1,
        STREAM2 = 2,
        STREAM3 = 3,
        STREAM4 = 4,
        AUTO = 5,
    }
}
