using System;
using System.Collections.ObjectModel;
using System.Runtime.Remoting.Lifetime;

namespace ASM300PluginSDK
{
    #region RemotingServer
    /// <summary>
    /// Remoting-Server Object
    /// </summary>
    public class ASDBPluginRemoteObject : MarshalByRefObject
    {
        // delegate
        public delegate bool GetSystemInfoHandler(out BasicSettingModelSdk basicInfo);
        /// <summary>
        /// The hosting process must assign every *Remote delegate before a plug-in calls. If one is
        /// left null, the matching method throws NullReferenceException, which the client wrapper
        /// retries and finally rethrows.
        /// </summary>
        public GetSystemInfoHandler GetSystemInfoRemote;
        public delegate int GetEquipmentListHandler(out Collection<PluginSDKEquipmentModel> equipmentData);
        public GetEquipmentListHandler GetEquipmentListRemote;
        public delegate int GetCameraListHandler(int equipmentId, out Collection<PluginSDKCameraModel> cameraData);
        public GetCameraListHandler GetCameraListRemote;

        /// <summary>
        /// The registry handlers take the key and value names exactly as the plug-in passes them.
        /// No checking is done here.
        /// </summary>
        public delegate int GetIntRegistryHandler(string keyName, string valueName);
        public GetIntRegistryHandler GetIntRegistryRemote;
        public delegate string GetStringRegistryHandler(string keyName, string valueName);
        public GetStringRegistryHandler GetStringRegistryRemote;
        /// <summary>
        /// MapDataModel is [Serializable], so map lists, including image bytes, cross the channel
        /// by value.
        /// </summary>
        public delegate int GetMapListHandler(out Collection<MapDataModel> mapList);
        public GetMapListHandler GetMapListRemote;

        /// <summary>
		/// リモートオブジェクトがホストするdynamics objectに
		/// レンタルされているライフタイムのinfinite timeを処理する
		/// </summary>
		public override object InitializeLifetimeService()
		{
			// Setting InitialLeaseTime to zero gives an infinite lease, so the server object is
			// never collected while the host keeps it. Lease properties can only be changed while
			// the state is Initial, hence the check.
			ILease lease = (ILease)base.InitializeLifetimeService();
			if (lease.CurrentState == LeaseState.Initial)
			{
				lease.InitialLeaseTime = TimeSpan.Zero;
			}
			return lease;
		}

        /// <summary>
        /// Get System Infomation
        /// </summary>
        /// <param name="basicInfo"></param>
        /// <returns></returns>
        public bool GetSystemInfo(out BasicSettingModelSdk basicInfo)
        {
            // Forwards to the host's delegate and passes through its result and out value
            // unchanged.
            return GetSystemInfoRemote(out basicInfo);
        }

        /// <summary>
        /// Get List Of Local-Equipment
        /// </summary>
        /// <param name="equipmentData"></param>
        /// <returns></returns>
        public int GetEquipmentList(out Collection<PluginSDKEquipmentModel> equipmentData)
        {
            return GetEquipmentListRemote(out equipmentData);
        }

        /// <summary>
        /// Get List Of Camera In Local-Equipment
        /// </summary>
        /// <param name="equipmentId"></param>
        /// <param name="cameraData"></param>
        /// <returns></returns>
        public int GetCameraList(int equipmentId, out Collection<PluginSDKCameraModel> cameraData)
        {
            // equipmentId is passed through without checks. What an unknown id returns is decided
            // by the host.
            return GetCameraListRemote(equipmentId, out cameraData);
        }

        /// <summary>
        /// Get the number assigned to the value name on the registry.
        /// </summary>
        /// <param name="keyName">Key name</param>
        /// <param name="valueName">Value-Name</param>
        /// <returns>Returns the specified value. Returns -1 if the key or value name does not exist, or if the value is null or a string type.</returns>
        public int GetIntRegistry(string keyName, string valueName)
        {
            return GetIntRegistryRemote(keyName, valueName);
        }
        /// <summary>
        /// Get the value assigned to the value name on the registry.
        /// </summary>
        /// <param name="keyName">Key name</param>
        /// <param name="valueName">Value-Name</param>
        /// <returns>Returns the specified value. String.Empty if the key or value name does not exist, or if the value is not null or a string type.</returns>
        public string GetStringRegistry(string keyName, string valueName)
        {
            return GetStringRegistryRemote(keyName, valueName);
        }

        /// <summary>
        /// Get Map List
        /// </summary>
        /// <param name="mapList"></param>
        /// <returns></returns>
        public int GetMapList(out Collection<MapDataModel> mapList)
        {
            return GetMapListRemote(out mapList);
        }
    }
    #endregion
}
