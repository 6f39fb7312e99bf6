/*
 * Polls the remote object's status until it reports 1, returning 0 then, or -1 if it never does.
 * Exceptions from the status call are logged and count as a failed attempt.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using System;
using System.Threading;

namespace Lorvolin.Bus.Asx.Logic.ASDBService
{
    public class StatusCheckASDBService
    {
        public int CheckRestartASDBService()
        {
            APLog.Print("CheckRestartASDBService", APLog.LogLevel.FORCE, "Start");

            int status = -1;

            // Bounds 0 through 5 give six attempts, each failure followed by a one-second sleep.
            for (int i = 0; i <= 5; i++)
            {
                try
                {
                    if (ASDBRemoteObjectWrapper.GetStatus() == 1)
                    {
                        status = 0;
                        break;
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("CheckRestartASDBService", APLog.LogLevel.FATAL, "ex=" + ex.Message);
                    Thread.Sleep(1000);
                }
            }

            return status;
        }
    }
}
