/*
 * Declares get and set of a video control's overlay text; GetText returns it through out.
 */
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 機器の文字入力(映像に重ねる文字)のコマンド
    /// </summary>
    public interface IText
    {
        TextRet GetText(IVideoActiveX activeX, out string inputText);

        void SetText(IVideoActiveX activeX, string inputText);
    }
}
