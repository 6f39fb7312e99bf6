namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    using System;
    using System.Runtime.Remoting.Lifetime;

    /// <summary>
    /// ASDBサービスのリモートオブジェクト（ipc://ASDBRemote/message）
    /// 各メソッドはASDBサービスが購読するイベントを呼び出し、その結果を返す
    /// </summary>
    public partial class ASDBRemoteObject : MarshalByRefObject
    {
        /// <summary>
        /// Has to be overridden to ensure that once the object
        /// is marshalled across application domains,
        /// it will have unlimited lifetime.
        /// </summary>
        /// <returns>The ILease instance.</returns>
        public override object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            if (lease.CurrentState == LeaseState.Initial)
            {
                lease.InitialLeaseTime = TimeSpan.Zero;
            }

            return lease;
        }
    }
}
