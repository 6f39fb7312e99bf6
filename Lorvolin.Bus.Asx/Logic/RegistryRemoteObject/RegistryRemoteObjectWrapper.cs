/*
 * Sends every registry read and write through the single remote proxy from
 * RegistryRemoteObjectManager, with the same retry policy around each call. Each method holds a
 * shared static lock only while the remote call runs. On any exception it logs a warning, waits
 * 100 ms outside the lock and tries again, up to ten attempts in all. The tenth failure is
 * rethrown to the caller. Instance is read inside the lock on each attempt, so the first call made
 * through here also creates the channel and the proxy.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.RegistryRemoteObject
{
    public static class RegistryRemoteObjectWrapper
    {
        /// <summary>
        /// Serializes all remote calls made through this class, so only one is in flight at a time
        /// from these methods.
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// 画像情報表示(ASM300_Setting ImageInfoDisplay の値)
        /// </summary>
        public enum ImageInfoDisplayType
        {
            AreaDisplay = 3,
        }

        /// <summary>
        /// AIプライバシーガードOff表示(ASM300_Setting AiPrivacyGuardOffDisplay の値)
        /// </summary>
        public enum AiPrivacyGuardOffDisplayType
        {
            Display = 1,
        }

        /// <summary>
        /// Attempts run for i = 0 through 9. A failure at i = 0..8 sleeps 100 ms and loops, while a
        /// failure at i = 9 rethrows. A caller therefore waits up to 900 ms of sleep, plus the time
        /// of ten calls, before it sees the exception.
        /// </summary>
        public static string GetStringRegistry(string keyName, string valueName)
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    // Leaving the lock block, by return or by exception, releases the lock before
                    // the catch runs, so the retry sleep never blocks other threads.
                    lock (_lock)
                    {
                        return RegistryRemoteObjectManager.Instance.ASDB.GetStringRegistry(keyName, valueName);
                    }
                }
                catch (Exception e)
                {
                    // Every failed attempt is logged, including the last one that is rethrown, so
                    // one lasting failure writes ten warnings.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn,
                        "ex=" + e);
                    // On the tenth attempt the caught exception goes back to the caller instead of
                    // being retried.
                    if (i >= 9) throw e;
                    Thread.Sleep(100);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The return inside the lock ends the loop after the first call that does not throw.
        /// </summary>
        public static void SetStringRegistry(string keyName, string valueName, string value)
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        RegistryRemoteObjectManager.Instance.ASDB.SetStringRegistry(keyName, valueName, value);
                        return;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn,
                        "ex=" + e);
                    if (i >= 9) throw e;
                    Thread.Sleep(100);
                }
            }

        }

        /// <summary>
        /// Same retry shape as GetStringRegistry; the int is passed back exactly as the remote
        /// object returns it.
        /// </summary>
        public static int GetIntRegistry(string keyName, string valueName)
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return RegistryRemoteObjectManager.Instance.ASDB.GetIntRegistry(keyName, valueName);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn,
                        "ex=" + e);
                    if (i >= 9) throw e;
                    Thread.Sleep(100);
                }
            }

            return -1;
        }

        public static void SetIntRegistry(string keyName, string valueName, int value)
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        RegistryRemoteObjectManager.Instance.ASDB.SetIntRegistry(keyName, valueName, value);
                        return;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn,
                        "ex=" + e);
                    if (i >= 9) throw e;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Only the key name is forwarded; nothing is cached or changed locally by this call.
        /// </summary>
        public static void SaveRegistry(string keyName)
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        RegistryRemoteObjectManager.Instance.ASDB.SaveRegistry(keyName);
                        return;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn,
                        "ex=" + e);
                    if (i >= 9) throw e;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Takes no arguments; only an exception from the remote call leads to a retry.
        /// </summary>
        public static void ReloadRegistry()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        RegistryRemoteObjectManager.Instance.ASDB.ReloadRegistry();
                        return;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn,
                        "ex=" + e);
                    if (i >= 9) throw e;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Yields whatever bool and dictionary the remote object produces on the first attempt that
        /// does not throw.
        /// </summary>
        public static bool GetPluginRegistry(out Dictionary<string, string> dicValue)
        {
            // Assigning an empty dictionary first meets the definite-assignment rule for the out
            // parameter on every exit from the method.
            dicValue = new Dictionary<string, string>();
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return RegistryRemoteObjectManager.Instance.ASDB.GetPluginRegistry(out dicValue);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn,
                        "ex=" + e);
                    if (i >= 9) throw e;
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// Only exceptions cause a retry. A false result from the remote object is returned at
        /// once, without another attempt.
        /// </summary>
        public static bool SetPluginRegistry(string vendor, string name)
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return RegistryRemoteObjectManager.Instance.ASDB.SetPluginRegistry(vendor, name);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn,
                        "ex=" + e);
                    if (i >= 9) throw e;
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// As with SetPluginRegistry, a false result is final and only a thrown exception is
        /// retried.
        /// </summary>
        public static bool DelPluginRegistry(string vendor, string name)
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return RegistryRemoteObjectManager.Instance.ASDB.DelPluginRegistry(vendor, name);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn,
                        "ex=" + e);
                    if (i >= 9) throw e;
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// Takes no arguments and returns the remote bool unchanged.
        /// </summary>
        public static bool SetEnterpriseModeRegistry()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return RegistryRemoteObjectManager.Instance.ASDB.SetEnterpriseModeRegistry();
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn,
                        "ex=" + e);
                    if (i >= 9) throw e;
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// A false result is returned at once; only an exception triggers another attempt.
        /// </summary>
        public static bool CheckEnterpriseModeRegistry()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return RegistryRemoteObjectManager.Instance.ASDB.CheckEnterpriseModeRegistry();
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn,
                        "ex=" + e);
                    if (i >= 9) throw e;
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// The hive is a Microsoft.Win32.RegistryHive value passed through unchanged with the
        /// subkey name.
        /// </summary>
        public static bool CreateRegistryKey(Microsoft.Win32.RegistryHive regHive,
            string subKeyName)
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return RegistryRemoteObjectManager.Instance.ASDB.CreateRegistryKey(regHive, subKeyName);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn,
                        "ex=" + e);
                    if (i >= 9) throw e;
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// The value is sent across the IPC channel as an object, so its runtime type must be one
        /// that remoting can serialize.
        /// </summary>
        public static bool SetRegistryValue(Microsoft.Win32.RegistryHive regHive,
            string subKeyName, string valueName, Microsoft.Win32.RegistryValueKind valueKind, object value)
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return RegistryRemoteObjectManager.Instance.ASDB
                            .SetRegistryValue(regHive, subKeyName, valueName, valueKind, value);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn,
                        "ex=" + e);
                    if (i >= 9) throw e;
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// The hive, subkey and value name are passed through unchanged, and the remote bool is
        /// returned as is.
        /// </summary>
        public static bool DelRegistryValue(Microsoft.Win32.RegistryHive regHive, string subKeyName,
            string valueName
            )
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return RegistryRemoteObjectManager.Instance.ASDB.DelRegistryValue(regHive, subKeyName, valueName);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warn,
                        "ex=" + e);
                    if (i >= 9) throw e;
                    Thread.Sleep(100);
                }
            }
            return false;
        }
    }
}
