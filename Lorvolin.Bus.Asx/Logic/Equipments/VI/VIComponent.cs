/*
 * Represents a recorder reached through a device SDK. Load reads the connection settings and
 * cameras from the database. A command name is mapped through COMMANDS to a class in this
 * namespace, which is created by reflection. Only listed names resolve, and each resolved command
 * is created once per instance, cached under a lock and reused. The video control methods are
 * empty or return null, so this recorder supplies no video controls. Load must run before the
 * connection properties or CameraList hold data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.VI
{
    /// <summary>
    /// VIレコーダー(機器SDK ASM970.Lib.VIApi で接続する既存レコーダー)機器クラス
    /// </summary>
    /// <remarks>
    /// 接続先とカメラ一覧(チャンネル番号 → カメラ、SDKのカメラ番号AllocID)を持ち、
    /// QueryCommandで名前に対応するコンポーネント(録画データ取得)を返す。
    /// </remarks>
    public class VIComponent : ExistingRecorder
    {
        /// <summary>
        /// コマンド名 → コンポーネントのクラス名(VI名前空間)
        /// </summary>
        private static readonly Dictionary<string, string> COMMANDS = new Dictionary<string, string>
        {
            { "Download", "DownloadComponent" },
        };

        /// <summary>
        /// Holds the command instances created so far, keyed by command name, and is guarded by
        /// locking on itself.
        /// </summary>
        private readonly Dictionary<string, ICommand> _commands = new Dictionary<string, ICommand>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VIComponent()
        {
            // CameraList is created here, so reads made before Load see an empty dictionary rather
            // than null.
            CameraList = new Dictionary<int, CameraModel>();
        }

        /// <summary>
        /// チャンネル番号 → カメラ
        /// </summary>
        public Dictionary<int, CameraModel> CameraList { get; private set; }

        /// <summary>
        /// 機器情報(接続先、ログオン)とカメラ一覧をDBから読む
        /// </summary>
        public override void Load(int id, EquipmentType equipmentType, string version)
        {
            base.Load(id, equipmentType, version);
            EquipmentModel equipment = null;
            // The lines after this call read equipment directly, so the call must fill it.
            ASDBRemoteObjectWrapper.GetEquipmentInfo(id, ref equipment);
            HostName = equipment.IPAddress;
            HttpPort = equipment.HttpPortNo;
            UserName = equipment.EquipmentLoginId;
            // The stored login password is passed through SecureStringConverter.Encode before it
            // is kept in Password.
            Password = SecureStringConverter.Encode(equipment.EquipmentLoginPass);
            Collection<CameraModel> cameras = new Collection<CameraModel>();
            // Cameras are added only when the call returns 0. On any other return, CameraList
            // keeps what it already held.
            if (ASDBRemoteObjectWrapper.GetCameraList(id, ref cameras) == 0)
            {
                foreach (CameraModel camera in cameras)
                {
                    // Entries are keyed by channel, so a later camera on the same channel replaces
                    // an earlier one. Entries from an earlier Load are not cleared.
                    CameraList[camera.ChannelId] = camera;
                }
            }
            APLog.Print("VI", APLog.LogLevel.DEBUG, "VIComponent.Load() ip=" + HostName + " cameras=" + CameraList.Count);
        }

        public override void AfterLogOn(int allFrameRate)
        {
        }

        public override IVideoActiveX NewVideoActiveX(int cameraId, string type, bool dewarpCheckResult)
        {
            return null;
        }

        public override void DeleteActiveXEvent(IVideoActiveX activeX, int cameraId)
        {
        }

        public override void AddActiveXEvent(IVideoActiveX activeX, int cameraId)
        {
        }

        public override CommandInfo QueryCommand(string name, IQueryParameter queryParameter)
        {
            ICommand command = GetCommand(name);
            // An unknown name yields a CommandInfo with a null command and NotImplemented status
            // rather than an exception.
            return new CommandInfo(command, command == null ? CommandStatus.NotImplemented : CommandStatus.Ok);
        }

        public override string GetInfo(string name, object additionalInfo)
        {
            // Delegates to the equipment type and returns null when no type is set.
            return EquipmentType == null ? null : EquipmentType.GetInfo(name);
        }

        public override bool IsQueryCommand(string name, IQueryParameter queryParameter)
        {
            // Uses the same lookup as QueryCommand, so asking also creates and caches the command.
            return GetCommand(name) != null;
        }

        private ICommand GetCommand(string name)
        {
            string className;
            // Null or unlisted names return null before the lock is taken.
            if (name == null || !COMMANDS.TryGetValue(name, out className))
            {
                return null;
            }
            // The lock stops two threads from creating separate instances for the same name.
            lock (_commands)
            {
                ICommand command;
                if (!_commands.TryGetValue(name, out command))
                {
                    // For example, "Download" resolves to the DownloadComponent type in this
                    // assembly and namespace. If that type is absent or has no public constructor
                    // taking this component, CreateInstance throws and nothing is cached.
                    Type type = typeof(VIComponent).Assembly.GetType(typeof(VIComponent).Namespace + "." + className);
                    command = (ICommand)Activator.CreateInstance(type, new object[] { this });
                    _commands[name] = command;
                }
                return command;
            }
        }
    }
}
