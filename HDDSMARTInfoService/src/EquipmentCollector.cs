/*
 * Builds the equipment key list that EquipmentManager loads, then selects the equipment whose disk
 * information should be collected. The constructor clears the static key list, reads every
 * equipment row and its cameras from AsDB, and adds one EquipmentKey per row with its time-zone
 * data and camera keys. It then calls Load on the manager and AfterLogOn(1) on each loaded
 * equipment. GetHDDSmartTargetEquipment reads the equipment table again and looks up each IconType
 * through EquipmentManager.Instance, which the constructor has already loaded, so the constructor
 * must finish before that method is called.
 */
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.FW.Equipments;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace HDDSMARTInfoService
{
    /// <summary>
    /// HDD情報収集処理に必要な機器情報の収集クラス
    /// </summary>
    public class EquipmentCollector
    {
        #region コンストラクタ

        /// <summary>
        /// HDD情報収集サービスで使用するIEquimpentを管理生成します。
        /// </summary>
        public EquipmentCollector()
        {
            //AsDBからキャッシュを作成。
            Initialize();
        }

        #endregion コンストラクタ

        /// <summary>
        /// HDD情報収集対象の機器情報取得処理を行います。
        /// </summary>
        /// <returns>EquipmentModelのリスト</returns>
        public List<EquipmentModel> GetHDDSmartTargetEquipment()
        {
            // 戻り値
            List<EquipmentModel> equipModel = new List<EquipmentModel>();
            // 機器情報を取得する為、クラスをインスタンス化
            EquipmentInfo equipInfo = new EquipmentInfo();
            // 機器情報格納用の変数
            Collection<EquipmentModel> equipModelList = null;

            // AsDBから機器情報テーブルの情報を取得
            if (equipInfo.GetEquipmentList(out equipModelList) == 0)
            {
                // HDD情報取得対象のカタログタイプの機器を絞込み
                //対象のIconTypeに一致する機器情報だけを取得
                foreach (EquipmentModel equip in equipModelList)
                {
                    // 機器構成なし機器となる機器IDを選択肢から外す
                    if (equip.EquipmentId != 0)
                    {
                        //機器のIconTypeを取得
                        string iconInfo = EquipmentManager.Instance.GetInfo<string>(equip.EquipmentId, "IconType");

                        // Nxもしくはiパノラマ機器であるならば
                        if (iconInfo == "NX100" || iconInfo == "NX200" || iconInfo == "NX300" ||
                            iconInfo == "NX400" || iconInfo == "NX400ACT" || iconInfo == "NX400STB")
                        {
                            // バージョン取得
                            double version = 0.0;
                            // 3.1-Rd未満の機器であればデータ取得対象ではないのでチェックを行う
                            if (Double.TryParse(EquipmentManager.AdjustVersion(equip.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out version))
                            {
                                // This check is reached only when the adjusted version string
                                // parses under the invariant culture; a string that does not parse
                                // skips the equipment. Parsed values of 3.1 or 3.2 are kept, while
                                // 3.0 is dropped.
                                if (version >= 3.1)
                                {
                                    equipModel.Add(equip);
                                }
                            }
                        }
                        // garsaVik_RecorderもしくはStLineの機器であるならば
                        if (iconInfo == "NU101" || iconInfo == "NU201" || iconInfo == "NU300" || iconInfo == "NU301" ||
                            iconInfo == "NX210" || iconInfo == "NX210ACT" || iconInfo == "NX210STB" ||
                            iconInfo == "NX310" || iconInfo == "NX310ACT" || iconInfo == "NX310STB" ||
                            iconInfo == "NX410" || iconInfo == "NX410ACT" || iconInfo == "NX410STB" ||
                            iconInfo == "NX510" || iconInfo == "NX510ACT" || iconInfo == "NX510STB")
                        {
                            // Icon types in this group are added whatever their version. None of
                            // them appears in the version-checked group above, so an equipment is
                            // added to the result at most once.
                            equipModel.Add(equip);
                        }
                    }
                }
            }

            // データ取得対象の機器情報をを返却
            return equipModel;
        }

        #region Initialize()
        /// <summary>
        /// Equipmentの情報を取得し、EquipmentManagerを初期化します。
        /// </summary>
        private void Initialize()
        {
            // equipmentKeyリストを初期化
            EquipmentManager.ClearEquipmentKeyList();

            // AsDBに対して接続
            using (EquipmentInfo eqInfo = new EquipmentInfo())
            {
                //機器情報取得
                Collection<EquipmentModel> collEquipmentModel = null;
                // Keys are added only when the call returns 0. For any other value the key list
                // stays empty after the clear above, and Load and the AfterLogOn loop still run.
                if (eqInfo.GetEquipmentList(out collEquipmentModel) == 0)
                {
                    foreach (EquipmentModel equipmentModel in collEquipmentModel)
                    {
                        // The ten nullable summer-time start fields are copied into the array in
                        // order 1 to 10. The end fields on the next line use the same order, so
                        // index n of both arrays comes from field n+1.
                        DateTime?[] summerOnDateTime = new DateTime?[10] { equipmentModel.SummerOnDateTime1, equipmentModel.SummerOnDateTime2, equipmentModel.SummerOnDateTime3, equipmentModel.SummerOnDateTime4, equipmentModel.SummerOnDateTime5, equipmentModel.SummerOnDateTime6, equipmentModel.SummerOnDateTime7, equipmentModel.SummerOnDateTime8, equipmentModel.SummerOnDateTime9, equipmentModel.SummerOnDateTime10 };
                        DateTime?[] summerOffDateTime = new DateTime?[10] { equipmentModel.SummerOffDateTime1, equipmentModel.SummerOffDateTime2, equipmentModel.SummerOffDateTime3, equipmentModel.SummerOffDateTime4, equipmentModel.SummerOffDateTime5, equipmentModel.SummerOffDateTime6, equipmentModel.SummerOffDateTime7, equipmentModel.SummerOffDateTime8, equipmentModel.SummerOffDateTime9, equipmentModel.SummerOffDateTime10 };

                        // 機器毎のタイム情報作成
                        TimeInfo eqTimeInfo = new TimeInfo(
                            equipmentModel.TimeZone,
                            Convert.ToByte(equipmentModel.TimeZoneType),
                            summerOnDateTime,
                            summerOffDateTime,
                            equipmentModel.TimeZoneArea);

                        // CameraInfoクラスの定義
                        Collection<CameraKey> cameraInfos = new Collection<CameraKey>();

                        // AsDB検索用のクラスの実装
                        using (Camera cameraInfo = new Camera())
                        {
                            // This stays null unless GetCameraList fills it. When that call does
                            // not return 0, cameraInfos remains empty, and the EquipmentKey below
                            // is still added with no cameras.
                            Collection<CameraModel> cameraModel = null;

                            // 該当機器のカメラ情報全件数ロード
                            if (cameraInfo.GetCameraList(equipmentModel.EquipmentId, out cameraModel) == 0)
                            {
                                // FourStreamMode belongs to the equipment, not to the camera, so
                                // every camera of one equipment takes the same branch.
                                foreach (CameraModel camera in cameraModel)
                                {
                                    // 多画面モードかどうかでカメラ登録を分ける
                                    //　→多画面モードでなければそのまま登録する
                                    if (equipmentModel.FourStreamMode == 0 ||
                                        equipmentModel.FourStreamMode == 1)
                                    {
                                        // The boolean passed here is true only when GetTarget
                                        // equals 2. Convert.ToInt16 throws OverflowException if
                                        // ChannelId falls outside the Int16 range, which aborts
                                        // the whole Initialize call.
                                        cameraInfos.Add(new CameraKey(
                                                                camera.CameraId,
                                                                Convert.ToInt16(camera.ChannelId),
                                                                camera.GetTarget == 2,
                                                                camera.TimeZone));
                                    }
                                    //多画面モードならば、アドバンスモード判定を追加しなければならない。
                                    else
                                    {
                                        // For FourStreamMode values other than 0 and 1, only
                                        // cameras whose EncChannelId is 1 are registered. For
                                        // example, with mode 2 and cameras whose EncChannelId
                                        // values are 1, 2, 3 and 4, only the first camera becomes
                                        // a CameraKey.
                                        if (camera.EncChannelId == 1)
                                        {
                                            cameraInfos.Add(new CameraKey(
                                                            camera.CameraId,
                                                            Convert.ToInt16(camera.ChannelId),
                                                            camera.GetTarget == 2,
                                                            camera.TimeZone));
                                        }
                                    }
                                }
                            }
                        }

                        // EquipmentKey作成
                        EquipmentManager.AddEquipmentKey(new EquipmentKey(
                            equipmentModel.EquipmentId,
                            equipmentModel.CatalogName,
                            equipmentModel.VersionNo,
                            eqTimeInfo,
                            cameraInfos));
                    }
                }
            }

            // EquipmentManagerの初期化を行う。
            EquipmentManager.Instance.Load();


            //HDDSMARTは、各機器にアクセスしない。
            foreach (KeyValuePair<int, IEquipment> kv in EquipmentManager.Instance.Equipments)
            {
                // This runs after Load, so the Equipments dictionary holds the entries built from
                // the keys added above. Every equipment receives the same argument, 1.
                kv.Value.AfterLogOn(1);
            }
        }
        #endregion
    }
}
