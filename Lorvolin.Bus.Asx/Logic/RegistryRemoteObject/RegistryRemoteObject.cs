/*
 * Forwards registry requests from remoting clients to handlers registered in the hosting process.
 * Each public operation invokes the event of the same name, and whatever the subscribed handler
 * returns or throws goes back to the caller. Because the class derives from MarshalByRefObject,
 * clients hold a proxy and every call runs inside the host, where the handlers live. The host must
 * attach a handler to each event it serves before clients call it. The lease is set so the object
 * is not disconnected, and the instance keeps its subscriptions.
 */
namespace Lorvolin.Bus.Asx.Logic.RegistryRemoteObject
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Remoting.Lifetime;
    using Microsoft.Win32;

    /// <summary>
    /// レジストリのリモートオブジェクト（ipc://ASDBRemote/messageRegistry）
    /// 各メソッドはASDBサービスが購読するイベントを呼び出し、その結果を返す
    /// </summary>
    public class RegistryRemoteObject : MarshalByRefObject
    {
        /// <summary>
        /// Has to be overridden to ensure that once the object
        /// is marshalled across application domains,
        /// it will have unlimited lifetime.
        /// </summary>
        /// <returns>The ILease instance.</returns>
        public override object InitializeLifetimeService()
        {
            // The base implementation creates the lease, and the cast to ILease lets its timing be
            // adjusted before it goes back to the remoting infrastructure.
            ILease lease = (ILease)base.InitializeLifetimeService();
            // Lease properties may be changed only while the lease is still in its Initial state,
            // so the assignment is made only when it is allowed.
            if (lease.CurrentState == LeaseState.Initial)
            {
                // A zero initial lease time means the lease never expires, so the object stays
                // connected however long clients go without calling it.
                lease.InitialLeaseTime = TimeSpan.Zero;
            }

            // The returned lease becomes the object's lifetime lease, carrying the infinite time
            // set above.
            return lease;
        }

        #region GetStringRegistry
        /// <summary>
        /// レジストリ文字列値を取得（ASDBサービス側の処理）
        /// </summary>
        public delegate string GetStringRegistryRemoteHandler(string keyName, string valueName);

        /// <summary>
        /// レジストリ文字列値を取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetStringRegistryRemoteHandler GetStringRegistryRemote;

        /// <summary>
        /// レジストリ文字列値を取得
        /// </summary>
        public string GetStringRegistry(string keyName, string valueName)
        {
            // With no handler subscribed, the call throws NullReferenceException, because invoking
            // an event with an empty invocation list dereferences null. If several handlers are
            // attached, all of them run in order and only the last one's string is returned.
            return this.GetStringRegistryRemote(keyName, valueName);
        }
        #endregion

        #region SetStringRegistry
        /// <summary>
        /// レジストリ文字列値を設定（ASDBサービス側の処理）
        /// </summary>
        public delegate void SetStringRegistryRemoteHandler(string keyName, string valueName, string value);

        /// <summary>
        /// レジストリ文字列値を設定（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetStringRegistryRemoteHandler SetStringRegistryRemote;

        /// <summary>
        /// レジストリ文字列値を設定
        /// </summary>
        public void SetStringRegistry(string keyName, string valueName, string value)
        {
            // Every subscribed handler receives the same key name, value name and value. Nothing
            // is returned, so a caller learns of a failure only through an exception thrown by a
            // handler.
            this.SetStringRegistryRemote(keyName, valueName, value);
        }
        #endregion

        #region GetIntRegistry
        /// <summary>
        /// レジストリ数値を取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetIntRegistryRemoteHandler(string keyName, string valueName);

        /// <summary>
        /// レジストリ数値を取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetIntRegistryRemoteHandler GetIntRegistryRemote;

        /// <summary>
        /// レジストリ数値を取得
        /// </summary>
        public int GetIntRegistry(string keyName, string valueName)
        {
            // The int comes straight from the handler, so any default for a missing value is
            // decided on the hosting side and not here.
            return this.GetIntRegistryRemote(keyName, valueName);
        }
        #endregion

        #region SetIntRegistry
        /// <summary>
        /// レジストリ数値を設定（ASDBサービス側の処理）
        /// </summary>
        public delegate void SetIntRegistryRemoteHandler(string keyName, string valueName, int value);

        /// <summary>
        /// レジストリ数値を設定（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetIntRegistryRemoteHandler SetIntRegistryRemote;

        /// <summary>
        /// レジストリ数値を設定
        /// </summary>
        public void SetIntRegistry(string keyName, string valueName, int value)
        {
            // This works like SetStringRegistry but with an int value. No range check is made
            // here, so the handler sees the value exactly as the client sent it.
            this.SetIntRegistryRemote(keyName, valueName, value);
        }
        #endregion

        #region SaveRegistry
        /// <summary>
        /// レジストリを保存（ASDBサービス側の処理）
        /// </summary>
        public delegate void SaveRegistryRemoteHandler(string keyName);

        /// <summary>
        /// レジストリを保存（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SaveRegistryRemoteHandler SaveRegistryRemote;

        /// <summary>
        /// レジストリを保存
        /// </summary>
        public void SaveRegistry(string keyName)
        {
            // Only the key name is passed on, and the subscribed handler decides which values get
            // written.
            this.SaveRegistryRemote(keyName);
        }
        #endregion

        #region ReloadRegistry
        /// <summary>
        /// レジストリを再読込（ASDBサービス側の処理）
        /// </summary>
        public delegate void ReloadRegistryRemoteHandler();

        /// <summary>
        /// レジストリを再読込（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ReloadRegistryRemoteHandler ReloadRegistryRemote;

        /// <summary>
        /// レジストリを再読込
        /// </summary>
        public void ReloadRegistry()
        {
            // This takes no arguments and returns nothing. As with the other void operations, an
            // unsubscribed event makes the call fail with NullReferenceException.
            this.ReloadRegistryRemote();
        }
        #endregion

        #region GetPluginRegistry
        /// <summary>
        /// プラグインのレジストリを取得（ASDBサービス側の処理）
        /// </summary>
        public delegate bool GetPluginRegistryRemoteHandler(out Dictionary<string, string> dicValue);

        /// <summary>
        /// プラグインのレジストリを取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetPluginRegistryRemoteHandler GetPluginRegistryRemote;

        /// <summary>
        /// プラグインのレジストリを取得
        /// </summary>
        public bool GetPluginRegistry(out Dictionary<string, string> dicValue)
        {
            // The out parameter is passed through to the handler, which must assign it. The
            // dictionary the handler produces becomes dicValue for the caller, and the bool is the
            // handler's own success flag.
            return this.GetPluginRegistryRemote(out dicValue);
        }
        #endregion

        #region SetPluginRegistry
        /// <summary>
        /// プラグインのレジストリを登録（ASDBサービス側の処理）
        /// </summary>
        public delegate bool SetPluginRegistryRemoteHandler(string vendor, string name);

        /// <summary>
        /// プラグインのレジストリを登録（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetPluginRegistryRemoteHandler SetPluginRegistryRemote;

        /// <summary>
        /// プラグインのレジストリを登録
        /// </summary>
        public bool SetPluginRegistry(string vendor, string name)
        {
            // The vendor and name pair is forwarded unchanged, and the handler's bool is returned
            // as the success of the registration.
            return this.SetPluginRegistryRemote(vendor, name);
        }
        #endregion

        #region DelPluginRegistry
        /// <summary>
        /// プラグインのレジストリを削除（ASDBサービス側の処理）
        /// </summary>
        public delegate bool DelPluginRegistryRemoteHandler(string vendor, string name);

        /// <summary>
        /// プラグインのレジストリを削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DelPluginRegistryRemoteHandler DelPluginRegistryRemote;

        /// <summary>
        /// プラグインのレジストリを削除
        /// </summary>
        public bool DelPluginRegistry(string vendor, string name)
        {
            // This mirrors SetPluginRegistry with the same vendor and name arguments, and the
            // returned bool comes solely from the handler.
            return this.DelPluginRegistryRemote(vendor, name);
        }
        #endregion

        #region SetEnterpriseModeRegistry
        /// <summary>
        /// エンタープライズモードのレジストリを設定（ASDBサービス側の処理）
        /// </summary>
        public delegate bool SetEnterpriseModeRegistryRemoteHandler();

        /// <summary>
        /// エンタープライズモードのレジストリを設定（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetEnterpriseModeRegistryRemoteHandler SetEnterpriseModeRegistryRemote;

        /// <summary>
        /// エンタープライズモードのレジストリを設定
        /// </summary>
        public bool SetEnterpriseModeRegistry()
        {
            // No parameters cross over, so the handler alone decides what is written and whether
            // true is returned.
            return this.SetEnterpriseModeRegistryRemote();
        }
        #endregion

        #region CheckEnterpriseModeRegistry
        /// <summary>
        /// エンタープライズモードのレジストリを確認（ASDBサービス側の処理）
        /// </summary>
        public delegate bool CheckEnterpriseModeRegistryRemoteHandler();

        /// <summary>
        /// エンタープライズモードのレジストリを確認（ASDBサービス側で購読するイベント）
        /// </summary>
        public event CheckEnterpriseModeRegistryRemoteHandler CheckEnterpriseModeRegistryRemote;

        /// <summary>
        /// エンタープライズモードのレジストリを確認
        /// </summary>
        public bool CheckEnterpriseModeRegistry()
        {
            // This is the read counterpart of SetEnterpriseModeRegistry, and the handler's bool
            // reaches the caller unchanged.
            return this.CheckEnterpriseModeRegistryRemote();
        }
        #endregion

        #region CreateRegistryKey
        /// <summary>
        /// レジストリキーを作成（ASDBサービス側の処理）
        /// </summary>
        public delegate bool CreateRegistryKeyRemoteHandler(RegistryHive regHive, string subKeyName);

        /// <summary>
        /// レジストリキーを作成（ASDBサービス側で購読するイベント）
        /// </summary>
        public event CreateRegistryKeyRemoteHandler CreateRegistryKeyRemote;

        /// <summary>
        /// レジストリキーを作成
        /// </summary>
        public bool CreateRegistryKey(RegistryHive regHive, string subKeyName)
        {
            // Unlike the string and int operations, which take only a key name, this one lets the
            // caller choose the RegistryHive as well as the sub-key path.
            return this.CreateRegistryKeyRemote(regHive, subKeyName);
        }
        #endregion

        #region SetRegistryValue
        /// <summary>
        /// レジストリ値を設定（ASDBサービス側の処理）
        /// </summary>
        public delegate bool SetRegistryValueRemoteHandler(RegistryHive regHive, string subKeyName, string valueName, RegistryValueKind valueKind, object value);

        /// <summary>
        /// レジストリ値を設定（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetRegistryValueRemoteHandler SetRegistryValueRemote;

        /// <summary>
        /// レジストリ値を設定
        /// </summary>
        public bool SetRegistryValue(RegistryHive regHive, string subKeyName, string valueName, RegistryValueKind valueKind, object value)
        {
            // The value travels as an object together with its RegistryValueKind, so the caller
            // must supply an object that fits that kind. No check is made here, and any mismatch
            // surfaces only from the handler.
            return this.SetRegistryValueRemote(regHive, subKeyName, valueName, valueKind, value);
        }
        #endregion

        #region DelRegistryValue
        /// <summary>
        /// レジストリ値を削除（ASDBサービス側の処理）
        /// </summary>
        public delegate bool DelRegistryValueRemoteHandler(RegistryHive regHive, string subKeyName, string valueName);

        /// <summary>
        /// レジストリ値を削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DelRegistryValueRemoteHandler DelRegistryValueRemote;

        /// <summary>
        /// レジストリ値を削除
        /// </summary>
        public bool DelRegistryValue(RegistryHive regHive, string subKeyName, string valueName)
        {
            // This uses the same hive and sub-key addressing as SetRegistryValue, and the
            // handler's bool is returned as is.
            return this.DelRegistryValueRemote(regHive, subKeyName, valueName);
        }
        #endregion
    }
}
