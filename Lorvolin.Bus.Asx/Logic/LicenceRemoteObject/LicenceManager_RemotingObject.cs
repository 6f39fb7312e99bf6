/*
 * Exposes licence-key operations (register, read, delete, delete-all) plus queries for total
 * memory, an ASR-500 usage flag and an alarm-log update on an object passed by reference, so
 * clients can reach it across AppDomain or process boundaries. Each public method only invokes an
 * event, so the logic runs in whatever handler the hosting side subscribed. The static wrapper
 * routes every client call through one shared lock and retries it up to ten times, 100 ms apart.
 * Each failure is logged, and the tenth is rethrown.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;


namespace Lorvolin.Bus.Asx.Logic.LicenceRemoteObject
{
    /// <summary>
    /// LicenceRemotingObject.cs<br/>
    /// ライセンス管理リモートオブジェクト
    /// </summary>
    public class LicenceRemoteObject : MarshalByRefObject
    {
        /// <summary>
        /// ライセンス登録デリゲート
        /// </summary>
        /// <param name="pass">動作中プロセスのパス</param>
        /// <param name="name">動作中プロセスの名前</param>
        /// <param name="value">ライセンスキーの値</param>
        /// <param name="key">ライセンスキー名</param>
        /// <param name="selectKey">信頼されたマシンなら、使えるライセンスなら、
        /// ライセンスキーの値で返す選択をFalse(常に真値))</param>
        /// <returns>真偽値</returns>
        public delegate bool CallHandler(string pass, string name, string value, string key, bool selectKey);

        /// <summary>
        /// ライセンス登録要求イベント
        /// </summary>
        public event CallHandler licenceReg;

        /// <summary>
        /// アプリがライセンス登録を要求する
        /// </summary>
        /// <param name="pass">動作中プロセスのパス</param>
        /// <param name="name">動作中プロセスの名前</param>
        /// <param name="value">ライセンスキーの値</param>
        /// <param name="key">ライセンスキー名</param>
        /// <param name="selectKey">信頼されたマシンなら、使えるライセンスなら、
        /// ライセンスキーの値で返す選択をFalse(常に真値))</param>
        /// <returns>真偽値</returns>
        public bool Call(string pass, string name, string value, string key, bool selectKey)
        {
            // The event is invoked directly. If no handler is subscribed, the field is null and
            // the call throws NullReferenceException, which the wrapper treats like any other
            // failure and retries. If several handlers are subscribed, all run and only the last
            // one's result is returned.
            return licenceReg(pass, name, value, key, selectKey);
        }

        /// <summary>
        /// ファイルの存在チェックデリゲート
        /// </summary>
        /// <param name="pass">動作中プロセスのパス</param>
        /// <param name="name">動作中プロセスの名前</param>
        /// <param name="key">ライセンスキー名</param>
        /// <param name="value">ライセンスキー名に対するキーバリューが返却される</param>
        /// <param name="selectKey">信頼されたマシンなら、使えるライセンスなら、
        /// ライセンスキーの値で返す選択をFalse(常に真値))</param>
        /// <returns>True:ライセンスキーファイルあり　False:ライセンスキーファイルなし</returns>
        public delegate bool ReadHandler(string pass, string name, string key, ref string value, bool selectKey);

        /// <summary>
        /// 指定されたライセンスキーのキーバリューの文字列を返却要求イベント
        /// </summary>
        public event ReadHandler licenceRead;

        /// <summary>
        /// 要求されたライセンスキー名のキーバリューを返却する
        /// </summary>
        /// <param name="pass">動作中プロセスのパス</param>
        /// <param name="name">動作中プロセスの名前</param>
        /// <param name="key">ライセンスキー名</param>
        /// <param name="value">ライセンスキー名に対するキーバリューが返却される</param>
        /// <param name="selectKey">信頼されたマシンなら、使えるライセンスなら、
        /// ライセンスキーの値で返す選択をFalse(常に真値))</param>
        /// <returns>True:ライセンスキーファイルあり　False:ライセンスキーファイルなし</returns>
        public bool ReadKey(string pass, string name, string key, ref string value, bool selectKey)
        {
            // The ref parameter is passed straight through, so whatever the handler assigns to
            // value reaches the caller's variable, including across the remoting boundary.
            return licenceRead(pass, name, key, ref value, selectKey);
        }

        /// <summary>
        /// 指定されたライセンスキー削除デリゲート
        /// </summary>
        /// <param name="pass">動作中プロセスのパス</param>
        /// <param name="name">動作中プロセスの名前</param>
        /// <param name="selectKey">信頼されたマシンなら、使えるライセンスなら、
        /// ライセンスキーの値で返す選択をFalse(常に真値))</param>
        /// <returns>削除した。または、キーがない。 or Lockしてるなら False。</returns>
        public delegate bool DeleteHandler(string pass, string name, bool selectKey);

        /// <summary>
        /// 指定されたライセンスキー削除要求イベント
        /// </summary>
        public event DeleteHandler licenceDelete;

        /// <summary>
        /// 要求された内蔵ライセンスキーを削除する
        /// （Lockしてるなら削除はFalseとする）
        /// </summary>
        /// <param name="pass">動作中プロセスのパス</param>
        /// <param name="name">動作中プロセスの名前</param>
        /// <param name="selectKey">信頼されたマシンなら、使えるライセンスなら、
        /// ライセンスキーの値で返す選択をFalse(常に真値))</param>
        /// <returns>削除した。または、キーがない。 or Lockしてるなら False。</returns>
        public bool DeleteKey(string pass, string name, bool selectKey)
        {
            // Needs a subscribed handler like the other forwarders. Its bool result is returned
            // unchanged.
            return licenceDelete(pass, name, selectKey);
        }

        /// <summary>
        /// すべての指定されたライセンスキー削除デリゲート
        /// </summary>
        /// <param name="passC">C#EXEのファイルパス</param>
        /// <param name="passM">管理ソフトのファイルパス</param>
        /// <param name="passI">PLCのファイルパス</param>
        /// <param name="keyI">PLCのキーバリュー</param>
        /// <param name="passB">装着ソフトのファイルパス</param>
        /// <returns>削除した。または、キーがない。 or Lockしてるなら False。</returns>
        public delegate bool DeleteAllHandler(string passC, string passM, string passI, string keyI, string passB);

        /// <summary>
        /// 指定されたライセンスキー削除要求イベント
        /// </summary>
        public event DeleteAllHandler licenceDeleteAll;

        /// <summary>
        /// 要求された内蔵ライセンスキーを削除する
        /// （Lockしてるなら削除はFalseとする）
        /// </summary>
        /// <param name="passC">C#EXEのファイルパス</param>
        /// <param name="passM">管理ソフトのファイルパス</param>
        /// <param name="passI">PLCのファイルパス</param>
        /// <param name="keyI">PLCのキーバリュー</param>
        /// <param name="passB">装着ソフトのファイルパス</param>
        /// <returns>削除した。または、キーがない。 or Lockしてるなら False。</returns>
        public bool DeleteKeyAll(string passC,string passM, string passI, string keyI, string passB)
        {
            // All five paths and the key are passed to a single handler, which decides how the
            // combined deletion is done.
            return licenceDeleteAll(passC, passM, passI, keyI, passB);
        }

        /// <summary>
        /// 総メモリ数取得デリゲート
        /// </summary>
        /// <returns>総メモリ数</returns>
        public delegate long GetTotalMemoryHandler();

        /// <summary>
        /// 総メモリ数取得要求イベント
        /// </summary>
        public event GetTotalMemoryHandler getTotalMemory;

        /// <summary>
        /// 総メモリ数を返却する
        /// </summary>
        public long GetTotalMemory()
        {
            // Like the other forwarders, this throws if nothing has subscribed to getTotalMemory.
            return getTotalMemory();
        }

        /// <summary>
        /// ASR-500を使っているかどうかのフラグを応答するデリゲート
        /// </summary>
        public delegate bool IsUseASR500Handler();

        /// <summary>
        /// ASR-500を使っているかどうかのフラグを応答する
        /// </summary>
        public event IsUseASR500Handler isUseASR500;

        /// <summary>
        /// ASR-500を使っているかどうかのフラグを応答するメソッド
        /// </summary>
        public bool IsUseASR500()
        {
            // The flag comes entirely from the subscribed handler. The object holds no state of
            // its own.
            return isUseASR500();
        }

        /// <summary>
        /// アラームログ更新デリゲート
        /// </summary>
        /// <returns>null:使わない、!null:アラームログ返却</returns>
        public delegate object RequestUpdateAlarmLogHandler();

        /// <summary>
        /// アラームログ更新要求イベント
        /// </summary>
        public event RequestUpdateAlarmLogHandler requestUpdateAlarmLog;

        /// <summary>
        /// アラームログ更新要求メソッド
        /// </summary>
        public Object RequestUpdateAlarmLog()
        {
            // A null result is passed through as is, so callers must handle null.
            return requestUpdateAlarmLog();
        }

        /// <summary>
        /// リモート参照期限を無効にするメソッド
        /// </summary>
        public override Object InitializeLifetimeService()
        {
            // For a MarshalByRefObject the base implementation supplies the lease object that the
            // remoting lease manager uses to decide when this object may be disconnected.
            System.Runtime.Remoting.Lifetime.ILease lease = (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();
            // Lease properties can only be changed while the lease is still in the Initial state,
            // so the guard skips the change once the lease is active.
            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                // A zero initial lease time gives an infinite lease. The lease manager then never
                // disconnects the object, and clients keep a valid reference for as long as the
                // host runs.
                lease.InitialLeaseTime = TimeSpan.Zero;
            }
            return lease;
        }
    }

    /// <summary>
    /// LicenceRemoteObjectWrapper.cs<br/>
    /// ライセンス管理リモートオブジェクト公開メソッドのラッパー
    /// </summary>
    public static class LicenceRemoteObjectWrapper
    {
        /// <summary>
        /// 公開メソッド呼び出し同期用のロックオブジェクト
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// 公開メソッドのラッパー
        /// </summary>
        public static bool Call(LicenceRemoteObject msg, string pass, string name, string value, string key, bool selectKey)
        {
            // Allows ten attempts, numbered 0 through 9. Each one either returns the remote result
            // or falls into the catch.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    // _lock is static and shared by every wrapper method, so only one call through
                    // this wrapper runs at a time within the AppDomain. A slow handler therefore
                    // delays every other licence, memory or alarm-log request.
                    lock (_lock)
                    {
                        // Returning inside the lock releases it as the method exits. The catch
                        // runs after the lock is released, so the retry pause below does not block
                        // other threads.
                        return msg.Call(pass, name, value, key, selectKey);
                    }
                }
                catch (Exception ex)
                {
                    // Every failed attempt is logged, so one call that fails every attempt leaves
                    // ten error entries.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    // Only the tenth failure (i == 9) is propagated. Earlier failures are logged
                    // and swallowed.
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    // Waits 100 ms between attempts. If every attempt fails, the caller waits at
                    // least 900 ms in pauses, plus the time spent in each failed call, before the
                    // exception arrives.
                    System.Threading.Thread.Sleep(100);
                }
            }
            // No path reaches this line, because the tenth attempt either returns or throws. It
            // only satisfies the compiler's requirement that every path returns a value.
            return false;
        }

        /// <summary>
        /// 公開メソッドのラッパー
        /// </summary>
        public static bool ReadKey(LicenceRemoteObject msg, string pass, string name, string key, ref string value, bool selectKey)
        {
            // The current method is looked up by reflection, so the log tag below becomes class
            // name plus method name rather than a fixed string.
            System.Reflection.MethodBase method_base = System.Reflection.MethodBase.GetCurrentMethod();
            // The start entry records pass, key and selectKey. The name argument and the incoming
            // value are not logged.
            APLog.Print(method_base.ReflectedType.Name + "." + method_base.Name, APLog.LogLevel.Down, string.Format("Start pass={0}, key={1}, selectKey={2}", pass, key, selectKey));

            // Same ten-attempt, 100 ms retry scheme as Call.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // value is passed by ref on each attempt, so only a successful call leaves
                        // the handler's result in the caller's variable.
                        return msg.ReadKey(pass, name, key, ref value, selectKey);
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the other wrappers, errors here are tagged with the reflected method
                    // name instead of the fixed "ASM300" tag.
                    APLog.PrintEx(method_base.ReflectedType.Name + "." + method_base.Name, APLog.LogLevel.Error, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            // No path reaches this line; it is present only so that every code path returns a
            // value.
            return false;
        }

        /// <summary>
        /// 公開メソッドのラッパー
        /// </summary>
        public static bool DeleteKey(LicenceRemoteObject msg, string pass, string name, bool selectKey)
        {
            // Same ten-attempt, 100 ms retry scheme and shared lock as Call. Repeated attempts
            // call the delete handler again, so a delete that failed partway may run more than
            // once.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return msg.DeleteKey(pass, name, selectKey);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// 公開メソッドのラッパー
        /// </summary>
        public static bool DeleteKeyAll(LicenceRemoteObject msg, string passC, string passM, string passI, string keyI, string passB)
        {
            // Retries the combined deletion up to ten times under the shared lock, calling the
            // handler again on each attempt.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return msg.DeleteKeyAll(passC, passM, passI, keyI, passB);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// 公開メソッドのラッパー
        /// </summary>
        public static long GetTotalMemory(LicenceRemoteObject msg)
        {
            // Same retry scheme as Call. Success returns the handler's value as is.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return msg.GetTotalMemory();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            // No path reaches this line, so callers never actually receive -1 from this wrapper.
            // They get either the handler's value or the tenth exception.
            return -1;
        }

        /// <summary>
        /// 公開メソッドのラッパー
        /// </summary>
        public static bool IsUseASR500(LicenceRemoteObject msg)
        {
            // Same retry scheme and shared lock as the other wrappers.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return msg.IsUseASR500();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// 公開メソッドのラッパー<br/>
        /// アラームログ更新機能
        /// </summary>
        /// <returns>null:使わない、!null:アラームログ返却</returns>
        public static object RequestUpdateAlarmLog(LicenceRemoteObject msg)
        {
            // Same retry scheme as Call. A null returned by the handler counts as success and is
            // passed back without a retry.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return msg.RequestUpdateAlarmLog();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            // No path reaches this line. A null seen by callers therefore always comes from the
            // handler itself.
            return null;
        }
    }
}
