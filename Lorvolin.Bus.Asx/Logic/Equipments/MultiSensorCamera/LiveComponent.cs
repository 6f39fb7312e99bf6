/*
 * Drives live viewing for a multi-sensor camera: for each video control passed in, it picks a
 * stream number, logs the channel on through the equipment object, fills the control's decoder,
 * transport, URL and audio properties, and starts it. StopLive later undoes this per channel.
 * Per-channel state is the EncoderChDictionary entry keyed by each control's ChannelNo; StartLive
 * writes StreamType into it before the delivery setters read it back. Shared-memory writes under
 * the caller's mutex happen only when IndependenceType is "True" and a real memory name is passed.
 */
using System;
using System.Threading;
using System.Globalization;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.FW.Properties;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Common.Enum.LineupType;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel;
using AxWEBMEDIALib;
using CameraImageFormat = Lorvolin.Bus.Asx.Logic.Equipments.CompressType;

namespace Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera
{
    /// <summary>MultiSensorCameraコンポーネントのライブクラスです。</summary>
    public class LiveComponent : ILive,ICommand
    {
        #region 定数
        /// <summary>
        /// ポート名情報
        /// </summary>
        private const string PORT_CAMERA = "my_port";
        /// <summary>
        /// ActiveXリトライ時間
        /// </summary>
        public const int ActiveXRetryTime = 10;
        /// <summary>
        /// ActiveXリトライ回数
        /// </summary>
        public const int ActiveXRetryCount = -1;
        /// <summary>
        /// 対応レンジ情報カテゴリ
        /// </summary>
        private const string CATEGORY_TYPE_AUDIO = "audio";
        /// <summary>
        /// 対応レンジ情報カテゴリ
        /// </summary>
        private const string CATEGORY_TYPE_CONTROL = "control";
        /// <summary>
        /// 共有メモリの二重起動チェック用確保領域サイズ
        /// </summary>
        private const int DEC_BUF = 2;
        #endregion

        #region フィールド

        /// <summary>  
        /// マルチセンサーカメラコンポーネント
        /// </summary>
        private MultiSensorCameraComponent _equipment;

        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_1 = ConstantManager.Instance.GetAsString("JPEG_1.3M_1");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_2 = ConstantManager.Instance.GetAsString("JPEG_1.3M_2");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_4 = ConstantManager.Instance.GetAsString("JPEG_1.3M_4");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_5_S = ConstantManager.Instance.GetAsString("JPEG_1.3M_5s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_5_L = ConstantManager.Instance.GetAsString("JPEG_1.3M_5l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_6_S = ConstantManager.Instance.GetAsString("JPEG_1.3M_6s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_6_L = ConstantManager.Instance.GetAsString("JPEG_1.3M_6l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_6 = ConstantManager.Instance.GetAsString("JPEG_1.3M_6");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_9 = ConstantManager.Instance.GetAsString("JPEG_1.3M_9");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_12 = ConstantManager.Instance.GetAsString("JPEG_1.3M_12");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_16 = ConstantManager.Instance.GetAsString("JPEG_1.3M_16");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_25 = ConstantManager.Instance.GetAsString("JPEG_1.3M_25");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_36 = ConstantManager.Instance.GetAsString("JPEG_1.3M_36");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_49 = ConstantManager.Instance.GetAsString("JPEG_1.3M_49");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_64 = ConstantManager.Instance.GetAsString("JPEG_1.3M_64");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_3_S = ConstantManager.Instance.GetAsString("JPEG_1.3M_3s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_3_L = ConstantManager.Instance.GetAsString("JPEG_1.3M_3l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_3_V = ConstantManager.Instance.GetAsString("JPEG_1.3M_3v");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_7_S = ConstantManager.Instance.GetAsString("JPEG_1.3M_7s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_7_L = ConstantManager.Instance.GetAsString("JPEG_1.3M_7l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_7_V = ConstantManager.Instance.GetAsString("JPEG_1.3M_7v");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_10_S = ConstantManager.Instance.GetAsString("JPEG_1.3M_10s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_10_L = ConstantManager.Instance.GetAsString("JPEG_1.3M_10l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_13_S = ConstantManager.Instance.GetAsString("JPEG_1.3M_13s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_13M_13_L = ConstantManager.Instance.GetAsString("JPEG_1.3M_13l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_1 = ConstantManager.Instance.GetAsString("JPEG_3M_1");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_2 = ConstantManager.Instance.GetAsString("JPEG_3M_2");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_4 = ConstantManager.Instance.GetAsString("JPEG_3M_4");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_5_S = ConstantManager.Instance.GetAsString("JPEG_3M_5s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_5_L = ConstantManager.Instance.GetAsString("JPEG_3M_5l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_6_S = ConstantManager.Instance.GetAsString("JPEG_3M_6s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_6_L = ConstantManager.Instance.GetAsString("JPEG_3M_6l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_6 = ConstantManager.Instance.GetAsString("JPEG_3M_6");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_9 = ConstantManager.Instance.GetAsString("JPEG_3M_9");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_12 = ConstantManager.Instance.GetAsString("JPEG_3M_12");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_16 = ConstantManager.Instance.GetAsString("JPEG_3M_16");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_25 = ConstantManager.Instance.GetAsString("JPEG_3M_25");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_36 = ConstantManager.Instance.GetAsString("JPEG_3M_36");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_49 = ConstantManager.Instance.GetAsString("JPEG_3M_49");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_64 = ConstantManager.Instance.GetAsString("JPEG_3M_64");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_3_S = ConstantManager.Instance.GetAsString("JPEG_3M_3s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_3_L = ConstantManager.Instance.GetAsString("JPEG_3M_3l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_3_V = ConstantManager.Instance.GetAsString("JPEG_3M_3v");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_7_S = ConstantManager.Instance.GetAsString("JPEG_3M_7s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_7_L = ConstantManager.Instance.GetAsString("JPEG_3M_7l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_7_V = ConstantManager.Instance.GetAsString("JPEG_3M_7v");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_10_S = ConstantManager.Instance.GetAsString("JPEG_3M_10s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_10_L = ConstantManager.Instance.GetAsString("JPEG_3M_10l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_13_S = ConstantManager.Instance.GetAsString("JPEG_3M_13s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_3M_13_L = ConstantManager.Instance.GetAsString("JPEG_3M_13l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_1 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_1");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_2 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_2");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_4 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_4");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_5_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_5s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_5_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_5l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_6_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_6s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_6_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_6l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_6 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_6");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_9 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_9");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_12 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_12");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_16 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_16");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_25 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_25");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_36 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_36");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_49 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_49");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_64 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_64");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_3_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_3s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_3_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_3l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_3_V = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_3v");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_7_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_7s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_7_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_7l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_7_V = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_7v");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_10_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_10s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_10_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_10l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_13_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_13s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_13_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_13l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_1 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_1");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_2 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_2");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_4 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_4");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_5_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_5s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_5_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_5l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_6_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_6s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_6_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_6l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_6 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_6");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_9 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_9");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_12 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_12");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_16 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_16");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_25 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_25");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_36 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_36");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_49 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_49");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_64 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_64");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_3_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_3s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_3_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_3l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_3_V = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_3v");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_7_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_7s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_7_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_7l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_7_V = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_7v");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_10_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_10s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_10_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_10l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_13_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_13s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_2M_R16_9_13_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_2M_R16_9_13l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_1 = ConstantManager.Instance.GetAsString("JPEG_4M_1");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_2 = ConstantManager.Instance.GetAsString("JPEG_4M_2");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_4 = ConstantManager.Instance.GetAsString("JPEG_4M_4");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_5_S = ConstantManager.Instance.GetAsString("JPEG_4M_5s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_5_L = ConstantManager.Instance.GetAsString("JPEG_4M_5l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_6_S = ConstantManager.Instance.GetAsString("JPEG_4M_6s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_6_L = ConstantManager.Instance.GetAsString("JPEG_4M_6l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_6 = ConstantManager.Instance.GetAsString("JPEG_4M_6");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_9 = ConstantManager.Instance.GetAsString("JPEG_4M_9");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_12 = ConstantManager.Instance.GetAsString("JPEG_4M_12");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_16 = ConstantManager.Instance.GetAsString("JPEG_4M_16");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_25 = ConstantManager.Instance.GetAsString("JPEG_4M_25");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_36 = ConstantManager.Instance.GetAsString("JPEG_4M_36");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_49 = ConstantManager.Instance.GetAsString("JPEG_4M_49");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_64 = ConstantManager.Instance.GetAsString("JPEG_4M_64");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_3_S = ConstantManager.Instance.GetAsString("JPEG_4M_3s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_3_L = ConstantManager.Instance.GetAsString("JPEG_4M_3l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_3_V = ConstantManager.Instance.GetAsString("JPEG_4M_3v");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_7_S = ConstantManager.Instance.GetAsString("JPEG_4M_7s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_7_L = ConstantManager.Instance.GetAsString("JPEG_4M_7l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_7_V = ConstantManager.Instance.GetAsString("JPEG_4M_7v");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_10_S = ConstantManager.Instance.GetAsString("JPEG_4M_10s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_10_L = ConstantManager.Instance.GetAsString("JPEG_4M_10l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_13_S = ConstantManager.Instance.GetAsString("JPEG_4M_13s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_4M_13_L = ConstantManager.Instance.GetAsString("JPEG_4M_13l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_1 = ConstantManager.Instance.GetAsString("JPEG_6M_1");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_2 = ConstantManager.Instance.GetAsString("JPEG_6M_2");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_4 = ConstantManager.Instance.GetAsString("JPEG_6M_4");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_5_S = ConstantManager.Instance.GetAsString("JPEG_6M_5s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_5_L = ConstantManager.Instance.GetAsString("JPEG_6M_5l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_6_S = ConstantManager.Instance.GetAsString("JPEG_6M_6s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_6_L = ConstantManager.Instance.GetAsString("JPEG_6M_6l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_6 = ConstantManager.Instance.GetAsString("JPEG_6M_6");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_9 = ConstantManager.Instance.GetAsString("JPEG_6M_9");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_12 = ConstantManager.Instance.GetAsString("JPEG_6M_12");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_16 = ConstantManager.Instance.GetAsString("JPEG_6M_16");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_25 = ConstantManager.Instance.GetAsString("JPEG_6M_25");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_36 = ConstantManager.Instance.GetAsString("JPEG_6M_36");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_49 = ConstantManager.Instance.GetAsString("JPEG_6M_49");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_64 = ConstantManager.Instance.GetAsString("JPEG_6M_64");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_3_S = ConstantManager.Instance.GetAsString("JPEG_6M_3s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_3_L = ConstantManager.Instance.GetAsString("JPEG_6M_3l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_3_V = ConstantManager.Instance.GetAsString("JPEG_6M_3v");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_7_S = ConstantManager.Instance.GetAsString("JPEG_6M_7s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_7_L = ConstantManager.Instance.GetAsString("JPEG_6M_7l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_7_V = ConstantManager.Instance.GetAsString("JPEG_6M_7v");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_10_S = ConstantManager.Instance.GetAsString("JPEG_6M_10s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_10_L = ConstantManager.Instance.GetAsString("JPEG_6M_10l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_13_S = ConstantManager.Instance.GetAsString("JPEG_6M_13s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_6M_13_L = ConstantManager.Instance.GetAsString("JPEG_6M_13l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_1 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_1");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_2 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_2");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_3_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_3s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_3_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_3l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_3_V = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_3v");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_4 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_4");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_5_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_5s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_5_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_5l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_6_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_6s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_6_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_6l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_6 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_6");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_7_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_7s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_7_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_7l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_7_V = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_7v");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_9 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_9");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_10_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_10s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_10_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_10l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_12 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_12");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_13_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_13s");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_13_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_13l");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_16 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_16");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_25 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_25");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_36 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_36");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_49 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_49");
        /// <summary>JPEG解像度 </summary>
        private readonly string JPEG_RESOLUTION_8M15_64 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_64");
        #endregion


        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="equipment">MultiSensorCameraコンポーネントオブジェクト</param>
        public LiveComponent(IEquipment equipment)
        {
            // The explicit cast throws InvalidCastException for any IEquipment that is not a
            // MultiSensorCameraComponent, so a wrong equipment type fails here at construction
            // rather than inside a later live call; every method below relies on _equipment having
            // the concrete type and its EncoderChDictionary, logon, retry and audio members.
            _equipment = (MultiSensorCameraComponent)equipment;
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// ライブを開始します。
        /// </summary>
        /// <param name="activeX">録画ビューアのActiveXインスタンス</param>
        /// <param name="screenNumber">画面分割数</param>
        /// <returns>処理結果を返します。処理に成功した場合はtrue,失敗した場合はfalseを返します。</returns>
        public bool StartLive(IVideoActiveX[] activeX, int screenNumber)
        {
            // The short overload supplies a fresh unnamed Mutex, BGSV_PROC_NONE, area 0 and
            // notStartSST false; because the full overload writes shared memory only for a name
            // other than BGSV_PROC_NONE, this mutex is never waited on and no shared memory is
            // touched on this path.
            Mutex _mutex = new Mutex();
            // BGSV_PROC_NONE is the value the full overload tests against before both
            // shared-memory writes, so passing it disables that part of the start sequence.
            SharedMemoryName _SharedMemName = SharedMemoryName.BGSV_PROC_NONE;
            // The result is simply the full overload's result, which is true whenever no exception
            // escapes.
            return this.StartLive(activeX, screenNumber, _SharedMemName, 0, _mutex, false);
        }//end public bool StartLive(IVideoActiveX[] activeX, int screenNumber)

        /// <summary>
        /// ライブを開始します。
        /// </summary>
        /// <param name="activeX">録画ビューアのActiveXインスタンス</param>
        /// <param name="screenNumber">画面分割数</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">BGSVプロセス内の画面番号(0～31)</param>
        /// <param name="memMutex">共有メモリ情報へのアクセス時に使用するmutexオブジェクト</param>
        /// <param name="notStartSST">SSTを行うかどうか（ステータス切替の場合はtrue、それ以外はfalse）</param>
        /// <returns>処理結果を返します。処理に成功した場合はtrue,失敗した場合はfalseを返します。</returns>
        public bool StartLive(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, bool notStartSST)
        {
            // The entry and exit log lines bracket the whole call with the host name, and the exit
            // line adds the elapsed milliseconds measured from tick.
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.StartLive() Start ip=" + _equipment.HostName);
            // Environment.TickCount is a wrapping millisecond counter; the plain int subtraction
            // at the end still yields the right elapsed time across a single wrap because
            // unchecked int arithmetic wraps the same way.
            int tick = Environment.TickCount;

            // 入力チェック
            if (activeX == null)
            {
                // Only a null array is rejected; the elements, their AxHost objects and their
                // ChannelNo keys are used below without further checks.
                throw new ArgumentNullException("activeX");
            }
            // Each control is taken through stream choice, logon, configuration and start before
            // the next one begins, so an exception for one control leaves the earlier controls
            // already live and the later ones untouched.
            for (int i = 0; i < activeX.Length; i++)
            {
                // The status is set to Connect before logon is attempted and is not changed back
                // in this method when logon fails further down.
                activeX[i].Status = VideoActiveXStatus.Connect;
                // Automatic stream selection runs only for channels whose BaseStreamType is 1; for
                // any other value the stream already stored on the channel is used, subject to the
                // control's own override below.
                if (_equipment.EncoderChDictionary[activeX[i].ChannelNo].BaseStreamType == 1)
                {
                    // Every exception raised in this try, including the screenNumberError thrown
                    // for an unlisted split count and any failure of a configuration lookup, is
                    // swallowed by the bare catch, which then picks a stream from the control's
                    // RateType instead.
                    try
                    {
                        // Only H.264 and H.265 channels consult the per-split configuration; for
                        // any other format nothing is assigned in the try, and the channel's
                        // existing StreamType goes straight to the 2-to-5 range check below.
                        if (_equipment.EncoderChDictionary[activeX[i].ChannelNo].ImageFormat == (Int32)CompressType.H264
                            || _equipment.EncoderChDictionary[activeX[i].ChannelNo].ImageFormat == (Int32) CompressType.H265)
                        {
                            // The split count selects a configuration key such as
                            // Multisensor_Stream_auto_9, and the configured value is stored plus
                            // one: a configured 1 becomes StreamType 2 and a configured 4 becomes
                            // 5, the top of the range the check after the catch accepts.
                            switch (screenNumber)
                            {
                                // Single-pane view; like the other plain cases it reads one key
                                // with no layout suffix.
                                case 1:
                                    int stream_auto_1st = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_1");
                                    // The plus-one offset is applied uniformly in every case, so
                                    // configuration files hold values one below the stored
                                    // StreamType.
                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_1st + 1;

                                    break;
                                case 2:
                                    int stream_auto_2st = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_2");

                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_2st + 1;
                                    break;
                                case 4:
                                    int stream_auto_4st = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_4");

                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_4st + 1;
                                    break;
                                case 5:
                                    // For 5-way splits the key depends on pane size: a BasicSXVGA
                                    // pane reads the 5l key and a BasicVGA pane the 5s key. Any
                                    // other LayoutType assigns nothing, so the earlier StreamType
                                    // is what gets validated.
                                    if (activeX[i].LayoutType == AreaLayoutType.BasicSXVGA)
                                    {
                                        int stream_auto_5l = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_5l");

                                        _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_5l + 1;
                                    }
                                    else if (activeX[i].LayoutType == AreaLayoutType.BasicVGA)
                                    {
                                        int stream_auto_5s = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_5s");

                                        _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_5s + 1;
                                    }
                                    break;
                                case 6:
                                    // The 6-way split follows the same large/small rule with the
                                    // 6l and 6s keys; QuoridorType is not considered here, unlike
                                    // in the dot-by-dot and JPEG tables.
                                    if (activeX[i].LayoutType == AreaLayoutType.BasicSXVGA)
                                    {
                                        int stream_auto_6l = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_6l");
                                        _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_6l + 1;
                                    }
                                    else if (activeX[i].LayoutType == AreaLayoutType.BasicVGA)
                                    {
                                        int stream_auto_6s = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_6s");
                                        _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_6s + 1;
                                    }
                                    break;
                                // The grid splits 9, 12, 16, 25, 36, 49 and 64 each read a single
                                // key, whatever the pane layout.
                                case 9:
                                    int stream_auto_9st = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_9");
                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_9st + 1;
                                    break;
                                case 12:
                                    int stream_auto_12st = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_12");
                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_12st + 1;
                                    break;
                                case 16:
                                    int stream_auto_16st = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_16");
                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_16st + 1;
                                    break;
                                case 25:
                                    int stream_auto_25st = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_25");
                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_25st + 1;
                                    break;
                                case 36:
                                    int stream_auto_36st = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_36");
                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_36st + 1;
                                    break;
                                case 49:
                                    int stream_auto_49st = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_49");
                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_49st + 1;
                                    break;
                                case 64:
                                    int stream_auto_64st = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_64");
                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_64st + 1;
                                    break;
                                // The 3-way split uses the large/small rule with the 3l and 3s
                                // keys; a layout that is neither BasicSXVGA nor BasicVGA leaves
                                // StreamType unchanged.
                                case 3:
                                    if (activeX[i].LayoutType == AreaLayoutType.BasicSXVGA)
                                    {
                                        int stream_auto_3l = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_3l");

                                        _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_3l + 1;
                                    }
                                    else if (activeX[i].LayoutType == AreaLayoutType.BasicVGA)
                                    {
                                        int stream_auto_3s = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_3s");

                                        _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_3s + 1;
                                    }
                                    break;
                                case 7:
                                    // The 7-way split is the only case here that also looks at
                                    // QuoridorType: a large Vertical pane reads the 7v key, any
                                    // other large pane the 7l key, and a BasicVGA pane the 7s key.
                                    if (activeX[i].LayoutType == AreaLayoutType.BasicSXVGA)
                                    {
                                        if (activeX[i].QuoridorType == AreaQuoridorType.Vertical)
                                        {
                                            int stream_auto_7v = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_7v");
                                            _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_7v + 1;
                                        }
                                        else
                                        {
                                            int stream_auto_7l = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_7l");

                                            _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_7l + 1;
                                        }
                                    }
                                    else if (activeX[i].LayoutType == AreaLayoutType.BasicVGA)
                                    {
                                        int stream_auto_7s = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_7s");

                                        _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_7s + 1;
                                    }
                                    break;
                                // 10- and 13-way splits choose between their l and s keys by pane
                                // size only.
                                case 10:
                                    if (activeX[i].LayoutType == AreaLayoutType.BasicSXVGA)
                                    {
                                        int stream_auto_10l = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_10l");

                                        _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_10l + 1;
                                    }
                                    else if (activeX[i].LayoutType == AreaLayoutType.BasicVGA)
                                    {
                                        int stream_auto_10s = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_10s");

                                        _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_10s + 1;
                                    }
                                    break;
                                case 13:
                                    if (activeX[i].LayoutType == AreaLayoutType.BasicSXVGA)
                                    {
                                        int stream_auto_13l = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_13l");

                                        _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_13l + 1;
                                    }
                                    else if (activeX[i].LayoutType == AreaLayoutType.BasicVGA)
                                    {
                                        int stream_auto_13s = ConstantManager.Instance.GetAsInt("Multisensor_Stream_auto_13s");

                                        _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = stream_auto_13s + 1;
                                    }
                                    break;
                                default:

                                    // Counts not listed, such as 8, throw here, but the throw sits
                                    // inside the try, so the catch below handles it exactly like a
                                    // missing configuration key and falls back to the RateType
                                    // mapping.
                                    throw new ArgumentException("screenNumberError");
                            }
                        }
                    }
                    catch
                    {
                        // Fallback mapping from the pane's RateType: 320x240 gives 2, 640x360
                        // gives 3, 640x480 gives 4, and every other size gives 5; for example a
                        // 1280x720 pane gets stream 5. Channels of any other format get nothing
                        // from the catch.
                        if (_equipment.EncoderChDictionary[activeX[i].ChannelNo].ImageFormat == (Int32)CompressType.H264)
                        {
                            switch (activeX[i].RateType)
                            {
                                case SizeRateType.Size320X240:

                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = 2;

                                    break;
                                case SizeRateType.Size640X360:
                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = 3;
                                    break;
                                case SizeRateType.Size640X480:
                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = 4;
                                    break;
                                default:
                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = 5;
                                    break;
                            }
                        }

                        // The H.265 branch applies the identical RateType table as H.264; the two
                        // are independent ifs, and only one can match a given ImageFormat.
                        if (_equipment.EncoderChDictionary[activeX[i].ChannelNo].ImageFormat == (Int32)CompressType.H265)
                        {
                            switch (activeX[i].RateType)
                            {
                                case SizeRateType.Size320X240:

                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = 2;

                                    break;
                                case SizeRateType.Size640X360:
                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = 3;
                                    break;
                                case SizeRateType.Size640X480:
                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = 4;
                                    break;
                                default:
                                    _equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType = 5;
                                    break;
                            }
                        }
                        // This debug line is written for every exception caught above, not only
                        // for a key missing from the XML settings, and records the pane's
                        // RateType.
                        APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.StartLive() " + "[S2] Stream auto setting was not found in XML. RateType : " + activeX[i].RateType + ", StreamType : " + _equipment.StreamType);
                    }

                    // Whatever path set it, an auto-stream channel must now hold a StreamType from
                    // 2 to 5; anything else, for example a configured 0 stored as 1, aborts the
                    // whole call with StreamTypeXmlError after earlier controls have already been
                    // started.
                    if ((_equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType != 2)
                         && (_equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType != 3)
                         && (_equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType != 4)
                         && (_equipment.EncoderChDictionary[activeX[i].ChannelNo].StreamType != 5))
                    {
                        throw new ArgumentException("StreamTypeXmlError");
                    }
                }

                // The earlier assignments through the dictionary indexer compile only for a
                // reference type, so this local and the dictionary entry are the same object, and
                // every change made through it below is seen by the setters and by StopLive.
                MultiSensorCameraChInfo multiSensorCameraChInfo = this._equipment.EncoderChDictionary[activeX[i].ChannelNo];
                // ActiveX側でストリームが指定されている場合はそちらを優先
                if (activeX[i].StreamType != 0)
                {
                    // A nonzero StreamType on the control overrides the automatic choice and is
                    // written into the shared channel entry, so it persists for later calls on
                    // this channel; it is applied after the 2-to-5 check and is not range-checked.
                    // Zero means no override.
                    multiSensorCameraChInfo.StreamType = activeX[i].StreamType;
                }
                //ストリーム設定
                activeX[i].ExecStreamType = multiSensorCameraChInfo.StreamType;
                //ログオフ処理とリトライタイマーの停止を行います。
                this._equipment.StopLogOnRetry(multiSensorCameraChInfo);

                // Any pending logon retry for the channel has just been stopped. When
                // MulticastAutoStart is exactly 1, LogOnAutoStart is called instead of a real
                // logon; any other value, including 0, calls LogOn and then InternetModeSet, in
                // that order.
                if (ConstantManager.Instance.GetAsInt("MulticastAutoStart") != 1)
                {
                    //ログオンを行います。
                    this._equipment.LogOn(multiSensorCameraChInfo);

                    //インターネットモード設定
                    this._equipment.InternetModeSet(multiSensorCameraChInfo);
                }
                else
                {
                    //ログ情報にダミー設定を行います。
                    this._equipment.LogOnAutoStart(multiSensorCameraChInfo);
                }

                //ログオン成功の場合のみ処理
                if (multiSensorCameraChInfo.LogOnInfo.Result == LogOnResult.Ok)
                {
                    // The control's AxHost is cast to AxWebMedia, so a control hosting any other
                    // object throws InvalidCastException here; everything from here to StartLive
                    // configures this one object.
                    AxWebMedia webVideoCtrl = (AxWebMedia)activeX[i].AxHost;

                    // ライブ用共有メモリ情報設定
                    if ("True" == _equipment.EquipmentType.GetInfo("IndependenceType") && shareMemName != SharedMemoryName.BGSV_PROC_NONE)
                    {
                        // The equipment ID and UID are written to shared memory only when the
                        // equipment type reports IndependenceType as exactly the string "True" and
                        // a real memory name was passed; the short overload passes BGSV_PROC_NONE
                        // and never gets here.
                        this.CameraLogOnWithInfoShare(shareMemName, areaNo, memMutex, activeX, multiSensorCameraChInfo);
                    }//end if ("True" == equipment.EquipmentType.GetInfo("IndependenceType"))

                    //マルチキャスト自動起動の自動ユニキャストの音声チェック
                    // 音声ONかつ
                    if (_equipment.AudioSetting && activeX[i].AudioPossibleScreen && _equipment.AudioFunction > 0)
                    {
                        //音声アイコンが表示されていなければ
                        if (activeX[i].AudioIconDisplayMonitor == true)
                        {
                            // 音声情報取得結果をマイク表示のみセットする
                            switch (multiSensorCameraChInfo.LogOnInfo.Delivery)
                            {
                                // With the audio icon shown, a multicast channel receives a fixed
                                // audio result without contacting the camera: output muted, mode
                                // copied from the logon info, Result Ok.
                                case Delivery.Multicast:
                                    multiSensorCameraChInfo.AudioStatus.AudioInfo.OutStatus = OutStatus.Mute;
                                    multiSensorCameraChInfo.AudioStatus.AudioInfo.AudioMode = multiSensorCameraChInfo.LogOnInfo.AudioMode;
                                    multiSensorCameraChInfo.AudioStatus.AudioInfo.Result = CameraAudioResult.Ok;
                                    break;
                                case Delivery.AutoUnicast:
                                // Unicast and Dual-JPEG channels get the same fixed result only
                                // when the logon reported NoAudio; any other mode asks the
                                // equipment to start audio status for the channel instead.
                                case Delivery.ManualUnicast:
                                case Delivery.DualJpeg:
                                    if (multiSensorCameraChInfo.LogOnInfo.AudioMode == AudioMode.NoAudio)
                                    {
                                        multiSensorCameraChInfo.AudioStatus.AudioInfo.OutStatus = OutStatus.Mute;
                                        multiSensorCameraChInfo.AudioStatus.AudioInfo.AudioMode = multiSensorCameraChInfo.LogOnInfo.AudioMode;
                                        multiSensorCameraChInfo.AudioStatus.AudioInfo.Result = CameraAudioResult.Ok;
                                    }
                                    else
                                    {
                                        // StartAudioStatus is left to fill AudioInfo for channels
                                        // that report some audio mode; StopLive calls
                                        // StopAudioStatus for every channel it stops.
                                        _equipment.StartAudioStatus(multiSensorCameraChInfo);
                                    }
                                    break;
                            }
                        }//if (activeX[i].AudioIconDisplayMonitor == true )

                        // 音声モードセット
                        switch (multiSensorCameraChInfo.LogOnInfo.AudioMode)
                        {
                            // The control's audio mode follows the logon's AudioMode: NoAudio,
                            // TwoWay and any unlisted value all leave the control with audio not
                            // supported; only Receive, Transmission and ReceiveTransmission can
                            // enable it.
                            case AudioMode.NoAudio:
                                webVideoCtrl.AudioMode = (int)ActiveXAudioMode.NotSupported;    // 未対応
                                break;
                            case AudioMode.TwoWay:
                                webVideoCtrl.AudioMode = (int)ActiveXAudioMode.NotSupported;    // 未対応
                                break;
                            case AudioMode.Receive:
                            case AudioMode.Transmission:
                            case AudioMode.ReceiveTransmission:
                                //音声のON/OFF
                                if (!MultiAutoLogOnInfoManager.Instance.Search(
                                    this._equipment.EquipmentId.ToString(),
                                    multiSensorCameraChInfo.StreamType.ToString(),
                                    multiSensorCameraChInfo.CameraId.ToString()))
                                {
                                    //自動起動で登録されたバッファに情報がない場合(通常起動)
                                    webVideoCtrl.AudioMode = (int)ActiveXAudioMode.BeSupported;    // 対応
                                }
                                else
                                {
                                    // For a channel found in MultiAutoLogOnInfoManager, searched
                                    // by equipment ID, StreamType and camera ID as strings,
                                    // MulticastAutoAudioCheck decides; a false result disables
                                    // audio and also rewrites AudioInfo.AudioMode to NoAudio so
                                    // later readers of the channel see no audio.
                                    if (this._equipment.MulticastAutoAudioCheck((MultiSensorCameraChInfo)multiSensorCameraChInfo))
                                    {
                                        //自動ユニキャストで音声ONの場合
                                        webVideoCtrl.AudioMode = (int)ActiveXAudioMode.BeSupported;    // 対応
                                    }
                                    else
                                    {
                                        //自動ユニキャストで音声OFFの場合
                                        webVideoCtrl.AudioMode = (int)ActiveXAudioMode.NotSupported;    // 未対応

                                        // 音声情報を書き換え
                                        multiSensorCameraChInfo.AudioStatus.AudioInfo.AudioMode = AudioMode.NoAudio;
                                    }
                                }
                                // Channels not found in the manager always get audio support for
                                // these three modes.
                                break;
                            default:
                                webVideoCtrl.AudioMode = (int)ActiveXAudioMode.NotSupported;    // 未対応
                                break;
                        }
                    }
                    else
                    {
                        // Audio stays off on the control unless AudioSetting is on, the pane
                        // allows audio, and AudioFunction is greater than zero; all three must
                        // hold.
                        webVideoCtrl.AudioMode = (int)ActiveXAudioMode.NotSupported;    // 未対応
                    }//if (_equipment.AudioSetting)

                    // Activex:Multicast設定
                    switch (multiSensorCameraChInfo.LogOnInfo.Delivery)
                    {
                        // Delivery chooses the setter. Multicast channels registered in the
                        // auto-start manager get the auto-start variant with empty video URLs,
                        // others the full multicast setup; the search uses StreamType after the
                        // override above. A Delivery outside the four members calls no setter.
                        case Delivery.Multicast:
                            if (!MultiAutoLogOnInfoManager.Instance.Search(_equipment.EquipmentId.ToString(), multiSensorCameraChInfo.StreamType.ToString(), multiSensorCameraChInfo.CameraId.ToString()))
                            {
                                this.SetWebVideoMulticast(webVideoCtrl, multiSensorCameraChInfo, activeX[i].MuteLevel, activeX[i].VolumeLevel, activeX[i].ChannelNo);
                            }
                            else
                            {
                                this.SetWebVideoMulticastAutoStart(webVideoCtrl, multiSensorCameraChInfo, activeX[i].MuteLevel, activeX[i].VolumeLevel, activeX[i].ChannelNo);
                            }
                            break;
                        case Delivery.AutoUnicast:
                            // Automatic unicast: the setter leaves FixUDPPort at 0.
                            this.SetWebVideoAutoUnicast(webVideoCtrl, multiSensorCameraChInfo, activeX[i].MuteLevel, activeX[i].VolumeLevel, activeX[i].ChannelNo);
                            break;
                        case Delivery.ManualUnicast:
                            // Manual unicast: the setter is the same as the automatic one except
                            // that it sets FixUDPPort to 1.
                            this.SetWebVideoManualUnicast(webVideoCtrl, multiSensorCameraChInfo, activeX[i].MuteLevel, activeX[i].VolumeLevel, activeX[i].ChannelNo);
                            break;
                        case Delivery.DualJpeg:
                            // Dual-JPEG alone receives screenNumber, because the JPEG width and
                            // frame rate it requests depend on the split count.
                            this.SetWebVideoDualJPEG(webVideoCtrl, multiSensorCameraChInfo, activeX[i].MuteLevel, activeX[i].VolumeLevel, screenNumber, activeX[i].ChannelNo);
                            break;
                    }//switch (multiSensorCameraChInfo.LogOnInfo.Delivery)


                    //ドットバイドット設定
                    if ((activeX[0].DotByDotMode == 1) && (ConstantManager.Instance.GetAsInt("DotByDot_PanelNumber") >= screenNumber))
                    {
                        // Dot-by-dot applies only when the first control's DotByDotMode is 1 and
                        // the split count does not exceed DotByDot_PanelNumber, so the first
                        // control's setting governs every channel in the array. dotBydotCode acts
                        // as a width key for the table further down.
                        int dotBydotCode = 0;
                        //常時再生ドット劣化対策情報
                        if ((this._equipment.ImageFormat == CompressType.H264)
                            || (this._equipment.ImageFormat == CompressType.H265))
                        {
                            // This branch tests the equipment-wide ImageFormat, while the
                            // non-dot-by-dot branch below tests the channel's own format. The
                            // decoder mode is read from the registry, H265DecodeMode for H.265 and
                            // DecodeMode otherwise, and is used only in the 1- and 3-way cases.
                            int decMode;
                            if (this._equipment.ImageFormat == CompressType.H265)
                            {
                                decMode
                                    = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "H265DecodeMode");
                            }
                            else
                            {
                                decMode
                                    = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "DecodeMode");
                            }

                            switch (screenNumber)
                            {
                                // Single pane reads Multisensor_DotByDot_1, then replaces it with
                                // 3840 when decMode is 1, the OS version check against
                                // QSVEnableVersion returns at least 1, the OS is 64-bit, and the
                                // memory check against EnhancedModeEnableMemory returns at least
                                // 1; all four must hold.
                                case 1:
                                    dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_1");

                                    if ((decMode == 1) &&
                                        (ConstantManager.Instance.CheckOSVersion(ConstantManager.Instance.GetAsString("QSVEnableVersion")) >= 1) &&
                                            (Environment.Is64BitOperatingSystem) &&
                                                (ConstantManager.Instance.CheckTotalVisibleMemorySize(ConstantManager.Instance.GetAsString("EnhancedModeEnableMemory")) >= 1))
                                    {
                                        dotBydotCode = 3840;
                                    }
                                    break;
                                case 2:
                                    // 2-way splits read the 2v key for a Vertical layout and the
                                    // 2h key for Transverse, None and any other QuoridorType.
                                    switch (activeX[i].QuoridorType)
                                    {
                                        case AreaQuoridorType.Vertical:

                                            dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_2v");
                                            break;
                                        case AreaQuoridorType.Transverse:
                                        case AreaQuoridorType.None:
                                        default:
                                            dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_2h");

                                            break;
                                    }
                                    break;
                                case 4:
                                    // 4-way splits read 4v for Vertical and the plain 4 key for
                                    // every other QuoridorType.
                                    switch (activeX[i].QuoridorType)
                                    {
                                        case AreaQuoridorType.Vertical:

                                            dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_4v");
                                            break;
                                        case AreaQuoridorType.Transverse:
                                        case AreaQuoridorType.None:
                                        default:
                                            dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_4");
                                            break;
                                    }
                                    break;
                                case 5:
                                    // 5-way splits read 5v for Vertical and 5h otherwise; pane
                                    // size is not considered.
                                    switch (activeX[i].QuoridorType)
                                    {
                                        case AreaQuoridorType.Vertical:

                                            dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_5v");
                                            break;
                                        case AreaQuoridorType.Transverse:
                                        case AreaQuoridorType.None:
                                        default:
                                            dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_5h");
                                            break;
                                    }
                                    break;
                                case 6:
                                    // The 6-way split distinguishes all three layouts: 6v for
                                    // Vertical, 6h for Transverse, and the plain 6 key for None or
                                    // any other value.
                                    switch (activeX[i].QuoridorType)
                                    {
                                        case AreaQuoridorType.Vertical:

                                            dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_6v");
                                            break;
                                        case AreaQuoridorType.Transverse:

                                            dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_6h");
                                            break;
                                        case AreaQuoridorType.None:
                                        default:
                                            dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_6");
                                            break;
                                    }
                                    break;
                                // Grid splits of 9 to 64 panes read one key each. There is no case
                                // for 12, so a 12-way split keeps code 0 and ends with a 0x0
                                // decode size.
                                case 9:
                                    dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_9");
                                    break;
                                case 16:
                                    dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_16");
                                    break;
                                case 25:
                                    dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_25");
                                    break;
                                case 36:
                                    dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_36");
                                    break;
                                case 49:
                                    dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_49");
                                    break;
                                case 64:
                                    dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_64");
                                    break;
                                case 3:
                                    // In the 3-way split, Vertical reads 3v and otherwise a
                                    // BasicSXVGA pane reads 3l and any smaller pane 3s; the 3840
                                    // override is applied under the same four conditions as the
                                    // single pane, but only to 3v and 3l.
                                    switch (activeX[i].QuoridorType)
                                    {
                                        case AreaQuoridorType.Vertical:

                                            dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_3v");

                                            if ((decMode == 1) &&
                                                (ConstantManager.Instance.CheckOSVersion(ConstantManager.Instance.GetAsString("QSVEnableVersion")) >= 1) &&
                                                    (Environment.Is64BitOperatingSystem) &&
                                                        (ConstantManager.Instance.CheckTotalVisibleMemorySize(ConstantManager.Instance.GetAsString("EnhancedModeEnableMemory")) >= 1))
                                            {
                                                dotBydotCode = 3840;
                                            }
                                            break;
                                        case AreaQuoridorType.Transverse:
                                        case AreaQuoridorType.None:
                                        default:
                                            if (activeX[i].LayoutType == AreaLayoutType.BasicSXVGA)
                                            {
                                                dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_3l");

                                                if ((decMode == 1) &&
                                                    (ConstantManager.Instance.CheckOSVersion(ConstantManager.Instance.GetAsString("QSVEnableVersion")) >= 1) &&
                                                        (Environment.Is64BitOperatingSystem) &&
                                                            (ConstantManager.Instance.CheckTotalVisibleMemorySize(ConstantManager.Instance.GetAsString("EnhancedModeEnableMemory")) >= 1))
                                                {
                                                    dotBydotCode = 3840;
                                                }

                                            }
                                            else
                                            {
                                                dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_3s");
                                            }
                                            break;
                                    }
                                    break;

                                case 7:
                                    // The 7-way split reads 7v for Vertical and 7h for Transverse;
                                    // only for None or other layouts does pane size decide between
                                    // 7l and 7s.
                                    switch (activeX[i].QuoridorType)
                                    {
                                        case AreaQuoridorType.Vertical:

                                            dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_7v");
                                            break;
                                        case AreaQuoridorType.Transverse:

                                            dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_7h");
                                            break;
                                        case AreaQuoridorType.None:
                                        default:
                                            if (activeX[i].LayoutType == AreaLayoutType.BasicSXVGA)
                                            {
                                                dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_7l");
                                            }
                                            else
                                            {
                                                dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_7s");
                                            }
                                            break;
                                    }
                                    break;
                                // 10- and 13-way splits choose by pane size only: l for
                                // BasicSXVGA, s for anything else.
                                case 10:
                                    if (activeX[i].LayoutType == AreaLayoutType.BasicSXVGA)
                                    {
                                        dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_10l");
                                    }
                                    else
                                    {
                                        dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_10s");
                                    }
                                    break;
                                case 13:
                                    if (activeX[i].LayoutType == AreaLayoutType.BasicSXVGA)
                                    {
                                        dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_13l");
                                    }
                                    else
                                    {
                                        dotBydotCode = ConstantManager.Instance.GetAsInt("Multisensor_DotByDot_13s");
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // Equipment whose ImageFormat is neither H.264 nor H.265 gets code 0,
                            // which the table below turns into a 0x0 decode size.
                            dotBydotCode = 0;
                        }

                        // The code becomes a decode width and height; fixed pairs are 3840 to
                        // 3840x2160, 3328 to 3328x1872, 2992 to 2992x2992 and 2688 to 2688x1520.
                        // Code 0 and every value not listed give 0x0.
                        switch (dotBydotCode)
                        {
                            case 0:
                                webVideoCtrl.MPEG4DecWidth = 0;
                                webVideoCtrl.MPEG4DecHeight = 0;
                                break;

                            case 3840:
                                webVideoCtrl.MPEG4DecWidth = 3840;
                                webVideoCtrl.MPEG4DecHeight = 2160;
                                break;
                            case 3328:
                                webVideoCtrl.MPEG4DecWidth = 3328;
                                webVideoCtrl.MPEG4DecHeight = 1872;
                                break;
                            case 2992:
                                webVideoCtrl.MPEG4DecWidth = 2992;
                                webVideoCtrl.MPEG4DecHeight = 2992;
                                break;
                            case 2688:
                                webVideoCtrl.MPEG4DecWidth = 2688;
                                webVideoCtrl.MPEG4DecHeight = 1520;
                                break;
                            case 1920:
                                // Code 1920 depends on the first control's QuoridorType: Vertical
                                // gives 1920x1920, Transverse or None give 1920x1280, and any
                                // other value gives 0x0.
                                switch (activeX[0].QuoridorType)
                                {
                                    case AreaQuoridorType.Vertical:
                                        webVideoCtrl.MPEG4DecWidth = 1920;
                                        webVideoCtrl.MPEG4DecHeight = 1920;
                                        break;
                                    case AreaQuoridorType.Transverse:
                                    case AreaQuoridorType.None:
                                        webVideoCtrl.MPEG4DecWidth = 1920;
                                        webVideoCtrl.MPEG4DecHeight = 1280;
                                        break;
                                    default:
                                        webVideoCtrl.MPEG4DecWidth = 0;
                                        webVideoCtrl.MPEG4DecHeight = 0;
                                        break;
                                }
                                break;
                            case 1280:
                                // Code 1280 gives 1280x1920 on a Vertical layout; otherwise the
                                // logon Ratio decides, compared by integer value with
                                // RateType.Size4_3: equal gives 1280x960, anything else 1280x720.
                                if (activeX[0].QuoridorType != AreaQuoridorType.Vertical)
                                {
                                    if ((int)multiSensorCameraChInfo.LogOnInfo.Ratio == (int)RateType.Size4_3)
                                    {
                                        webVideoCtrl.MPEG4DecWidth = 1280;
                                        webVideoCtrl.MPEG4DecHeight = 960;
                                    }
                                    else
                                    {
                                        webVideoCtrl.MPEG4DecWidth = 1280;
                                        webVideoCtrl.MPEG4DecHeight = 720;
                                    }
                                }
                                else
                                {
                                    webVideoCtrl.MPEG4DecWidth = 1280;
                                    webVideoCtrl.MPEG4DecHeight = 1920;
                                }
                                break;
                            case 640:
                                // Code 640 uses the same ratio rule, giving 640x480 or 640x360.
                                if ((int)multiSensorCameraChInfo.LogOnInfo.Ratio == (int)RateType.Size4_3)
                                {
                                    webVideoCtrl.MPEG4DecWidth = 640;
                                    webVideoCtrl.MPEG4DecHeight = 480;
                                }
                                else
                                {
                                    webVideoCtrl.MPEG4DecWidth = 640;
                                    webVideoCtrl.MPEG4DecHeight = 360;
                                }
                                break;
                            case 320:
                                // Code 320 likewise gives 320x240 or 320x180.
                                if ((int)multiSensorCameraChInfo.LogOnInfo.Ratio == (int)RateType.Size4_3)
                                {
                                    webVideoCtrl.MPEG4DecWidth = 320;
                                    webVideoCtrl.MPEG4DecHeight = 240;
                                }
                                else
                                {
                                    webVideoCtrl.MPEG4DecWidth = 320;
                                    webVideoCtrl.MPEG4DecHeight = 180;
                                }
                                break;
                            default:
                                webVideoCtrl.MPEG4DecWidth = 0;
                                webVideoCtrl.MPEG4DecHeight = 0;
                                break;
                        }

                        // Dot-by-dot view is switched on only after the decode width and height
                        // are in place; EleZoom is left as it was on this path.
                        webVideoCtrl.DotByDotView(1);
                    }//end ドットバイドット設定
                    else
                    {
                        DecodeSizeCalculation.ImageFormat targetFormat;
                        // Without dot-by-dot, only an H.265 channel passes H.265 to
                        // DecodeSizeCalculation; every other channel format, MPEG4 included, is
                        // treated as H.264.
                        if (multiSensorCameraChInfo.ImageFormat == (int)CameraImageFormat.H265)
                        {
                            targetFormat = DecodeSizeCalculation.ImageFormat.H265;
                        }
                        else
                        {
                            targetFormat = DecodeSizeCalculation.ImageFormat.H264;
                        }
                        // Width and height come from two separate calls with the same split,
                        // NoDotByDot flag, layout, orientation and codec, so both must stay in
                        // step if the arguments change.
                        webVideoCtrl.MPEG4DecWidth = DecodeSizeCalculation.GetDecWidth(
                            screenNumber,
                            DecodeSizeCalculation.DotByDot.NoDotByDot,
                            activeX[i].LayoutType,
                            activeX[i].QuoridorType,
                            targetFormat);
                        webVideoCtrl.MPEG4DecHeight = DecodeSizeCalculation.GetDecHeight(
                            screenNumber,
                            DecodeSizeCalculation.DotByDot.NoDotByDot,
                            activeX[i].LayoutType,
                            activeX[i].QuoridorType,
                            targetFormat);
                        // Dot-by-dot is switched off and electronic zoom reset to 1, on this path
                        // only.
                        webVideoCtrl.DotByDotView(0);
                        webVideoCtrl.EleZoom = 1;
                    }
                    //↑↑20200115 信号値決定

                    // ユーザ認証設定
                    if (string.IsNullOrEmpty(_equipment.UserName))
                    {
                        // A null or empty user name sends empty credentials with the NoAuth mode.
                        webVideoCtrl.SetUserAuth("", "", (int)ActiveXAutorization.NoAuth);
                    }
                    else
                    {
                        // Otherwise the stored password is decoded from its secure form at this
                        // point and passed with the authentication type converted by the
                        // equipment.
                        webVideoCtrl.SetUserAuth(_equipment.UserName, SecureStringConverter.Decode(_equipment.Password), _equipment.ConvertAuthentication(_equipment.Authentication));
                    }

                    // ライブ画像解像度設定
                    // ↓↓20200115 マルチセンサカメラ対応
                    if (activeX[0].PcMorEnable == false) // 手動
                    {
                        //AR-SW50 Ver1.20対応
                        if (multiSensorCameraChInfo.LogOnInfo.ImageCaptureMode == ImageCapture.Mode8m_15)
                        {
                            // With PcMorEnable false on the first control, the decode mode comes
                            // from FrameRateCalculation using split count, logon resolution,
                            // layout and orientation; the final flag is true only for the
                            // Mode8m_15 capture mode.
                            webVideoCtrl.MPEG4DecMode = (int)FrameRateCalculation.GetMpeg4DecModeForMultisensorCamera(screenNumber, multiSensorCameraChInfo.LogOnInfo.Resolution, activeX[i].LayoutType, activeX[i].QuoridorType, true);
                        }
                        else
                        {
                            webVideoCtrl.MPEG4DecMode = (int)FrameRateCalculation.GetMpeg4DecModeForMultisensorCamera(screenNumber, multiSensorCameraChInfo.LogOnInfo.Resolution, activeX[i].LayoutType, activeX[i].QuoridorType, false);
                        }
                        //↑↑20200115 マルチセンサカメラ対応
                    }
                    else // PCモードorPCEntrモードの場合 ⇒ データカウントに上記設定が吸収される為、常時最大値に設定
                    {
                        // In the other mode the decode rate ignores layout and resolution: a
                        // PcMorFrameRate of 1 selects Mpeg4DecMode30, any other value
                        // Mpeg4DecMode10.
                        int PCModeFrameRate = PCMORComponent.Instance.PcMorFrameRate;
                        if (PCModeFrameRate == 1)
                        {
                            webVideoCtrl.MPEG4DecMode = (int)Mpeg4DecMode.Mpeg4DecMode30;
                        }
                        else
                        {
                            webVideoCtrl.MPEG4DecMode = (int)Mpeg4DecMode.Mpeg4DecMode10;
                        }
                    }

                    // パネル切替後第1画面の画像色変換時間決定２
                    webVideoCtrl.RecorderType = (int)ActiveXDecodeType.MPEG4_AF_AV;

                    // ライブ表示開始撮像モード(解像度)切替設定
                    int rc = ConstantManager.Instance.GetAsInt("ChangeResolution");
                    //撮像モード切り替えを行わない場合でも撮像モードMain設定/SUB2設定は行う
                    if (rc == 0 || rc == 1)
                    {
                        // ChangeResolution values 0 and 1 are both forwarded to
                        // ChangeStreamModeSet with the split count; any other value skips the call
                        // entirely.
                        this._equipment.ChangeStreamModeSet(multiSensorCameraChInfo, screenNumber, rc);
                    }

                    //CameraEliteシステム用 ライブ切り替え高速化対応
                    // H264デコードの最適化
                    webVideoCtrl.H264DecoderType = DecodeSizeCalculation.GetH264DecoderType(this._equipment.DispCatalogName, screenNumber, activeX[0].LayoutType);
                    // The H.265 decoder type depends only on the display catalog name, while the
                    // H.264 choice just above also uses the split count and the first control's
                    // layout.
                    webVideoCtrl.HEVCDecoderType = DecodeSizeCalculation.GetH265DecoderType(this._equipment.DispCatalogName);

                    //↓↓20230714 ライブ切替表示時間生成 
                    if (screenNumber <= 16)                   
                    {
                        // For up to 16 panes with fluctuation control on, the buffer count is read
                        // from configuration: for example 4 panes on H.265 equipment read
                        // MPEG4FluctionBufferForMultisensor_4, otherwise MPEG4FluctionBuffer_4.
                        // The key follows the equipment-wide ImageFormat.
                        if (webVideoCtrl.MPEG4FluctionCtrl == (int)ActiveXFluction.Fluction_ON)
                        {
                            string keyName = string.Empty;
                            if (_equipment.ImageFormat == CompressType.H265) {
                                // Convert.ToString of the split count builds the key suffix, so a
                                // count of 12 needs a key ending in _12.
                                keyName = "MPEG4FluctionBufferForMultisensor_" + Convert.ToString(screenNumber);
                            } else {
                                keyName = "MPEG4FluctionBuffer_" + Convert.ToString(screenNumber);
                            }
                            webVideoCtrl.DecodeBufferCount = ConstantManager.Instance.GetAsInt(keyName);
                        }
                        else
                        {
                            // Fluctuation control off gives two decode buffers; the
                            // ReceiveWaitTime of 0 set alongside is replaced by the assignment
                            // after this block, which runs on every path.
                            webVideoCtrl.DecodeBufferCount = 2;

                            webVideoCtrl.ReceiveWaitTime = 0;

                        }

                    }
                    else
                    {
                        // More than 16 panes always get two buffers, whatever the fluctuation
                        // setting.
                        webVideoCtrl.DecodeBufferCount = 2;

                        webVideoCtrl.ReceiveWaitTime = 0;
                    }
                    //↑↑20230714 ライブ切替表示時間生成

                    if (this._equipment.InternetModeSetting)
                    {
                        // The receive wait time is ReceiveBufferTime in internet mode and
                        // MultiSensorCameraReceiveBufferTime otherwise; this overwrites any value
                        // set in the buffer block above.
                        webVideoCtrl.ReceiveWaitTime = ConstantManager.Instance.GetAsInt("ReceiveBufferTime");
                    }
                    else
                    {
                        webVideoCtrl.ReceiveWaitTime = ConstantManager.Instance.GetAsInt("MultiSensorCameraReceiveBufferTime");
                    }
                    // 画像補完有無設定
                    if (activeX[i].HalfTone == 1)
                    {
                        // HalfTone 1 selects half-tone interpolation; any other value, not only 0,
                        // selects Contraction.
                        webVideoCtrl.InterpolationMode = (int)ActiveXInterpolationMode.HalfTone;
                    }
                    else
                    {
                        webVideoCtrl.InterpolationMode = (int)ActiveXInterpolationMode.Contraction;
                    }

                    //SSL
                    if (this._equipment.SslFlag)
                    {
                        // With SSL on, bit 0 of SslPlocyMode decides: set (for example mode 1 or
                        // 3) gives IgnoreSSLError 0, clear (for example 0 or 2) gives 1. Both
                        // video and audio RTSP schemes switch to 1.
                        webVideoCtrl.IgnoreSSLError = (CgiSender.Instance.SslPlocyMode & 1) == 1 ? 0 : 1;
                        webVideoCtrl.RTSPScheme = 1;
                        webVideoCtrl.RTSPSchemeAudio = 1;
                    }
                    else
                    {
                        // Without SSL all three values are reset to 0, which also clears what an
                        // earlier SSL session may have left on the same control.
                        webVideoCtrl.IgnoreSSLError = 0;
                        webVideoCtrl.RTSPScheme = 0;
                        webVideoCtrl.RTSPSchemeAudio = 0;
                    }

                    //↓20210830 Activeｘ設定内容物理Debugログ出力
                    ((WebMediaActiveX)webVideoCtrl).OutputWebMediaProperty();
                    //↑20210830 Activeｘ設定内容物理Debugログ出力

                    // SDAS移動後記録映像表示指定
                    webVideoCtrl.SDRecorderMode = (int)ActiveXSDRecorderMode.SDRecorderNONE;

                    //AR-SW50対応追加
                    if (this._equipment.Cipher)
                    {
                        // The AES password is written on both paths: the equipment's CipherKey
                        // when Cipher is set, otherwise an empty string, so the control never
                        // keeps a key from a previous camera.
                        webVideoCtrl.SetAESPassword(this._equipment.CipherKey);
                    }
                    else
                    {
                        webVideoCtrl.SetAESPassword("");
                    }

                    APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent webVideoCtrl.StartLive() Start");
                    // Only the control's own StartLive is timed here; the result goes to the debug
                    // log below.
                    int tickStart = Environment.TickCount;
                    //UDPPort取得
                    int initialUDPPort = webVideoCtrl.UDPPort;
                    // ライブ開始
                    webVideoCtrl.StartLive();

                    //UDPPortの変更がある場合、Original_UDPPortにUDPPortを格納しておく。
                    int portFormatting = webVideoCtrl.UDPPort;

                    // UDPPort is read before and after StartLive; when the control started on
                    // another port, for example 5000 set and 5002 read back, RandomUdpPort is
                    // given 5002 as its current port. Equal values leave it unchanged.
                    if (initialUDPPort != portFormatting)
                    {
                        RandomUdpPort.SetCurPort(portFormatting);
                    }

                    int tickTotal = Environment.TickCount - tickStart;

                    // The control start time is logged separately from the whole-call time.
                    APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent webVideoCtrl.StartLive() End time=" + tickTotal);

                    // ヘルスチェック結果更新
                    this._equipment.HealthCheckResult = HealthCheckStatus.Ok;

                    // カメラ操作有効無効の判断処理
                    // 選択されたチャンネルの画面分割が１画面 かつ
                    //   カメラ操作権限がある場合 または
                    //   拡大表示の付加権限がある場合 かつ
                    //   QV-SW20でカメラ操作権限がない場合 かつ
                    //   対応している機種である(SW系、HDスカウター)場合 または
                    //   QS系である場合
                    //   次の処理を実行
                    //  a) モニタ属性がライブ（0）の場合
                    //     または
                    //     PFならかつライブシーケンスが有効（0）の場合

                    if ((screenNumber == 1)
                        && (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL) || this._equipment.ElZoomNoPermissionCheck == 1)
                        && ((CapabilityInfoCommon.CheckDragZoomFunction(this._equipment.DispCatalogName, this._equipment.Version) && PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL))
                        || (activeX[i].FixedEleZoomEnable && (int)ConstantManager.Lineup == (int)LineupKind.HdScouter)))
                    {
                        // Reached only for a single-pane view where the user holds the control
                        // permission or ElZoomNoPermissionCheck is 1, and either the model
                        // supports drag zoom for its catalog name and version together with
                        // control permission, or the pane has fixed electronic zoom on one
                        // particular LineupKind.
                        bool ptzEnable = false;
                        // ptzEnable starts false, so failing any inner test disables operation:
                        // the monitor must be 0 or LiveMonitorPTZEnable nonzero, no sequence may
                        // be running, and the lineup must be one specific kind, or another kind
                        // with its configuration PTZ flag nonzero.
                        if (activeX[i].Monitor == 0 || ConstantManager.Instance.GetAsInt("LiveMonitorPTZEnable") != 0)
                        {
                            if (activeX[i].Sequence == false)
                            {
                                if ((int)ConstantManager.Lineup == (int)LineupKind.HdScouter
                                     || ((int)ConstantManager.Lineup == (int)LineupKind.AsClear && ConstantManager.Instance.GetAsInt("ASM20PTZEnable") != 0))
                                {
                                    // カメラ操作可能の処理
                                    APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.StartLive() カメラ操作可能");
                                    // VMD on the control and drag zoom on the pane are switched on
                                    // together.
                                    webVideoCtrl.VmdEnable = 1;
                                    activeX[i].DragZoomEnable = true;
                                    ptzEnable = true;
                                }
                            }
                        }

                        // Every path that did not enable operation turns both off explicitly, so a
                        // control reused from an earlier camera does not keep them on.
                        if (!ptzEnable)
                        {
                            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.StartLive() カメラ操作不可");
                            webVideoCtrl.VmdEnable = 0;
                            activeX[i].DragZoomEnable = false;
                        }

                        // The VMD area pattern is set after either outcome, whenever the outer
                        // permission condition held.
                        webVideoCtrl.SetVMDAreaPattern(0, 1, 0, 0);
                    }
                }
                else
                {
                    // A failed logon leaves this control unconfigured and not started; a
                    // network-error event with UnConnect is raised and the loop moves on to the
                    // next control.
                    APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug,  "LiveComponent ★ログイン失敗=" + multiSensorCameraChInfo.LogOnInfo.Result);
                    this._equipment.FireNetworkErrorEvent(NetworkErrorStatus.UnConnect, this._equipment.LogOnInfo.Result, multiSensorCameraChInfo);
                }//shareMemCreate
            }//for (int i = 0; i < activeX.Length; i++)

            // Whole-call elapsed milliseconds for the exit log.
            tick = Environment.TickCount - tick;

            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.StartLive() End ip=" + _equipment.HostName + ", time=" + tick);
            // Returns true whenever no exception escaped, including when every logon failed;
            // failures reach callers through the network-error event rather than the return value.
            return true;

        }//end public bool StartLive(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, bool notStartSST)

        /// <summary>
        /// ライブを停止します。
        /// </summary>
        /// <param name="activeX">録画ビューアのActiveXインスタンス</param>
        /// <param name="networkErrorStatus">ネットワークエラー</param>
        /// <returns>処理結果を返します。処理に成功した場合はtrue,失敗した場合はfalseを返します。</returns>
        public bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus)
        {
            // Same defaults as the short StartLive: an unused unnamed Mutex, BGSV_PROC_NONE so
            // shared memory is skipped, process 0 and statusReset false.
            Mutex _mutex = new Mutex();
            SharedMemoryName _SharedMemName = SharedMemoryName.BGSV_PROC_NONE;
            // The full overload is returned directly, so this overload also yields true unless an
            // exception escapes.
            return this.StopLive(activeX, networkErrorStatus, _SharedMemName, 0, _mutex, false);
        }//end public bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus)

        /// <summary>
        /// ライブを停止します。
        /// </summary>
        /// <param name="activeX">録画ビューアのActiveXインスタンス</param>
        /// <param name="networkErrorStatus">ネットワークエラー</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="procNo">プロセス番号(0～3)</param>
        /// <param name="memMutex">共有メモリ情報へのアクセス時に使用するmutexオブジェクト</param>
        /// <param name="statusReset">ステータス切替によるライブ停止かどうか（ステータス切替→true、それ以外→false）</param>
        /// <returns>処理結果を返します。処理に成功した場合はtrue,失敗した場合はfalseを返します。</returns>
        public bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus, SharedMemoryName shareMemName, int procNo, Mutex memMutex, bool statusReset)
        {
            // The stop reason is logged with the host so that retry decisions below can be traced.
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.StopLive() Start ip=" + _equipment.HostName + ", NetworkErrorStatus=" + networkErrorStatus.ToString());
            int tick = Environment.TickCount;

            // 入力チェック
            if (activeX == null)
            {
                // Only a null array is rejected; elements and ChannelNo keys are used without
                // further checks.
                throw new ArgumentNullException("activeX");
            }

            // Each control is torn down in a fixed order: retry handling, auto-start bookkeeping,
            // control stop and clear, audio reset, logoff, then shared memory.
            for (int i = 0; i < activeX.Length; i++)
            {

                // The channel entry is the same dictionary object StartLive configured, so its
                // LogOnInfo.Result is the result of the last logon attempt.
                MultiSensorCameraChInfo multiSensorCameraChInfo = this._equipment.EncoderChDictionary[activeX[i].ChannelNo];
                //カメラ側ネットワークエラーではない場合のログオフ處理を行います。
                if (networkErrorStatus != NetworkErrorStatus.UnConnect)
                {
                    //リトライタイマーの停止を行います。
                    this._equipment.StopLogOnRetry(multiSensorCameraChInfo);
                }
                else
                {
                    //カメラ側ネットワーク異常発生の場合は、リトライ対象かチェック関数に委ねる
                    bool rtryFlg = true;  //リトライ対象か

                    // On a camera-side disconnect a logon retry starts unless the last result is
                    // one of six errors: port clash, resolution error, G.711 error, multicast
                    // auto-start authentication, internet-mode authentication, or resolution over.
                    // Every other result, Ok included, starts the retry. Other stop reasons just
                    // stop the retry timer.
                    switch (multiSensorCameraChInfo.LogOnInfo.Result)
                    {
                        case LogOnResult.PortCompositeError:
                        case LogOnResult.ResolutionError:
                        case LogOnResult.G711Error:
                        case LogOnResult.MulticastAutoStartAuthenticationError:
                        case LogOnResult.InternetModeSetAuthenticationError:
                        case LogOnResult.ResolutionOver:
                            // Clearing the flag is the only effect of the six listed results; the
                            // stop itself proceeds as usual.
                            rtryFlg = false;    //リトライ対象外
                            break;
                        default:
                            //何もしない
                            break;
                    }

                    //（リトライ対象の場合のみリトライタイマー開始する）
                    if (rtryFlg)
                    {
                        //リトライタイマーの開始を行います。
                        this._equipment.StartLogOnRetry(this._equipment.LogOnInfo.Result, multiSensorCameraChInfo);
                    }
                }

                // ダブル起動監視で起動したライブのみ場合
                if ((networkErrorStatus == NetworkErrorStatus.UnConnect) || (networkErrorStatus == NetworkErrorStatus.DoubleProc))
                {
                    // For UnConnect or DoubleProc stops the channel's auto-start entry is deleted
                    // if present, keyed as in StartLive by equipment ID, StreamType and camera ID
                    // strings; other stop reasons keep it, so the next StartLive again takes the
                    // auto-start paths.
                    if (MultiAutoLogOnInfoManager.Instance.Search(
                            this._equipment.EquipmentId.ToString(),
                            multiSensorCameraChInfo.StreamType.ToString(),
                            multiSensorCameraChInfo.CameraId.ToString()))
                    {
                        //自動起動で登録されたバッファから削除
                        MultiAutoLogOnInfoManager.Instance.Delete(
                            this._equipment.EquipmentId.ToString(),
                            multiSensorCameraChInfo.StreamType.ToString(),
                            multiSensorCameraChInfo.CameraId.ToString());
                    }
                }

                // ライブ停止
                activeX[i].Status = VideoActiveXStatus.NotConnect;
                // The same AxWebMedia cast as in StartLive; a control hosting another object
                // throws here.
                AxWebMedia webVideoCtrl = (AxWebMedia)activeX[i].AxHost;

                //アクセスランプ処理は行わない
                webVideoCtrl.StopSend();

                APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent webVideoCtrl.StopLive() Start");
                int tickStart = Environment.TickCount;
                // StopSend runs before StopLive, and only StopLive is timed for the debug log.
                webVideoCtrl.StopLive();
                int tickEnd = Environment.TickCount;
                tickEnd = tickEnd - tickStart;
                APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent webVideoCtrl.StopLive() End time=" + tickEnd);

                // VMD is disabled and the image cleared after the stop, so the pane shows no stale
                // frame or zoom state.
                webVideoCtrl.VmdEnable = 0;
                webVideoCtrl.ClearImage();

                // 音声情報の初期化
                this._equipment.StopAudioStatus(multiSensorCameraChInfo);

                //ライブの終了処理が実施されます。
                this._equipment.LogOff(multiSensorCameraChInfo);

                // ライブ終了(共有メモリにログオフ状態編轡)
                if ("True" == _equipment.EquipmentType.GetInfo("IndependenceType") && shareMemName != SharedMemoryName.BGSV_PROC_NONE) //「機器の独立性」が1の場合は共有メモリ情報設定
                {
                    // The slot is computed from procNo and the control's Tag converted with
                    // Convert.ToInt32; for example procNo 1 and Tag 2 give slot 6. A Tag that
                    // cannot be converted throws.
                    int procAreaNo = 0;
                    //仮想プロセス番号からBGSVプロセス内の画面位置を取得
                    procAreaNo = this.areaNoToShareMemAreaNo(procNo, Convert.ToInt32(activeX[i].Tag));

                    // The logoff write happens after LogOff has run for this channel, and only
                    // under the same IndependenceType and memory-name conditions as the logon
                    // write.
                    this.CameraLogOffWithInfoShare(networkErrorStatus, shareMemName, procAreaNo, memMutex);

                }//end if ("True" == _equipment.EquipmentType.GetInfo("IndependenceType"))

            }//end for (int i = 0; i < activeX.Length; i++)

            tick = Environment.TickCount - tick;

            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.StopLive() End ip=" + _equipment.HostName + ", time=" + tick);
            // Returns true whenever no exception escaped.
            return true;
        }//end public bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus, SharedMemoryName shareMemName, int procNo, Mutex memMutex, bool statusReset)


        /// <summary>
        /// ヘルスチェック結果を更新します。
        /// </summary>
        /// <param name="HealthCheckResult">ヘルスチェック結果</param>
        public void HealthCheckStatusSet(HealthCheckStatus HealthCheckResult)
        {
            // Overwrites the equipment's health result with the value passed; StartLive also sets
            // Ok itself after each successful control start.
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.HealthCheckStatusSet()");
            //ヘルスチェック結果を更新
            this._equipment.HealthCheckResult = HealthCheckResult;
        }//end public void HealthCheckStatusSet(HealthCheckStatus HealthCheckResult)

        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 動画出力モードMulticastを設定します。
        /// </summary>
        /// <param name="webVideoCtrl">設定対象のActiveX</param>
        /// <param name="multiSensorCameraChInfo">Encベースの録画、一覧の情報</param>
        /// <param name="mute">デコード音声ミュート状態設定</param>
        /// <param name="volume">デコード音声ボリューム設定</param>
        /// <param name="channel">録画時の情報のチャンネル</param>
        private void SetWebVideoMulticast(AxWebMedia webVideoCtrl, MultiSensorCameraChInfo multiSensorCameraChInfo, int mute, int volume, int channel)
        {
            // Configures a control for multicast reception with full camera URLs; the plain
            // multicast path calls this when the channel is not registered for auto-start.
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.SetWebVideoMulticast() Start");
            // Access starts as LOCAL and switches to INTERNET_PROXY only when ProxySetting is on,
            // after the proxy name and port are copied.
            webVideoCtrl.AccessType = (Int32)WEBMEDIALib.eWEBMEDIA_AccessType.eWEBMEDIA_Access_LOCAL;
            if (this._equipment.ProxySetting)
            {
                webVideoCtrl.ProxyName = this._equipment.ConvertedProxyName;
                webVideoCtrl.ProxyPort = this._equipment.ProxyPort;
                webVideoCtrl.AccessType = (Int32)WEBMEDIALib.eWEBMEDIA_AccessType.eWEBMEDIA_Access_INTERNET_PROXY;
            }

            // MPEG4, H.264 and H.265 are mapped to the control's format codes and any other value
            // throws; MPEG4 passes this check but throws later in the URL block, which accepts
            // only H.264 and H.265.
            if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.MPEG4)
            {
                webVideoCtrl.ImageFormat = (Int32)ActiveXImageFormat.ImageFormatMPEG4;
            }
            else if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H264)
            {
                webVideoCtrl.ImageFormat = (Int32)ActiveXImageFormat.ImageFormatH264;
            }
            else if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H265)
            {
                webVideoCtrl.ImageFormat = (Int32)ActiveXH265ImageFormat.ImageFormatH265;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }

            // 画像ビットレート推定方式は自動
            webVideoCtrl.RateEstimateMode = 0;
            // HTTPポート
            webVideoCtrl.HttpPort = this._equipment.HttpPort;
            // リトライ回数
            webVideoCtrl.RetryCount = LiveComponent.ActiveXRetryCount;
            // リトライ時間
            webVideoCtrl.RetryTime = LiveComponent.ActiveXRetryTime;

            //インターネットモードの場合の処理
            if (this._equipment.InternetModeSetting)
            {
                //IMGトランスポート有り
                webVideoCtrl.TransMethod = (int)WEBMEDIALib.eWEBMEDIA_TransMethod.eWEBMEDIA_TransRTSP;
                //IMGトランスポート接続先ホスト名
                webVideoCtrl.RTSPDstHost = this._equipment.ConvertedHostName;
                //IMGトランスポートメディア制御URL
                if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CompressType.H264
                    || this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CompressType.H265)
                {
                    // In internet mode video arrives over RTSP from the converted host name at
                    // /MediaInput; only H.264 and H.265 get a path, any other format throws.
                    webVideoCtrl.RTSPPathName = "/MediaInput";
                }
                else 
                {
                    throw new ArgumentNullException("CameraImageFormatError");
                }

                // A nonzero StreamType appends stream and channel, for example MediaStream2 with
                // ChNumber 3 gives /MediaInput/stream_2/ch_3, and unknown values fall back to
                // stream_1. Here the channel segment is added whatever FourStreamMode is, unlike
                // in the unicast setters.
                if (this._equipment.EncoderChDictionary[channel].StreamType != 0)
                {
                    switch ((StreamType)this._equipment.EncoderChDictionary[channel].StreamType)
                    {
                        case StreamType.MediaStream1:
                            webVideoCtrl.RTSPPathName += "/stream_1/ch_" + this._equipment.EncoderChDictionary[channel].ChNumber;
                            break;
                        case StreamType.MediaStream2:
                            webVideoCtrl.RTSPPathName += "/stream_2/ch_" + this._equipment.EncoderChDictionary[channel].ChNumber;
                            break;
                        case StreamType.MediaStream3:
                            webVideoCtrl.RTSPPathName += "/stream_3/ch_" + this._equipment.EncoderChDictionary[channel].ChNumber;
                            break;
                        case StreamType.MediaStream4:
                            webVideoCtrl.RTSPPathName += "/stream_4/ch_" + this._equipment.EncoderChDictionary[channel].ChNumber;
                            break;
                        default:
                            webVideoCtrl.RTSPPathName += "/stream_1/ch_" + this._equipment.EncoderChDictionary[channel].ChNumber;
                            break;
                    }
                }
            }
            else
            {
                //IMGトランスポート無し
                webVideoCtrl.TransMethod = (int)WEBMEDIALib.eWEBMEDIA_TransMethod.eWEBMEDIA_TransNONE;
            }

            // 表示モード
            webVideoCtrl.ShowMode = (int)WEBMEDIALib.eWEBMEDIA_showMode.eWEBMEDIA_showLIVE;
            //2009/3/20 PFK00451-00 mod マルチ/ユニキャストの切替はログオン前に行うようにしました。START
            // マルチキャストモード
            webVideoCtrl.MultiCastMode = (int)WEBMEDIALib.eWEBMEDIA_multicast.eWEBMEDIA_MULTICAST_ON;
            // マルチキャストアドレス
            webVideoCtrl.MultiCastAddr = multiSensorCameraChInfo.LogOnInfo.MulticastAddress;
            // UDPポート
            webVideoCtrl.UDPPort = multiSensorCameraChInfo.LogOnInfo.UdpPort;
            //2009/3/20 PFK00451-00 mod END
            // 最大表示速度指定（ビットレート最大100M）
            webVideoCtrl.MaxViewRate = 0;
            //デコード表示モード
            webVideoCtrl.MPEG4ViewMode = (int)ActiveXDecodeMode.MaxSpeedFast;

            // ポート名設定
            webVideoCtrl.MyPortString = PORT_CAMERA;

            // The HTTP timeout reuses ActiveXRetryTime, 10, the same constant as the retry time
            // set above.
            webVideoCtrl.HttpTimeout = LiveComponent.ActiveXRetryTime;

            //マルチセンサカメラチェック
            string urlStreamNumber = string.Empty;
            // urlStreamNumber stays empty when StreamType is 0, so the URLs then carry no stream
            // parameter; otherwise it is &stream=1 to &stream=4, with any unknown StreamType
            // treated as 1.
            if (this._equipment.EncoderChDictionary[channel].StreamType != 0)
            {
                switch ((StreamType)this._equipment.EncoderChDictionary[channel].StreamType)
                {
                    case StreamType.MediaStream1:
                        urlStreamNumber = "&stream=1";
                        break;
                    case StreamType.MediaStream2:
                        urlStreamNumber = "&stream=2";
                        break;
                    case StreamType.MediaStream3:
                        urlStreamNumber = "&stream=3";
                        break;
                    case StreamType.MediaStream4:
                        urlStreamNumber = "&stream=4";
                        break;
                    default:
                        urlStreamNumber = "&stream=1";
                        break;
                }
            }
            string urlChNumber = string.Empty;
            // The &ch= parameter is added only when FourStreamMode is exactly 1, using the
            // ChNumber of the passed channel info, which in StartLive is the same object as the
            // dictionary entry.
            if (this._equipment.FourStreamMode == 1)
            {
                urlChNumber = "&ch=" + multiSensorCameraChInfo.ChNumber;
            }

            //コーデックの種類に従って接続先URLを指定する
            if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H264)
            {
                //H264
                webVideoCtrl.H264StartUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/h264?connect=start&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                // Start, stop and keep-alive URLs share the scheme from SSLString, the converted
                // host, the logon UID and both optional parameters; with UID 12, MediaStream2 and
                // FourStreamMode 1 on channel 3 the start query ends UID=12&stream=2&ch=3.
                webVideoCtrl.H264StopUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/h264?connect=stop&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                webVideoCtrl.HealthCheckUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h264&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
            }
            else if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H265)
            {
                //H265
                webVideoCtrl.H264StartUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/h265?connect=start&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                // H.265 uses the h265 path and keep-alive mode h265 but is still stored in the
                // H264StartUrl and H264StopUrl properties.
                webVideoCtrl.H264StopUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/h265?connect=stop&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                webVideoCtrl.HealthCheckUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h265&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
            }
            else 
            {
                // Any format other than H.264 or H.265, MPEG4 included, throws here after the
                // earlier properties have already been written to the control.
                throw new ArgumentNullException("CameraImageFormatError");
            }


            // ヘルスチェック間隔時間(秒)・・・IRIS実装値
            webVideoCtrl.HealthCheckTime = 30;

            //インターネットモードの場合の処理
            if (this._equipment.InternetModeSetting)
            {
                // 音声転送モード 
                webVideoCtrl.AudioTransSendMethod = (int)WEBMEDIALib.eWEBMEDIA_AudioTransSendMethod.TransSendHTTP;
                // HTTP送信要求URL
                webVideoCtrl.HTTPStartSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=http&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
                // HTTP送信停止URL
                webVideoCtrl.HTTPStopSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=http&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
                // HTTP送信URL
                webVideoCtrl.HTTPSpkrUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio_out" + urlChNumber;
                // 音声ヘルスチェックURL
                webVideoCtrl.AudioHealthCheckUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=http&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
            }
            else
            {
                // 音声転送モード 
                webVideoCtrl.AudioTransSendMethod = (int)WEBMEDIALib.eWEBMEDIA_AudioTransSendMethod.TransSendUDP;

                // RTP受信ポート
                webVideoCtrl.AudioUDPPort = multiSensorCameraChInfo.LogOnInfo.AudioUdpPort;
                // RTP送信ポート
                webVideoCtrl.DstUDPPort = multiSensorCameraChInfo.LogOnInfo.OutPort;
                // RTP送信ホスト名
                webVideoCtrl.DstHost = this._equipment.ConvertedHostName;
                // 音声ポートString
                webVideoCtrl.AudioMyPortString = PORT_CAMERA;
                // RTP受信Url
                webVideoCtrl.RTPUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=rtp&mode=in&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                // RTP受信停止Url
                webVideoCtrl.RTPStopUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=rtp&mode=in&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                // RTP送信要求URL
                webVideoCtrl.RTPStartSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=rtp&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort + urlStreamNumber + urlChNumber;
                // RTP送信停止URL
                webVideoCtrl.RTPStopSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=rtp&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort + urlStreamNumber + urlChNumber;
                // 音声ヘルスチェックURL
                webVideoCtrl.AudioHealthCheckUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
            }

            // 音声フォーマット
            webVideoCtrl.VoiceFormat = (int)WEBMEDIALib.eWEBMEDIA_Voice_format.eWEBMEDIA_VOICE_G726;
            // 音声ビットレート
            webVideoCtrl.VoiceBitRate = multiSensorCameraChInfo.LogOnInfo.AudioBitrate;
            // 音声送信ビットレート
            webVideoCtrl.VoiceSendBitRate = multiSensorCameraChInfo.LogOnInfo.AudioBitrate;
            // ミュート
            webVideoCtrl.Mute = mute;
            // ボリューム
            webVideoCtrl.Volume = volume;
            // 音声エラーコンシール
            //↓20120620 ActiveX設定値統一
            webVideoCtrl.ErrorConcealment = (int)WEBMEDIALib.eWEBMEDIA_Errcon.eWEBMEDIA_ERRODE_ON;
            //↑20120620 ActiveX設定値統一
            // 音声バッファ
            webVideoCtrl.VoiceBuffer = 500;
            // 音声受信管理単位
            webVideoCtrl.VoiceInterval = multiSensorCameraChInfo.LogOnInfo.InInterval;
            // 音声送信管理単位
            webVideoCtrl.VoiceSendInterval = multiSensorCameraChInfo.LogOnInfo.OutInterval;
            // 音声送信形式
            webVideoCtrl.VoiceSendFormat = (int)WEBMEDIALib.eWEBMEDIA_VoiceSendFormat.eWEBMEDIA_VOICE_FORMAT_G726;
            //SW25は未使用端子
            webVideoCtrl.MicrophoneVolume = LiveComponent.ActiveXRetryTime;

            // In the audio setup above, internet mode sends audio over HTTP without a stream
            // parameter; otherwise RTP over UDP is used, and the send URLs read AudioMyPortString
            // and DstUDPPort back from the control, giving for example &my_port=5000, so those
            // assignments must precede the URLs.
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.SetWebVideoMulticast() End");
        }//end private void SetWebVideoMulticast(AxWebMedia webVideoCtrl, MultiSensorCameraChInfo multiSensorCameraChInfo, int mute, int volume)


        /// <summary>
        /// 動出力モードMulticast自動起動を設定します。
        /// </summary>
        /// <param name="webVideoCtrl">設定対象のActiveX</param>
        /// <param name="multiSensorCameraChInfo">Encベースの録画、一覧の情報</param>
        /// <param name="mute">デコード音声ミュート状態設定</param>
        /// <param name="volume">デコード音声ボリューム設定</param>
        /// <param name="channel">録画時の情報のチャンネル</param>
        private void SetWebVideoMulticastAutoStart(AxWebMedia webVideoCtrl, MultiSensorCameraChInfo multiSensorCameraChInfo, int mute, int volume, int channel)
        {
            // Multicast setup for auto-started channels: transport is always NONE whatever the
            // internet mode, the video start, stop and health URLs are empty, the audio receive
            // URLs are empty, and only the RTP send URLs are built with values.
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.SetWebVideoMulticastAutoStart() Start");
            // Proxy handling is the same as in the other setters: LOCAL unless ProxySetting is on.
            webVideoCtrl.AccessType = (Int32)WEBMEDIALib.eWEBMEDIA_AccessType.eWEBMEDIA_Access_LOCAL;
            if (this._equipment.ProxySetting)
            {
                webVideoCtrl.ProxyName = this._equipment.ConvertedProxyName;
                webVideoCtrl.ProxyPort = this._equipment.ProxyPort;
                webVideoCtrl.AccessType = (Int32)WEBMEDIALib.eWEBMEDIA_AccessType.eWEBMEDIA_Access_INTERNET_PROXY;
            }
            // The same three-way format mapping as the plain multicast setter; unknown formats
            // throw before any URL property is touched.
            if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.MPEG4)
            {
                webVideoCtrl.ImageFormat = (Int32)ActiveXImageFormat.ImageFormatMPEG4;
            }
            else if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H264)
            {
                webVideoCtrl.ImageFormat = (Int32)ActiveXImageFormat.ImageFormatH264;
            }
            else if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H265)
            {
                webVideoCtrl.ImageFormat = (Int32)ActiveXH265ImageFormat.ImageFormatH265;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }

            // 画像ビットレート推定方式は自動
            webVideoCtrl.RateEstimateMode = 0;
            // HTTPポート
            webVideoCtrl.HttpPort = this._equipment.HttpPort;
            // リトライ回数
            webVideoCtrl.RetryCount = LiveComponent.ActiveXRetryCount;
            // リトライ時間
            webVideoCtrl.RetryTime = LiveComponent.ActiveXRetryTime;
            // IMGトランスポート無し
            webVideoCtrl.TransMethod = (int)WEBMEDIALib.eWEBMEDIA_TransMethod.eWEBMEDIA_TransNONE;

            // 表示モード
            webVideoCtrl.ShowMode = (int)WEBMEDIALib.eWEBMEDIA_showMode.eWEBMEDIA_showLIVE;
            // マルチキャストモード
            webVideoCtrl.MultiCastMode = (int)WEBMEDIALib.eWEBMEDIA_multicast.eWEBMEDIA_MULTICAST_ON;
            // マルチキャストアドレス
            webVideoCtrl.MultiCastAddr = multiSensorCameraChInfo.LogOnInfo.MulticastAddress;
            // UDPポート
            webVideoCtrl.UDPPort = multiSensorCameraChInfo.LogOnInfo.UdpPort;
            // 最大表示速度指定（ビットレート最大100M）
            webVideoCtrl.MaxViewRate = 0;
            //デコード表示モード
            webVideoCtrl.MPEG4ViewMode = (int)ActiveXDecodeMode.MaxSpeedFast;

            // ポート名設定
            webVideoCtrl.MyPortString = PORT_CAMERA;

            // HTTP timeout again reuses the retry-time constant of 10.
            webVideoCtrl.HttpTimeout = LiveComponent.ActiveXRetryTime;

            //マルチセンサカメラチェック
            string urlStreamNumber = string.Empty;
            // The stream parameter is still computed, but on this path it appears only in the two
            // RTP send URLs.
            if (this._equipment.EncoderChDictionary[channel].StreamType != 0)
            {
                switch ((StreamType)this._equipment.EncoderChDictionary[channel].StreamType)
                {
                    case StreamType.MediaStream1:
                        urlStreamNumber = "&stream=1";
                        break;
                    case StreamType.MediaStream2:
                        urlStreamNumber = "&stream=2";
                        break;
                    case StreamType.MediaStream3:
                        urlStreamNumber = "&stream=3";
                        break;
                    case StreamType.MediaStream4:
                        urlStreamNumber = "&stream=4";
                        break;
                    default:
                        urlStreamNumber = "&stream=1";
                        break;
                }
            }
            string urlChNumber = string.Empty;
            // The channel parameter likewise ends up only in the RTP send URLs.
            if (this._equipment.FourStreamMode == 1)
            {
                urlChNumber = "&ch=" + multiSensorCameraChInfo.ChNumber;
            }

            // The video start and stop URLs are set empty for H.264 and H.265; the format check
            // still throws for anything else, MPEG4 included.
            if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H264)
            {
                //H264
                webVideoCtrl.H264StartUrl = "";
                webVideoCtrl.H264StopUrl = "";
            }
            else if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H265)
            {
                //H265
                webVideoCtrl.H264StartUrl = "";
                webVideoCtrl.H264StopUrl = "";
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }

            // ヘルスチェック間隔時間(秒)・・・IRIS実装値
            webVideoCtrl.HealthCheckTime = 30;

            // ヘルスチェックURL
            if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H264)
            {
                //H264
                webVideoCtrl.HealthCheckUrl = "";
            }
            else if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.MPEG4)
            {
                //MPEG4
                webVideoCtrl.HealthCheckUrl = "";
            }
            else if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H265)
            {
                //H265
                webVideoCtrl.HealthCheckUrl = "";
            }
            else
            {
                // Unknown formats throw here too; for all accepted formats the health-check URL is
                // empty.
                throw new ArgumentNullException("CameraImageFormatError");
            }

            // 音声フォーマット
            webVideoCtrl.VoiceFormat = (int)WEBMEDIALib.eWEBMEDIA_Voice_format.eWEBMEDIA_VOICE_G726;
            // 音声ビットレート
            webVideoCtrl.VoiceBitRate = multiSensorCameraChInfo.LogOnInfo.AudioBitrate;
            // 音声送信ビットレート
            webVideoCtrl.VoiceSendBitRate = multiSensorCameraChInfo.LogOnInfo.AudioBitrate;
            // 音声ポート転送方式
            webVideoCtrl.AudioTransMethod = (int)WEBMEDIALib.eWEBMEDIA_AudioTransMethod.eWEBMEDIA_AudioTransUDP;
            // 音声転送モード 
            webVideoCtrl.AudioTransSendMethod = (int)WEBMEDIALib.eWEBMEDIA_AudioTransSendMethod.TransSendUDP;

            // RTP受信ポート
            webVideoCtrl.AudioUDPPort = multiSensorCameraChInfo.LogOnInfo.AudioUdpPort;
            // RTP送信ポート
            webVideoCtrl.DstUDPPort = multiSensorCameraChInfo.LogOnInfo.OutPort;
            // RTP送信ホスト名
            webVideoCtrl.DstHost = this._equipment.ConvertedHostName;

            // ミュート
            webVideoCtrl.Mute = mute;
            // ボリューム
            webVideoCtrl.Volume = volume;
            // 音声エラーコンシール
            //↓20120620 ActiveX設定値統一
            webVideoCtrl.ErrorConcealment = (int)WEBMEDIALib.eWEBMEDIA_Errcon.eWEBMEDIA_ERRODE_ON;
            //↑20120620 ActiveX設定値統一
            // 音声バッファ
            webVideoCtrl.VoiceBuffer = 500;
            // 音声受信管理単位
            webVideoCtrl.VoiceInterval = multiSensorCameraChInfo.LogOnInfo.InInterval;
            // 音声送信管理単位
            webVideoCtrl.VoiceSendInterval = multiSensorCameraChInfo.LogOnInfo.OutInterval;
            // 音声送信形式
            webVideoCtrl.VoiceSendFormat = (int)WEBMEDIALib.eWEBMEDIA_VoiceSendFormat.eWEBMEDIA_VOICE_FORMAT_G726;
            //SW25は未使用端子
            webVideoCtrl.MicrophoneVolume = LiveComponent.ActiveXRetryTime;

            // ポート名
            webVideoCtrl.AudioMyPortString = PORT_CAMERA;

            // RTP受信Url
            webVideoCtrl.RTPUrl = "";
            // RTP受信停止Url
            webVideoCtrl.RTPStopUrl = "";
            // RTP送信要求URL
            webVideoCtrl.RTPStartSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=rtp&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort + urlStreamNumber + urlChNumber;
            // RTP送信停止URL
            webVideoCtrl.RTPStopSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=rtp&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort + urlStreamNumber + urlChNumber;

            // 音声ヘルスチェックURL
            webVideoCtrl.AudioHealthCheckUrl = "";

            // Only the RTP send URLs carry values on this path: the logon UID, then
            // AudioMyPortString and DstUDPPort read back from the control, for example
            // &my_port=5000, then the optional stream and channel parameters.
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.SetWebVideoMulticastAutoStart() End");
        }//end private void SetWebVideoMulticastAutoStart(AxWebMedia webVideoCtrl, MultiSensorCameraChInfo multiSensorCameraChInfo, int mute, int volume)


        /// <summary>
        /// 動画出力モードAutoUnicastを設定します。
        /// </summary>
        /// <param name="webVideoCtrl">設定対象のActiveX</param>
        /// <param name="multiSensorCameraChInfo">Encベースの録画、一覧の情報</param>
        /// <param name="mute">デコード音声ミュート状態設定</param>
        /// <param name="volume">デコード音声ボリューム設定</param>
        /// <param name="channel">Encベースの録画、一覧の情報</param>
        private void SetWebVideoAutoUnicast(AxWebMedia webVideoCtrl, MultiSensorCameraChInfo multiSensorCameraChInfo, int mute, int volume, int channel)
        {
            // Unicast setup in which the control is not asked to fix its UDP port: MultiCastMode
            // OFF, UDPPort and DstUDPPort from the logon info, FixUDPPort 0.
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug,  "LiveComponent.SetWebVideoAutoUnicast() Start");
            // Proxy handling matches the multicast setters.
            webVideoCtrl.AccessType = (Int32)WEBMEDIALib.eWEBMEDIA_AccessType.eWEBMEDIA_Access_LOCAL;
            if (this._equipment.ProxySetting)
            {
                webVideoCtrl.ProxyName = this._equipment.ConvertedProxyName;
                webVideoCtrl.ProxyPort = this._equipment.ProxyPort;
                webVideoCtrl.AccessType = (Int32)WEBMEDIALib.eWEBMEDIA_AccessType.eWEBMEDIA_Access_INTERNET_PROXY;
            }

            // Same format mapping; anything but MPEG4, H.264 or H.265 throws before the transport
            // is set.
            if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.MPEG4)
            {
                webVideoCtrl.ImageFormat = (Int32)ActiveXImageFormat.ImageFormatMPEG4;
            }
            else if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H264)
            {
                webVideoCtrl.ImageFormat = (Int32)ActiveXImageFormat.ImageFormatH264;
            }
            else if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H265)
            {
                webVideoCtrl.ImageFormat = (Int32)ActiveXH265ImageFormat.ImageFormatH265;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }

            // 画像ビットレート推定方式は自動
            webVideoCtrl.RateEstimateMode = 0;
            // HTTPポート
            webVideoCtrl.HttpPort = this._equipment.HttpPort;
            // リトライ回数
            webVideoCtrl.RetryCount = LiveComponent.ActiveXRetryCount;
            // リトライ時間
            webVideoCtrl.RetryTime = LiveComponent.ActiveXRetryTime;

            //インターネットモードの場合の処理
            if (this._equipment.InternetModeSetting)
            {
                //IMGトランスポート有り
                webVideoCtrl.TransMethod = (int)WEBMEDIALib.eWEBMEDIA_TransMethod.eWEBMEDIA_TransRTSP;
                //IMGトランスポート接続先ホスト名
                webVideoCtrl.RTSPDstHost = this._equipment.ConvertedHostName;
                //IMGトランスポートメディア制御URL
                if (this._equipment.EncoderChDictionary[channel].ImageFormat == (int)CompressType.H264
                    || this._equipment.EncoderChDictionary[channel].ImageFormat == (int)CompressType.H265)
                {
                    // Internet-mode RTSP again starts at /MediaInput and accepts only H.264 or
                    // H.265.
                    webVideoCtrl.RTSPPathName = "/MediaInput";
                }
                else 
                {
                    throw new ArgumentNullException("CameraImageFormatError");
                }

                // A nonzero StreamType appends /stream_N, plus /ch_X only when FourStreamMode is
                // 1; for example MediaStream3 with FourStreamMode 0 gives /MediaInput/stream_3,
                // with FourStreamMode 1 and channel 2 /MediaInput/stream_3/ch_2.
                if (this._equipment.EncoderChDictionary[channel].StreamType != 0)
                {
                    string rtspChNumber = string.Empty;
                    if (this._equipment.FourStreamMode == 1)
                    {
                        // The RTSP channel segment uses the dictionary entry's ChNumber, the query
                        // parameter below uses the passed info's ChNumber; StartLive passes the
                        // same object for both.
                        rtspChNumber = "/ch_" + this._equipment.EncoderChDictionary[channel].ChNumber;
                    }
                    switch ((StreamType)this._equipment.EncoderChDictionary[channel].StreamType)
                    {
                        case StreamType.MediaStream1:
                            webVideoCtrl.RTSPPathName += "/stream_1" + rtspChNumber;
                            break;
                        case StreamType.MediaStream2:
                            webVideoCtrl.RTSPPathName += "/stream_2" + rtspChNumber;
                            break;
                        case StreamType.MediaStream3:
                            webVideoCtrl.RTSPPathName += "/stream_3" + rtspChNumber;
                            break;
                        case StreamType.MediaStream4:
                            webVideoCtrl.RTSPPathName += "/stream_4" + rtspChNumber;
                            break;
                        default:
                            webVideoCtrl.RTSPPathName += "/stream_1" + rtspChNumber;
                            break;
                    }
                }
            }
            else
            {
                //IMGトランスポート無し
                webVideoCtrl.TransMethod = (int)WEBMEDIALib.eWEBMEDIA_TransMethod.eWEBMEDIA_TransNONE;
            }//end if (this._equipment.InternetModeSetting)

            // 表示モード
            webVideoCtrl.ShowMode = (int)WEBMEDIALib.eWEBMEDIA_showMode.eWEBMEDIA_showLIVE;
            // マルチキャストモード
            webVideoCtrl.MultiCastMode = (int)WEBMEDIALib.eWEBMEDIA_multicast.eWEBMEDIA_MULTICAST_OFF;
            // UDPポート
            webVideoCtrl.UDPPort = multiSensorCameraChInfo.LogOnInfo.UdpPort;
            // DstUDPポート
            webVideoCtrl.DstUDPPort = multiSensorCameraChInfo.LogOnInfo.OutPort;

            // ポート名設定

            webVideoCtrl.MyPortString = PORT_CAMERA;

            // Apart from log text, this value is the only difference between the automatic and
            // manual unicast setters: 0 here, 1 in the manual one.
            webVideoCtrl.FixUDPPort = 0;

            // 最大表示速度指定（ビットレート最大100M）
            webVideoCtrl.MaxViewRate = 0;
            //デコード表示モード
            webVideoCtrl.MPEG4ViewMode = (int)ActiveXDecodeMode.MaxSpeedFast;

            // Timeout shares the retry-time constant with RetryTime.
            webVideoCtrl.HttpTimeout = LiveComponent.ActiveXRetryTime;

            //マルチセンサカメラチェック
            string urlStreamNumber = string.Empty;
            // Same stream-parameter rule: empty for StreamType 0, otherwise 1 to 4 with unknown
            // values treated as 1.
            if (this._equipment.EncoderChDictionary[channel].StreamType != 0)
            {
                switch ((StreamType)this._equipment.EncoderChDictionary[channel].StreamType)
                {
                    case StreamType.MediaStream1:
                        urlStreamNumber = "&stream=1";
                        break;
                    case StreamType.MediaStream2:
                        urlStreamNumber = "&stream=2";
                        break;
                    case StreamType.MediaStream3:
                        urlStreamNumber = "&stream=3";
                        break;
                    case StreamType.MediaStream4:
                        urlStreamNumber = "&stream=4";
                        break;
                    default:
                        urlStreamNumber = "&stream=1";
                        break;
                }
            }
            string urlChNumber = string.Empty;
            // The &ch= parameter requires FourStreamMode exactly 1.
            if (this._equipment.FourStreamMode == 1)
            {
                urlChNumber = "&ch=" + multiSensorCameraChInfo.ChNumber;
            }

            //コーデックの種類に従って接続先URLを指定する
            if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H264)
            {
                //H264
                webVideoCtrl.H264StartUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/h264?connect=start&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                // URL shapes match the multicast setter; only the transport and port settings
                // differ between the two delivery methods.
                webVideoCtrl.H264StopUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/h264?connect=stop&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                webVideoCtrl.HealthCheckUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h264&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
            }
            else if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H265)
            {
                //H265
                webVideoCtrl.H264StartUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/h265?connect=start&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                webVideoCtrl.H264StopUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/h265?connect=stop&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                // H.265 again reuses the H264 URL properties with the h265 path.
                webVideoCtrl.HealthCheckUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h265&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
            }
            else 
            {
                // Any other format, MPEG4 included, throws here.
                throw new ArgumentNullException("CameraImageFormatError");
            }

            // ヘルスチェック間隔時間(秒)・・・IRIS実装値
            webVideoCtrl.HealthCheckTime = 30;

            //インターネットモードの場合の処理
            if (this._equipment.InternetModeSetting)
            {
                // 音声転送モード 
                webVideoCtrl.AudioTransSendMethod = (int)WEBMEDIALib.eWEBMEDIA_AudioTransSendMethod.TransSendHTTP;
                // HTTP送信要求URL
                webVideoCtrl.HTTPStartSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=http&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
                // HTTP送信停止URL
                webVideoCtrl.HTTPStopSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=http&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
                // HTTP送信URL
                webVideoCtrl.HTTPSpkrUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio_out" + urlChNumber;
                // 音声ヘルスチェックURL
                webVideoCtrl.AudioHealthCheckUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=http&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
            }
            else
            {
                // 音声転送モード 
                webVideoCtrl.AudioTransSendMethod = (int)WEBMEDIALib.eWEBMEDIA_AudioTransSendMethod.TransSendUDP;

                // RTP受信ポート
                webVideoCtrl.AudioUDPPort = multiSensorCameraChInfo.LogOnInfo.AudioUdpPort;
                // RTP送信ポート
                webVideoCtrl.DstUDPPort = multiSensorCameraChInfo.LogOnInfo.OutPort;
                // RTP送信ホスト名
                webVideoCtrl.DstHost = this._equipment.ConvertedHostName;
                // 音声ポートString
                webVideoCtrl.AudioMyPortString = PORT_CAMERA;
                // RTP受信Url
                webVideoCtrl.RTPUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=rtp&mode=in&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                // RTP受信停止Url
                webVideoCtrl.RTPStopUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=rtp&mode=in&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                // RTP送信要求URL
                webVideoCtrl.RTPStartSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=rtp&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort + urlStreamNumber + urlChNumber;
                // RTP送信停止URL
                webVideoCtrl.RTPStopSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=rtp&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort + urlStreamNumber + urlChNumber;
                // 音声ヘルスチェックURL
                webVideoCtrl.AudioHealthCheckUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
            }

            // 音声フォーマット
            webVideoCtrl.VoiceFormat = (int)WEBMEDIALib.eWEBMEDIA_Voice_format.eWEBMEDIA_VOICE_G726;
            // 音声ビットレート
            webVideoCtrl.VoiceBitRate = multiSensorCameraChInfo.LogOnInfo.AudioBitrate;
            // 音声送信ビットレート
            webVideoCtrl.VoiceSendBitRate = multiSensorCameraChInfo.LogOnInfo.AudioBitrate;
            // 音声ポート転送方式
            webVideoCtrl.AudioTransMethod = (int)WEBMEDIALib.eWEBMEDIA_AudioTransMethod.eWEBMEDIA_AudioTransUDP;
            // ミュート
            webVideoCtrl.Mute = mute;
            // ボリューム
            webVideoCtrl.Volume = volume;
            // 音声エラーコンシール
            //↓20120620 ActiveX設定値統一
            webVideoCtrl.ErrorConcealment = (int)WEBMEDIALib.eWEBMEDIA_Errcon.eWEBMEDIA_ERRODE_ON;
            //↑20120620 ActiveX設定値統一
            // 音声バッファ
            webVideoCtrl.VoiceBuffer = 500;
            // 音声受信管理単位
            webVideoCtrl.VoiceInterval = multiSensorCameraChInfo.LogOnInfo.InInterval;
            // 音声送信管理単位
            webVideoCtrl.VoiceSendInterval = multiSensorCameraChInfo.LogOnInfo.OutInterval;
            // 音声送信形式
            webVideoCtrl.VoiceSendFormat = (int)WEBMEDIALib.eWEBMEDIA_VoiceSendFormat.eWEBMEDIA_VOICE_FORMAT_G726;
            //SW25は未使用端子
            webVideoCtrl.MicrophoneVolume = LiveComponent.ActiveXRetryTime;

            // Audio above follows the same internet-mode split as multicast, and the RTP send URLs
            // again depend on AudioMyPortString and DstUDPPort already being set on the control.
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.SetWebVideoAutoUnicast() End");
        }//end private void SetWebVideoAutoUnicast(AxWebMedia webVideoCtrl, MultiSensorCameraChInfo multiSensorCameraChInfo, int mute, int volume)

        /// <summary>
        /// 動画出力モードManualUnicastを設定します。
        /// </summary>
        /// <param name="webVideoCtrl">設定対象のActiveX</param>
        /// <param name="multiSensorCameraChInfo">MultiSensorCameraベースの録画、一覧の情報</param>
        /// <param name="mute">デコード音声ミュート状態設定</param>
        /// <param name="volume">デコード音声ボリューム設定</param>
        /// <param name="channel">Encベースの録画、一覧の情報</param>
        private void SetWebVideoManualUnicast(AxWebMedia webVideoCtrl, MultiSensorCameraChInfo multiSensorCameraChInfo, int mute, int volume, int channel)
        {
            // Unicast setup identical to the automatic one except that FixUDPPort is set to 1.
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.SetWebVideoManualUnicast() Start");
            webVideoCtrl.AccessType = (Int32)WEBMEDIALib.eWEBMEDIA_AccessType.eWEBMEDIA_Access_LOCAL;
            if (this._equipment.ProxySetting)
            {
                webVideoCtrl.ProxyName = this._equipment.ConvertedProxyName;
                webVideoCtrl.ProxyPort = this._equipment.ProxyPort;
                webVideoCtrl.AccessType = (Int32)WEBMEDIALib.eWEBMEDIA_AccessType.eWEBMEDIA_Access_INTERNET_PROXY;
            }

            // Same format mapping and exception as the other video setters.
            if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.MPEG4)
            {
                webVideoCtrl.ImageFormat = (Int32)ActiveXImageFormat.ImageFormatMPEG4;
            }
            else if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H264)
            {
                webVideoCtrl.ImageFormat = (Int32)ActiveXImageFormat.ImageFormatH264;
            }
            else if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H265)
            {
                webVideoCtrl.ImageFormat = (Int32)ActiveXH265ImageFormat.ImageFormatH265;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }

            // 画像ビットレート推定方式は自動
            webVideoCtrl.RateEstimateMode = 0;
            // HTTPポート
            webVideoCtrl.HttpPort = this._equipment.HttpPort;
            // リトライ回数
            webVideoCtrl.RetryCount = LiveComponent.ActiveXRetryCount;
            // リトライ時間
            webVideoCtrl.RetryTime = LiveComponent.ActiveXRetryTime;

            //インターネットモードの場合の処理
            if (this._equipment.InternetModeSetting)
            {
                //IMGトランスポート有り
                webVideoCtrl.TransMethod = (int)WEBMEDIALib.eWEBMEDIA_TransMethod.eWEBMEDIA_TransRTSP;
                //IMGトランスポート接続先ホスト名
                webVideoCtrl.RTSPDstHost = this._equipment.ConvertedHostName;
                //IMGトランスポートメディア制御URL
                if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CompressType.H264
                    || this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CompressType.H265)
                {
                    // RTSP base path for internet mode; other formats throw.
                    webVideoCtrl.RTSPPathName = "/MediaInput";
                }
                else
                {
                    throw new ArgumentNullException("CameraImageFormatError");
                }

                // Stream and channel path rule as in the automatic setter: /ch_X only with
                // FourStreamMode 1.
                if (this._equipment.EncoderChDictionary[channel].StreamType != 0)
                {
                    string rtspChNumber = string.Empty;
                    if (this._equipment.FourStreamMode == 1)
                    {
                        rtspChNumber = "/ch_" + this._equipment.EncoderChDictionary[channel].ChNumber;
                    }
                    switch ((StreamType)this._equipment.EncoderChDictionary[channel].StreamType)
                    {
                        case StreamType.MediaStream1:
                            webVideoCtrl.RTSPPathName += "/stream_1" + rtspChNumber;
                            break;
                        case StreamType.MediaStream2:
                            webVideoCtrl.RTSPPathName += "/stream_2" + rtspChNumber;
                            break;
                        case StreamType.MediaStream3:
                            webVideoCtrl.RTSPPathName += "/stream_3" + rtspChNumber;
                            break;
                        case StreamType.MediaStream4:
                            webVideoCtrl.RTSPPathName += "/stream_4" + rtspChNumber;
                            break;
                        default:
                            webVideoCtrl.RTSPPathName += "/stream_1" + rtspChNumber;
                            break;
                    }
                }
            }
            else
            {
                //IMGトランスポート無し
                webVideoCtrl.TransMethod = (int)WEBMEDIALib.eWEBMEDIA_TransMethod.eWEBMEDIA_TransNONE;
            }//end if (this._equipment.InternetModeSetting)

            // 表示モード
            webVideoCtrl.ShowMode = (int)WEBMEDIALib.eWEBMEDIA_showMode.eWEBMEDIA_showLIVE;
            // マルチキャストモード
            webVideoCtrl.MultiCastMode = (int)WEBMEDIALib.eWEBMEDIA_multicast.eWEBMEDIA_MULTICAST_OFF;
            // UDPポート
            webVideoCtrl.UDPPort = multiSensorCameraChInfo.LogOnInfo.UdpPort;
            // DstUDPポート
            webVideoCtrl.DstUDPPort = multiSensorCameraChInfo.LogOnInfo.OutPort;

            // ポート名設定

            webVideoCtrl.MyPortString = PORT_CAMERA;

            // The control is asked to fix its UDP port, 1 here against 0 in the automatic unicast
            // setter.
            webVideoCtrl.FixUDPPort = 1;

            // 最大表示速度指定（ビットレート最大100M）
            webVideoCtrl.MaxViewRate = 0;
            // デコード表示モード
            webVideoCtrl.MPEG4ViewMode = (int)ActiveXDecodeMode.MaxSpeedFast;

            // Timeout uses the retry-time constant.
            webVideoCtrl.HttpTimeout = LiveComponent.ActiveXRetryTime;

            //マルチセンサカメラチェック
            string urlStreamNumber = string.Empty;
            // Stream parameter rule as in the other setters.
            if (this._equipment.EncoderChDictionary[channel].StreamType != 0)
            {
                switch ((StreamType)this._equipment.EncoderChDictionary[channel].StreamType)
                {
                    case StreamType.MediaStream1:
                        urlStreamNumber = "&stream=1";
                        break;
                    case StreamType.MediaStream2:
                        urlStreamNumber = "&stream=2";
                        break;
                    case StreamType.MediaStream3:
                        urlStreamNumber = "&stream=3";
                        break;
                    case StreamType.MediaStream4:
                        urlStreamNumber = "&stream=4";
                        break;
                    default:
                        urlStreamNumber = "&stream=1";
                        break;
                }
            }
            string urlChNumber = string.Empty;
            // Channel parameter only for FourStreamMode 1.
            if (this._equipment.FourStreamMode == 1)
            {
                urlChNumber = "&ch=" + multiSensorCameraChInfo.ChNumber;
            }
            //コーデックの種類に従って接続先URLを指定する
            if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H264)
            {
                //H264
                webVideoCtrl.H264StartUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/h264?connect=start&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                // H.264 start, stop and keep-alive URLs built the same way as in the other unicast
                // setter.
                webVideoCtrl.H264StopUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/h264?connect=stop&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                webVideoCtrl.HealthCheckUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h264&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
            }
            else if (this._equipment.EncoderChDictionary[channel].ImageFormat == (Int32)CameraImageFormat.H265)
            {
                //H265
                webVideoCtrl.H264StartUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/h265?connect=start&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                webVideoCtrl.H264StopUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/h265?connect=stop&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                // H.265 keep-alive uses mode h265.
                webVideoCtrl.HealthCheckUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h265&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
            }
            else 
            {
                // Formats other than H.264 and H.265 throw here.
                throw new ArgumentNullException("CameraImageFormatError");
            }

            // ヘルスチェック間隔時間(秒)・・・IRIS実装値
            webVideoCtrl.HealthCheckTime = 30;

            //インターネットモードの場合の処理
            if (this._equipment.InternetModeSetting)
            {
                // 音声転送モード 
                webVideoCtrl.AudioTransSendMethod = (int)WEBMEDIALib.eWEBMEDIA_AudioTransSendMethod.TransSendHTTP;
                // HTTP送信要求URL
                webVideoCtrl.HTTPStartSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=http&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
                // HTTP送信停止URL
                webVideoCtrl.HTTPStopSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=http&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
                // HTTP送信URL
                webVideoCtrl.HTTPSpkrUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio_out" + urlChNumber;
                // 音声ヘルスチェックURL
                webVideoCtrl.AudioHealthCheckUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=http&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
            }
            else
            {
                // 音声転送モード 
                webVideoCtrl.AudioTransSendMethod = (int)WEBMEDIALib.eWEBMEDIA_AudioTransSendMethod.TransSendUDP;

                // RTP受信ポート
                webVideoCtrl.AudioUDPPort = multiSensorCameraChInfo.LogOnInfo.AudioUdpPort;
                // RTP送信ポート
                webVideoCtrl.DstUDPPort = multiSensorCameraChInfo.LogOnInfo.OutPort;
                // RTP送信ホスト名
                webVideoCtrl.DstHost = this._equipment.ConvertedHostName;
                // ポートString
                webVideoCtrl.AudioMyPortString = PORT_CAMERA;
                // RTP受信Url
                webVideoCtrl.RTPUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=rtp&mode=in&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                // RTP受信停止Url
                webVideoCtrl.RTPStopUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=rtp&mode=in&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
                // RTP送信要求URL
                webVideoCtrl.RTPStartSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=rtp&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort + urlStreamNumber + urlChNumber;
                // RTP送信停止URL
                webVideoCtrl.RTPStopSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=rtp&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort + urlStreamNumber + urlChNumber;
                // 音声ヘルスチェックURL
                webVideoCtrl.AudioHealthCheckUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=rtp&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlStreamNumber + urlChNumber;
            }

            // 音声フォーマット
            webVideoCtrl.VoiceFormat = (int)WEBMEDIALib.eWEBMEDIA_Voice_format.eWEBMEDIA_VOICE_G726;
            // 音声ビットレート
            webVideoCtrl.VoiceBitRate = multiSensorCameraChInfo.LogOnInfo.AudioBitrate;
            // 音声送信ビットレート
            webVideoCtrl.VoiceSendBitRate = multiSensorCameraChInfo.LogOnInfo.AudioBitrate;
            // 音声ポート転送方式
            webVideoCtrl.AudioTransMethod = (int)WEBMEDIALib.eWEBMEDIA_AudioTransMethod.eWEBMEDIA_AudioTransUDP;
            // ミュート
            webVideoCtrl.Mute = mute;
            // ボリューム
            webVideoCtrl.Volume = volume;
            // 音声エラーコンシール
            //↓20120620 ActiveX設定値統一
            webVideoCtrl.ErrorConcealment = (int)WEBMEDIALib.eWEBMEDIA_Errcon.eWEBMEDIA_ERRODE_ON;
            //↑20120620 ActiveX設定値統一
            // 音声バッファ
            webVideoCtrl.VoiceBuffer = 500;
            // 音声受信管理単位
            webVideoCtrl.VoiceInterval = multiSensorCameraChInfo.LogOnInfo.InInterval;
            // 音声送信管理単位
            webVideoCtrl.VoiceSendInterval = multiSensorCameraChInfo.LogOnInfo.OutInterval;
            // 音声送信形式
            webVideoCtrl.VoiceSendFormat = (int)WEBMEDIALib.eWEBMEDIA_VoiceSendFormat.eWEBMEDIA_VOICE_FORMAT_G726;
            //SW25は未使用端子
            webVideoCtrl.MicrophoneVolume = LiveComponent.ActiveXRetryTime;

            // The audio block above matches the automatic unicast setter, including the read-back
            // of the audio port name and destination port into the send URLs.
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.SetWebVideoManualUnicast() End");
        }//end private void SetWebVideoManualUnicast(AxWebMedia webVideoCtrl, MultiSensorCameraChInfo multiSensorCameraChInfo, int mute, int volume)


        /// <summary>
        /// 動画出力モードDualJPEGを設定します。
        /// </summary>
        /// <param name="webVideoCtrl">設定対象のActiveX</param>
        /// <param name="multiSensorCameraChInfo">Encベースの録画、一覧の情報</param>
        /// <param name="mute">デコード音声ミュート状態設定</param>
        /// <param name="volume">デコード音声ボリューム設定</param>
        /// <param name="screenNumber">画面分割数</param>
        /// <param name="channel">録画時の情報のチャンネル</param>
        private void SetWebVideoDualJPEG(AxWebMedia webVideoCtrl, MultiSensorCameraChInfo multiSensorCameraChInfo, int mute, int volume, int screenNumber, int channel)
        {
            // Configures Dual-JPEG: JPEG format, multicast off, a JPEG width and frame rate worked
            // out for the current split and passed as query parameters on the push URL, and HTTP
            // for both audio directions.
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.SetWebVideoDualJPEG() Start");
            // Proxy handling as in the other setters.
            webVideoCtrl.AccessType = (Int32)WEBMEDIALib.eWEBMEDIA_AccessType.eWEBMEDIA_Access_LOCAL;
            if (this._equipment.ProxySetting)
            {
                webVideoCtrl.ProxyName = this._equipment.ConvertedProxyName;
                webVideoCtrl.ProxyPort = this._equipment.ProxyPort;
                webVideoCtrl.AccessType = (Int32)WEBMEDIALib.eWEBMEDIA_AccessType.eWEBMEDIA_Access_INTERNET_PROXY;
            }

            // ImageFormat is fixed to JPEG whatever video format the channel itself reports.
            webVideoCtrl.ImageFormat = (Int32)ActiveXImageFormat.ImageFormatJPEG;

            // 画像ビットレート推定方式は自動
            webVideoCtrl.RateEstimateMode = 0;
            // HTTPポート
            webVideoCtrl.HttpPort = this._equipment.HttpPort;
            // リトライ回数
            webVideoCtrl.RetryCount = LiveComponent.ActiveXRetryCount;
            // リトライ時間
            webVideoCtrl.RetryTime = LiveComponent.ActiveXRetryTime;
            // IMGトランスポート無し
            webVideoCtrl.TransMethod = (int)WEBMEDIALib.eWEBMEDIA_TransMethod.eWEBMEDIA_TransNONE;

            // 表示モード
            webVideoCtrl.ShowMode = (int)WEBMEDIALib.eWEBMEDIA_showMode.eWEBMEDIA_showLIVE;
            // マルチキャストモード
            webVideoCtrl.MultiCastMode = (int)WEBMEDIALib.eWEBMEDIA_multicast.eWEBMEDIA_MULTICAST_OFF;
            // UDPポート
            webVideoCtrl.UDPPort = multiSensorCameraChInfo.LogOnInfo.UdpPort;

            // ポート名設定

            webVideoCtrl.MyPortString = "PORT";
            
            // MyPortString is the literal "PORT" here rather than PORT_CAMERA as in the other
            // setters, and FixUDPPort is 0.
            webVideoCtrl.FixUDPPort = 0;

            // Timeout uses the retry-time constant.
            webVideoCtrl.HttpTimeout = LiveComponent.ActiveXRetryTime;

            // resolution always ends as a decimal width string, since every branch below and both
            // helper methods produce one; the Int32.Parse after the switch depends on that.
            string resolution;
            //計算式＝全体のFrameRateから逆計算して求める
            //解像度はJPEGProfileResolutionから取得し、変換リストにて数値に変換する
            int frameRate;
            // frameRateNew holds the calculated rate divided by 100, as a float for the URL.
            float frameRateNew;
            // 画面レイアウト情報
            IVideoActiveX layoutActiveX = (IVideoActiveX)webVideoCtrl;
            //Mode1対応
            switch (this._equipment.JpegResolution)
            {
                // With JpegResolution ImageCapture the width follows the channel's capture mode: a
                // configuration key per mode, split count and pane shape, mapped by
                // ChangeJpegResolution and then limited by CheckJpegResolutionRange. Layout is
                // read from the control cast to IVideoActiveX.
                case ResolutionType.ImageCapture:
                    //JPEGスナップショット取得モード解像度

                    //JPEG解像度 チェック
                    if (this._equipment.EncoderChDictionary[channel].LogOnInfo.ImageCaptureMode == ImageCapture.Mode3)
                    {
                        // Key choice is the same for every capture mode: for example a 6-way split
                        // uses 6_l for a BasicSXVGA pane, 6_s for a smaller Transverse pane and
                        // the plain 6 key otherwise; 3 and 7 add a _v key for a large Vertical
                        // pane.
                        switch (screenNumber)
                        {
                            case 1:
                                // ChangeJpegResolution throws for any configured value it does not
                                // list, and nothing in StartLive catches that, so a bad key stops
                                // the start.
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_1);
                                break;
                            case 2:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_2);
                                break;
                            case 4:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_4);
                                break;
                            case 5:
                                // 5-way splits choose between the large and small keys by pane
                                // size only.
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_5_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_5_S);
                                }
                                break;
                            case 6:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_6_L);
                                }
                                else
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Transverse)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_6_S);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_6);
                                    }
                                }
                                break;
                            case 9:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_9);
                                break;
                            case 12:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_12);
                                break;
                            case 16:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_16);
                                break;
                            case 25:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_25);
                                break;
                            case 36:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_36);
                                break;
                            case 49:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_49);
                                break;
                            case 64:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_64);
                                break;
                            case 3:
                                // 3-way split: a large Vertical pane takes the 3_v key, other
                                // large panes 3_l, smaller panes 3_s.
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_3_V);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_3_L);
                                    }
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_3_S);
                                }
                                break;
                            case 7:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_7_V);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_7_L);
                                    }
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_7_S);
                                }
                                break;
                            case 10:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_10_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_10_S);
                                }
                                break;
                            case 13:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_13_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_13_S);
                                }
                                break;

                            default:

                                // Split counts outside the listed set, for example 8, throw
                                // screenNumberError; unlike the stream choice in StartLive this is
                                // not caught here.
                                throw new ArgumentException("screenNumberError");
                        }
                        // The mapped width is kept only if some resolution type the model reports
                        // maps to the same width; otherwise it becomes 640. For example 3840 on a
                        // model without JPEG_8M_R16_9 becomes 640.
                        resolution = this.CheckJpegResolutionRange(resolution);
                    }
                    else if (this._equipment.EncoderChDictionary[channel].LogOnInfo.ImageCaptureMode == ImageCapture.Mode13)
                    {
                        // This capture mode reads the JPEG_1.3M_ keys, with the same split and
                        // pane rules.
                        switch (screenNumber)
                        {
                            case 1:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_1);
                                break;
                            case 2:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_2);
                                break;
                            case 4:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_4);
                                break;
                            case 5:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_5_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_5_S);
                                }
                                break;
                            case 6:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_6_L);
                                }
                                else
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Transverse)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_6_S);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_6);
                                    }
                                }
                                break;
                            case 9:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_9);
                                break;
                            case 12:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_12);
                                break;
                            case 16:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_16);
                                break;
                            case 25:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_25);
                                break;
                            case 36:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_36);
                                break;
                            case 49:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_49);
                                break;
                            case 64:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_64);
                                break;
                            case 3:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_3_V);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_3_L);
                                    }
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_3_S);
                                }
                                break;
                            case 7:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_7_V);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_7_L);
                                    }
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_7_S);
                                }
                                break;
                            case 10:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_10_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_10_S);
                                }
                                break;
                            case 13:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_13_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_13_S);
                                }
                                break;

                            default:

                                throw new ArgumentException("screenNumberError");
                        }
                        // The same capability filter applies to every capture mode.
                        resolution = this.CheckJpegResolutionRange(resolution);
                    }
                    else if (this._equipment.EncoderChDictionary[channel].LogOnInfo.ImageCaptureMode == ImageCapture.Mode2)
                    {
                        // This capture mode reads the MULTISENSOR_JPEG_2M_ keys.
                        switch (screenNumber)
                        {
                            case 1:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_1);
                                break;
                            case 2:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_2);
                                break;
                            case 4:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_4);
                                break;
                            case 5:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_5_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_5_S);
                                }
                                break;
                            case 6:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_6_L);
                                }
                                else
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Transverse)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_6_S);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_6);
                                    }
                                }
                                break;
                            case 9:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_9);
                                break;
                            case 12:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_12);
                                break;
                            case 16:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_16);
                                break;
                            case 25:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_25);
                                break;
                            case 36:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_36);
                                break;
                            case 49:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_49);
                                break;
                            case 64:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_64);
                                break;
                            case 3:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_3_V);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_3_L);
                                    }
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_3_S);
                                }
                                break;
                            case 7:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_7_V);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_7_L);
                                    }
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_7_S);
                                }
                                break;
                            case 10:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_10_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_10_S);
                                }
                                break;
                            case 13:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_13_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_13_S);
                                }
                                break;

                            default:

                                throw new ArgumentException("screenNumberError");
                        }
                        resolution = this.CheckJpegResolutionRange(resolution);
                    }
                    else if (
                        this._equipment.EncoderChDictionary[channel].LogOnInfo.ImageCaptureMode == ImageCapture.Mode2M_R16_9)
                    {
                        // This capture mode reads the MULTISENSOR_JPEG_2M_R16_9_ keys.
                        switch (screenNumber)
                        {
                            case 1:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_1);
                                break;
                            case 2:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_2);
                                break;
                            case 4:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_4);
                                break;
                            case 5:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_5_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_5_S);
                                }
                                break;
                            case 6:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_6_L);
                                }
                                else
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Transverse)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_6_S);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_6);
                                    }
                                }
                                break;
                            case 9:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_9);
                                break;
                            case 12:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_12);
                                break;
                            case 16:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_16);
                                break;
                            case 25:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_25);
                                break;
                            case 36:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_36);
                                break;
                            case 49:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_49);
                                break;
                            case 64:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_64);
                                break;
                            case 3:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_3_V);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_3_L);
                                    }
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_3_S);
                                }
                                break;
                            case 7:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_7_V);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_7_L);
                                    }
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_7_S);
                                }
                                break;
                            case 10:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_10_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_10_S);
                                }
                                break;
                            case 13:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_13_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_R16_9_13_S);
                                }
                                break;

                            default:

                                throw new ArgumentException("screenNumberError");
                        }
                        resolution = this.CheckJpegResolutionRange(resolution);
                    }
                    else if (this._equipment.EncoderChDictionary[channel].LogOnInfo.ImageCaptureMode == ImageCapture.Mode4m)
                    {
                        // This capture mode reads the JPEG_4M_ keys.
                        switch (screenNumber)
                        {
                            case 1:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_1);
                                break;
                            case 2:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_2);
                                break;
                            case 4:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_4);
                                break;
                            case 5:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_5_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_5_S);
                                }
                                break;
                            case 6:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_6_L);
                                }
                                else
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Transverse)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_6_S);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_6);
                                    }
                                }
                                break;
                            case 9:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_9);
                                break;
                            case 12:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_12);
                                break;
                            case 16:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_16);
                                break;
                            case 25:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_25);
                                break;
                            case 36:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_36);
                                break;
                            case 49:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_49);
                                break;
                            case 64:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_64);
                                break;
                            case 3:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_3_V);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_3_L);
                                    }
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_3_S);
                                }
                                break;
                            case 7:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_7_V);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_7_L);
                                    }
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_7_S);
                                }
                                break;
                            case 10:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_10_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_10_S);
                                }
                                break;
                            case 13:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_13_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_4M_13_S);
                                }
                                break;

                            default:

                                throw new ArgumentException("screenNumberError");
                        }
                        resolution = this.CheckJpegResolutionRange(resolution);
                    }
                    else if (this._equipment.EncoderChDictionary[channel].LogOnInfo.ImageCaptureMode == ImageCapture.Mode6m)
                    {
                        // This capture mode reads the JPEG_6M_ keys.
                        switch (screenNumber)
                        {
                            case 1:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_1);
                                break;
                            case 2:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_2);
                                break;
                            case 4:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_4);
                                break;
                            case 5:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_5_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_5_S);
                                }
                                break;
                            case 6:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_6_L);
                                }
                                else
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Transverse)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_6_S);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_6);
                                    }
                                }
                                break;
                            case 9:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_9);
                                break;
                            case 12:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_12);
                                break;
                            case 16:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_16);
                                break;
                            case 25:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_25);
                                break;
                            case 36:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_36);
                                break;
                            case 49:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_49);
                                break;
                            case 64:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_64);
                                break;
                            case 3:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_3_V);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_3_L);
                                    }
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_3_S);
                                }
                                break;
                            case 7:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_7_V);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_7_L);
                                    }
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_7_S);
                                }
                                break;
                            case 10:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_10_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_10_S);
                                }
                                break;
                            case 13:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_13_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_13_S);
                                }
                                break;

                            default:

                                throw new ArgumentException("screenNumberError");
                        }
                        resolution = this.CheckJpegResolutionRange(resolution);
                    }
                    else if (this._equipment.EncoderChDictionary[channel].LogOnInfo.ImageCaptureMode == ImageCapture.Mode8m_15)
                    {
                        // This capture mode reads the MULTISENSOR_JPEG_8M15_ keys; they are
                        // declared in a different order from the others but cover the same split
                        // counts.
                        switch (screenNumber)
                        {
                            case 1:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_1);
                                break;
                            case 2:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_2);
                                break;
                            case 4:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_4);
                                break;
                            case 5:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_5_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_5_S);
                                }
                                break;
                            case 6:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_6_L);
                                }
                                else
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Transverse)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_6_S);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_6);
                                    }
                                }
                                break;
                            case 9:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_9);
                                break;
                            case 12:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_12);
                                break;
                            case 16:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_16);
                                break;
                            case 25:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_25);
                                break;
                            case 36:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_36);
                                break;
                            case 49:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_49);
                                break;
                            case 64:
                                resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_64);
                                break;
                            case 3:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_3_V);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_3_L);
                                    }
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_3_S);
                                }
                                break;
                            case 7:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    if (layoutActiveX.QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_7_V);
                                    }
                                    else
                                    {
                                        resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_7_L);
                                    }
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_7_S);
                                }
                                break;
                            case 10:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_10_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_10_S);
                                }
                                break;
                            case 13:
                                if (layoutActiveX.LayoutType == AreaLayoutType.BasicSXVGA)
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_13_L);
                                }
                                else
                                {
                                    resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M15_13_S);
                                }
                                break;

                            default:

                                throw new ArgumentException("screenNumberError");
                        }
                        resolution = this.CheckJpegResolutionRange(resolution);
                    }
                    else
                    {
                        // ImageCapture None, or any value outside the enum, gets 320 for grid
                        // splits of 9 or more and 640 for every other count, with no capability
                        // filter.
                        switch (screenNumber)
                        {
                            case 9:
                            case 16:
                            case 25:
                            case 36:
                            case 49:
                            case 64:
                                resolution
                                    = "320";
                                break;
                            default:
                                resolution
                                    = "640";
                                break;
                        }
                    }
                    break;
                    //20131219 5Mモデル対応
                case ResolutionType.JPEG5M:
                    // Every other JpegResolution maps straight to a width with no capability
                    // filter; this table matches the one in CheckJpegResolutionRange, with 640 as
                    // the default here.
                    resolution = "2048";
                    break;
                case ResolutionType.XGA:
                case ResolutionType.SXGA:
                case ResolutionType.SXVGA:
                    resolution = "1280";
                    break;
                //↓Mode1対応
                case ResolutionType.SVGA:
                    resolution = "800";
                    break;
                case ResolutionType.VGA:
                case ResolutionType.W_VGA:
                case ResolutionType.UNIVGA:
                case ResolutionType.VGA_4CIF:
                case ResolutionType.EXVGA:
                    resolution = "640";
                    break;
                case ResolutionType.QVGA:
                case ResolutionType.TVGA:
                case ResolutionType.ASR_QVGA:
                    resolution = "320";
                    break;
                case ResolutionType.FHD:
                    resolution = "1920";
                    break;
                case ResolutionType.JPEG_1_4M_R4_3:
                case ResolutionType.JPEG_1_2M_R4_3:
                case ResolutionType.JPEG500K_R4_3:
                    // 160 and 400 are requested only when the equipment's JpegResolution is one of
                    // these specific types.
                    resolution = "160";
                    break;
                case ResolutionType.JPEG_1_1M_R16_9:
                    resolution = "400";
                    break;
                //Mode1対応
                case ResolutionType.JPEG2M:
                    resolution = "1600";
                    break;
                //Mode3対応
                case ResolutionType.JPEG_8M_R16_9:
                    resolution = "3840";
                    break;
                //Mode13対応
                case ResolutionType.JPEG3M_R16_9:
                    resolution = "2560";
                    break;
                case ResolutionType.JPEG_4M_R16_9:
                    resolution = "2688";
                    break;
                //Mode4対応
                case ResolutionType.JPEG_6M_R16_9:
                    resolution = "3328";
                    break;
                default:
                    // Unlisted JpegResolution values request 640.
                    resolution = "640";
                    break;
            }

            //↓共通フレームレートクラス使用 20130812対応
            frameRate = FrameRateCalculation.GetCameraLiveRateForMultisensor(screenNumber, this._equipment.AllFrameRate, Int32.Parse(resolution),multiSensorCameraChInfo.FrameRate);
            // 最大表示速度
            webVideoCtrl.MaxViewRate = 0;

            // The calculated rate is in hundredths: 1500 becomes 15 and 250 becomes 2.5. The ja-JP
            // culture used below writes a period as the decimal separator, so the query reads
            // framerate=2.5 whatever the machine culture.
            frameRateNew = frameRate / 100f;

            // Logs the raw rate before division together with the chosen width.
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent CapabilityCameraLiveRate=" + frameRate + "Resolution=" + resolution);
            string urlChNumber = string.Empty;
            // Channel parameter only with FourStreamMode 1, as in the video setters.
            if (this._equipment.FourStreamMode == 1)
            {
                urlChNumber = "&ch=" + multiSensorCameraChInfo.ChNumber;
            }
            //JPEG送受信モード
            webVideoCtrl.JPEGPushUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/jpeg?connect=start&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + "&framerate=" + frameRateNew.ToString(new System.Globalization.CultureInfo("ja-JP")) + "&resolution=" + resolution + urlChNumber;
            // Stop and keep-alive URLs carry only the UID and channel; frame rate and width go on
            // the start URL alone.
            webVideoCtrl.JPEGPushStopUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/jpeg?connect=stop&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
            // Keep-alive uses mode jpeg over HTTP.
            webVideoCtrl.HealthCheckUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=jpeg&protocol=http&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;

            // ヘルスチェック間隔時間(秒)・・・IRIS実装値
            webVideoCtrl.HealthCheckTime = 30;

            // 音声フォーマット
            webVideoCtrl.VoiceFormat = (int)WEBMEDIALib.eWEBMEDIA_Voice_format.eWEBMEDIA_VOICE_G726;
            // 音声ビットレート
            webVideoCtrl.VoiceBitRate = multiSensorCameraChInfo.LogOnInfo.AudioBitrate;
            // 音声送信ビットレート
            webVideoCtrl.VoiceSendBitRate = multiSensorCameraChInfo.LogOnInfo.AudioBitrate;
            // 音声ポート転送方式
            webVideoCtrl.AudioTransMethod = (int)WEBMEDIALib.eWEBMEDIA_AudioTransMethod.eWEBMEDIA_AudioTransHTTP;
            // 音声転送モード 
            webVideoCtrl.AudioTransSendMethod = (int)WEBMEDIALib.eWEBMEDIA_AudioTransSendMethod.TransSendHTTP;
            // ミュート
            webVideoCtrl.Mute = mute;
            // ボリューム
            webVideoCtrl.Volume = volume;
            // 音声バッファ
            webVideoCtrl.VoiceBuffer = 500;
            // 音声受信管理単位
            webVideoCtrl.VoiceInterval = multiSensorCameraChInfo.LogOnInfo.InInterval;
            // 音声送信管理単位
            webVideoCtrl.VoiceSendInterval = multiSensorCameraChInfo.LogOnInfo.OutInterval;
            // 音声送信形式
            webVideoCtrl.VoiceSendFormat = (int)WEBMEDIALib.eWEBMEDIA_VoiceSendFormat.eWEBMEDIA_VOICE_FORMAT_G726;
            //SW25は未使用端子
            webVideoCtrl.MicrophoneVolume = LiveComponent.ActiveXRetryTime;

            // Dual-JPEG receives and sends audio over HTTP, so all six audio URLs are HTTP forms
            // with no stream parameter.
            webVideoCtrl.HTTPPushUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=http&mode=in&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
            webVideoCtrl.HTTPPushStopUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=http&mode=in&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
            webVideoCtrl.HTTPStartSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=http&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
            webVideoCtrl.HTTPStopSendUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=http&mode=out&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
            webVideoCtrl.AudioHealthCheckUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=http&UID=" + multiSensorCameraChInfo.LogOnInfo.Uid + urlChNumber;
            webVideoCtrl.HTTPSpkrUrl = this._equipment.SSLString + "://" + this._equipment.ConvertedHostName + "/cgi-bin/audio_out" + urlChNumber;

            // The end log marks that every Dual-JPEG property has been written; StartLive then
            // continues with the shared decoder settings.
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.SetWebVideoDualJPEG() End");
        }//end private void SetWebVideoDualJPEG(AxWebMedia webVideoCtrl, MultiSensorCameraChInfo multiSensorCameraChInfo, int mute, int volume)

        //JPEG解像度決定参照マスタを判断する
        // a) 解像度設定値（FHD等という名前で定義されている）と一致する場合
        //    その内部に定義されている解像度（1920等）を返す。
        // b) 一致しない場合は例外を送出する。
        private string ChangeJpegResolution(string resolution)
        {
            // Cresolution is assigned in every case that returns, since the default throws.
            string Cresolution;

            // Names map to widths: QVGA 320, VGA 640, SVGA 800, SXVGA 1280, QXGA 2048, FHD 1920.
            // Four numeric strings pass through unchanged. Any other text, a null from a missing
            // setting, or an unlisted width such as 2560 throws.
            switch (resolution)
            {
                case "QVGA":
                    Cresolution = "320";
                    break;
                case "VGA":
                    Cresolution = "640";
                    break;
                case "SVGA":
                    Cresolution = "800";
                    break;
                case "SXVGA":
                    Cresolution = "1280";
                    break;
                case "QXGA":
                    //20131218 5Mモデル追加対応
                    Cresolution = "2048";
                    break;
                case "FHD":
                    Cresolution = "1920";
                    break;
                case "3840":
                    Cresolution = "3840";
                    break;
                case "1600":
                    Cresolution = "1600";
                    break;
                case "2688":
                    Cresolution = "2688";
                    break;
                //Mode4追加対応
                case "3328":
                    Cresolution = "3328";
                    break;
                default:
                    // The exception message names the problem, and the exception reaches the
                    // caller of StartLive.
                    throw new ArgumentNullException("JpegResolutionError");
            }
            // The result is always one of ten numeric width strings.
            return Cresolution;
        }

        /// <summary>
        /// JPEG解像度のレンジチェックを行います。
        /// </summary>
        /// <param name="resolution">チェック対象のレンジ</param>
        /// <returns>設定可能なJPEG解像度</returns>
        private string CheckJpegResolutionRange(string resolution)
        {
            // 640 is returned when nothing matches, including when the capability list is empty.
            string Cresolution = "640";

            // Walks the resolution types the model supports for its catalog name and version,
            // turning each into a width with the same table the Dual-JPEG setter uses.
            foreach (ResolutionType resolutionType in CapabilityInfoCommon.GetResolutionTypes(this._equipment.DispCatalogName, this._equipment.Version))
            {
                string capabilityValue;
                switch (resolutionType)
                {
                    //20131218 5Mモデル追加対応
                    case ResolutionType.JPEG5M:
                        capabilityValue = "2048";
                        break;
                    case ResolutionType.XGA:
                    case ResolutionType.SXGA:
                    case ResolutionType.SXVGA:
                        capabilityValue = "1280";
                        break;
                    //↓Mode1対応
                    case ResolutionType.SVGA:
                        capabilityValue = "800";
                        break;
                    case ResolutionType.VGA:
                    case ResolutionType.W_VGA:
                    case ResolutionType.UNIVGA:
                    case ResolutionType.VGA_4CIF:
                    case ResolutionType.EXVGA:
                        capabilityValue = "640";
                        break;
                    case ResolutionType.QVGA:
                    case ResolutionType.TVGA:
                    case ResolutionType.ASR_QVGA:
                        capabilityValue = "320";
                        break;
                    case ResolutionType.FHD:
                        capabilityValue = "1920";
                        break;
                    case ResolutionType.JPEG_1_4M_R4_3:
                    case ResolutionType.JPEG_1_2M_R4_3:
                    case ResolutionType.JPEG500K_R4_3:
                        capabilityValue = "160";
                        break;
                    case ResolutionType.JPEG_1_1M_R16_9:
                        capabilityValue = "400";
                        break;
                    //Mode1対応
                    case ResolutionType.JPEG2M:
                        capabilityValue = "1600";
                        break;
                    //Mode3対応
                    case ResolutionType.JPEG_8M_R16_9:
                        capabilityValue = "3840";
                        break;
                    //Mode13対応
                    case ResolutionType.JPEG3M_R16_9:
                        capabilityValue = "2560";
                        break;
                    case ResolutionType.JPEG_4M_R16_9:
                        capabilityValue = "2688";
                        break;
                    //Mode4対応
                    case ResolutionType.JPEG_6M_R16_9:
                        capabilityValue = "3328";
                        break;

                    default:
                        // Types without a width, such as ImageCapture, map to an empty string and
                        // can never match.
                        capabilityValue = string.Empty;
                        break;
                }

                // 一致する場合設定する
                if (!string.IsNullOrEmpty(capabilityValue) && resolution == capabilityValue)
                {
                    // The first match ends the loop, and the value returned is the input itself,
                    // unchanged.
                    Cresolution = resolution;
                    break;
                }
            }

            // The result is either the input width or "640".
            return Cresolution;
        }//end private string CheckJpegResolutionRange(string resolution)

        /// <summary>
        /// ASR-500のモニタに関する情報を設定します。<br/>
        /// PCと接続されているモニタの仮想モニタ上座標値とサイズを取得し、<br/>
        /// 取得した値をAciveXに設定します。
        /// </summary>
        /// <param name="WindowHandle">ライブウィンドウのプロセスハンドル</param>
        /// <returns>常に0を返します。</returns>
        public int setASR500CurrentMonitor(IntPtr WindowHandle)
        {
            // The window handle is not used; the result is the constant 0.
            return 0;
        }//end public int setASR500CurrentMonitor(IntPtr WindowHandle)

        /// <summary>
        /// マルチライブ画面ユーザコントロール取得設定します
        /// </summary>
        /// <returns>マルチライブ画面ユーザコントロール</returns>
        public IVideoActiveX getASR500MultiLiveUC()
        {
            // Always returns null.
            return null;
        }//end public IVideoActiveX getASR500MultiLiveUC()

        /// <summary>
        /// 指定された情報を機器状態管理共有メモリ情報に設定を行います。
        /// </summary>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">BGSVプロセス内の画面位置</param>
        /// <param name="memMutex">共有メモリ情報へのアクセス時に使用するmutexオブジェクト</param>
        /// <param name="activeXList">対象ActiveXリスト</param>
        /// <param name="multiSensorCameraChInfo">Encベースの録画、一覧の情報</param>
        private void CameraLogOnWithInfoShare(SharedMemoryName shareMemName, int areaNo, Mutex memMutex, IVideoActiveX[] activeXList, MultiSensorCameraChInfo multiSensorCameraChInfo)
        {
            // The whole update runs under the caller's mutex, which the finally releases even when
            // a write throws.
            try
            {
                // The writes run whatever WaitMutex returns; with a null mutex it returns false at
                // once and nothing is locked.
                WaitMutex(memMutex);

                // 起動プロセス番号を共有メモリ情報から取得
                int locProcId = infoShareLocalProcCheck(areaNo);

                // The process number comes from areaNo, for example 13 gives 1 and 40 gives 2;
                // each control's Tag is then offset for that process, so Tag 2 in process 1 writes
                // slot 6. Every control gets the same equipment ID and UID.
                foreach (IVideoActiveX activeX in activeXList)
                {
                    // プロセス内仮想画面番号から、BGSVプロセス内の画面位置を取得
                    int outAreaNo = this.areaNoToShareMemAreaNo(locProcId, Convert.ToInt32(activeX.Tag));

                    // The logon UID string is parsed as int; a non-numeric UID throws
                    // FormatException, which the catch logs and hands to ExceptionManager.
                    SharedMemoryComponent.EquipmentIDProcPartSet(shareMemName, this._equipment.EquipmentId, outAreaNo, int.Parse(multiSensorCameraChInfo.LogOnInfo.Uid));
                }
            }
            catch (Exception ex)
            {
                APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.CameraLogOnWithInfoShare() ★Exception ex=" + ex.ToString());
                // The exception is logged with its full text first, then passed to
                // ExceptionManager.
                ExceptionManager.Instance.ThrowException(ex);
            }
            finally
            {
                // Release happens on both the success and the exception path.
                ReleaseMutex(memMutex);
            }
        }//end private void CameraLogOnWithInfoShare(SharedMemoryName shareMemName, int areaNo, Mutex memMutex, IVideoActiveX[] activeXList, MultiSensorCameraChInfo multiSensorCameraChInfo)

        /// <summary>
        /// 指定された情報から機器状態管理共有メモリ情報の設定をログオフ状態へ更新を行います。
        /// </summary>
        /// <param name="networkErrorStatus">ネットワークエラー</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">BGSVプロセス内の画面位置</param>
        /// <param name="memMutex">共有メモリ情報へのアクセス時に使用するmutexオブジェクト</param>
        private void CameraLogOffWithInfoShare(NetworkErrorStatus networkErrorStatus, SharedMemoryName shareMemName, int areaNo, Mutex memMutex)
        {
            // CAM_LOG_OFF, -1, replaces the parsed UID that logon wrote into the slot.
            const long CAM_LOG_OFF = -1;

            try
            {
                // As at logon, the write proceeds whatever WaitMutex returns.
                WaitMutex(memMutex);

                // 機器未接続共有メモリ設定要求
                SharedMemoryComponent.EquipmentIDProcPartSet(shareMemName, this._equipment.EquipmentId, areaNo, CAM_LOG_OFF);

                // 対象プロセス画面数取得
                SharedMemoryComponent.EquipmentIDSearch(shareMemName, this._equipment.EquipmentId);
            }
            catch (Exception ex)
            {
                // Logged with full text and handed to ExceptionManager, as in the logon write.
                APLog.Print("MultiSensorCamera", APLog.LogLevel.Debug, "LiveComponent.CameraLogOffWithInfoShare() ★Exception ex=" + ex.ToString());
                ExceptionManager.Instance.ThrowException(ex);
            }
            finally
            {
                // The mutex is released on every path.
                ReleaseMutex(memMutex);
            }
        }//end private void CameraLogOffWithInfoShare(NetworkErrorStatus networkErrorStatus, SharedMemoryName shareMemName, int areaNo, Mutex memMutex)

        /// <summary>
        /// 指定されたMutexを待機します。
        /// </summary>
        /// <param name="mutex">Mutexオブジェクト</param>
        /// <returns>処理結果を返します。</returns>
        /// true：成功
        /// false：失敗
        private static bool WaitMutex(Mutex mutex)
        {
            // Blocks on the mutex with no timeout; a null mutex returns false immediately.
            try
            {
                if (mutex != null)
                {
                    // WaitOne without arguments waits indefinitely.
                    return mutex.WaitOne();
                }
            }
            catch (AbandonedMutexException ex)
            {
                // When a previous owner ended without releasing, WaitOne throws
                // AbandonedMutexException but the calling thread still acquires the mutex; this
                // method then returns false, and the callers' finally still releases it.
                APLog.Print("Program.WaitMutex", APLog.LogLevel.Debug, ex.ToString());
            }

            // False for a null mutex or an abandoned one.
            return false;
        }//end private static bool WaitMutex(Mutex mutex)

        /// <summary>
        /// 指定されたMutexを開放します。
        /// </summary>
        /// <param name="mutex">Mutexオブジェクト</param>
        private static void ReleaseMutex(Mutex mutex)
        {
            // A null mutex is ignored, so callers may pass null on both ends.
            try
            {
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                }
            }
            catch (AbandonedMutexException ex)
            {
                // Only AbandonedMutexException is caught and logged.
                APLog.Print("Program.ReleaseMutex", APLog.LogLevel.Debug, ex.ToString());
            }
        }//end private static void ReleaseMutex(Mutex mutex)

        /// <summary>
        /// 画面番号から起動プロセス番号を判定します。
        /// </summary>
        /// <param name="areaNo">プロセス内画面番号</param>
        /// <returns>プロセス番号(0～3)</returns>
        private int infoShareLocalProcCheck(int areaNo)
        {
            // Maps a screen number to process 0 to 3.
            int myProc = 0;

            // a)プロセス内画面番号が0～31の場合
            if (areaNo < 32)
            {
                // Numbers run in rows of eight: positions 0 to 3 of a row belong to the first
                // process of the half, 4 to 7 to the second. Below 32, 13 gives 13 % 8 = 5,
                // process 1, and 10 gives 2, process 0.
                if (areaNo % 8 < 4)
                {
                    myProc = 0;
                }
                else
                {
                    myProc = 1;
                }
            }
            else
            {
                // From 32 up, 40 gives 40 % 8 = 0, process 2, and 45 gives 5, process 3. A
                // negative number falls in the first branch, and its negative remainder gives
                // process 0.
                if (areaNo % 8 < 4)
                {
                    myProc = 2;
                }
                else
                {
                    myProc = 3;
                }
            }

            // Always 0 to 3.
            return myProc;
        }//end private int infoShareLocalProcCheck(int areaNo)

        /// <summary>
        /// プロセス内ActiveX画面番号から、BGSVプロセス内の
        /// ActiveX画面位置に変換してリターンします。
        /// </summary>
        /// <param name="procNo">プロセス番号</param>
        /// <param name="areaNo">エリアNo</param>
        /// <returns>共有メモリActiveX画面位置</returns>
        public int areaNoToShareMemAreaNo(int procNo, int areaNo)
        {
            // A procNo outside 0 to 3 leaves 0, so every such call lands on slot 0 whatever areaNo
            // is.
            int shareAreaNo = 0;
            // Offsets 0, 4, 32 and 36 line up with the rows used by infoShareLocalProcCheck:
            // process 1 at local 2 gives 6, process 3 at local 1 gives 37.
            switch (procNo)
            {
                case 0:
                    // プロセスNo.0
                    shareAreaNo = areaNo;
                    break;
                case 1:
                    // プロセスNo.1
                    shareAreaNo = areaNo + 4;
                    break;
                case 2:
                    // プロセスNo.2
                    shareAreaNo = areaNo + 32;
                    break;
                case 3:
                    // プロセスNo.3
                    shareAreaNo = areaNo + 36;
                    break;
            }
            // Returns the offset slot.
            return shareAreaNo;
        }//End private int areaNoToShareMemAreaNo(int procNo, int areaNo)

        /// <summary>
        /// 暗号解除用パスワードを設定します。<br />
        /// </summary>
        /// <param name="activeX">ActiveXオブジェクト</param>
        /// <param name="cameraId">対象カメラID</param>
        /// <param name="cipherKey">暗号解除用パスワード</param>
        public void setCipherKey(IVideoActiveX[] activeX, int cameraId, string cipherKey)
        {
            // Every exception, including the null check and the ID mismatch below, is caught at
            // the end and only logged, so callers never see a failure.
            try
            {
                // 入力チェック
                if (activeX == null)
                {
                    throw new ArgumentNullException("activeX");
                }

                // Controls are handled in order; a mismatch ends the loop, and controls before it
                // that matched cameraId keep the changes already made.
                for (int i = 0; i < activeX.Length; i++)
                {
                    // 明示的に判定
                    if (_equipment.EquipmentId != activeX[i].EquipmentId)
                    {
                        // Each control's EquipmentId must match this component's equipment; the
                        // first mismatch throws into the local catch.
                        throw new ArgumentException("機器IDと一致しないActiveXが渡されました。");
                    }

                    // 動画チャンネル判定処理
                    if (activeX[i].CameraId == cameraId)
                    {
                        // Only controls whose CameraId equals cameraId are changed; the others are
                        // skipped silently.
                        APLog.PrintEx("LiveComponent", APLog.LogLevel.Debug, String.Format("IDが一致した。"));

                        // Same AxWebMedia cast as in StartLive.
                        AxWebMedia webVideoCtrl = (AxWebMedia)activeX[i].AxHost;

                        // The key is set and then CancelAESPassword is called on the same control,
                        // in that order.
                        webVideoCtrl.SetAESPassword(cipherKey);
                        webVideoCtrl.CancelAESPassword();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, without the stack trace.
                APLog.PrintEx("LiveComponent", APLog.LogLevel.Debug, ex.Message);
            }
        }//end public void setCipherKey(IVideoActiveX[] activeX, int cameraId, string cipherKey)

        #endregion
    }//end public class LiveComponent : ILive,ICommand
}
