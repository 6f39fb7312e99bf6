/*
 * Gathers a camera's connection settings and builds audio file rows with dynamic members. The
 * constructor stores the camera and equipment models and then calls GetNetworkInfo. That call
 * merges camera credentials, address, port and SSL flag with proxy settings read from the main DB
 * into one dynamic ConnectionInfo. GetEmptyAudioFileList creates numbered placeholder rows, and
 * GetAudioFileNo recovers a file number from an audio file key name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using System.Dynamic;
using System.Net;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class AudioFileCgiSender
    {
        private CameraModel CameraModel { get; set; }

        private EquipmentModel EquipmentModel { get; set; }

        /// <summary>
        /// Filled once in the constructor, so it holds the values read at that moment; later model
        /// changes are not reflected unless GetNetworkInfo is called again.
        /// </summary>
        private dynamic ConnectionInfo { get; set; }

        public const int UPLOAD_TIMEOUT = 60000;

        public const int DELETE_TIMEOUT = 5000;

        /// <summary>
        /// AudioFileCgiSenderのコンストラクタ
        /// </summary>
        /// <param name="cameraModel"></param>
        /// <param name="equipmentModel"></param>
        public AudioFileCgiSender(CameraModel cameraModel, EquipmentModel equipmentModel)
        {
            CameraModel = cameraModel;

            // Both models must be assigned before GetNetworkInfo runs below, because it reads
            // them; a null model throws there.
            EquipmentModel = equipmentModel;

            //ネットワーク設定読み込み
            ConnectionInfo = GetNetworkInfo();
        }

        /// <summary>
        /// NWタブで設定した情報をまとめて返す
        /// </summary>
        /// <returns></returns>
        public dynamic GetNetworkInfo()
        {
            var camera = CameraModel;

            var equipment = EquipmentModel;

            string camera_log_id = camera.CameraLogId;

            var net = new System.Security.SecureString();

            // Each character of the stored password is appended to a SecureString, which is then
            // passed to SecureStringConverter.Decode to produce the string returned as Password.
            camera.CameraLogPass.ToList().ForEach(n => net.AppendChar(n));

            string camera_log_pass = SecureStringConverter.Decode(net);

            string ip_addr = camera.IPAddress;

            int camera_port = camera.HttpPortNo;

            // Only a value of exactly 1 turns SSL on; 0 or any other value means plain HTTP.
            bool ssl = camera.Ssl == 1;

            bool using_proxy = equipment.UseHttpFlag;

            // The proxy address and port come from the system setting read on every call, while
            // whether the proxy is used comes from the equipment model.
            var systemModel = GetSystemSetting();

            string proxy_server = systemModel.HttpProxyAddress;

            int proxy_port = systemModel.HttpProxyPortNo;

            var authType = CameraModel.Authentication;

            // Callers reach these members through dynamic binding, so a misspelled member name
            // fails only at run time.
            return new
            {
                IpAddress = CameraModel.IPAddress,
                Port = camera_port,
                ProxyIpAddress = proxy_server,
                ProxyPort = proxy_port,
                IsProxy = using_proxy,
                UserName = camera_log_id,
                Password = camera_log_pass,
                IsSSL = ssl,
                AuthenticationType = authType
            };
        }

        /// <summary>
        /// メインDBからシステム設定を取得する
        /// </summary>
        /// <returns></returns>
        private SystemSettingModel GetSystemSetting()
        {
            var systemSetting = new SystemSettingModel();

            // The model is filled by reference; any field the call leaves unset keeps its
            // constructor default.
            ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSetting);

            return systemSetting;
        }

        /// <summary>
        /// 空のリストを作る
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        private List<dynamic> GetEmptyAudioFileList(int count)
        {
            var audioFileList = new List<dynamic>();

            // A count of zero or less returns an empty list.
            for (int i = 0; i < count; i++)
            {
                dynamic tmp = new ExpandoObject();

                // Rows are numbered from 1, so a count of 3 gives No values 1, 2 and 3.
                tmp.No = i + 1;
                tmp.Name = string.Empty;
                tmp.Comment = string.Empty;
                tmp.FileName = string.Empty;
                tmp.PlayTime = 0;
                tmp.Volume = "6";
                tmp.FileSize = 0;
                tmp.IpAddress = CameraModel.IPAddress;
                tmp.BtnPlayDeleteIsEnabled = false;
                tmp.BtnRegisterIsEnabled = false;
                tmp.CmbBoxIsEnabled = true;

                audioFileList.Add(tmp);
            }
            return audioFileList;
        }

        /// <summary>
        /// Responseから音声ファイルの番号を取得する
        /// </summary>
        /// <param name="responseText"></param>
        /// <returns></returns>
        private int GetAudioFileNo(string responseText)
        {
            int no;

            //音声ファイルNoを取得
            if (int.TryParse(
                responseText?.ToLower()
                .Replace("audiofile_name", string.Empty)
                .Replace("audiofile_comment", string.Empty)
                .Replace("audiofile_filename", string.Empty)
                .Replace("audiofile_vol", string.Empty)
                .Replace("audiofile_playtime", string.Empty)
                .Replace("audiofile_datasize", string.Empty), out no))
            {
                return no;//本来は1始まり
            }
            else
            {
                // Failure returns 0, which cannot be told apart from a key that actually ends in
                // 0.
                return 0;
            }
        }
    }
}
