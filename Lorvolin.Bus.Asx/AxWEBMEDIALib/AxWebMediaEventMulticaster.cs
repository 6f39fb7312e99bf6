/*
 * Receives the WebMedia control's COM event callbacks and turns each into a .NET event on the
 * owning AxWebMedia. Each callback packs its arguments into an event-args object and passes it to
 * one of the parent's RaiseOn methods, with the parent as sender. Callbacks that take no arguments
 * use a new plain EventArgs. For the callbacks with ref parameters, the value is read back from
 * the args object after the handlers return, so the handlers' changes reach the COM caller.
 */
namespace AxWEBMEDIALib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Drawing.Design;
    using stdole;
    
    
    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM clients
    /// reach this object only through the _DWebMediaEvents interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxWebMediaEventMulticaster : WEBMEDIALib._DWebMediaEvents
    {
        
        /// <summary>
        /// The control whose events are raised; every callback also passes it as the sender.
        /// </summary>
        private AxWebMedia parent;
        
        /// <summary>
        /// Stores the parent without checking it, so a null parent makes every later callback throw
        /// NullReferenceException.
        /// </summary>
        public AxWebMediaEventMulticaster(AxWebMedia parent)
        {
            this.parent = parent;
        }
        
        /// <summary>
        /// OLEDragOver and OLEStartDrag follow the same round trip as this callback: copy pdwEffect
        /// in, raise the event, then copy it back out.
        /// </summary>
        public virtual void OLEDragDrop(ref uint pdwEffect)
        {
            _DWebMediaEvents_OLEDragDropEvent e = new _DWebMediaEvents_OLEDragDropEvent(pdwEffect);
            parent.RaiseOnOLEDragDrop(parent, e);
            // Copies back the drop effect a handler may have set; without this, the COM caller
            // would keep its original pdwEffect.
            pdwEffect = e.pdwEffect;
        }
        
        public virtual void OLEDragOver(ref uint pdwEffect)
        {
            _DWebMediaEvents_OLEDragOverEvent e = new _DWebMediaEvents_OLEDragOverEvent(pdwEffect);
            parent.RaiseOnOLEDragOver(parent, e);
            pdwEffect = e.pdwEffect;
        }
        
        /// <summary>
        /// Only the error code is forwarded, so handlers get no further error detail here.
        /// </summary>
        public virtual void Err(int errCode)
        {
            _DWebMediaEvents_ErrEvent e = new _DWebMediaEvents_ErrEvent(errCode);
            parent.RaiseOnErr(parent, e);
        }
        
        public virtual void OLEStartDrag(ref uint pdwEffect)
        {
            _DWebMediaEvents_OLEStartDragEvent e = new _DWebMediaEvents_OLEStartDragEvent(pdwEffect);
            parent.RaiseOnOLEStartDrag(parent, e);
            pdwEffect = e.pdwEffect;
        }
        
        /// <summary>
        /// MouseMove, MouseDown, MouseUp, DblClick and Click all forward button, shift, x and y
        /// unchanged, and nothing is returned to the caller.
        /// </summary>
        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            _DWebMediaEvents_MouseMoveEvent e = new _DWebMediaEvents_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }
        
        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            _DWebMediaEvents_MouseDownEvent e = new _DWebMediaEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }
        
        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DWebMediaEvents_MouseUpEvent e = new _DWebMediaEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }
        
        public virtual void DblClick(short button, short shift, int x, int y)
        {
            _DWebMediaEvents_DblClickEvent e = new _DWebMediaEvents_DblClickEvent(button, shift, x, y);
            parent.RaiseOnDblClick(parent, e);
        }
        
        /// <summary>
        /// ImageReady, FileTop, FileEnd, RecordStart, RecordEnd and RecordFinish carry no data, so
        /// each raises its event with a fresh EventArgs.
        /// </summary>
        public virtual void ImageReady()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnImageReady(parent, e);
        }
        
        public virtual void FileTop()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnFileTop(parent, e);
        }
        
        public virtual void FileEnd()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnFileEnd(parent, e);
        }
        
        public virtual void RecordStart()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnRecordStart(parent, e);
        }
        
        public virtual void RecordEnd()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnRecordEnd(parent, e);
        }
        
        public virtual void MenuSelect(int menuID)
        {
            _DWebMediaEvents_MenuSelectEvent e = new _DWebMediaEvents_MenuSelectEvent(menuID);
            parent.RaiseOnMenuSelect(parent, e);
        }
        
        /// <summary>
        /// The wheel delta travels with the four mouse values in a single args object.
        /// </summary>
        public virtual void MouseWheelEvent(short button, short shift, int x, int y, short delta)
        {
            _DWebMediaEvents_MouseWheelEventEvent e = new _DWebMediaEvents_MouseWheelEventEvent(button, shift, x, y, delta);
            parent.RaiseOnMouseWheelEvent(parent, e);
        }
        
        public virtual void RecordFinish()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnRecordFinish(parent, e);
        }
        
        public virtual void Click(short button, short shift, int x, int y)
        {
            _DWebMediaEvents_ClickEvent e = new _DWebMediaEvents_ClickEvent(button, shift, x, y);
            parent.RaiseOnClickEvent(parent, e);
        }
        
        public virtual void AudioErr(int errCode)
        {
            _DWebMediaEvents_AudioErrEvent e = new _DWebMediaEvents_AudioErrEvent(errCode);
            parent.RaiseOnAudioErr(parent, e);
        }
        
        /// <summary>
        /// pData and addInfo are passed to handlers as plain ints, with no conversion.
        /// </summary>
        public virtual void OnImage(int pData, int addInfo)
        {
            _DWebMediaEvents_OnImageEvent e = new _DWebMediaEvents_OnImageEvent(pData, addInfo);
            parent.RaiseOnOnImage(parent, e);
        }
        
        public virtual void ActXEvent(uint eventID, ref string message)
        {
            _DWebMediaEvents_ActXEventEvent e = new _DWebMediaEvents_ActXEventEvent(eventID, message);
            parent.RaiseOnActXEvent(parent, e);
            // Returns any message a handler replaced to the COM caller through the ref parameter.
            message = e.message;
        }
    }
}
