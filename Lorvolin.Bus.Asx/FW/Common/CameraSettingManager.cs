using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Lorvolin.Bus.Asx.FW.APLogLib;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lorvolin.Bus.Asx.FW.DBAppLib;
using System.Text.RegularExpressions;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// カメラ設定管理クラス
    /// </summary>
    public class CameraSettingManager
    {
        #region private メンバ変数宣言
        /// <summary>
        /// Category name that GetEtcCamSetting compares with category.name to find the fallback
        /// category used when a model has no matching configration. IsOtherCamera searches for a
        /// category named "other" instead, so the two lookups select categories by different names.
        /// </summary>
        private const string CATEGORY_ETC = "その他";

        // logkeyword
        private const String LOG_MSG_TITTLE = "CameraSettingXMLData";

        // ====================================================
        // エラー制御送出メッセージ
        // ====================================================
        // LogLevel関数に出力
        private const String LOG_MSG_ERROR_FILEEXISTS = "File does not exist:";
        /// <summary>
        /// Log texts are joined as prefix, parameters, then file name, with one backslash inserted
        /// before the name. For example, an unknown 640x480 size logs "No target resolution data -
        /// param:width=640, height=480 filename=\CameraSettingResolution.xml".
        /// </summary>
        private const String LOG_MSG_ERROR_FILEUNREAD = "File unread - filename:";
        private const String LOG_MSG_ERROR_FILENAME = " filename=";
        private const String LOG_MSG_ERROR_PARAMETERILLEGAL = "Parameter illegal:";
        private const String LOG_MSG_ERROR_PARAMETER = " - param:";

        // カメラ設定情報
        private const String LOG_MSG_ERROR_NOCAMERACATEGORY = "No target category";
        private const String LOG_MSG_ERROR_NOETCCATEGORY = "No etc category";
        private const String LOG_MSG_ERROR_NOOTHERCATEGORY = "No other category";
        private const String LOG_MSG_ERROR_NOTARGETCAMERADATA = "No target camera data";
        private const String LOG_MSG_ERROR_NOTARGETMODELDATA = "No target model data";
        private const String LOG_MSG_ERROR_NOETCCAMERATDATA = "No etc camera data";
        private const String LOG_MSG_ERROR_NOTARGETCOMPDATA = "No target comp data";
        private const String LOG_MSG_ERROR_NOETCTARGETCOMPDATA = "No etc comp data";
        private const String LOG_MSG_ERROR_NOTARGETRECORDINGDATA = "No target recording data";
        private const String LOG_MSG_ERROR_NOTARGETCOMPLISTDATA = "No target complist data";

        // 解像度設定情報
        private const String LOG_MSG_ERROR_NOTARGETRESOLUTIONDATA = "No target resolution data";
        private const String LOG_MSG_ERROR_NODEFAULTRESOLUTIONDATA = "No default resolution data";
        private const String LOG_MSG_ERROR_NORECPARAMETERTABLE = "No recparametertable data";
        private const String LOG_MSG_ERROR_NOTARGETRECPARAMETER = "No target recparameter data";
        private const String LOG_MSG_ERROR_NORECPARAMETER = "No recparameter data";
        private const String LOG_MSG_ERROR_NORESOLUTIONLIST = "No resolutionlist data";
        private const String LOG_MSG_ERROR_NORESOLUTION = "No resolution data";
        private const String LOG_MSG_ERROR_NORECORDERRESOLUTION = "No recorder resolution data";
        private const String LOG_MSG_ERROR_NO_IMAGEPATTERN = "No imagepattern data";

        // ビットレート設定情報
        private const String LOG_MSG_ERROR_NOTARGETBITRATETABLE = "No target bitrate table";
        private const String LOG_MSG_ERROR_NOTARGETBITRATEDATA = "No target bitrate data";
        private const String LOG_MSG_ERROR_NOTARGETRATEDATA = "No target rate data";
        private const String LOG_MSG_ERROR_NODEFAULTRATEDATA = "No default rate data";
        private const String LOG_MSG_ERROR_NORATELISTDATA = "No ratelist data";
        private const String LOG_MSG_ERROR_NOTARGETQUALITYDATA = "No target quality data";
        private const String LOG_MSG_ERROR_NODEFAULTQUALITYDATA = "No default quality data";
        private const String LOG_MSG_ERROR_NOREQUALITYLIST = "No qualitylist data";
        private const String LOG_MSG_ERROR_NOQUALITY = "No quality data";

        // LogWarning関数に出力
        private const String LOG_MSG_WARNING_GETETCDATA = "Get Etc data";

        // ====================================================
        // ファイル参照エラー表示メッセージ
        // ====================================================
        private const String LOG_MSG_FILE_NAME_CAMERA_SETTING = "CameraSetting.xml";
        /// <summary>
        /// These names are both the files Load reads from ConstantManager.GetApplicationXmlPath()
        /// and the file label in log and ShowInvalidMessage texts. The recorder names are never
        /// read from disk in this class, since recorder rows come from RecorderSettingManager.
        /// </summary>
        private const String LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION = "CameraSettingResolution.xml";
        private const String LOG_MSG_FILE_NAME_CAMERA_SETTING_RATE = "CameraSettingRate.xml";
        private const String LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY = "CameraSettingQuality.xml";
        private const String LOG_MSG_FILE_NAME_CAMERA_SETTING_BITRATE = "CameraSettingBitrate.xml";
        private const String LOG_MSG_FILE_NAME_RECORDER_SETTING = "RecorderSetting.xml";
        private const String LOG_MSG_FILE_NAME_RECORDER_SETTING_RESOLUTION = "RecorderSettingResolution.xml";

        // singleton
        public static CameraSettingManager _CameraSettingManager = null;
        /// <summary>
        /// Lock object for Initialize, so that threads racing on first access construct the
        /// manager, and so read the five files, once.
        /// </summary>
        private static Object _syncRoot = new Object();
        #endregion

        // カメラ設定ファイル情報
        private CameraSetting _CameraSetting;
        // 解像度設定ファイル情報
        private CameraSettingResolution _CameraSettingResolution;
        // レート設定ファイル情報
        private CameraSettingRate _CameraSettingRate;
        // 画質設定ファイル情報
        private CameraSettingQuality _CameraSettingQuality;
        // ビットレート設定ファイル情報
        private CameraSettingBitrate _CameraSettingBitrate;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private CameraSettingManager()
        {
            // 読み込み
            this.Load();
        }

        #region 共通定義ファイルから全カメラ品番取得

        /// <summary>
        /// 全カメラ品番取得
        /// </summary>
        /// <remarks>
        /// カメラのモデル情報リストを返します</remarks>
        public List<model> GetAllCameraModel()
        {
            // The result starts as an empty list, so a missing CameraSetting.xml yields an empty
            // list rather than null and callers can iterate either way.
            List<model> ModelList = new List<model>();

            if (this._CameraSetting == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                return ModelList;
            }

            // Categories are walked in file order, so models of earlier categories come first in
            // the result.
            foreach(var cat in this._CameraSetting.categorylist.category)
            {
                // Where(...).DefaultIfEmpty(null).First() is the lookup idiom of this class: it
                // yields the first match, or null when nothing matches, where First() alone would
                // throw on an empty sequence. Only the first camsetting per category id is used.
                var setting = this._CameraSetting.camsettinglist.Where(prm => prm.category == cat.id).DefaultIfEmpty(null).First();
                if (null == setting)
                {
                    APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOCAMERACATEGORY + LOG_MSG_ERROR_PARAMETER + "category=" + cat.id + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                    // A category without settings is logged and skipped here. GetCompList,
                    // CheckH265Function, GetCategory and GetConfigBase instead stop their whole
                    // search at such a category.
                    continue;
                }

                foreach (var info in setting.settinglist)
                {
                    // Union keeps the first occurrence of each model under the model type's
                    // default equality and preserves order, so repeated entries collapse. ToList
                    // builds a new list on every pass, which the next Union then reads.
                    ModelList = ModelList.Union(info.modellist.model).ToList();
                }
            }

            return ModelList;
        }

        #endregion

        #region Initialize

        /// <summary>
        /// 初期化
        /// </summary>
        /// <remarks>
        /// ロックをかける</remarks>
        public static void Initialize()
        {
            // Double-checked creation: the outer test skips the lock once the instance exists, so
            // later calls cost only a null check.
            if (_CameraSettingManager == null)
            {
                lock (_syncRoot)
                {
                    // Repeated inside the lock because another thread may have built the instance
                    // while this one waited. Without it a second constructor would run and read
                    // every XML file again.
                    if (_CameraSettingManager == null)
                    {
                        _CameraSettingManager = new CameraSettingManager();
                    }
                }
            }
        }
        #endregion

        #region Instance

        /// <summary>
        /// SingleTon
        /// </summary>
        public static CameraSettingManager Instance
        {
            // Creates the manager on first use, so callers need not call Initialize beforehand.
            // The constructor's file reads then happen on whichever thread touches Instance first.
            get
            {
                // 通常経路で初期化したか
                if (_CameraSettingManager == null)
                {
                    // 初期化がされていない状態の場合にはここで初期化
                    Initialize();
                }

                return _CameraSettingManager;
            }
        }
        #endregion

        #region GetRecParamByWidthAndHeight

        /// <summary>
        /// 解像度設定内の解像度情報を検索（両チャンネル）
        /// </summary>
        /// <param name="recorder">レコーダ情報取得結果</param>
        /// <param name="width">検索対象となる横幅</param>
        /// <param name="height">検索対象となる縦幅</param>
        /// <returns>見つかった場合はrecparametertable情報</returns>
        /// <remarks>見つからない場合はnull</remarks>
        public recparameter GetRecParamByWidthAndHeight(int recorder, int width, int height, string version)
        {
            // Without the resolution file no size can be mapped to an id, so the lookup returns
            // null at once instead of asking the recorder settings.
            if (this._CameraSettingResolution == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                return null;
            }

            // 対象の解像度が見つかったか
            var id = 0;

            // 解像度リストを検索
            var resolutionInfo = this._CameraSettingResolution.resolutionlist.resolution.Where(prm => prm.width == width).Where(prm => prm.height == height).DefaultIfEmpty(null).First();
            // 見つかったか
            if (resolutionInfo != null)
            {
                // The first resolution whose width and height both match supplies the id; later
                // entries of the same size are never reached.
                id = resolutionInfo.id;
            }
            // 今回は見つからないのも正常
            else
            {
                // On no match id stays 0 and the call still continues below, so
                // RecorderSettingManager is asked for resolution id 0. The miss is logged at ERROR
                // level even though this case is accepted.
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETRESOLUTIONDATA + LOG_MSG_ERROR_PARAMETER + "width=" + width.ToString() + ", height=" + height.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
            }

            // Whatever GetRecParamResolutionId returns, including null when the recorder has no
            // row for the id, is passed straight back.
            return this.GetRecParamResolutionId(recorder, id, version);
        }

        /// <summary>
        /// 解像度設定内の解像度情報を検索（シングルチャンネル）
        /// </summary>
        /// <param name="width">検索対象となる横幅</param>
        /// <param name="height">検索対象となる縦幅</param>
        /// <returns>見つかった場合はrecparametertable情報</returns>
        /// <remarks>見つからない場合はnull</remarks>
        public int GetRecParamByWidthAndHeight(int width, int height)
        {
            // 0 is returned both when the resolution file is unread and when no size matches. A
            // caller therefore sees the same value for both cases as for a resolution whose id
            // really is 0.
            int id = 0;
            if (this._CameraSettingResolution == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                return id;
            }

            // 解像度リストを検索
            var resolutionInfo = this._CameraSettingResolution.resolutionlist.resolution.Where(prm => prm.width == width).Where(prm => prm.height == height).DefaultIfEmpty(null).First();
            // 見つかったか
            if (resolutionInfo != null)
            {
                // Same width-and-height match as the overload above, but the id itself is the
                // result and no recorder lookup follows.
                id = resolutionInfo.id;
            }
            // 今回は見つからないのも正常
            else
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETRESOLUTIONDATA + LOG_MSG_ERROR_PARAMETER + "width=" + width.ToString() + ", height=" + height.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
            }
            return id;
        }
        #endregion

        #region GetRecParamResolutionId

        /// <summary>
        /// 解像度を指定しrecparametertable情報を検索
        /// </summary>
        /// <param name="recorder">レコーダ情報取得結果</param>
        /// <param name="resolutionid">検索対象となる解像度id</param>
        /// <returns>見つかった場合はrecparametertable情報</returns>
        /// <remarks>見つからない場合はnull</remarks>
        public recparameter GetRecParamResolutionId(int recorder, int resolutionid, string version)
        {
            // The lookup itself is done by RecorderSettingManager for the given recorder,
            // resolution id and version; this method adds the error log when nothing comes back.
            var target_recparameter = RecorderSettingManager.Instance.GetRecParameterByResolutionId(recorder, resolutionid, version);
            // A null result is logged with the resolution id and handed to the caller as null.
            if (target_recparameter == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETRECPARAMETER + LOG_MSG_ERROR_PARAMETER + "resolutionid=" + resolutionid.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                return null;
            }

            // 見つかったので返す
            return target_recparameter;
        }
        #endregion

        #region GetRecParamRecId

        /// <summary>
        /// レコーダパラメータを指定しrecparametertable情報を検索
        /// </summary>
        /// <param name="recorder">レコーダ情報取得結果</param>
        /// <param name="recid">検索対象となるレコーダパラメータid</param>
        /// <returns>見つかった場合はrecparametertable情報</returns>
        /// <remarks>見つからない場合はnull</remarks>
        public recparameter GetRecParamRecId(int recorder, int recid, string version)
        {
            // Same as GetRecParamResolutionId, but keyed by the recorder parameter id instead of a
            // resolution id.
            var target_recparameter = RecorderSettingManager.Instance.GetRecParameterByRecId(recorder, recid, version);
            if (target_recparameter == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETRECPARAMETER + LOG_MSG_ERROR_PARAMETER + "recid=" + recid.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                return null;
            }

            // 見つかったので返す
            return target_recparameter;
        }
        #endregion

        #region GetQualityByID

        /// <summary>
        /// 画質情報（IDで検索）
        /// </summary>
        /// <param name="pqid">QID</param>
        /// <returns>画質情報</returns>
        public quality GetQualityByID(int id)
        {
            // 読み込まれているかチェック
            if (!this.CheckReadQuality())
            {
                // CheckReadQuality has already logged which level of the quality data is missing.
                // This line adds the generic unread-file entry before returning null.
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY);
                return null;
            }

            // 画質情報リストを検索
            var qualityInfo = this._CameraSettingQuality.qualitylist.quality.Where(prm => prm.id == id).DefaultIfEmpty(null).First();
            // Ids are compared exactly. The first quality with this id is returned, and later ones
            // with the same id are never seen.
            if (qualityInfo == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETQUALITYDATA + LOG_MSG_ERROR_PARAMETER + "id=" + id.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY);
                return null;
            }
            return qualityInfo;
        }
        #endregion

        #region GetAllQuality

        /// <summary>
        /// 画質情報取得
        /// </summary>
        /// <returns>画質一覧情報</returns>
        public qualitylist GetAllQuality()
        {
            // 読み込まれているかチェック
            if (!this.CheckReadQuality())
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY);
                return null;
            }
            return this._CameraSettingQuality.qualitylist;
        }
        #endregion

        #region GetResolutionByID

        /// <summary>
        /// 解像度情報IDで検索
        /// </summary>
        /// <param name="presoid">RID</param>
        /// <returns>解像度情報</returns>
        public resolution GetResolutionByID(int id)
        {
            // 読み込まれているかチェック
            if (!this.CheckReadResolution())
            {
                // Unlike most unread-file paths, this one also calls ShowInvalidMessage, so the
                // user may see a dialog naming CameraSetting.xml and the requested id.
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING, "resolutionId=" + id.ToString());
                return null;
            }

            // 解像度情報リストを検索
            var resolutionInfo = this._CameraSettingResolution.resolutionlist.resolution.Where(prm => prm.id == id).DefaultIfEmpty(null).First();
            // No resolution with this id: the miss is logged and shown the same way as the unread
            // case, and null is returned.
            if (resolutionInfo == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETRESOLUTIONDATA + LOG_MSG_ERROR_PARAMETER + "id=" + id.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING, "resolutionId=" + id.ToString());
                return null;
            }
            return resolutionInfo;
        }
        #endregion

        #region GetAllResorution

        /// <summary>
        /// 解像度情報取得
        /// </summary>
        /// <returns>解像度全体情報</returns>
        public resolutionlist GetAllResorution()
        {
            // 読み込まれているかチェック
            if (!this.CheckReadResolution())
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                return null;
            }
            return this._CameraSettingResolution.resolutionlist;
        }
        #endregion

        #region GetImagePattern

        /// <summary>
        /// カメラ設定、解像度内の映像パターンを検索
        /// </summary>
        /// <param name="model">モデル名</param>
        /// <param name="comp">画質</param>
        /// <param name="resolutionId">検索対象となる解像度id</param>
        /// <param name="defResolutionID">初期値の解像度ID</param>
        /// <param name="config">CameraSetting.configrationデータ</param>
        /// <returns>映像パターンID(見つからない場合は-1)</returns>
        public int GetImagePattern(
            string model,
            int comp,
            int resolutionId,
            ref int defResolutionID,
            configration config = null,
            string baseModel = null,
            int stream = 0)
        {
            // FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
            // このメソッド内では置き換えを行う。
            if(!ContainsCamera(model) && ContainsCamera(baseModel))
            {
                // Both tests go through ContainsCamera, which gives false for a null or empty
                // name. So a null baseModel never replaces model, and model keeps its own value
                // whenever it is itself found.
                model = baseModel;
            }

            // Every later step reads the resolution types, so -1, the no-pattern value, is
            // returned when that file was not loaded. On this and every other early return,
            // defResolutionID is left as the caller passed it.
            if (this._CameraSettingResolution == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING, "model=" + model, "comp=" + comp.ToString(), "resolutionId=" + resolutionId.ToString());
                return -1;
            }

            // 目的とする画質情報を抽出
            configration target_cameraconfig = config;
            // A caller-supplied config decides the resolution type for the pattern search; a
            // config is resolved here only when it is null.
            if (target_cameraconfig == null)
            {
                // Width and height 0 are passed. Unless the resolution table holds a 0x0 entry,
                // GetConfig falls back to resolution id 0 with stream 0, and GetConfigBase picks
                // the configration registered for resolution 0 under this comp.
                var camConf = GetConfig(model, comp, 0, 0);
                if (camConf == null)
                {
                    APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETCAMERADATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                    ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING, "model=" + model, "comp=" + comp.ToString());
                    return -1;
                }

                // Only the configration is needed here; the category and model carried in
                // ConfigInfo are not kept.
                target_cameraconfig = camConf.camconf;
            }

            // 構成パターン番号から解像度情報定義リストを取得
            var resolutiontype_info = this._CameraSettingResolution.typelist.resolutiontype.Where(prm => prm.id == target_cameraconfig.resolutiontype).DefaultIfEmpty(null).First();
            // The configration's resolutiontype is an id into typelist. A config pointing at a
            // missing type ends the search with -1 and a message naming that type.
            if (resolutiontype_info == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETRESOLUTIONDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", type=" + target_cameraconfig.resolutiontype.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION, "model=" + model, "comp=" + comp.ToString(), "type=" + target_cameraconfig.resolutiontype.ToString());
                return -1;
            }

            // 解像度情報リストから初期解像度情報を検索
            var resolutionList = new ResolutionInfo
            {
                resolutionlist = new List<resolution>()
                                ,
                defresolution = this._CameraSettingResolution.resolutionlist.resolution.Where(prm => prm.id == resolutiontype_info.defresolution).DefaultIfEmpty(null).First()
            };
            // The ResolutionInfo above is built to check that the type's defresolution id exists
            // in the resolution list. A type whose default is missing is rejected with -1, even if
            // resolutionId itself could be found.
            if (resolutionList.defresolution == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NODEFAULTRESOLUTIONDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", type=" + target_cameraconfig.resolutiontype.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION, "model=" + model, "comp=" + comp.ToString(), "type=" + target_cameraconfig.resolutiontype.ToString());
                return -1;
            }

            //初期値から映像パターンを探す
            var imgPattern = resolutiontype_info.resolutionid
                .Where(data => data.value == resolutionId)
                .Select(data => data.imagepattern)
                .DefaultIfEmpty(-1)
                .First();


            // imgPattern above is the imagepattern of the first resolutionid entry whose value
            // equals resolutionId in the first type, or -1. The default resolution, though, is
            // searched in the type of the configration for the requested stream, so that config is
            // resolved here with the same 0x0 size and the stream argument.
            var streamConf = GetConfig(model, comp, 0, 0, stream);
            if (streamConf == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETCAMERADATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING, "model=" + model, "comp=" + comp.ToString());
                return -1;
            }

            // From here on, target_cameraconfig is the stream configration, replacing any config
            // the caller passed in.
            target_cameraconfig = streamConf.camconf;

            // Second type lookup, now for the stream configration's resolutiontype. It is the same
            // type as before when both configrations name the same id.
            resolutiontype_info = this._CameraSettingResolution.typelist.resolutiontype.Where(prm => prm.id == target_cameraconfig.resolutiontype).DefaultIfEmpty(null).First();
            if (resolutiontype_info == null)            
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETRESOLUTIONDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", type=" + target_cameraconfig.resolutiontype.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION, "model=" + model, "comp=" + comp.ToString(), "type=" + target_cameraconfig.resolutiontype.ToString());
                return -1;
            }

            // Takes the value of the first entry in the stream type that carries the same image
            // pattern and defimagepatternflg 1. Example: resolutionId 7 maps to pattern 3 in the
            // first type, and the stream type holds {value 9, pattern 3, flag 1}; defResolutionID
            // becomes 9 and 3 is returned. If no entry is flagged, the result is -1.
            defResolutionID = resolutiontype_info.resolutionid
                .Where(data => data.imagepattern == imgPattern)
                .Where(data => data.defimagepatternflg == 1)
                .Select(data => data.value)
                .DefaultIfEmpty(-1)
                .First();

            // Either miss is shown to the user, but imgPattern is still returned. A caller can
            // therefore receive a valid pattern together with defResolutionID -1, so both values
            // need checking.
            if (imgPattern == -1 || defResolutionID == -1)
            {
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION, 
                    "model=" + model,
                    "comp=" + comp.ToString(),
                    "resolutionId=" + resolutionId.ToString(),
                    "imagepattern=" + imgPattern.ToString(),
                    "defresolutionid=" + defResolutionID.ToString());
            }

            return imgPattern;
        }
        #endregion

        #region GetImagePattern

        /// <summary>
        /// レコーダー設定の映像パターンを検索
        /// </summary>
        /// <returns>映像パターンID(見つからない場合は-1)</returns>
        public int GetImagePattern(
            int recorderid,
            string model,
            int resolutionId,
            int comp,
            string version,
            ref int defResolutionID,
            string baseModel = null,
            int stream = 0)
        {
            // FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
            // このメソッド内では置き換えを行う。
            if (!ContainsCamera(model) && ContainsCamera(baseModel))
            {
                // Same base-model substitution as in the configuration overload. Here the chosen
                // name becomes the key for the recorder's compress rows.
                model = baseModel;
            }

            // The resolution file is tested here as well, so an unread CameraSettingResolution.xml
            // yields -1 from this overload too.
            if (this._CameraSettingResolution == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING, "recorderid=" + recorderid.ToString(), "model=" + model, "resolutionId=" + resolutionId.ToString(), "comp=" + comp.ToString());
                return -1;
            }

            // Rows come from RecorderSettingManager for this recorder, model and version. Below,
            // each row is read for resolutionid, comp, imagepattern, defimagepatternflg and
            // stream.
            var compresslist = RecorderSettingManager.Instance.GetRecorderCompress(recorderid, model, version);

            // No rows for the recorder and model: the miss is logged and shown, -1 is returned,
            // and defResolutionID is untouched.
            if (compresslist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NORECORDERRESOLUTION + LOG_MSG_ERROR_PARAMETER + "recorderid=" + recorderid.ToString() + ", model=" + model);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_RECORDER_SETTING_RESOLUTION, "recorderid=" + recorderid.ToString(), "model=" + model, "resolutionId=" + resolutionId.ToString());
                return -1;
            }

            //初期値から映像パターンを探す
            var imgPattern = compresslist
                .Where(data => data.resolutionid == resolutionId)
                .Where(data => data.comp == comp)
                .Select(data => data.imagepattern)
                .DefaultIfEmpty(-1)
                .First();

            // The first pass wants the flagged default of the same pattern for this comp and
            // stream. Example: rows {res 7, comp 1, pattern 3} and {res 9, comp 1, pattern 3, flag
            // 1, stream 0}; with resolutionId 7, comp 1 and stream 0, the pattern is 3 and the
            // default is 9.
            defResolutionID = compresslist
                .Where(data => data.imagepattern == imgPattern)
                .Where(data => data.defimagepatternflg == 1)
                .Where(data => data.comp == comp)
                .Where(data => data.stream == stream)
                .Select(data => data.resolutionid)
                .DefaultIfEmpty(-1)
                .First();

            // If no row matches comp and stream, the search is widened to any flagged row with the
            // pattern, whatever its comp or stream. In the example above, stream 2 would still
            // yield 9.
            if (defResolutionID == -1)
            {
                defResolutionID = compresslist
                    .Where(data => data.imagepattern == imgPattern)
                    .Where(data => data.defimagepatternflg == 1)
                    .Select(data => data.resolutionid)
                    .DefaultIfEmpty(-1)
                    .First();
            }

            // As in the other overload, the pattern is returned even when a miss is reported, so
            // -1 in either value has to be handled by the caller.
            if (imgPattern == -1 || defResolutionID == -1)
            {
                ShowInvalidMessage(LOG_MSG_FILE_NAME_RECORDER_SETTING_RESOLUTION, 
                    "recorderid=" + recorderid.ToString(),
                    "model=" + model,
                    "comp=" + comp.ToString(),
                    "resolutionId=" + resolutionId.ToString(),
                    "imgpattern=" + imgPattern.ToString(),
                    "defresolutionid=" + defResolutionID.ToString());
            }

            return imgPattern;

        }
        #endregion

        #region GetImagePatternCgiParam

        /// <summary>
        /// 解像度情報内の映像パターンのパラメータを検索
        /// </summary>
        /// <param name="imagePatternId">検索対象となる映像パターンID</param>
        /// <returns>映像パターンパラメータ(見つからない場合はnull)</returns>
        public String GetImagePatternCgiParam(int imagePatternId)
        {
            // CheckReadResolution logs which level of the resolution data is missing; the dialog
            // then names the pattern that was asked for.
            if (!this.CheckReadResolution())
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION, "imagepattern=" + imagePatternId.ToString());
                return null;
            }

            // The pattern list is tested on its own, so a resolution file without it ends the
            // lookup with null before the query below reads it.
            if (this._CameraSettingResolution.imagepatternlist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION, "imagepattern=" + imagePatternId.ToString());
                return null;
            }

            // Takes the cgiparam of the first pattern with this id. A pattern whose cgiparam is
            // null gives the same result as a missing pattern.
            String cgiparam = this._CameraSettingResolution.imagepatternlist.imagepattern
                .Where(data => data.id == imagePatternId)
                .Select(data => data.cgiparam)
                .DefaultIfEmpty(null)
                .First();

            // Null is logged and shown, and is also what the caller receives.
            if (cgiparam == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NO_IMAGEPATTERN + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION + "imagepattern = " + imagePatternId.ToString());
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION, "imagepattern=" + imagePatternId.ToString());
            }
            return cgiparam;
        }
        #endregion

        #region IsOtherCamera

        /// <summary>
        /// 指定モデルが設定に存在するかチェック
        /// </summary>
        /// <param name="model">モデル名</param>
        /// <returns>true:存在する false:存在しない</returns>
        public bool IsOtherCamera(string model, string baseModel = null)
        {
            // FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
            // このメソッド内では置き換えを行う。
            if (!ContainsCamera(model) && ContainsCamera(baseModel))
            {
                // Substitution as elsewhere. The chosen name is then matched only inside the
                // "other" category below.
                model = baseModel;
            }

            // Without CameraSetting.xml no model counts as other, so false is returned.
            if (this._CameraSetting == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                return false;
            }

            // その他カテゴリ取得
            var category_info = this._CameraSetting.categorylist.category.Where(prm => prm.name == "other").DefaultIfEmpty(null).First();
            // The category is found by its name; without a category named "other" the answer is
            // false.
            if (category_info == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOOTHERCATEGORY + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                return false;
            }

            // カテゴリに該当する情報を検索
            var camera_info = this._CameraSetting.camsettinglist.Where(prm => prm.category == category_info.id).DefaultIfEmpty(null).First();
            // Only the first camsetting entry carrying the category's id is searched.
            if (camera_info == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOCAMERACATEGORY + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", category=" + category_info.id.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                return false;
            }

            // カテゴリ内モデルリストループ
            foreach (var setting in camera_info.settinglist)
            {
                // 指定モデルが見つかったか
                if (SearchModel(setting.modellist.model, model))
                {
                    // A suffix match through SearchModel in any setting list decides first.
                    return true;
                }
            }

            // The looser substring test runs only when no list has a suffix match. A suffix hit in
            // a later list therefore wins over a substring hit in an earlier one.
            foreach (var setting in camera_info.settinglist)
            {
                // 指定モデルが見つかったか
                if (SearchModelContains(setting.modellist.model, model))
                {
                    return true;
                }
            }

            // False also covers a category whose settinglist is empty.
            return false;
        }
        #endregion

        #region GetCompList

        /// <summary>
        /// 画質情報共通定義リスト作成
        /// </summary>
        /// <param name="model">対象機器情報</param>
        /// <returns>画質一覧情報</returns>
        public CompListInfo GetCompList(string model, string baseModel = null)
        {
            // FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
            // このメソッド内では置き換えを行う。
            if (!ContainsCamera(model) && ContainsCamera(baseModel))
            {
                model = baseModel;
            }

            if (this._CameraSetting == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                return null;
            }

            // Holds the first camsetting found for the model. It stays null across categories
            // until a match ends the outer loop.
            camsetting setting = null;

            // Categories are tried in file order and the first one holding the model wins, so a
            // model listed in two categories gets the earlier category's settings.
            foreach(var category in this._CameraSetting.categorylist.category)
            {
                // カテゴリに該当する情報を検索
                var camera_info = this._CameraSetting.camsettinglist.Where(prm => prm.category == category.id).DefaultIfEmpty(null).First();
                // A category id with no camsetting ends the whole call with null, even if a later
                // category would hold the model.
                if (camera_info == null)
                {
                    APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOCAMERACATEGORY + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", category=" + category.id.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                    return null;
                }

                // Within one category, each setting list is tried for a suffix match first.
                foreach (var info in camera_info.settinglist)
                {
                    if (SearchModel(info.modellist.model, model))
                    {
                        setting = info;
                        break;
                    }
                }

                // The substring fallback runs per category, so a substring hit here beats a suffix
                // hit in a later category.
                if (setting == null)
                {
                    foreach (var info in camera_info.settinglist)
                    {
                        if (SearchModelContains(info.modellist.model, model))
                        {
                            setting = info;
                            break;
                        }
                    }
                }

                // Stops the category loop as soon as either pass found a setting.
                if (setting != null)
                {
                    break;
                }
            }

            // Unlike GetConfigBase, there is no fallback to the "その他" category here;
            // GetCompListEtc serves that case. The miss is logged as a WARNING.
            if (setting == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.WARNING, LOG_MSG_ERROR_NOTARGETCAMERADATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                return null;
            }


            // defcomp is copied from the setting's defaultcomp and is not checked against the
            // comps gathered below.
            var complist = new CompListInfo
            {
                complist = new List<int>(),
                defcomp = setting.defaultcomp
            };

            // Collects distinct comp values in the order their configrations appear. Example:
            // comps 1, 1, 2, 1, 3 give complist [1, 2, 3].
            foreach (var config in setting.configrationlist)
            {
                if (!complist.complist.Contains(config.comp))
                {
                    complist.complist.Add(config.comp);

                }
            }

            // 正常終了
            return complist;
        }
        #endregion

        #region GetCompListEtc

        /// <summary>
        /// 画質情報共通定義リスト取得（その他カテゴリ）
        /// </summary>
        /// <returns>画質一覧情報</returns>
        public CompListInfo GetCompListEtc()
        {
            // Both slots are filled by GetEtcCamSetting through ref.
            camsetting etccam = null;
            category etccat = null;
            if (this._CameraSetting == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                return null;
            }

            // GetEtcCamSetting supplies the first setting of the "その他" category. On failure both
            // it and this line log, and null is returned.
            if (!GetEtcCamSetting(ref etccam, ref etccat))
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOETCCAMERATDATA + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                return null;
            }
            // Logs that fallback data is being served, so each call of this method leaves a
            // warning.
            APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.WARNING, LOG_MSG_WARNING_GETETCDATA);

            // 共通定義画質情報
            var complist = new CompListInfo
            {
                complist = new List<int>(),
                defcomp = etccam.defaultcomp
            };

            // Same distinct-comp collection as GetCompList, over the fallback setting's
            // configrations.
            foreach (var info in etccam.configrationlist)
            {
                if (!complist.complist.Contains(info.comp))
                {
                    complist.complist.Add(info.comp);
                }
            }

            // 正常終了
            return complist;
        }
        #endregion

        #region GetRateByVal

        /// <summary>
        /// フレームレート情報取得(値指定)
        /// </summary>
        /// <param name="pValue">フレームレート値</param>
        /// <returns>フレームレート情報</returns>
        public rate GetRateByVal(int value)
        {

            // Both the rate object and its ratelist are tested, so a file without the list ends
            // with null before the query reads it.
            if (this._CameraSettingRate == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RATE);
                return null;
            }

            if (this._CameraSettingRate.ratelist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NORATELISTDATA + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RATE);
                return null;
            }

            // 解像度情報リストを検索
            var rateInfo = this._CameraSettingRate.ratelist.rate.Where(prm => prm.value == value).DefaultIfEmpty(null).First();
            // Rates are matched on their value field, not on their id, which GetRateList and the
            // bitrate tables use. The first rate with the value wins.
            if (rateInfo == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETRATEDATA + LOG_MSG_ERROR_PARAMETER + "value=" + value.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                return null;
            }
            return rateInfo;
        }
        #endregion

		#region CheckH265Function

		/// <summary>
		/// 指定モデルがH265をサポートしているか
		/// </summary>
		/// <param name="model">モデル名</param>
		/// <returns>true:存在する false:存在しない</returns>
		public bool CheckH265Function(string model, string baseModel = null)
		{
			// FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
			// このメソッド内では置き換えを行う。
			if (!ContainsCamera(model) && ContainsCamera(baseModel))
			{
				model = baseModel;
			}

            camsetting setting = null;

			// Like the other lookups, this checks for a null _CameraSetting before iterating.
			if (this._CameraSetting == null)
			{
				APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
				return false;
			}

			// Same category and model search as GetCompList: suffix and then substring per
			// category, stopping at the first hit or at a category without settings.
			foreach (var category in this._CameraSetting.categorylist.category)
			{
				// カテゴリに該当する情報を検索
				var camera_info = this._CameraSetting.camsettinglist.Where(prm => prm.category == category.id).DefaultIfEmpty(null).First();
				// A category without a camsetting makes the answer false and ends the search.
				if (camera_info == null)
				{
					APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOCAMERACATEGORY + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", category=" + category.id.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
					return false;
				}

				// カテゴリ内モデルリストループ
				foreach (var info in camera_info.settinglist)
				{
					// 指定モデルが見つかったか
					if (SearchModel(info.modellist.model, model))
					{
						setting = info;
						break;
					}
				}

				// Substring fallback within the same category, reached only when no suffix match
				// was found in it.
				if (setting == null)
				{
					foreach (var info in camera_info.settinglist)
					{
						// 指定モデルが見つかったか
						if (SearchModelContains(info.modellist.model, model))
						{
							setting = info;
							break;
						}
					}
				}

				if (setting != null)
				{
					break;
				}
			}

			// A model absent from every category is reported as false, with no fallback to the
			// "その他" category.
			if (setting == null)
			{
				APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETCAMERADATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
				return false;
			}

			// The answer is true when at least one configration of the matched setting has comp 5,
			// whatever its stream or resolution.
			return (setting.configrationlist.Where(prm => prm.comp == 5).DefaultIfEmpty(null).First() != null);
		}
		#endregion CheckH265Function

		#region GetCamInfo

		/// <summary>
		/// カメラ情報取得
		/// </summary>
		/// <param name="model">目的とする機種</param>
		/// <param name="comp">Picture Quality引数</param>
		/// <param name="width">横幅</param>
		/// <param name="height">縦幅</param>
		/// <param name="smartCoding">スマートコーディング指定</param>
		/// <param name="pCamInfo">目的とするカメラ情報[出力]</param>
		/// <returns>false:異常 true:正常</returns>
		public CamInfo GetCamInfo(string model, int comp, int width, int height, int smartCoding, string baseModel = null)
        {
            // FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
            // このメソッド内では置き換えを行う。
            if (!ContainsCamera(model) && ContainsCamera(baseModel))
            {
                // Substitution happens once here. The methods called below receive the already
                // chosen model and no baseModel.
                model = baseModel;
            }

            // 全体的にやることに違いはないので、関数にまとめてみた
            var configinfo = GetConfig(model, comp, width, height);
            // The configration is resolved once and camconf is passed to each list method. This
            // keeps all four lookups on the same configration and avoids repeating the category
            // search.
            if(configinfo == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETCAMERADATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString());
                return null;
            }

            // Any null below ends the call with null, so a CamInfo is built only when every part
            // was found.
            var resolutionlist = GetResolutionList(model, comp, width, height, configinfo.camconf);
            if (resolutionlist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETRESOLUTIONDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString());
                return null;
            }

            // The rate list takes camconf.rate as its type id.
            var ratelist = GetRateList(model, comp, width, height, configinfo.camconf);
            if (ratelist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETRATEDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RATE);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RATE, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString());
                return null;
            }

            // The quality list takes camconf.quality as its type id.
            var qualitylist = GetQualityList(model, comp, width, height, configinfo.camconf);
            if (qualitylist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETQUALITYDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString());
                return null;
            }

            // The bitrate is looked up for the defaults, not for the caller's size: the default
            // resolution's width and height, the default quality id and the default rate id,
            // together with the caller's smartCoding.
            var bitrate = GetBitRate(model,
                comp,
                resolutionlist.defresolution.width,
                resolutionlist.defresolution.height,
                qualitylist.defquality.id,
                ratelist.defrate.id,
                smartCoding,
                configinfo.camconf);

            if (bitrate == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETBITRATEDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_BITRATE);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_BITRATE, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString());
                return null;
            }

            // isecording is true for any nonzero recording value in the configration.
            return new CamInfo
            {
                camconfig = configinfo,
                resolution = resolutionlist,
                rate = ratelist,
                quality = qualitylist,
                isecording = configinfo.camconf.recording != 0,
                bitrate = bitrate
            };
        }
        #endregion

        #region GetQualityList

        /// <summary>
        /// 画質情報取得　(カメラ設定指定)
        /// </summary>
        /// <param name="model">目的とする機種</param>
        /// <param name="comp">Picture Quality引数</param>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        /// <param name="config">カメラ設定情報</param>
        /// <returns>true:正常 false:異常</returns>
        public QualityInfo GetQualityList(string model, int comp, int width, int height, configration config = null, string baseModel = null)
        {
            // FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
            // このメソッド内では置き換えを行う。
            if (!ContainsCamera(model) && ContainsCamera(baseModel))
            {
                // Substituted before the config lookup, so GetConfig below sees the base model
                // when only that name is known.
                model = baseModel;
            }

            // Tested before any config work, so a missing quality file gives null even when a
            // config is supplied.
            if (this._CameraSettingQuality == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY);
                return null;
            }

            configration target_cameraconfig = config;

            // A supplied config skips the category search; GetCamInfo uses this to share one
            // configration across the list methods.
            if (target_cameraconfig == null)
            {
                // Without a config, one is resolved from model, comp and the caller's width and
                // height, which GetConfig maps to a resolution id.
                var camConf = GetConfig(model, comp, width, height);
                if (camConf == null)
                {
                    APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETCAMERADATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                    ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString());
                    return null;
                }

                target_cameraconfig = camConf.camconf;
            }

            // 構成パターン番号から画質情報定義リストを取得
            var typelist = this._CameraSettingQuality.typelist.qualitytype.Where(prm => prm.id == target_cameraconfig.quality).DefaultIfEmpty(null).First();
            // camconf.quality names a qualitytype. If that type is missing, null is returned and
            // the miss is shown.
            if (typelist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETQUALITYDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + ", quality=" + target_cameraconfig.quality.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString(), "quality=" + target_cameraconfig.quality.ToString());
                return null;
            }

            QualityInfo qualitylist = new QualityInfo();
            qualitylist.qualitylist = new List<quality>();

            // 初期値を抽出
            qualitylist.defquality = this._CameraSettingQuality.qualitylist.quality.Where(prm => prm.id == typelist.defquality).DefaultIfEmpty(null).First();
            // A type whose defquality id is missing from the quality list is rejected as a whole,
            // even if its other ids resolve.
            if (qualitylist.defquality == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NODEFAULTQUALITYDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + ", quality=" + target_cameraconfig.quality.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString(), "quality=" + target_cameraconfig.quality.ToString(), "defquality=" + typelist.defquality.ToString());
                return null;
            }

            // 種類リストからリストを作成
            foreach (var subinfo in typelist.qualityid)
            {
                // Each id in the type's list is looked up in order. Ids absent from the quality
                // list are skipped silently, and an id listed twice appears twice. The default is
                // not required to be among them.
                var target_quality = this._CameraSettingQuality.qualitylist.quality.Where(prm => prm.id == subinfo.value).DefaultIfEmpty(null).First();
                if (target_quality == null)
                {
                    continue;
                }

                qualitylist.qualitylist.Add(target_quality);
            }
            // The list may be empty while defquality is set.
            return qualitylist;
        }
        #endregion

        #region GetRateList

        /// <summary>
        /// フレームレート情報取得　(カメラ設定指定)
        /// </summary>
        /// <param name="model">目的とする機種</param>
        /// <param name="comp">Picture Quality引数</param>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        /// <param name="config">カメラ設定情報</param>
        /// <returns>true:正常 false:異常</returns>
        public RateInfo GetRateList(string model, int comp, int width, int height, configration config = null, string baseModel = null)
        {
			// Debug trace of both names, logged under the tag "ASM300" rather than the class's own
			// title.
			APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "model = " + model + ", baseModel=" + baseModel);

			// FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
			// このメソッド内では置き換えを行う。
			if (!ContainsCamera(model) && ContainsCamera(baseModel))
            {
				// A second debug line records that the substitution took place.
				APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "代替品番のみCameraSettingXMLに存在する場合はキーを入れ替える");
				model = baseModel;
            }

            if (this._CameraSettingRate == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RATE);
                return null;
            }

            configration target_cameraconfig = config;

            if (target_cameraconfig == null)
            {
                var camConf = GetConfig(model, comp, width, height);
                if (camConf == null)
                {
                    APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETCAMERADATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                    ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString());
                    return null;
                }

                target_cameraconfig = camConf.camconf;
            }

            // 構成パターン番号からフレームレート定義リストを取得
            var typelist = this._CameraSettingRate.typelist.ratetype.Where(prm => prm.id == target_cameraconfig.rate).DefaultIfEmpty(null).First();
            // camconf.rate names a ratetype; a missing type ends the call with null.
            if (typelist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETRATEDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + ", rate=" + target_cameraconfig.rate.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RATE);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RATE, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString(), "rate=" + target_cameraconfig.rate.ToString());
                return null;
            }

            RateInfo ratelist = new RateInfo();
            ratelist.ratelist = new List<rate>();

            // 初期値を抽出
            ratelist.defrate = this._CameraSettingRate.ratelist.rate.Where(prm => prm.id == typelist.defrate).DefaultIfEmpty(null).First();
            // The default rate must exist in the rate list, or the whole result is null.
            if (ratelist.defrate == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NODEFAULTRATEDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + ", rate=" + typelist.defrate.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RATE);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RATE, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString(), "rate=" + target_cameraconfig.rate.ToString(), "defrate=" + typelist.defrate.ToString());
                return null;
            }

            // 種類リストからリストを作成
            foreach (var subinfo in typelist.rateid)
            {
                // Ids absent from the rate list are dropped without a log, and order follows the
                // type's rateid list. Example: rateid [4, 8, 99] with no rate 99 yields rates 4
                // and 8.
                var target_rate = this._CameraSettingRate.ratelist.rate.Where(prm => prm.id == subinfo.value).DefaultIfEmpty(null).First();
                if (target_rate == null)
                {
                    continue;
                }

                ratelist.ratelist.Add(target_rate);
            }
            return ratelist;
        }
        #endregion

        #region GetResolutionList

        /// <summary>
        /// 解像度情報取得　(カメラ設定指定)
        /// </summary>
        /// <param name="model">目的とする機種</param>
        /// <param name="comp">Picture Quality引数</param>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        /// <param name="config">カメラ設定情報</param>
        /// <returns>true:正常 false:異常</returns>
        public ResolutionInfo GetResolutionList(string model, int comp, int width, int height, configration config = null, string baseModel = null)
        {
            // FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
            // このメソッド内では置き換えを行う。
            if (!ContainsCamera(model) && ContainsCamera(baseModel))
            {
                model = baseModel;
            }

            // Follows the same steps as GetQualityList and GetRateList: file check, configration,
            // type, default, then list.
            if (_CameraSettingResolution == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                return null;
            }

            configration target_cameraconfig = config;

            if (target_cameraconfig == null)
            {
                var camConf = GetConfig(model, comp, width, height);
                if (camConf == null)
                {
                    APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETCAMERADATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                    ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString());
                    return null;
                }

                target_cameraconfig = camConf.camconf;
            }

            // 構成パターン番号から解像度情報定義リストを取得
            var typelist = this._CameraSettingResolution.typelist.resolutiontype.Where(prm => prm.id == target_cameraconfig.resolutiontype).DefaultIfEmpty(null).First();
            // The configration's resolutiontype must name an existing type, or null is returned.
            if (typelist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETRESOLUTIONDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + ", type=" + target_cameraconfig.resolutiontype.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString(), "resolutiontype=" + target_cameraconfig.resolutiontype.ToString());
                return null;
            }

            var resolutionList = new ResolutionInfo();
            resolutionList.resolutionlist = new List<resolution>();

            // 初期値を抽出
            resolutionList.defresolution = this._CameraSettingResolution.resolutionlist.resolution.Where(prm => prm.id == typelist.defresolution).DefaultIfEmpty(null).First();
            // The type's default resolution must exist in the resolution list; otherwise the
            // result is null.
            if (resolutionList.defresolution == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NODEFAULTRESOLUTIONDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + ", type=" + target_cameraconfig.resolutiontype.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString(), "resolutiontype=" + target_cameraconfig.resolutiontype.ToString(), "defresolution=" + typelist.defresolution.ToString());
                return null;
            }

            // 種類リストからリストを作成
            foreach (var subinfo in typelist.resolutionid)
            {
                // Unlike the image-pattern overload further down, every resolutionid of the type
                // is taken, whatever its imagepattern.
                var target_resolution = this._CameraSettingResolution.resolutionlist.resolution.Where(prm => prm.id == subinfo.value).DefaultIfEmpty(null).First();
                if (target_resolution == null)
                {
                    continue;
                }

                resolutionList.resolutionlist.Add(target_resolution);
            }
            return resolutionList;
        }
        #endregion

        /// <summary>
        /// レコーダ圧縮フォーマット情報取得
        /// </summary>
        /// <param name="recorderid">全モデル情報取得結果</param>
        /// <param name="model">目的とする機種</param>
        /// <returns>true:正常 false:異常</returns>
        public CompListInfo GetRecorderCompressList(int recorderid, string model, string version, string baseModel = null)
        {
            // FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
            // このメソッド内では置き換えを行う。
            if (!ContainsCamera(model) && ContainsCamera(baseModel))
            {
                model = baseModel;
            }

            if (_CameraSettingResolution == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                return null;
            }
            
            // Compress rows come from RecorderSettingManager, and only their comp values are used
            // here.
            var compresslist = RecorderSettingManager.Instance.GetRecorderCompress(recorderid, model, version);

            if (compresslist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NORECORDERRESOLUTION + LOG_MSG_ERROR_PARAMETER + "recorderid=" + recorderid.ToString() + ", model=" + model);
                return null;
            }

            // complist collects distinct comps in row order. defcomp is overwritten each time a
            // new comp is added, so it ends as the last distinct comp.
            CompListInfo pCompList = new CompListInfo();
            pCompList.complist = new List<int>();

            foreach (var resoinfo in compresslist)
            {
                if (!pCompList.complist.Contains(resoinfo.comp))
                {
                    pCompList.complist.Add(resoinfo.comp);
                    // Example: comps 2, 1, 2, 3 give complist [2, 1, 3] and defcomp 3. No rows
                    // give an empty list and defcomp 0.
                    pCompList.defcomp = resoinfo.comp;
                }
            }

            return pCompList;
        }

        /// <summary>
        /// レコーダ解像度情報取得
        /// </summary>
        /// <param name="model">全モデル情報取得結果</param>
        /// <param name="model">目的とする機種</param>
        /// <param name="comp">Picture Quality引数</param>
        /// <param name="pResolutionList">目的となる解像度情報リスト[出力]</param>
        /// <returns>true:正常 false:異常</returns>
        public ResolutionInfo GetRecorderResolutionList(int recorderid, string model, int comp, string version, string baseModel = null)
        {
            // FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
            // このメソッド内では置き換えを行う。
            if (!ContainsCamera(model) && ContainsCamera(baseModel))
            {
                model = baseModel;
            }

            if (_CameraSettingResolution == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                return null;
            }

            // 対象レコーダの解像度情報を取得
            var resoinfolist = RecorderSettingManager.Instance.GetRecorderResolution(recorderid, model, comp, version, 0);

            // The rows fetched above were asked for stream 0. Every row is kept, whatever its
            // image pattern.
            if (resoinfolist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NORECORDERRESOLUTION + LOG_MSG_ERROR_PARAMETER + "recorderid=" + recorderid.ToString() + ", model=" + model + ", comp=" + comp.ToString());
                return null;
            }

            // defresolution starts as a new resolution object. It is replaced by a resolved row
            // while its name is null, and if no row resolves, that fresh object is returned as the
            // default.
            var defResolutionType = new ResolutionInfo();
            defResolutionType.resolutionlist = new List<resolution>();
            defResolutionType.defresolution = new resolution();

            foreach (var resoinfo in resoinfolist)
            {
                // 解像度情報リストを検索
                var target_resolution = this._CameraSettingResolution.resolutionlist.resolution.Where(prm => prm.id == resoinfo.resolutionid).DefaultIfEmpty(null).First();
                // Rows whose resolutionid is not in CameraSettingResolution.xml are skipped
                // without a log, so the list can be shorter than the recorder's rows.
                if (target_resolution == null)
                {
                    continue;
                }

                if (defResolutionType.defresolution.name == null)
                {
                    // 初期値のため先頭情報を格納
                    defResolutionType.defresolution = target_resolution;
                }

                // Order follows the recorder's rows, and duplicate ids are kept.
                defResolutionType.resolutionlist.Add(target_resolution);
            }

            return defResolutionType;
        }

        /// <summary>
        /// 解像度情報取得　(カメラ設定指定)
        /// </summary>
        /// <param name="model">目的とする機種</param>
        /// <param name="comp">Picture Quality引数</param>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        /// <param name="config">カメラ設定情報</param>
        /// <returns>true:正常 false:異常</returns>
        public ResolutionInfo GetResolutionList(string model,
            int comp,
            int width,
            int height,
            int imagePattern,
            configration config = null,
            string baseModel = null,
            int stream = 0)
        {
            // FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
            // このメソッド内では置き換えを行う。
            if (!ContainsCamera(model) && ContainsCamera(baseModel))
            {
                model = baseModel;
            }

            // This overload does not return null. Each failure gives a ResolutionInfo with an
            // empty list and a fresh resolution as default, so callers can read both members
            // without a null test.
            if (_CameraSettingResolution == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING, "model=" + model, "comp=" + comp.ToString(), "imagepattern=" + imagePattern.ToString());
                return new ResolutionInfo()
                {
                    defresolution = new resolution(),
                    resolutionlist = new List<resolution>()
                };
            }

            configration target_cameraconfig = config;

            if (target_cameraconfig == null)
            {
                // The stream is passed on so GetConfigBase can prefer a configration registered
                // for that stream.
                var camConf = GetConfig(model, comp, width, height, stream);
                if (camConf == null)
                {
                    APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETCAMERADATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                    ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING, "model=" + model, "comp=" + comp.ToString(), "imagepattern=" + imagePattern.ToString());
                    return new ResolutionInfo()
                    {
                        defresolution = new resolution(),
                        resolutionlist = new List<resolution>()
                    };
                }

                target_cameraconfig = camConf.camconf;
            }

            // 構成パターン番号から解像度情報定義リストを取得
            var typelist = this._CameraSettingResolution.typelist.resolutiontype.Where(prm => prm.id == target_cameraconfig.resolutiontype).DefaultIfEmpty(null).First();
            if (typelist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETRESOLUTIONDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + ", type=" + target_cameraconfig.resolutiontype.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION, "model=" + model, "comp=" + comp.ToString(), "imagepattern=" + imagePattern.ToString(), "type=" + target_cameraconfig.resolutiontype.ToString());
                return new ResolutionInfo()
                {
                    defresolution = new resolution(),
                    resolutionlist = new List<resolution>()
                };
            }

            var resolutionList = new ResolutionInfo();
            resolutionList.resolutionlist = new List<resolution>();

            // The type's default resolution is taken as it stands; it is not required to carry the
            // requested image pattern.
            resolutionList.defresolution = this._CameraSettingResolution.resolutionlist.resolution.Where(prm => prm.id == typelist.defresolution).DefaultIfEmpty(null).First();
            if (resolutionList.defresolution == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NODEFAULTRESOLUTIONDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + ", type=" + target_cameraconfig.resolutiontype.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION, "model=" + model, "comp=" + comp.ToString(), "imagepattern=" + imagePattern.ToString(), "type=" + target_cameraconfig.resolutiontype.ToString());
                return new ResolutionInfo()
                {
                    defresolution = new resolution(),
                    resolutionlist = new List<resolution>()
                };
            }

            // 種類リストからリストを作成
            foreach (var subinfo in typelist.resolutionid)
            {
                //参照する映像パターンのみ
                if (imagePattern != subinfo.imagepattern)
                {
                    // Only entries of the requested image pattern are kept. Example: a type with
                    // {value 5, pattern 1}, {value 6, pattern 2} and {value 7, pattern 1}, asked
                    // for imagePattern 1, gives resolutions 5 and 7.
                    continue;
                }
                // Entries whose value is missing from the resolution list are skipped silently.
                var target_resolution = this._CameraSettingResolution.resolutionlist.resolution.Where(prm => prm.id == subinfo.value).DefaultIfEmpty(null).First();
                if (target_resolution == null)
                {
                    continue;
                }

                resolutionList.resolutionlist.Add(target_resolution);
            }

            // An empty filtered list is reported, but the result is still returned with its
            // defresolution taken from the type.
            if (resolutionList.resolutionlist.Count == 0)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NODEFAULTRESOLUTIONDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + ", type=" + target_cameraconfig.resolutiontype.ToString() + ", imagepattern=" + imagePattern.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION, "model=" + model, "comp=" + comp.ToString(), "imagepattern=" + imagePattern.ToString(), "type=" + target_cameraconfig.resolutiontype.ToString());
            }

            return resolutionList;
        }

        /// <summary>
        /// レコーダ解像度情報取得
        /// </summary>
        /// <param name="model">全モデル情報取得結果</param>
        /// <param name="model">目的とする機種</param>
        /// <param name="comp">Picture Quality引数</param>
        /// <param name="pResolutionList">目的となる解像度情報リスト[出力]</param>
        /// <returns>true:正常 false:異常</returns>
        public ResolutionInfo GetRecorderResolutionList(int recorderid,
            string model,
            int comp,
            int imagePattern,
            string version,
            string baseModel = null,
            int stream = 0)
        {
            // FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
            // このメソッド内では置き換えを行う。
            if (!ContainsCamera(model) && ContainsCamera(baseModel))
            {
                model = baseModel;
            }

            if (_CameraSettingResolution == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION, "recorderid=" + recorderid.ToString(), "model=" + model, "comp=" + comp.ToString(), "imagepattern=" + imagePattern.ToString());
                return new ResolutionInfo()
                {
                    defresolution = new resolution(),
                    resolutionlist = new List<resolution>()
                };
            }

            // 対象レコーダの解像度情報を取得
            var resoinfolist = RecorderSettingManager.Instance.GetRecorderResolution(recorderid, model, comp, version, stream);
            // The stream argument was forwarded to RecorderSettingManager above, unlike the other
            // recorder overload, which asks for 0.
            if (resoinfolist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NORECORDERRESOLUTION + LOG_MSG_ERROR_PARAMETER + "recorderid=" + recorderid.ToString() + ", model=" + model + ", comp=" + comp.ToString() + ", imagepattern=" + imagePattern.ToString());
                ShowInvalidMessage(LOG_MSG_FILE_NAME_RECORDER_SETTING_RESOLUTION, "recorderid=" + recorderid.ToString(), "model=" + model, "comp=" + comp.ToString(), "imagepattern=" + imagePattern.ToString());
                return new ResolutionInfo()
                {
                    defresolution = new resolution(),
                    resolutionlist = new List<resolution>()
                };
            }

            // Same placeholder default as the other recorder overload: the first resolved row of
            // the pattern becomes defresolution.
            var defResolutionType = new ResolutionInfo();
            defResolutionType.resolutionlist = new List<resolution>();
            defResolutionType.defresolution = new resolution();

            // Rows of other image patterns are passed over before the id lookup.
            foreach (var resoinfo in resoinfolist)
            {
                //参照する映像パターンのみ
                if (resoinfo.imagepattern == imagePattern)
                {
                    // 解像度情報リストを検索
                    var target_resolution = this._CameraSettingResolution.resolutionlist.resolution.Where(prm => prm.id == resoinfo.resolutionid).DefaultIfEmpty(null).First();
                    if (target_resolution == null)
                    {
                        continue;
                    }

                    if (defResolutionType.defresolution.name == null)
                    {
                        // 初期値のため先頭情報を格納
                        defResolutionType.defresolution = target_resolution;
                    }

                    defResolutionType.resolutionlist.Add(target_resolution);
                }
            }

            // No row of this pattern resolved: the miss is reported, and the empty list with the
            // fresh default is returned.
            if (defResolutionType.resolutionlist.Count == 0)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NORECORDERRESOLUTION + LOG_MSG_ERROR_PARAMETER + "recorderid=" + recorderid.ToString() + ", model=" + model + ", comp=" + comp.ToString() + ", imagepattern=" + imagePattern.ToString());
                ShowInvalidMessage(LOG_MSG_FILE_NAME_RECORDER_SETTING_RESOLUTION, "recorderid=" + recorderid.ToString(), "model=" + model, "comp=" + comp.ToString(), "imagepattern=" + imagePattern.ToString());
            }
            return defResolutionType;
        }

        /// <summary>
        /// ビットレート情報取得　(カメラ設定指定)
        /// </summary>
        /// <param name="model">目的とする機種</param>
        /// <param name="comp">Picture Quality引数</param>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        /// <param name="qualityid">画質</param>
        /// <param name="rate">フレームレート</param>
        /// <param name="smartCoding">スマートコーディングON/OFF</param>
        /// <param name="bitrate">ビットレート</param>
        /// <returns>true:正常 false:異常</returns>
        public bitratelistitem GetBitRate(string model, int comp, int width, int height, int qualityid, int rate, int smartCoding, configration config = null, string baseModel = null)
        {
            // FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
            // このメソッド内では置き換えを行う。
            if (!ContainsCamera(model) && ContainsCamera(baseModel))
            {
                model = baseModel;
            }

            // Only the bitrate file is tested at this point.
            if (_CameraSettingBitrate == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_BITRATE);
                return null;
            }

            configration target_cameraconfig = config;

            if (target_cameraconfig == null)
            {
                // As in the list methods, a null config is resolved from model, comp, width and
                // height.
                var camConf = GetConfig(model, comp, width, height);
                if (camConf == null)
                {
                    APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETCAMERADATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + ", qualityid=" + qualityid.ToString() + ", rate=" + rate.ToString() + ", smartCoding=" + smartCoding.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                    ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString(), "rate=" + rate.ToString(), "quality=" + qualityid.ToString(), "smartcoding=" + smartCoding.ToString());
                    return null;
                }

                target_cameraconfig = camConf.camconf;
            }

            // 構成パターン番号からビットレートテーブル取得
            var bitratetabletype = this._CameraSettingBitrate.bitratetablelist.bitratetable.Where(prm => prm.id == target_cameraconfig.bitrate).DefaultIfEmpty(null).First();
            // camconf.bitrate is the id of a bitratetable; without that table the lookup stops
            // with null.
            if (bitratetabletype == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETBITRATETABLE + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + ", qualityid=" + qualityid.ToString() + ", rate=" + rate.ToString() + ", smartCoding=" + smartCoding.ToString() + ", tableid=" + target_cameraconfig.bitrate.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_BITRATE);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_BITRATE, "model=" + model, "comp=" + comp.ToString(), "width=" + width.ToString(), "height=" + height.ToString(), "rate=" + rate.ToString(), "quality=" + qualityid.ToString(), "smartcoding=" + smartCoding.ToString(), "bitratetable=" + target_cameraconfig.bitrate.ToString());
                return null;
            }

            // 解像度情報を検索
            int resolution = 0;
            // Maps size to id as GetConfig does, but without a log. An unknown size leaves
            // resolution 0, and the table is then searched for rows with resolutionid 0.
            var resoinfo = this._CameraSettingResolution.resolutionlist.resolution.Where(prm => prm.width == width).Where(prm => prm.height == height).DefaultIfEmpty(null).First();
            if (resoinfo != null)
            {
                resolution = resoinfo.id;
            }

            // 情報取得
            var bitinfo_radio = bitratetabletype.complist.Where(prm => prm.id == comp).Where(prm => prm.resolutionid == resolution).DefaultIfEmpty(null).First();
            // The table's complist is keyed by comp id and resolution id together; the first row
            // with both wins.
            if (bitinfo_radio == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETBITRATEDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + ", qualityid=" + qualityid.ToString() + ", rate=" + rate.ToString() + ", smartCoding=" + smartCoding.ToString() + ", tableid=" + target_cameraconfig.bitrate.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_BITRATE);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_BITRATE, "model=" + model, "comp=" + comp.ToString(), "resolutiont=" + resolution.ToString(), "rate=" + rate.ToString(), "quality=" + qualityid.ToString(), "smartcoding=" + smartCoding.ToString(), "bitratetable=" + target_cameraconfig.bitrate.ToString());
                return null;
            }

            // 情報取得
            var bitrateinfo = bitinfo_radio.bitratelist
                .Where(prm => prm.quality == qualityid)
                .Where(prm => prm.rate == rate)
                .Where(prm => prm.smartCoding == smartCoding)
                .DefaultIfEmpty(null)
                .First();
            // Within that row, the bitrate entry must match quality id, rate id and smartCoding
            // all at once. Example: quality 2, rate 30, smartCoding 0 needs an entry with exactly
            // those three values; 2, 30, 1 is a different entry.
            if (bitrateinfo == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETBITRATEDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + ", qualityid=" + qualityid.ToString() + ", rate=" + rate.ToString() + ", smartCoding=" + smartCoding.ToString() + ", tableid=" + target_cameraconfig.bitrate.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_BITRATE);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_BITRATE, "model=" + model, "comp=" + comp.ToString(), "resolutiont=" + resolution.ToString(), "rate=" + rate.ToString(), "quality=" + qualityid.ToString(), "smartcoding=" + smartCoding.ToString(), "bitratetable=" + target_cameraconfig.bitrate.ToString());
                return null;
            }

            // ビットレート情報リストで指定値のビットレートの情報を取得して返す
            var info = this._CameraSettingBitrate.bitratelist.bitrate.Where(prm => prm.id == bitrateinfo.value).DefaultIfEmpty(null).First();
            // The entry's value is itself an id into the global bitrate list, and that list's item
            // is the result.
            if (info == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETBITRATEDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + ", qualityid=" + qualityid.ToString() + ", rate=" + rate.ToString() + ", smartCoding=" + smartCoding.ToString() + ", tableid=" + target_cameraconfig.bitrate.ToString() + ", value=" + bitrateinfo.value.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_BITRATE);
                ShowInvalidMessage(LOG_MSG_FILE_NAME_CAMERA_SETTING_BITRATE, "model=" + model, "comp=" + comp.ToString(), "resolutiont=" + resolution.ToString(), "rate=" + rate.ToString(), "quality=" + qualityid.ToString(), "smartcoding=" + smartCoding.ToString(), "bitratetable=" + target_cameraconfig.bitrate.ToString(), "bitrate=" + bitrateinfo.value.ToString());
                return null;
            }
            return info;
        }

        /// <summary>
        /// モデルのストリーム同時伝送最大数（FORMAT.INFコマンドのビットレート制御情報逆順リストの先頭の値）を取得(追加ストリームのマルチ画面表示用)
        /// </summary>
        /// <param name="pdispCatalogName">カメラのディスプレイ表示名</param>
        /// <returns>モデルのストリーム同時伝送最大数(該当モデルが無い場合は固定値1を返却)</returns>
        public int GetMaxStreamCount(string dispCatalogName, string baseModel = null)
        {
            string findModelName;

            // FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
            // このメソッド内では置き換えを行う。
            if (!ContainsCamera(dispCatalogName) && ContainsCamera(baseModel))
            {
                dispCatalogName = baseModel;
            }

            // After substitution, an empty or null name gives 0 at once. An unread settings file
            // or an unknown model gives 1 below.
            if (String.IsNullOrEmpty(dispCatalogName))
            {
                return 0;
            }
            else
            {
                // For names that DeviceSettingCommon.IsRegistrableCamera accepts and IsI_PRO_Old
                // rejects, a leading two characters plus hyphen, or a leading asterisk, are
                // removed before matching. Example: "AB-X100" and "*X100" both become "X100".
                if (DeviceSettingCommon.IsRegistrableCamera(dispCatalogName) && !DeviceSettingCommon.IsI_PRO_Old(dispCatalogName))
                {
                    // 先頭　２桁‐　、もしくは　*で始まる場合は＊も含めて除く
                    findModelName = Regex.Replace(dispCatalogName, "^..-|^\\*", ""); // garsaVik XC仕様対応
                }
                else
                {
                    findModelName = dispCatalogName;
                }

                // 1 is the result of every not-found path after the empty-name test.
                int ret = 1;
                bool findModel = false;

                if (this._CameraSetting == null)
                {
                    APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                    return ret;
                }

                // Categories without a camsetting are skipped here instead of ending the search.
                foreach (var cat in this._CameraSetting.categorylist.category)
                {
                    // カテゴリに該当する情報を検索
                    var camera_info = this._CameraSetting.camsettinglist.Where(parm => parm.category == cat.id).DefaultIfEmpty(null).First();
                    if (camera_info != null)
                    {
                        foreach (var info in camera_info.settinglist)
                        {
                            // 該当モデルを検索
                            var model = info.modellist.model.Where(parm => parm.name.Contains(findModelName)).DefaultIfEmpty(null).First();
                            // The match runs the other way from SearchModel: a model entry
                            // qualifies when its name contains the stripped input. Example: input
                            // "X100" matches an entry named "X100-S", and the first such entry in
                            // file order supplies maxstream.
                            if (model != null)
                            {
                                ret = model.maxstream;
                                findModel = true;
                                break;
                            }
                        }

                        // Stops the category loop once one setting list produced a match.
                        if (findModel)
                        {
                            break;
                        }
                    }
                }


                return ret;
            }
        }

        /// <summary>
        /// モデルのカテゴリを取得
        /// </summary>
        /// <param name="model">モデル名</param>
        /// <returns>モデルのカテゴリID(見つからない場合は0を返却)</returns>
        public int GetCategory(string model, string baseModel = null)
        {
            // FLでの品番は代替品番となっている場合があるが、幾つかのキーは元のモデル名をキーとする設定が含まれているため
            // このメソッド内では置き換えを行う。
            if (!ContainsCamera(model) && ContainsCamera(baseModel))
            {
                model = baseModel;
            }

            // Only suffix matching is used in this method, with no substring fallback and no "その他"
            // fallback.
            if (this._CameraSetting == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                return 0;
            }
            
            foreach(var category in this._CameraSetting.categorylist.category)
            { 
                // カテゴリに該当する情報を検索
                var camera_info = this._CameraSetting.camsettinglist.Where(prm => prm.category == category.id).DefaultIfEmpty(null).First();
                // A category without a camsetting returns 0 for the whole call.
                if (camera_info == null)
                {
                    APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOCAMERACATEGORY + LOG_MSG_ERROR_PARAMETER + "category id =" + category.id + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                    return 0;
                }

                // カテゴリ内モデルリストループ
                foreach (var info in camera_info.settinglist)
                {
                    if (SearchModel(info.modellist.model, model))
                    {
                        // Returns the id of the first category, in file order, holding a suffix
                        // match.
                        return category.id;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// モデルが存在するかを確認
        /// </summary>
        /// <param name="model">モデル名</param>
        /// <returns>モデルの存在状況(モデズが存在するときはtrueを、それ以外はfalseを返却)</returns>
        public bool ContainsCamera(string model)
        {
            // Null or empty names are never found. This is what lets the baseModel substitutions
            // ignore a missing baseModel.
            if (!String.IsNullOrEmpty(model))
            {
                string findModelName;

                // Same prefix stripping as GetMaxStreamCount.
                if (DeviceSettingCommon.IsRegistrableCamera(model) && !DeviceSettingCommon.IsI_PRO_Old(model))
                {
                    // 先頭　２桁‐　、もしくは　*で始まる場合は＊も含めて除く
                    findModelName = Regex.Replace(model, "^..-|^\\*", ""); // garsaVik XC仕様対応
                }
                else
                {
                    findModelName = model;
                }

                // Stripping leaves an empty name only when the input was a bare prefix, such as
                // "*". An empty name, like a missing settings file, gives false.
                if (!String.IsNullOrEmpty(findModelName) && this._CameraSetting != null)
                {

                    // Walks camsettinglist directly, so every camsetting counts, including ones
                    // whose category is absent from categorylist.
                    foreach (var camera_info in this._CameraSetting.camsettinglist)
                    {
                        foreach (var info in camera_info.settinglist)
                        {
                            // 該当モデルを検索
                            var modeldata = info.modellist.model.Where(parm => parm.name.Contains(findModelName)).DefaultIfEmpty(null).First();
                            // True when any model entry's name contains the stripped input. The
                            // other direction, input containing a name, is not tested here, so
                            // ContainsCamera can be false where SearchModelContains would match.
                            if (modeldata != null)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// その他カテゴリのカメラ情報を取得
        /// </summary>
        /// <param name="pcamsetting">その他カテゴリのカメラ情報[出力]</param>
        /// <param name="pcat">その他カテゴリ情報[出力]</param>
        /// <returns>true:正常 false:異常</returns>
        private bool GetEtcCamSetting(ref camsetting pcamsetting, ref category pcat)
        {
            // その他カテゴリ設定取得
            var cat = this._CameraSetting.categorylist.category.Where(prm => prm.name == CATEGORY_ETC).DefaultIfEmpty(null).First();
            // Finds the category named by CATEGORY_ETC; no such category gives false.
            if (cat == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOTARGETCAMERADATA + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                return false;
            }

            // その他カテゴリのカメラ情報を取得
            var camsetting = this._CameraSetting.camsettinglist.Where(prm => prm.category == cat.id).DefaultIfEmpty(null).First();

            // その他カテゴリ内、先頭情報を抽出
            pcamsetting = camsetting.settinglist.DefaultIfEmpty(null).First();
            // Only the first setting of that category is used as the fallback. An empty
            // settinglist gives false.
            if (pcamsetting == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOETCCATEGORY + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                return false;
            }
            // pcat is assigned only on success, so on failure the caller's category stays as it
            // was passed.
            pcat = cat;

            return true;
        }

        /// <summary>
        /// その他カテゴリカメラ設定情報を取得
        /// </summary>
        /// <param name="comp">画質</param>
        /// <param name="resolution">解像度</param>
        /// <param name="conf">カメラ設定情報[出力]</param>
        /// <param name="cat">カテゴリ情報[出力]</param>
        /// <returns>true:正常 false:異常</returns>
        private bool GetEtcCamConf(int comp, int resolution, ref configration conf, ref category cat)
        {
            // その他カテゴリカメラ情報を取得
            camsetting etccam = null;
            // Relies on GetEtcCamSetting for the fallback setting; the category comes back through
            // cat.
            if (!GetEtcCamSetting(ref etccam, ref cat))
            {
                return false;
            }

            // 画質情報からカメラ設定情報を取得
            List<configration> config_list = etccam.configrationlist.Where(
                        prm => prm.comp == comp
                    ).ToList<configration>();
            // With no configration for the requested comp, the search is repeated with the
            // fallback setting's defaultcomp. The returned conf can therefore carry a different
            // comp from the one asked for.
            if (config_list.Count() == 0)
            {
                config_list = null;

                // 画質を円盤レートにして再度検索
                config_list = etccam.configrationlist.Where(
                    prm => prm.comp == etccam.defaultcomp
                    ).ToList<configration>();

                // 円盤レートで見つからない場合は異常終了
                if (config_list.Count() == 0)
                {
                    APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOETCTARGETCOMPDATA + LOG_MSG_ERROR_PARAMETER + "comp=" + comp.ToString() + ", resolution=" + resolution.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                    return false;
                }
            }

            // def_conf remembers the first non-null configration, used as the answer when no
            // resolution matches.
            configration def_conf = null;
            foreach (var info in config_list)
            {
                if (info == null)
                {
                    continue;
                }

                // デフォルト値を取得
                if (def_conf == null)
                {
                    def_conf = info;
                }

                // 解像度一致しているか
                if (info.resolution == resolution)
                {
                    // The loop does not break, so the last configration with a matching resolution
                    // wins. Example: entries A(res 3), B(res 5) and C(res 5) give C for resolution
                    // 5; for resolution 9 none matches and A is used.
                    conf = info;
                }
            }

            // 取得結果確認
            if ((conf == null)
             && (def_conf == null))
            {
                // 一致するものがない場合、かつ、デフォルト値もない場合は異常
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOETCCAMERATDATA + LOG_MSG_ERROR_PARAMETER + "comp=" + comp.ToString() + ", resolution=" + resolution.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                // Reached only when every entry of the list was null.
                return false;
            }

            // 一致するものがない場合は先頭のものを返却する。
            if (conf == null)
            {
                // conf arrives as null from GetConfigBase, so this is where the first entry fills
                // it.
                conf = def_conf;
            }

            return true;
        }

        /// <summary>
        /// モデル検索
        /// </summary>
        /// <param name="modellist">モデルリスト</param>
        /// <param name="input">入力モデル</param>
        /// <returns>true：あり、false：なし</returns>
        private bool SearchModel(List<model> modellist, string model)
        {
            //入力チェック
            if (model.Length <= 0 )
            {
                // An empty model never matches; the name's length is read before modellist is
                // tested.
                return false;
            }
            if (modellist == null)
            {
                return false;
            }

            foreach (var info in modellist)
            {
                // Suffix test: the input must end with the entry's name. Names longer than the
                // input are passed over, so Substring always gets a valid start index.
                if (model.Length >= info.name.Length)
                {
                    // Example: "AB-X100" has length 7 and the entry "X100" has length 4, so
                    // Substring(3) gives "X100" and the test passes. "X100-S" would fail here.
                    if (model.Substring(model.Length - info.name.Length) == info.name)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Looser fallback to SearchModel: true when the input contains any entry's name anywhere.
        /// Example: "X100-S" contains "X100". Empty input and a null list give false.
        /// </summary>
        private bool SearchModelContains(List<model> modellist, string model)
        {
            // 入力チェック
            if (model.Length <= 0)
            {
                return false;
            }

            if (modellist == null)
            {
                return false;
            }

            foreach (var info in modellist)
            {
                if (model.Contains(info.name))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// カメラ指定情報取得
        /// </summary>
        /// <param name="model">目的とする機種</param>
        /// <param name="comp">Picture Quality引数</param>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        /// <param name="conf">カメラ指定情報</param>
        /// <returns>true:正常 false:異常</returns>
        private ConfigInfo GetConfig(string model, int comp, int width, int height, int stream = 0)
        {
            // The size-to-id step needs the resolution table, so without it no configration can be
            // chosen.
            if (this._CameraSettingResolution == null)
            {
                // 解像度ファイルが存在しない場合はこのメソッドは終了
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                return null;
            }

            // 目的となる解像度から対応するリソースを特定
            int resolution = 0;
            // The first resolution whose width and height both match gives the id. Example: a
            // table entry {id 4, 1280, 720} makes 1280x720 map to 4.
            var resoinfo = this._CameraSettingResolution.resolutionlist.resolution.Where(
                 prm => prm.width == width
            ).Where(
                prm => prm.height == height
            ).DefaultIfEmpty(null).First();
            if (resoinfo != null)
            {
                resolution = resoinfo.id;
            }
            else
            {
                // 見つからない場合は解像度を0に設定
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.WARNING, LOG_MSG_ERROR_NOTARGETRESOLUTIONDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", stream=" + stream.ToString() + ", width=" + width.ToString() + ", height=" + height.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
            }

            // An unmatched size is passed on as resolution 0, the id GetConfigBase tries as the
            // catch-all row for a comp.
            return GetConfigBase(model, comp, resolution, stream);
        }

        /// <summary>
        /// Finds the camsetting for the model, then the configration for comp, stream and
        /// resolution, and falls back to the "その他" category when either is missing. It returns null
        /// only when the settings file is unread, when a category has no camsetting, or when the
        /// fallback also fails.
        /// </summary>
        private ConfigInfo GetConfigBase(string model, int comp, int resolution, int stream)
        {
            if (_CameraSetting == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                return null;
            }

            category pcategory = null;

            camsetting pcamsetting = null;

            // カメラ設定ファイル指定リソース最終取得
            foreach(var categroy in this._CameraSetting.categorylist.category)
            {

                // カテゴリに該当する情報を検索
                var camera_info = this._CameraSetting.camsettinglist.Where(prm => prm.category == categroy.id).DefaultIfEmpty(null).First();
                // A category listed without a camsetting ends the lookup with null, before the
                // "その他" fallback is tried.
                if (camera_info == null)
                {
                    APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOCAMERACATEGORY + LOG_MSG_ERROR_PARAMETER + "category id =" + categroy.id + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                    return null;
                }

                foreach (var info in camera_info.settinglist)
                {
                    // Suffix matching comes first, in file order of the category's setting lists.
                    if (SearchModel(info.modellist.model, model))
                    {
                        pcategory = categroy;
                        pcamsetting = info;
                        break;
                    }
                }

                // The substring fallback runs only inside the same category, before the next
                // category is tried.
                if (pcamsetting == null)
                {
                    // カテゴリ内モデルリストループ
                    foreach (var info in camera_info.settinglist)
                    {
                        // 指定モデルが見つかったか
                        if (SearchModelContains(info.modellist.model, model))
                        {
                            pcamsetting = info;
                            break;
                        }
                    }
                }

                if (pcamsetting != null)
                {
                    break;
                }

            }

            // 指定モデルが見つからなかった場合は「その他」カテゴリにあるか確認する。
            // 「その他」カテゴリに見つからなかった場合は、「その他」カテゴリのモデルを採用する。
            configration pconfig = null;
            // Configrations are tried from most to least specific. Example: comp 1, stream 2,
            // resolution 7, with only an entry {comp 1, stream 0, resolution 0}. The first query
            // fails, comp with resolution 7 alone fails, then comp 1, stream 2, resolution 0
            // fails, and the last query, comp 1 with resolution 0, finds it.
            if (pcamsetting != null)
            {
                // Exact match on comp, stream and resolution.
                pconfig = pcamsetting.configrationlist.Where(prm => prm.comp == comp)
                .Where(prm => prm.stream == stream).Where(prm => prm.resolution == resolution).DefaultIfEmpty(null).First();

                // Any stream for this comp and resolution.
                if (pconfig == null)
                {
                    pconfig = pcamsetting.configrationlist.Where(prm => prm.comp == comp)
                .Where(prm => prm.resolution == resolution).DefaultIfEmpty(null).First();
                }

                // Rows with resolution 0 act as the catch-all for a comp. The step is skipped when
                // resolution is already 0, since the two queries above covered that case.
                if (pconfig == null && resolution > 0)
                {
                    pconfig = pcamsetting.configrationlist.Where(prm => prm.comp == comp)
                .Where(prm => prm.stream == stream).Where(prm => prm.resolution == 0).DefaultIfEmpty(null).First();

                    if (pconfig == null)
                    {
                        // Last try inside the model's own setting: this comp with resolution 0 and
                        // any stream.
                        pconfig = pcamsetting.configrationlist.Where(prm => prm.comp == comp)
                    .Where(prm => prm.resolution == 0).DefaultIfEmpty(null).First();
                    }
                }
            }

            // Reached both when the model was not found and when it was found without a
            // configration for this comp. Either way the "その他" fallback is tried, after a warning
            // is logged.
            if (pconfig == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.WARNING, LOG_MSG_ERROR_NOTARGETCAMERADATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", resolution=" + resolution.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);

                // 「その他」カテゴリを取得
                if (!GetEtcCamConf(comp, resolution, ref pconfig, ref pcategory))
                {
                    // No usable fallback either, so the caller gets null.
                    APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOETCCAMERATDATA + LOG_MSG_ERROR_PARAMETER + "model=" + model + ", comp=" + comp.ToString() + ", resolution=" + resolution.ToString() + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING);
                    return null;
                }
                // The returned ConfigInfo carries the input model name and pconfig's comp. That
                // comp differs from the requested one when GetEtcCamConf fell back to defaultcomp.
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.WARNING, LOG_MSG_WARNING_GETETCDATA);
            }
            
            // 画質情報からカメラ設定情報を取得
            return new ConfigInfo
            {
                category = pcategory,
                model = model,
                comp = pconfig.comp,
                camconf = pconfig
            };
        }

        // カメラ設定ファイルを読み込む
        private void Load()
        {
            // カメラ設定ファイルを読み込む
            ReadCameraSetting();

            // 解像度設定ファイルを読み込む
            ReadCameraSettingResolution();

            // レート設定ファイルを読み込む
            ReadCameraSettingRate();

            // 画質設定ファイルを読み込む
            ReadCameraSettingQuality();

            // ビットレート設定ファイルを読み込む
            ReadCameraSettingBitrate();
        }

        // ビットレート設定ファイルを読み込む
        private bool ReadCameraSettingBitrate()
        {
            // The path is the application XML folder, a backslash and the file name.
            string filename = ConstantManager.GetApplicationXmlPath() + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_BITRATE;

            // A missing file is logged and the field stays null. Load ignores the false result, so
            // the manager is still created and each lookup reports the unread file.
            if (!File.Exists(filename))
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEEXISTS + filename);
                return false;
            }

            // The file is opened read-only. An exception from opening or deserializing is not
            // caught in this class, so it propagates out of the constructor and
            // _CameraSettingManager stays null.
            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            XmlSerializer xs = null;
            xs = new XmlSerializer(typeof(CameraSettingBitrate));
            // XmlSerializer builds the whole CameraSettingBitrate object graph from the file in
            // one call.
            _CameraSettingBitrate = (CameraSettingBitrate)xs.Deserialize(fs);
            fs.Close();

            return true;
        }

        // 画質設定ファイルを読み込む
        private bool ReadCameraSettingQuality()
        {
            // Same read steps as the bitrate file, filling _CameraSettingQuality.
            string filename = ConstantManager.GetApplicationXmlPath() + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY;

            if (!File.Exists(filename))
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEEXISTS + filename);
                return false;
            }

            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            XmlSerializer xs = null;
            xs = new XmlSerializer(typeof(CameraSettingQuality));
            _CameraSettingQuality = (CameraSettingQuality)xs.Deserialize(fs);
            fs.Close();

            return true;
        }

        // レート設定ファイルを読み込む
        private bool ReadCameraSettingRate()
        {
            // Same read steps, filling _CameraSettingRate.
            string filename = ConstantManager.GetApplicationXmlPath() + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RATE;

            if (!File.Exists(filename))
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEEXISTS + filename);
                return false;
            }

            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            XmlSerializer xs = null;
            xs = new XmlSerializer(typeof(CameraSettingRate));
            _CameraSettingRate = (CameraSettingRate)xs.Deserialize(fs);
            fs.Close();

            return true;
        }

        // 解像度設定ファイルを読み込む
        private bool ReadCameraSettingResolution()
        {
            // Same read steps, filling _CameraSettingResolution, which the size-to-id lookups and
            // every resolution and image-pattern method depend on.
            string filename = ConstantManager.GetApplicationXmlPath() + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION;

            if (!File.Exists(filename))
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEEXISTS + filename);
                return false;
            }

            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            XmlSerializer xs = null;
            xs = new XmlSerializer(typeof(CameraSettingResolution));
            _CameraSettingResolution = (CameraSettingResolution)xs.Deserialize(fs);
            fs.Close();

            return true;
        }

        // カメラ設定ファイルを読み込む
        private bool ReadCameraSetting()
        {
            // Read first by Load. Its data drives every model and category lookup in this class.
            string filename = ConstantManager.GetApplicationXmlPath() + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING;

            if (!File.Exists(filename))
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEEXISTS + filename);
                return false;
            }

            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            XmlSerializer xs = null;
            xs = new XmlSerializer(typeof(CameraSetting));
            _CameraSetting = (CameraSetting)xs.Deserialize(fs);
            fs.Close();

            return true;
        }


        // 解像度読込判定
        public bool CheckReadResolution()
        {
            // Tests the three levels a resolution lookup walks, and each missing level logs its
            // own message.
            if (_CameraSettingResolution == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                return false;
            }

            if (_CameraSettingResolution.resolutionlist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NORESOLUTIONLIST + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                return false;
            }

            if (_CameraSettingResolution.resolutionlist.resolution == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NORESOLUTION + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_RESOLUTION);
                return false;
            }

            return true;
        }

        // 画質情報確認
        public bool CheckReadQuality()
        {
            // Tests the three levels a quality lookup walks, each with its own log message.
            if (_CameraSettingQuality == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_FILEUNREAD + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY);
                return false;
            }

            if (_CameraSettingQuality.qualitylist == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOREQUALITYLIST + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY);
                return false;
            }

            if (_CameraSettingQuality.qualitylist.quality == null)
            {
                APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, LOG_MSG_ERROR_NOQUALITY + LOG_MSG_ERROR_FILENAME + "\\" + LOG_MSG_FILE_NAME_CAMERA_SETTING_QUALITY);
                return false;
            }

            return true;
        }

        // エラー表示
        private static void ShowInvalidMessage(string fileName, params string[] messageParam)
        {
            // Builds a multi-line text: a header, "param:", one line per parameter, then the file
            // name. Example: ("CameraSettingRate.xml", "model=A", "comp=1") gives the header
            // lines, "model=A", "comp=1" and "filename=CameraSettingRate.xml".
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Reference error occurred.");
            sb.AppendLine("param:");
            foreach (var info in messageParam)
            {
                sb.AppendLine(info);
            }

            sb.AppendLine("filename=" + fileName);

            string msg = sb.ToString();

            // Logged at ERROR level whether or not the dialog is shown.
            APLog.PrintEx(LOG_MSG_TITTLE, APLog.LogLevel.ERROR, msg);


            // The dialog appears only when the ShowInvalidMessage setting read through
            // ConstantManager equals 1.
            if (ConstantManager.Instance.GetAsInt("ShowInvalidMessage") == 1)
            {
                // MessageBox.Show is modal, so the calling thread waits until the user closes the
                // warning.
                MessageBox.Show(msg, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region public stracture
        /// <summary>
        /// 解像度ID（詳細設定の解像度の値。運用画面の JPEG 解像度の一覧が 2048x1536 に与える値）
        /// </summary>
        public enum ResolutionId
        {
            RESOLUTION_2048_1536 = 5,
        }

        /// <summary>
        /// カメラ情報構造体
        /// </summary>
        public class CamInfo
        {
            /// <summary>
            /// カメラ指定情報
            /// </summary>
            public ConfigInfo camconfig { get; set; }
            /// <summary>
            /// 解像度情報リスト
            /// </summary>
            public ResolutionInfo resolution { get; set; }
            /// <summary>
            /// フレームレート情報リスト
            /// </summary>
            public RateInfo rate { get; set; }
            /// <summary>
            /// 画質情報リスト
            /// </summary>
            public QualityInfo quality { get; set; }
            /// <summary>
            /// レコーディングサポートの有無
            /// </summary>
            public bool isecording { get; set; }
            /// <summary>
            /// ビットレート情報
            /// </summary>
            public bitratelistitem bitrate { get; set; }
        }

        /// <summary>
        /// カメラ指定情報構造体
        /// </summary>
        public class ConfigInfo
        {
            /// <summary>
            /// カテゴリ情報
            /// </summary>
            public category category { get; set; }
            /// <summary>
            /// モデル情報
            /// </summary>
            public string model { get; set; }
            /// <summary>
            /// Picture Quality情報
            /// </summary>
            public int comp { get; set; }
            /// <summary>
            /// カメラ指定情報
            /// </summary>
            public configration camconf { get; set; }
        }

        /// <summary>
        /// 解像度情報構造体
        /// </summary>
        public class ResolutionInfo
        {
            /// <summary>
            /// デフォルト情報
            /// </summary>
            public resolution defresolution { get; set; }
            /// <summary>
            /// 解像度情報リスト
            /// </summary>
            public List<resolution> resolutionlist { get; set; }
        }

        /// <summary>
        /// フレームレート情報構造体
        /// </summary>
        public class RateInfo
        {
            /// <summary>
            /// デフォルト情報
            /// </summary>
            public rate defrate { get; set; }
            /// <summary>
            /// フレームレート情報リスト
            /// </summary>
            public List<rate> ratelist { get; set; }
        }

        /// <summary>
        /// 画質情報構造体
        /// </summary>
        public class QualityInfo
        {
            /// <summary>
            /// デフォルト情報
            /// </summary>
            public quality defquality { get; set; }
            /// <summary>
            /// 画質情報リスト
            /// </summary>
            public List<quality> qualitylist { get; set; }
        }

        /// <summary>
        /// 圧縮フォーマット情報構造体
        /// </summary>
        public class CompListInfo
        {
            /// <summary>
            /// デフォルト情報
            /// </summary>
            public int defcomp { get; set; }
            /// <summary>
            /// 画質情報リスト
            /// </summary>
            public List<int> complist { get; set; }
        }
        #endregion

    }

}
