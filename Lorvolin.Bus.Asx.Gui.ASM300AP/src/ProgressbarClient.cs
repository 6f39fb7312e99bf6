/*
 * Controls a separate progress-bar process over a duplex WCF named-pipe channel. The constructor
 * creates the channel with a callback handler. Operation maps each Operations value to a call on
 * the shared static proxy, and uses _showType to remember which ShowType opened the bar, so that
 * only that caller, or an unspecified one, can hide it. A timeout or communication failure sets
 * the proxy to null; after that every call does nothing, because each call uses the ?. operator.
 */
using System;
using System.ServiceModel;
using System.Threading;
using ProgressbarApp;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    public class ProgressbarClient
    {
        #region |------ Public Enum ------|

        public enum Operations
        {
            Show = 0,
            Hide,
            Close,
            Message,
            TopLeft
        }
        public enum ShowType
        {
            None,
            Show,
            CloseMain,
            CloseChild,
            CloseTab
        }
        #endregion

        #region |------ Private members & constant ------|
        /// <summary>
        /// Static, so all instances share it; each new client replaces the proxy for every other
        /// instance.
        /// </summary>
        public static IProgressApp _progressService = null;
        private ShowType _showType = ShowType.None;
        #endregion

        #region "Constructor"
        public ProgressbarClient()
        {
            try
            {
                InstanceContext context = new InstanceContext(new ProgressAppCallbackHandler());
                // Despite the variable name, this is a named-pipe binding with no transport
                // security.
                NetNamedPipeBinding wsHttp = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
                //Channel Object
                _progressService = DuplexChannelFactory<IProgressApp>.CreateChannel(context, wsHttp,
                    new EndpointAddress(ProgressbarApp.App._baseaddress));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
                _progressService = null;
            }
        }
        #endregion

        #region "Method"
        public void Operation(Operations ope, ShowType showType = ShowType.None,
            string message = null, int progValue = -1, int left = 0, int top = 0)
        {
            try
            {
                switch (ope)
                {
                    case Operations.Show:
                        // A second Show is ignored until a Hide. _showType is recorded even when
                        // the proxy is null.
                        if (_showType == ShowType.None)
                        {
                            _progressService?.Show();
                            _showType = showType;
                        }
                        break;
                    case Operations.Hide:
                        // Example: if the bar was opened with CloseMain, Hide(CloseChild) is
                        // ignored, while Hide(CloseMain) or Hide(None) hides it.
                        if (showType == _showType || showType == ShowType.None)
                        {
                            // The bar is filled to 100 and the calling thread then blocks for 500
                            // ms before hiding, so the full bar stays visible briefly.
                            _progressService?.SetProgress(null, 100);
                            Thread.Sleep(500);
                            _progressService?.Hide();
                            _showType = ShowType.None;
                        }
                        break;
                    case Operations.Close:
                        // Unlike Hide, Close does not check who opened the bar.
                        _progressService?.SetProgress(null, 100);
                        Thread.Sleep(500);
                        _progressService?.Close();
                        _showType = ShowType.None;
                        break;
                    case Operations.Message:
                        APLog.Print("Operation", APLog.LogLevel.UNKNOW, "message=" + message);
                        _progressService?.SetProgress(message, progValue);
                        break;
                    case Operations.TopLeft:
                        // 開始時のみ更新可能とする（終了時のTopLeft更新は古い座標になるので、行ってはいけない）
                        if ((_showType == ShowType.None) || (_showType == showType))
                        {
                            // The service receives top before left, the reverse of this method's
                            // parameter order.
                            _progressService?.TopLeft(top, left);
                        }
                        break;
                }
            }
            catch (TimeoutException ex)
            {
                Console.WriteLine("Got {0}", ex.GetType());
                _progressService = null;
            }
            catch (CommunicationException ex)
            {
                Console.WriteLine("Got {0}", ex.GetType());
                _progressService = null;
            }
        }
        public void Close()
        {
            try
            {
                _progressService?.SetProgress(null, 100);
                Thread.Sleep(500);
                _progressService?.Close();
            }
            catch (TimeoutException ex)
            {
                Console.WriteLine("Got {0}", ex.GetType());
            }
            catch (CommunicationException ex)
            {
                Console.WriteLine("Got {0}", ex.GetType());
            }
            // Reached after success or after either caught exception, so the proxy is always
            // dropped; only another exception type skips this line.
            _progressService = null;
        }
        #endregion
    }
}
