/*
 * Calls InitializeSyteTix on the given remote object and passes any exception it raises to
 * APLog.PrintEx at Error level before rethrowing it.
 */
using System;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    /// <summary>
    /// サービスリモートオブジェクトラッパークラス
    /// </summary>
    public static class ServiceRemoteObjectWrapper
    {
        /// <summary>
        /// 警報受信サービスを初期化します。失敗した場合は例外を呼び出し元へ返します。
        /// </summary>
        /// <param name="remote">サービスリモートオブジェクト</param>
        public static void InitializeSyteTix(ServiceRemoteObject remote)
        {
            try
            {
                // A null remote also ends up in the catch, as a NullReferenceException.
                remote.InitializeSyteTix();
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ServiceRemoteObjectWrapper.InitializeSyteTix", APLog.LogLevel.Error, "ex=" + ex);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
    }
}
