/*
 * Starts a fresh progress-bar process and then takes a named system mutex that it shares. The
 * constructor ends any running copies, launches the executable, creates the mutex handle and
 * blocks in WaitOne until it gains ownership. _accepted records ownership, so ReleaseMutex
 * releases only a mutex this object holds. ReleaseMutex and CloseMutex both drop the handle, so
 * NewMutex must run again before another WaitOne; otherwise WaitOne fails in its general catch and
 * returns false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    public class ProgressbarMutex
    {
        #region "Mutex Variable"
        private Mutex _ipcServermutex = null;
        private bool _accepted = false;
        #endregion

        private void StartProgress()
        {
            try
            {
                string appName = "ProgressbarApp.exe";
                // Each running copy is first asked to close its main window and given up to 3
                // seconds; the finally block kills any copy still running.
                foreach (Process p in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(appName)))
                {
                    try
                    {
                        p.CloseMainWindow();
                        p.WaitForExit(3000);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }
                    finally
                    {
                        if (p.HasExited == false)
                        {
                            p.Kill();
                        }
                    }
                }

                using (Process process = new Process())
                {
                    // The relative path is resolved against the current working directory. The
                    // using block disposes only the Process object, not the started process.
                    process.StartInfo.FileName = @".\" + appName;
                    process.StartInfo.UseShellExecute = false;
                    process.Start();
                    // This blocks until the new process's message loop is idle. It throws if the
                    // process has no GUI, and the outer catch logs that.
                    process.WaitForInputIdle();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// FFF leaves out trailing zeros in the fractional seconds.
        /// </summary>
        private string _msecFormat = "HH:mm:ss.FFF";
        public ProgressbarMutex()
        {
            StartProgress();

            NewMutex();
            // WaitOne has no timeout, so the constructor blocks for as long as another process
            // holds the mutex.
            WaitOne();
        }
		public void NewMutex()
        {
            // Mutexの作成
            string mutexName = "ipcProgressbarAppMutex";
            if (_ipcServermutex == null)
            {
                // initiallyOwned is false, so creating or opening the named mutex does not take
                // ownership.
                _ipcServermutex = new Mutex(false, mutexName);
                Console.WriteLine(DateTime.Now.ToString(_msecFormat) + ": IpcClient: ### new Mutex(false, " + mutexName + ") ###");
                // _accepted is set when the mutex is acquired in WaitOne, not when the handle is created;
                // ReleaseMutex relies on this flag.
                _accepted = false;
            }
        }
        public bool WaitOne()
        {
            bool result = false;
            try
            {
                // Mutexを取得
                result = _ipcServermutex.WaitOne();
                _accepted = result;
                Console.WriteLine(DateTime.Now.ToString(_msecFormat) + ": IpcClient: ### WaitOne() ###");
            }
            catch (AbandonedMutexException ex)
            {
                // The previous owner ended without releasing; ownership passes to this thread.
                result = true;
                _accepted = true;
                Console.WriteLine(DateTime.Now.ToString(_msecFormat) + ": IpcClient:!!Abandoned ### _ipcServermutex WaitOne ###" + ex.StackTrace);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(DateTime.Now.ToString(_msecFormat) + ": IpcClient:!!Exception ### _ipcServermutex WaitOne ###" + ex.StackTrace);
                // On failure the handle is closed and the field cleared.
                _ipcServermutex?.Close();
                _ipcServermutex = null;

            }
            return result;
        }
        public void ReleaseMutex()
        {
            // Mutexの取得解除
            if ((_ipcServermutex != null) && (_accepted))
            {
                // Mutex ownership belongs to a thread: the call must come from the thread that
                // acquired it. Otherwise an ApplicationException reaches the caller, and the
                // handle below is not disposed.
                _ipcServermutex.ReleaseMutex();
                Console.WriteLine(DateTime.Now.ToString(_msecFormat) + ": IpcClient: ### ipcProgressbarAppMutex ReleaseMutex ###");
                _accepted = false;
            }
            // The handle is disposed on every call, even when nothing is released, and the field
            // is cleared so NewMutex can create a new handle.
            _ipcServermutex?.Dispose();
            _ipcServermutex = null;
        }
        public void CloseMutex()
        {
            // Mutexのクローズ
            if (_ipcServermutex != null)
            {
                // ReleaseMutex has already disposed the handle and cleared the field, so the Close
                // that follows does nothing. When no handle exists, CloseMutex does nothing and
                // logs nothing.
                ReleaseMutex();
                _ipcServermutex?.Close();
                _ipcServermutex = null;
                Console.WriteLine(DateTime.Now.ToString(_msecFormat) + ": IpcClient: ### _ipcServermutex Close ###");
            }
        }
    }
}
