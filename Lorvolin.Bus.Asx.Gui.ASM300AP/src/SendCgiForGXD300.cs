/*
 * Sends GXD300 group, sequence-start and sequence-stop CGI commands through CgiSender on
 * thread-pool tasks. Each call sets InProgress before its task starts, and the task's finally
 * clears it. A WebException is raised through WebExceptionDelegateEvent and logged with the host
 * name. Other exceptions are not caught here. The methods return immediately, so callers learn of
 * completion only by polling InProgress or through the event.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using System;
using System.Net;
using System.Threading.Tasks;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    public class SendCgiForGXD300
    {
        /// <summary>
        /// Written by the caller's thread and by the task threads without synchronization.
        /// Overlapping sends share this single flag.
        /// </summary>
        private bool _inProgress;
        public bool InProgress
        {
            get { return _inProgress; }
        }

        /// <summary>
        /// Raised on the thread-pool thread, so handlers that touch UI must marshal back to the
        /// dispatcher themselves.
        /// </summary>
        public event WebExceptionDelegate WebExceptionDelegateEvent;
        public delegate void WebExceptionDelegate(WebException e);

        /// <summary>
        /// GROUP 送信
        /// </summary>
        public void SendCgiStartGroup(HttpConnection conn, string groupNum)
        {
            // Set before Task.Run so that InProgress reads true as soon as this method returns.
            _inProgress = true;
            Task.Run(() =>
            {
                // The check runs inside the task, so this method itself never throws for a null
                // connection.
                if (conn == null)
                {
                    throw new ArgumentNullException("connection");
                }
                try
                {
                    CgiSender.Instance.CallCgi(conn, "GXD300_StartGroup_Cgi", groupNum, CgiSender.GetRandomValue);
                }
                catch (WebException ex)
                {
                    WebExceptionDelegateEvent?.Invoke(ex); //次の瞬間消えてしまったら可哀そうだからdelegateさせる
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn, conn.HostName + ", " + "Error = " + ex);
                }
                finally
                {
                    _inProgress = false;
                }
            });
        }

        /// <summary>
        /// SEQUENCE 送信
        /// </summary>
        public void SendCgiStartSequence(HttpConnection conn, string sequenceNum, string intaerval)
        {
            _inProgress = true;
            Task.Run(() =>
            {
                if (conn == null)
                {
                    throw new ArgumentNullException("connection");
                }
                try
                {
                    // An empty interval selects the no-interval CGI. Any other value, including
                    // null, is sent as an extra argument to the interval variant.
                    if (intaerval == string.Empty)
                    {
                        CgiSender.Instance.CallCgi(conn, "GXD300_StartSequence_NoInterval_Cgi", sequenceNum, CgiSender.GetRandomValue);
                    }
                    else
                    {
                        CgiSender.Instance.CallCgi(conn, "GXD300_StartSequence_Cgi", sequenceNum, intaerval, CgiSender.GetRandomValue);
                    }
                }
                catch (WebException ex)
                {
                    WebExceptionDelegateEvent?.Invoke(ex); //次の瞬間消えてしまったら可哀そうだからdelegateさせる
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn, conn.HostName + ", " + "Error = " + ex);
                }
                finally
                {
                    _inProgress = false;
                }
            });
        }

        /// <summary>
        /// SEQUENCE異常時送信
        /// </summary>
        public void SendCgiStopSequence(HttpConnection conn)
        {
            _inProgress = true;
            Task.Run(() =>
            {
                if (conn == null)
                {
                    throw new ArgumentNullException("connection");
                }
                try
                {
                    // The stop command sends no number or interval, only the connection and
                    // CgiSender.GetRandomValue.
                    CgiSender.Instance.CallCgi(conn, "GXD300_StopSequence_Cgi", CgiSender.GetRandomValue);
                }
                catch (WebException ex)
                {
                    WebExceptionDelegateEvent?.Invoke(ex); //次の瞬間消えてしまったら可哀そうだからdelegateさせる
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn, conn.HostName + ", " + "Error = " + ex);
                }
                finally
                {
                    _inProgress = false;
                }
            });
        }           

    }
}
