/*
 * Exposes a hosted ActiveX media control to .NET code through two patterns on the AxWebMedia
 * wrapper. Each public method first tests the ocx field. If ocx is null, the method throws
 * AxHost.InvalidActiveXStateException with its own name. Otherwise it forwards its arguments
 * unchanged to the same-named method on ocx and returns whatever that call returns. Each public
 * event keeps its subscribers in its own delegate field and changes that field only through a
 * compare-and-swap loop, so concurrent add and remove calls cannot lose one another's updates. The
 * methods share only ocx, and each event touches only its own field.
 */
namespace AxWEBMEDIALib
{
    using System;
    using System.Windows.Forms;
    using System.Threading;

    public partial class AxWebMedia : AxHost
    {
        /// <summary>
        /// Returns the int that ocx reports for aiAlmType. No range check on aiAlmType happens
        /// here, so any int reaches the COM method as is.
        /// </summary>
        public virtual int GetAiFrameColor(int aiAlmType)
        {
            // The null test on ocx comes first in every forwarder, so a call made with no object
            // in ocx fails with a named exception rather than a NullReferenceException.
            if ((ocx == null))
            {
                // The string is the method's own name and the kind is MethodInvoke, so the
                // exception tells the caller which call was attempted.
                throw new AxHost.InvalidActiveXStateException("GetAiFrameColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Arguments go straight through, and the result is returned with no translation or
            // check. Any meaning of the returned int is decided by ocx, not by this wrapper.
            int retVal = ocx.GetAiFrameColor(aiAlmType);
            return retVal;
        }

        /// <summary>
        /// Its getter counterpart is GetAiFrameEdgeSize, and both take aiAlmType as the key
        /// argument. size is passed without bounds checks, so zero or negative sizes reach the
        /// control unchanged. The returned int is ocx's return value, not the size.
        /// </summary>
        public virtual int SetAiFrameEdgeSize(int aiAlmType, int size)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAiFrameEdgeSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.SetAiFrameEdgeSize(aiAlmType, size);
            return retVal;
        }

        /// <summary>
        /// Takes only the aiAlmType key, with the same null guard and pass-through as the setter
        /// above.
        /// </summary>
        public virtual int GetAiFrameEdgeSize(int aiAlmType)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAiFrameEdgeSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.GetAiFrameEdgeSize(aiAlmType);
            return retVal;
        }

        /// <summary>
        /// aiAlmType and idType are both int, so swapping them compiles silently and sends
        /// different values. Callers must keep this argument order.
        /// </summary>
        public virtual int SetAiFrameConfig(int aiAlmType, int idType)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAiFrameConfig", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.SetAiFrameConfig(aiAlmType, idType);
            return retVal;
        }

        /// <summary>
        /// Counterpart of SetAiFrameConfig, taking only aiAlmType and returning ocx's int
        /// unchanged.
        /// </summary>
        public virtual int GetAiFrameConfig(int aiAlmType)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAiFrameConfig", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.GetAiFrameConfig(aiAlmType);
            return retVal;
        }

        /// <summary>
        /// Width and height are set together in one call, but the getter below takes a single
        /// aiSizeType selector and returns one int per call. The set and get shapes differ.
        /// </summary>
        public virtual int SetAiFrameAreaFrontSize(int aiWidth, int aiHeight)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAiFrameAreaFrontSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.SetAiFrameAreaFrontSize(aiWidth, aiHeight);
            return retVal;
        }

        /// <summary>
        /// Returns one int chosen by aiSizeType. The selector's values are interpreted by ocx and
        /// are not checked here.
        /// </summary>
        public virtual int GetAiFrameAreaFrontSize(int aiSizeType)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAiFrameAreaFrontSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.GetAiFrameAreaFrontSize(aiSizeType);
            return retVal;
        }

        /// <summary>
        /// aiID is forwarded as the key. The wrapper keeps no record of IDs, so an unknown aiID is
        /// handled entirely by ocx.
        /// </summary>
        public virtual int GetAiAlarmDirection(int aiID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAiAlarmDirection", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.GetAiAlarmDirection(aiID);
            return retVal;
        }

        /// <summary>
        /// Same shape as GetAiAlarmDirection: keyed by aiID, returning ocx's int unchanged.
        /// </summary>
        public virtual int GetAiAlarmObject(int aiID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAiAlarmObject", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.GetAiAlarmObject(aiID);
            return retVal;
        }

        /// <summary>
        /// The only setter here with a string argument. almObjName is handed to ocx as received,
        /// with no null or length check in this method.
        /// </summary>
        public virtual int SetAiAlarmObjectName(int aiAlmObjType, string almObjName)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAiAlarmObjectName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.SetAiAlarmObjectName(aiAlmObjType, almObjName);
            return retVal;
        }

        /// <summary>
        /// Returns the string from ocx directly. A null or empty result is not replaced, so the
        /// caller sees exactly what ocx returned.
        /// </summary>
        public virtual string GetAiAlarmObjectName(int aiAlmObjType)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAiAlarmObjectName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = ocx.GetAiAlarmObjectName(aiAlmObjType);
            return retVal;
        }

        /// <summary>
        /// Forwards lResolution and lUpper as a pair in that order; neither is validated here.
        /// </summary>
        public virtual int SetJPEGDecodeMaxRate(int lResolution, int lUpper)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetJPEGDecodeMaxRate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.SetJPEGDecodeMaxRate(lResolution, lUpper);
            return retVal;
        }

        /// <summary>
        /// The on/off value is a plain int, and nothing here restricts it to two values, so any int
        /// is passed on.
        /// </summary>
        public virtual int SetCongestionFrameAreaValid(int congestionFrameType, int congestionAlmOnOff)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetCongestionFrameAreaValid", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.SetCongestionFrameAreaValid(congestionFrameType, congestionAlmOnOff);
            return retVal;
        }

        /// <summary>
        /// Counterpart of SetCongestionFrameAreaValid, taking the same congestionFrameType key.
        /// </summary>
        public virtual int GetCongestionFrameAreaValid(int congestionFrameType)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCongestionFrameAreaValid", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.GetCongestionFrameAreaValid(congestionFrameType);
            return retVal;
        }

        /// <summary>
        /// The colour travels as an int, and no conversion from a .NET Color happens here. Callers
        /// must supply the int form that ocx expects.
        /// </summary>
        public virtual int SetCongestionFrameEdgeColor(int congestionAlmType, int congestionColor)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetCongestionFrameEdgeColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.SetCongestionFrameEdgeColor(congestionAlmType, congestionColor);
            return retVal;
        }

        /// <summary>
        /// Returns the colour int from ocx as is, without converting it to a Color.
        /// </summary>
        public virtual int GetCongestionFrameEdgeColor(int congestionAlmType)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCongestionFrameEdgeColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.GetCongestionFrameEdgeColor(congestionAlmType);
            return retVal;
        }

        /// <summary>
        /// Congestion counterpart of SetAiFrameEdgeSize, keyed by congestionAlmType; congestionSize
        /// is not range-checked.
        /// </summary>
        public virtual int SetCongestionFrameEdgeSize(int congestionAlmType, int congestionSize)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetCongestionFrameEdgeSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.SetCongestionFrameEdgeSize(congestionAlmType, congestionSize);
            return retVal;
        }

        /// <summary>
        /// Reads by congestionAlmType and returns ocx's result unchanged.
        /// </summary>
        public virtual int GetCongestionFrameEdgeSize(int congestionAlmType)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCongestionFrameEdgeSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.GetCongestionFrameEdgeSize(congestionAlmType);
            return retVal;
        }

        /// <summary>
        /// Like SetAiFrameAreaFrontSize, width and height go in one call, while the getter below
        /// takes a selector.
        /// </summary>
        public virtual int SetCongestionFrameAreaFrontSize(int congestionWidth, int congestionHeight)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetCongestionFrameAreaFrontSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.SetCongestionFrameAreaFrontSize(congestionWidth, congestionHeight);
            return retVal;
        }

        /// <summary>
        /// Returns one int per call, chosen by congestionSizeType and interpreted by ocx.
        /// </summary>
        public virtual int GetCongestionFrameAreaFrontSize(int congestionSizeType)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCongestionFrameAreaFrontSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.GetCongestionFrameAreaFrontSize(congestionSizeType);
            return retVal;
        }

        /// <summary>
        /// Single-argument setter. lMode goes to ocx unchanged, and ocx's return value is passed
        /// back.
        /// </summary>
        public virtual int SetQueueControlModeMaxQueue(int lMode)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetQueueControlModeMaxQueue", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.SetQueueControlModeMaxQueue(lMode);
            return retVal;
        }

        /// <summary>
        /// type and valid are both ints with no mapping to bool, so any int value for valid reaches
        /// ocx.
        /// </summary>
        public virtual int SetActXEventValid(int type, int valid)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetActXEventValid", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.SetActXEventValid(type, valid);
            return retVal;
        }

        /// <summary>
        /// Sets width and height in one call, in the same shape as the other area-size setters.
        /// </summary>
        public virtual int SetDepthAreaFrontSize(int lWidth, int lHeight)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDepthAreaFrontSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.SetDepthAreaFrontSize(lWidth, lHeight);
            return retVal;
        }

        /// <summary>
        /// Returns one int selected by lDirect, with no check on the selector.
        /// </summary>
        public virtual int GetDepthAreaFrontSize(int lDirect)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDepthAreaFrontSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.GetDepthAreaFrontSize(lDirect);
            return retVal;
        }

        /// <summary>
        /// Five ints in fixed order: frame ID, then a corner pair, then a size pair. Putting the
        /// size in the corner slots compiles but sends different values. Nothing here checks that
        /// width or height is positive.
        /// </summary>
        public virtual int SetDepthFrame(int lFrameID, int lLeftTopX, int lLeftTopY, int lWidth, int lHeight)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDepthFrame", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = ocx.SetDepthFrame(lFrameID, lLeftTopX, lLeftTopY, lWidth, lHeight);
            return retVal;
        }

        /// <summary>
        /// Subscribers are kept in oleDragDropHandler. Both accessors replace that field with a
        /// newly built delegate rather than changing it in place, because delegates are immutable.
        /// </summary>
        public event _DWebMediaEvents_OLEDragDropEventHandler OLEDragDrop
        {
            // Lock-free add: the loop retries until the field still holds the list that the new
            // list was built from.
            add
            {
                // Snapshot of the current list, which another thread may replace before the swap
                // below.
                _DWebMediaEvents_OLEDragDropEventHandler h = oleDragDropHandler;
                _DWebMediaEvents_OLEDragDropEventHandler x;
                do
                {
                    // x records which list this attempt is based on, so the compare below can tell
                    // whether the field changed meanwhile.
                    x = h;
                    // Delegate.Combine with a null x returns value itself, so the first subscriber
                    // becomes the whole list. Adding the same handler twice stores it twice, and
                    // it will then be invoked twice.
                    _DWebMediaEvents_OLEDragDropEventHandler w = ((_DWebMediaEvents_OLEDragDropEventHandler)(System.Delegate.Combine(x, value)));
                    // CompareExchange writes w only if the field still equals x, and it returns
                    // what the field held. Example: two threads start from null with handlers A
                    // and B. The first stores A. The second gets A back, sees that A differs from
                    // its x of null, and retries from A to store A+B.
                    h = Interlocked.CompareExchange(ref oleDragDropHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            // Lock-free remove mirrors add, using Delegate.Remove in place of Combine.
            remove
            {
                _DWebMediaEvents_OLEDragDropEventHandler h = oleDragDropHandler;
                _DWebMediaEvents_OLEDragDropEventHandler x;
                do
                {
                    x = h;
                    // Delegate.Remove drops the last occurrence of value. If value is absent or
                    // the list is null, the result is x itself, so removing an unknown handler
                    // leaves the field as it was and raises no error.
                    _DWebMediaEvents_OLEDragDropEventHandler w = ((_DWebMediaEvents_OLEDragDropEventHandler)(System.Delegate.Remove(x, value)));
                    // Same swap test as in add. The loop ends once the exchange returns the x this
                    // attempt was built on.
                    h = Interlocked.CompareExchange(ref oleDragDropHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// Uses oleDragOverHandler with the same compare-and-swap pattern. No lock is taken, so a
        /// subscribe on one thread and an unsubscribe on another cannot drop either change.
        /// </summary>
        public event _DWebMediaEvents_OLEDragOverEventHandler OLEDragOver
        {
            add
            {
                _DWebMediaEvents_OLEDragOverEventHandler h = oleDragOverHandler;
                _DWebMediaEvents_OLEDragOverEventHandler x;
                do
                {
                    x = h;
                    // Combining onto the snapshot x rather than rereading the field is what lets
                    // the compare detect a lost race.
                    _DWebMediaEvents_OLEDragOverEventHandler w = ((_DWebMediaEvents_OLEDragOverEventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref oleDragOverHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                _DWebMediaEvents_OLEDragOverEventHandler h = oleDragOverHandler;
                _DWebMediaEvents_OLEDragOverEventHandler x;
                do
                {
                    x = h;
                    // Removing the final subscriber makes Delegate.Remove return null, which
                    // returns the field to its empty state.
                    _DWebMediaEvents_OLEDragOverEventHandler w = ((_DWebMediaEvents_OLEDragOverEventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref oleDragOverHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// Err subscribers live in errHandler and are updated by the same retry loop.
        /// </summary>
        public event _DWebMediaEvents_ErrEventHandler Err
        {
            add
            {
                _DWebMediaEvents_ErrEventHandler h = errHandler;
                _DWebMediaEvents_ErrEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_ErrEventHandler w = ((_DWebMediaEvents_ErrEventHandler)(System.Delegate.Combine(x, value)));
                    // If the swap fails, h already holds the newer list, so the next pass builds
                    // from it without reading the field again.
                    h = Interlocked.CompareExchange(ref errHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                _DWebMediaEvents_ErrEventHandler h = errHandler;
                _DWebMediaEvents_ErrEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_ErrEventHandler w = ((_DWebMediaEvents_ErrEventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref errHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// OLEStartDrag keeps its list in oleStartDragHandler, with the same add and remove loops.
        /// </summary>
        public event _DWebMediaEvents_OLEStartDragEventHandler OLEStartDrag
        {
            add
            {
                _DWebMediaEvents_OLEStartDragEventHandler h = oleStartDragHandler;
                _DWebMediaEvents_OLEStartDragEventHandler x;
                do
                {
                    x = h;
                    // The cast is needed because Delegate.Combine returns the base Delegate type.
                    _DWebMediaEvents_OLEStartDragEventHandler w = ((_DWebMediaEvents_OLEStartDragEventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref oleStartDragHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                _DWebMediaEvents_OLEStartDragEventHandler h = oleStartDragHandler;
                _DWebMediaEvents_OLEStartDragEventHandler x;
                do
                {
                    x = h;
                    // The same cast applies to the result of Delegate.Remove.
                    _DWebMediaEvents_OLEStartDragEventHandler w = ((_DWebMediaEvents_OLEStartDragEventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref oleStartDragHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// Kept in mouseMoveHandler. The Event suffix keeps this from hiding the MouseMove event
        /// that AxHost inherits from Control.
        /// </summary>
        public event _DWebMediaEvents_MouseMoveEventHandler MouseMoveEvent
        {
            add
            {
                _DWebMediaEvents_MouseMoveEventHandler h = mouseMoveHandler;
                _DWebMediaEvents_MouseMoveEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_MouseMoveEventHandler w = ((_DWebMediaEvents_MouseMoveEventHandler)(System.Delegate.Combine(x, value)));
                    // Under contention a subscribe may retry several times. Each retry rebuilds
                    // from the latest list, so no earlier subscriber is lost.
                    h = Interlocked.CompareExchange(ref mouseMoveHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                _DWebMediaEvents_MouseMoveEventHandler h = mouseMoveHandler;
                _DWebMediaEvents_MouseMoveEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_MouseMoveEventHandler w = ((_DWebMediaEvents_MouseMoveEventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref mouseMoveHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// Like MouseMoveEvent, the name avoids hiding Control.MouseDown; the list lives in
        /// mouseDownHandler.
        /// </summary>
        public event _DWebMediaEvents_MouseDownEventHandler MouseDownEvent
        {
            add
            {
                _DWebMediaEvents_MouseDownEventHandler h = mouseDownHandler;
                _DWebMediaEvents_MouseDownEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_MouseDownEventHandler w = ((_DWebMediaEvents_MouseDownEventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref mouseDownHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                _DWebMediaEvents_MouseDownEventHandler h = mouseDownHandler;
                _DWebMediaEvents_MouseDownEventHandler x;
                do
                {
                    x = h;
                    // Delegate.Remove matches by method and target, so the handler passed must
                    // refer to the same method on the same object as the one that was added.
                    _DWebMediaEvents_MouseDownEventHandler w = ((_DWebMediaEvents_MouseDownEventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref mouseDownHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// Same pattern on mouseUpHandler, named so it does not hide Control.MouseUp.
        /// </summary>
        public event _DWebMediaEvents_MouseUpEventHandler MouseUpEvent
        {
            add
            {
                _DWebMediaEvents_MouseUpEventHandler h = mouseUpHandler;
                _DWebMediaEvents_MouseUpEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_MouseUpEventHandler w = ((_DWebMediaEvents_MouseUpEventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref mouseUpHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                _DWebMediaEvents_MouseUpEventHandler h = mouseUpHandler;
                _DWebMediaEvents_MouseUpEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_MouseUpEventHandler w = ((_DWebMediaEvents_MouseUpEventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref mouseUpHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// DblClick keeps its list in dblClickHandler.
        /// </summary>
        public event _DWebMediaEvents_DblClickEventHandler DblClick
        {
            add
            {
                _DWebMediaEvents_DblClickEventHandler h = dblClickHandler;
                _DWebMediaEvents_DblClickEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_DblClickEventHandler w = ((_DWebMediaEvents_DblClickEventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref dblClickHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                _DWebMediaEvents_DblClickEventHandler h = dblClickHandler;
                _DWebMediaEvents_DblClickEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_DblClickEventHandler w = ((_DWebMediaEvents_DblClickEventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref dblClickHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// Each System.EventHandler event here has its own numbered field, from ImageReady on
        /// eventHandler1 to RecordFinish on eventHandler6. Sharing the delegate type does not mean
        /// sharing subscribers.
        /// </summary>
        public event System.EventHandler ImageReady
        {
            add
            {
                System.EventHandler h = eventHandler1;
                System.EventHandler x;
                do
                {
                    x = h;
                    System.EventHandler w = ((System.EventHandler)(System.Delegate.Combine(x, value)));
                    // When editing these blocks, the field in CompareExchange must be the same one
                    // read into h above. Otherwise the loop compares against the wrong list and
                    // may never settle.
                    h = Interlocked.CompareExchange(ref eventHandler1, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                System.EventHandler h = eventHandler1;
                System.EventHandler x;
                do
                {
                    x = h;
                    System.EventHandler w = ((System.EventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref eventHandler1, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// FileTop keeps its subscribers in eventHandler2.
        /// </summary>
        public event System.EventHandler FileTop
        {
            add
            {
                System.EventHandler h = eventHandler2;
                System.EventHandler x;
                do
                {
                    x = h;
                    System.EventHandler w = ((System.EventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref eventHandler2, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                System.EventHandler h = eventHandler2;
                System.EventHandler x;
                do
                {
                    x = h;
                    System.EventHandler w = ((System.EventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref eventHandler2, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// FileEnd uses eventHandler3.
        /// </summary>
        public event System.EventHandler FileEnd
        {
            add
            {
                System.EventHandler h = eventHandler3;
                System.EventHandler x;
                do
                {
                    x = h;
                    System.EventHandler w = ((System.EventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref eventHandler3, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                System.EventHandler h = eventHandler3;
                System.EventHandler x;
                do
                {
                    x = h;
                    System.EventHandler w = ((System.EventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref eventHandler3, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// RecordStart uses eventHandler4.
        /// </summary>
        public event System.EventHandler RecordStart
        {
            add
            {
                System.EventHandler h = eventHandler4;
                System.EventHandler x;
                do
                {
                    x = h;
                    System.EventHandler w = ((System.EventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref eventHandler4, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                System.EventHandler h = eventHandler4;
                System.EventHandler x;
                do
                {
                    x = h;
                    System.EventHandler w = ((System.EventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref eventHandler4, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// RecordEnd uses eventHandler5, separate from RecordFinish's eventHandler6 below.
        /// </summary>
        public event System.EventHandler RecordEnd
        {
            add
            {
                System.EventHandler h = eventHandler5;
                System.EventHandler x;
                do
                {
                    x = h;
                    System.EventHandler w = ((System.EventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref eventHandler5, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                System.EventHandler h = eventHandler5;
                System.EventHandler x;
                do
                {
                    x = h;
                    System.EventHandler w = ((System.EventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref eventHandler5, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// MenuSelect keeps its list in menuSelectHandler.
        /// </summary>
        public event _DWebMediaEvents_MenuSelectEventHandler MenuSelect
        {
            add
            {
                _DWebMediaEvents_MenuSelectEventHandler h = menuSelectHandler;
                _DWebMediaEvents_MenuSelectEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_MenuSelectEventHandler w = ((_DWebMediaEvents_MenuSelectEventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref menuSelectHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                _DWebMediaEvents_MenuSelectEventHandler h = menuSelectHandler;
                _DWebMediaEvents_MenuSelectEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_MenuSelectEventHandler w = ((_DWebMediaEvents_MenuSelectEventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref menuSelectHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// Kept in mouseWheelEventHandler; the name avoids hiding Control.MouseWheel.
        /// </summary>
        public event _DWebMediaEvents_MouseWheelEventEventHandler MouseWheelEvent
        {
            add
            {
                _DWebMediaEvents_MouseWheelEventEventHandler h = mouseWheelEventHandler;
                _DWebMediaEvents_MouseWheelEventEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_MouseWheelEventEventHandler w = ((_DWebMediaEvents_MouseWheelEventEventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref mouseWheelEventHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                _DWebMediaEvents_MouseWheelEventEventHandler h = mouseWheelEventHandler;
                _DWebMediaEvents_MouseWheelEventEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_MouseWheelEventEventHandler w = ((_DWebMediaEvents_MouseWheelEventEventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref mouseWheelEventHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// RecordFinish uses eventHandler6.
        /// </summary>
        public event System.EventHandler RecordFinish
        {
            add
            {
                System.EventHandler h = eventHandler6;
                System.EventHandler x;
                do
                {
                    x = h;
                    System.EventHandler w = ((System.EventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref eventHandler6, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                System.EventHandler h = eventHandler6;
                System.EventHandler x;
                do
                {
                    x = h;
                    System.EventHandler w = ((System.EventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref eventHandler6, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// Kept in clickHandler; the name avoids hiding Control.Click.
        /// </summary>
        public event _DWebMediaEvents_ClickEventHandler ClickEvent
        {
            add
            {
                _DWebMediaEvents_ClickEventHandler h = clickHandler;
                _DWebMediaEvents_ClickEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_ClickEventHandler w = ((_DWebMediaEvents_ClickEventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref clickHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                _DWebMediaEvents_ClickEventHandler h = clickHandler;
                _DWebMediaEvents_ClickEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_ClickEventHandler w = ((_DWebMediaEvents_ClickEventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref clickHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// AudioErr uses audioErrHandler, separate from Err's errHandler, so subscribing to one
        /// does not subscribe to the other.
        /// </summary>
        public event _DWebMediaEvents_AudioErrEventHandler AudioErr
        {
            add
            {
                _DWebMediaEvents_AudioErrEventHandler h = audioErrHandler;
                _DWebMediaEvents_AudioErrEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_AudioErrEventHandler w = ((_DWebMediaEvents_AudioErrEventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref audioErrHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                _DWebMediaEvents_AudioErrEventHandler h = audioErrHandler;
                _DWebMediaEvents_AudioErrEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_AudioErrEventHandler w = ((_DWebMediaEvents_AudioErrEventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref audioErrHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// OnImage uses onImageHandler and its own delegate type, distinct from ImageReady's
        /// eventHandler1.
        /// </summary>
        public event _DWebMediaEvents_OnImageEventHandler OnImage
        {
            add
            {
                _DWebMediaEvents_OnImageEventHandler h = onImageHandler;
                _DWebMediaEvents_OnImageEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_OnImageEventHandler w = ((_DWebMediaEvents_OnImageEventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref onImageHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            remove
            {
                _DWebMediaEvents_OnImageEventHandler h = onImageHandler;
                _DWebMediaEvents_OnImageEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_OnImageEventHandler w = ((_DWebMediaEvents_OnImageEventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref onImageHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }

        /// <summary>
        /// ActXEvent keeps its list in actXEventHandler.
        /// </summary>
        public event _DWebMediaEvents_ActXEventEventHandler ActXEvent
        {
            add
            {
                _DWebMediaEvents_ActXEventEventHandler h = actXEventHandler;
                _DWebMediaEvents_ActXEventEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_ActXEventEventHandler w = ((_DWebMediaEvents_ActXEventEventHandler)(System.Delegate.Combine(x, value)));
                    h = Interlocked.CompareExchange(ref actXEventHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
            // A handler added twice needs two removes, because each Delegate.Remove drops only one
            // occurrence.
            remove
            {
                _DWebMediaEvents_ActXEventEventHandler h = actXEventHandler;
                _DWebMediaEvents_ActXEventEventHandler x;
                do
                {
                    x = h;
                    _DWebMediaEvents_ActXEventEventHandler w = ((_DWebMediaEvents_ActXEventEventHandler)(System.Delegate.Remove(x, value)));
                    h = Interlocked.CompareExchange(ref actXEventHandler, w, x);
                }
                while (!object.ReferenceEquals(h, x));
            }
        }
    }
}
