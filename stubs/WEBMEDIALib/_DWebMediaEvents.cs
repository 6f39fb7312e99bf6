// Stand-in for the COM interop assembly WEBMEDIALib: the event interface _DWebMediaEvents of
// the WebMedia video control, which AxWEBMEDIALib.AxWebMediaEventMulticaster (part 019) implements.
namespace WEBMEDIALib
{
    public interface _DWebMediaEvents
    {
        void OLEDragDrop(ref uint pdwEffect);
        void OLEDragOver(ref uint pdwEffect);
        void Err(int errCode);
        void OLEStartDrag(ref uint pdwEffect);
        void MouseMove(short button, short shift, int x, int y);
        void MouseDown(short button, short shift, int x, int y);
        void MouseUp(short button, short shift, int x, int y);
        void DblClick(short button, short shift, int x, int y);
        void ImageReady();
        void FileTop();
        void FileEnd();
        void RecordStart();
        void RecordEnd();
        void MenuSelect(int menuID);
        void MouseWheelEvent(short button, short shift, int x, int y, short delta);
        void RecordFinish();
        void Click(short button, short shift, int x, int y);
        void AudioErr(int errCode);
        void OnImage(int pData, int addInfo);
        void ActXEvent(uint eventID, ref string message);
    }
}
