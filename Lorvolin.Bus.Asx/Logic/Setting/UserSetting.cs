/*
 * Provides user-account reads and writes, and a few per-camera display-table operations, over a
 * single SqlUserSetting helper whose properties double as this class's public properties. Each
 * method puts its inputs on the helper, passes one of the helper's transaction callbacks to
 * SQLiteDBConnection.ExecTransCommand, and reads results such as CollectionUserDataModel,
 * RepetitionCount or EquipmentUsage back from it. Because the helper is shared, each call
 * overwrites what the previous one left, so a collection or count must be read before the next
 * call. Add and update run a user-ID duplicate check first and write only when it finds no repeat.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.AsDB;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <remarks>
    /// ユーザ設定
    /// </remarks>
    public class UserSetting : IDisposable
    {
        #region Function

        /// <remarks>
        /// ユーザ設定
        /// </remarks>
        public UserSetting()
        {
            // This helper holds all the state that the properties and methods below share, and it
            // lives until Dispose.
            this.sqlUserSetting = new SqlUserSetting();
        }

        /// <remarks>
        /// Disposable.
        /// </remarks>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <remarks>
        /// Disposable.
        /// </remarks>
        /// <param name="disposing">
        /// 本メソッドで明示的に解放するか否か
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Nulling the helper makes a second Dispose harmless, but any property or method used
            // after this would dereference null.
            if ((disposing) && (this.sqlUserSetting != null))
            {
                this.sqlUserSetting.Dispose();
                this.sqlUserSetting = null;
            }
        }

        #endregion
        #region Property

        /// <summary>
        /// ユーザ設定配置情報
        /// </summary>
        /// <remarks>
        /// UserDataModelのCollection
        /// </remarks>
        public Collection<UserSettingDataModel> CollectionUserDataModels
        {
            // Reads and writes go straight to the helper, so this reflects whatever the last list,
            // delete or usage-check call left there.
            get { return sqlUserSetting.CollectionUserDataModel; }
            set { sqlUserSetting.CollectionUserDataModel = value; }
        }

        /// <summary>
        /// ユーザ設定配置情報
        /// </summary>
        /// <remarks>
        /// UserDataModelのCollection
        /// </remarks>
        public Collection<UserDataModel> CollectionAllUserDataModels
        {
            get { return sqlUserSetting.CollectionAllUserDataModel; }
            set { sqlUserSetting.CollectionAllUserDataModel = value; }
        }


        /// <summary>
        /// ユーザ設定配置情報
        /// </summary>
        /// <remarks>
        /// ユーザ設定
        /// </remarks>
        public UserSettingDataModel UserDataModels
        {
            // AddUserInfo, UpdateUserInfo and RepetitionUserIdCheck set this before their
            // transactions, so it holds the last user written or checked.
            get { return sqlUserSetting.UserDataModels; }
            set { sqlUserSetting.UserDataModels = value; }
        }

        #endregion
        #region Public_Method

        /// <summary>
        /// ユーザ設定一覧取得
        /// </summary>
        /// <param name="colUserDataModel">
        /// ユーザ設定情報
        /// 上限:64 下限:0
        /// </param>
        /// <returns>
        /// 正常終了(0)/データなし(1)
        /// </returns>
		/// <history>
		/// ISSUE_NO.TMPB1-168(ASX当該開発一般)開発資料の修正
		/// </history>
		public int GetUserList(ref Collection<UserSettingDataModel> colUserDataModel,
			ref Collection<UserSettingDataModel> colUserData2Model)
        {
			MethodBase mb = MethodBase.GetCurrentMethod();
			APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.NONE, "Start");


			//AsMainDBからユーザ情報をとってくる
			APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.NONE, "call GetUserList2");
			// The main-database list is fetched first and the user-database list second; the
			// return codes of both calls are ignored.
			GetUserList2(out colUserDataModel);

			//AsUserDBからユーザ情報をとってくる
			APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.NONE, "call GetUserList2ForAsUserDB");
			GetUserList2ForAsUserDB(out colUserData2Model);

			// For each main record, the inner loop finds the first secondary record with the same
			// UserSeq and copies its ID, both passwords and its admin flag onto the main record.
			// Example: a main record with UserSeq 3 and a secondary record with UserSeq 3 and
			// UserId "u1" leave the main record's UserId as "u1". A main record without a match
			// keeps its own values. The cost is the main count times the secondary count.
			foreach(UserSettingDataModel userSettingDataModelMain in colUserDataModel)
			{
				foreach (UserSettingDataModel userSettingDataModelSub in colUserData2Model)
				{
					if (userSettingDataModelMain.UserSeq == userSettingDataModelSub.UserSeq)
					{
						//マージ
						userSettingDataModelMain.UserId = userSettingDataModelSub.UserId;
						userSettingDataModelMain.NewPassword = userSettingDataModelSub.NewPassword;
						userSettingDataModelMain.OldPassword = userSettingDataModelSub.OldPassword;
						userSettingDataModelMain.AdminFlag = userSettingDataModelSub.AdminFlag;
						break;
					}
				}
			}

            // Returns 0 even when either list is empty, unlike the other list methods.
            return(0);
        }

		/// <summary>
		/// ユーザ設定一覧取得
		/// </summary>
		/// <param name="colUserDataModel"></param>
		/// <returns></returns>
		public int GetUserList2ForAsUserDB(out Collection<UserSettingDataModel> colUserDataModel)
		{
			MethodBase mb = MethodBase.GetCurrentMethod();
			APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.NONE, "Start");

			int retCode = (int)UserSettingStatus.SettingDataNothing;

			//AsUserデータベースからユーザー情報を取得
			SQLiteDBConnection.ExecTransCommand(sqlUserSetting.User2ListForAsUserDBExecTrans, 0, 1000, true);

			colUserDataModel = new Collection<UserSettingDataModel>();
			// The empty collection created above is replaced at once, so the out argument ends up
			// as the helper's collection filled by the transaction.
			colUserDataModel = this.sqlUserSetting.CollectionUserDataModel;

			// Returns SettingDataNothing for an empty result and Normal otherwise.
			if (colUserDataModel.Count == 0)
			{
				retCode = (int)UserSettingStatus.SettingDataNothing;
			}
			else
			{
				retCode = (int)UserSettingStatus.Normal;
			}
			APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.NONE, string.Format("Return {0}", retCode));
			return (retCode);
		}

        /// <summary>
        /// ユーザ設定一覧取得
        /// </summary>
        /// <param name="colUserDataModel">
        /// ユーザ設定情報
        /// </param>
        /// <param name="maxUser">
        /// 取得件数上限
        /// </param>
        /// <returns>
        /// 正常終了(0)/データなし(1)
        /// </returns>
        public int GetUserList(out Collection<UserSettingDataModel> colUserDataModel, int maxUser)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "UserSetting.GetUserList()");

            // 返り値
            int retCode = (int)UserSettingStatus.SettingDataNothing;

            // MaxUser stays set on the shared helper after this call, so later transactions see
            // the same limit until it is set again.
            this.sqlUserSetting.MaxUser = maxUser;

            SQLiteDBConnection.ExecTransCommand(this.sqlUserSetting.UserListExecTrans, 0, 1000,
                                             true);

            colUserDataModel = new Collection<UserSettingDataModel>();
            colUserDataModel = this.sqlUserSetting.CollectionUserDataModel;

            if (colUserDataModel.Count == 0)
            {
                retCode = (int)UserSettingStatus.SettingDataNothing;
            }
            else
            {
                retCode = (int)UserSettingStatus.Normal;
            }
            return (retCode);
        }

		/// <summary>
		/// ユーザ情報を取得する(２つ目の方法)
		/// </summary>
		/// <param name="colUserDataModel"></param>
		/// <returns></returns>
		/// <history>
		/// ISSUE_NO.TMPB1-168(ASX当該開発一般)開発資料の修正
		/// </history>
		public int GetUserList2(out Collection<UserSettingDataModel> colUserDataModel)
		{
			MethodBase mb = MethodBase.GetCurrentMethod();
			APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.NONE, "Start");

			int retCode = (int)UserSettingStatus.SettingDataNothing;
			//AsMainデータベースからユーザー情報を取得
			APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.NONE, "call SQLiteDBConnection.ExecTransCommandCallback(sqlUserSetting.User2ListExecTrans)");
			// The callback is held in a typed delegate variable before the call; the effect is the
			// same as passing the method group directly.
			SQLiteDBConnection.ExecTransCommandCallback callback = sqlUserSetting.User2ListExecTrans;
			APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.NONE, "call SQLiteDBConnection.ExecTransCommand(Callback, 0, 1000, true)");
			SQLiteDBConnection.ExecTransCommand(callback, 0, 1000, true);

			colUserDataModel = new Collection<UserSettingDataModel>();
			colUserDataModel = this.sqlUserSetting.CollectionUserDataModel;

			if (colUserDataModel.Count == 0)
			{
				// Uses literal 1 and 0 where the sibling methods use UserSettingStatus values; the
				// doc comment maps 0 to normal and 1 to no data.
				retCode = 1;
			}
			else
			{
				retCode = 0;
			}
			APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.NONE, string.Format("Return retCode:{0},colUserDataModel.Count:{1}", retCode, colUserDataModel.Count));
			return (retCode);
		}

		/// <summary>
		/// ユーザ設定一覧取得
		/// </summary>
		/// <param name="colAllUserDataModel">
		/// ユーザ設定情報
		/// </param>
		/// <param name="maxUser">
		/// 取得件数上限
		/// </param>
		/// <returns>
		/// 正常終了(0)/データなし(1)
		/// </returns>
		public int GetUserList(out Collection<UserDataModel> colAllUserDataModel, int maxUser)
		{
			APLog.Print("TRACE", APLog.LogLevel.TRACE, "UserSetting.GetUserList()");

			// 返り値
			int retCode = (int)UserSettingStatus.SettingDataNothing;

			// As in the other overload, the limit is left on the helper; this overload reads
			// CollectionAllUserDataModel after the all-user transaction.
			this.sqlUserSetting.MaxUser = maxUser;

			SQLiteDBConnection.ExecTransCommand(this.sqlUserSetting.AllUserListExecTrans, 0, 1000,
											 true);

			colAllUserDataModel = new Collection<UserDataModel>();
			colAllUserDataModel = this.sqlUserSetting.CollectionAllUserDataModel;

			if (colAllUserDataModel.Count == 0)
			{
				retCode = (int)UserSettingStatus.SettingDataNothing;
			}
			else
			{
				retCode = (int)UserSettingStatus.Normal;
			}
			return (retCode);
		}
        /// <summary>
        /// ユーザ設定一覧追加.
        /// </summary>
        /// <param name="userData">追加対象ユーザーデータ</param>
        /// <returns>結果コード</returns>
        /// <remarks>
        /// ユーザ設定一覧追加
        /// </remarks>
        public int AddUserInfo(UserSettingDataModel userData)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "UserSetting.AddUserInfo()");
            
            // 返り値
            int retCode = (int)UserSettingStatus.SettingDataError;
            
            if (userData == null)
            {
                throw new System.ArgumentNullException("userData");
            }

			// ConvertSingleQuote is applied to the caller's object before the duplicate check, so
			// the check and the insert both use the converted ID, and the caller sees it changed.
			userData.UserId = DBCommon.ConvertSingleQuote(userData.UserId);

           //ユーザーID重複チェック
           RepetitionUserIdCheck(userData);

           // A positive RepetitionCount means the ID is already in use; the method then returns
           // SettingDataError and inserts nothing.
           if (this.sqlUserSetting.RepetitionCount > 0) 
           {
               return retCode;
           }

            // RepetitionUserIdCheck has already stored userData on the helper; setting it again
            // keeps this model on the helper for the insert callbacks.
            UserDataModels = userData;

            try
            {
                // ユーザーデータを追加する
                SQLiteDBConnection.ExecTransCommand(this.sqlUserSetting.AddUserDataExecTrans, 0, 1000, true);
                // The two inserts are separate ExecTransCommand calls, so if the second throws,
                // the first has already run.
                SQLiteDBConnection.ExecTransCommand(this.sqlUserSetting.AddUserDataExecTrans2, 0, 1000, true);
                retCode = (int)UserSettingStatus.Normal;
            }
            catch
            {
                // The exception is rethrown unchanged; nothing is logged or undone here.
                throw;
            }
            return(retCode);
        }

        /// <summary>
        /// ユーザ設定一覧更新
        /// </summary>
        /// <param name="userData">
        /// ユーザ情報
        /// 上限:64 下限:0
        /// </param>
        /// <returns>
        /// 正常終了(0)/引数異常(2)
        /// </returns>
        public int UpdateUserInfo(UserSettingDataModel userData)
		{
			APLog.Print("TRACE", APLog.LogLevel.TRACE, "UserSetting.UpdateUserInfo()");

			// 返り値
			int retCode = (int)UserSettingStatus.SettingDataError;

			if (userData == null)
			{
				throw new System.ArgumentNullException("userData");
			}
			userData.UserId = DBCommon.ConvertSingleQuote(userData.UserId);

			//ユーザーID重複チェック
			RepetitionUserIdCheck(userData);

			// Same duplicate rule as for adding: a repeated ID returns SettingDataError before any
			// update.
			if (this.sqlUserSetting.RepetitionCount > 0)
			{
				return retCode;
			}
			//パスワードが変更された場合は、変更日時を格納
			if (userData.NewPassword != userData.OldPassword)
			{
				// The time is stamped only when the new and old passwords differ. It uses local
				// DateTime.Now and is written onto the caller's object.
				userData.UpdatePassDateTime = DateTime.Now;	//パスワード更新日時
			}
			UserDataModels = userData;

			try
			{
				// ユーザーデータを更新する
				SQLiteDBConnection.ExecTransCommand(this.sqlUserSetting.UpdateUserDataExecTrans, 0, 1000, true);
				retCode = (int)UserSettingStatus.Normal;
			}
			catch
			{
				throw;
			}
			return (retCode);
		}

        /// <summary>
        /// ユーザ設定一覧削除
        /// </summary>
        /// <param name="userData">
        /// ユーザ情報
        /// </param>
        public void DeleteUserInfo(Collection<UserSettingDataModel> userData)
        {
			APLog.Print("TRACE", APLog.LogLevel.TRACE, "UserSetting.DeleteUserInfo()");

            // 引数のチェック
            if (userData == null)
            {
                throw new System.ArgumentNullException("userData");
    		}

			// The caller's collection replaces the helper's list, so CollectionUserDataModels
			// returns it afterwards; an empty collection is passed to the delete callback as is.
			this.sqlUserSetting.CollectionUserDataModel = userData;

            SQLiteDBConnection.ExecTransCommand(this.sqlUserSetting.DeleteUserDataExecTrans, 0, 1000,
                                             true);
        }

        /// <summary>
        /// ユーザ設定一覧削除チェック
        /// </summary>
        /// <param name="deleteUsers">
        /// 削除対象ユーザー
        /// </param>
        /// <returns>
        /// 結果コード
        /// </returns>
        public int ConfirmUserInfoUsage(Collection<UserSettingDataModel> deleteUsers)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "UserSetting.ConfirmUserInfoUsage()");

            // 引数のチェック
            if (deleteUsers == null)
            {
                throw new System.ArgumentNullException("userData");
            }

            int retCode = (int)UserSettingStatus.SettingDataError;

            // The users to check replace the helper's list, and the result comes back through
            // RepetitionCount, the same field the duplicate-ID check uses.
            this.sqlUserSetting.CollectionUserDataModel = deleteUsers;

            SQLiteDBConnection.ExecTransCommand(this.sqlUserSetting.ConfirmAutoLogOnCheckExecTrans, 0, 1000,
                                             false);

            if (this.sqlUserSetting.RepetitionCount > 0)
            {
                // A positive count gives 1; otherwise the method returns Normal.
                retCode = 1;
            }
            else
            {
                retCode = (int)UserSettingStatus.Normal;
            }

            return (retCode);
        }

        /// <summary>
        /// カメラ機器情報削除チェック(EnableCameraと機器配置情報の比較チェック)
        /// </summary>
        /// <param name="equipment">
        /// カメラ機器
        /// </param>
        /// <returns>
        /// カメラ機器の使用ステータス
        /// </returns>
        public EquipmentUsageStatus ConfirmEquipmentInfoUsageFromEnableCamera(EquipmentModel equipment)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "SqlUserSetting.ConfirmEquipmentInfoUsageFromEnableCamera()");

            // 引数のチェック
            if (equipment == null)
            {
                throw new System.ArgumentNullException("equipment");
            }

            using (SqlEquipmentSetting sqlEquipment = new SqlEquipmentSetting())
            {
                this.sqlUserSetting.EquipmentId = equipment.EquipmentId;
                SQLiteDBConnection.ExecTransCommand(this.sqlUserSetting.GetCameraUsageFromEnableCamera, 0, 1000,
                                                 false);

                // Either branch yields the helper's EquipmentUsage: any value other than NotUse is
                // returned directly, and NotUse falls through to the same value.
                if (this.sqlUserSetting.EquipmentUsage != EquipmentUsageStatus.NotUse)
                {
                    return this.sqlUserSetting.EquipmentUsage;
                }
            }
            return EquipmentUsageStatus.NotUse;
        }

        /// <summary>
        /// 魚眼カメラ表示情報削除
        /// </summary>
        /// <param name="equipment">
        /// カメラ機器
        /// </param>
        public void DeleteEnableFishEyeCameraFromTable(EquipmentModel equipment)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "SqlUserSetting.DeleteEnableFishEyeCamera()");

            // 引数のチェック
            if (equipment == null)
            {
                throw new System.ArgumentNullException("equipment");
            }

            // Each camera gets its own new SqlUserSetting with only CameraId set, and its own
            // transaction call, so a failure part way leaves the earlier deletes done; an empty
            // CameraList does nothing.
            foreach (CameraModel registCam in equipment.CameraList.Values)
            {
                SqlUserSetting delSql = new SqlUserSetting();
                delSql.CameraId = registCam.CameraId;

                SQLiteDBConnection.ExecTransCommand(delSql.DeleteEnableFishEyeCamera, 0, 1000, false);
            }
        }

        /// <summary>
        /// 1CHのみを表示項目にする
        /// </summary>
        /// <param name="equipment">
        /// カメラ機器
        /// </param>
        public void AddFishEyeCameraChannelOne(EquipmentModel equipment)
        {
            // There is no null check here: equipment must be non-null and CameraList must have an
            // entry under key 1, or the lookup fails before any transaction runs.
            this.sqlUserSetting.EquipmentId = equipment.EquipmentId;
            this.sqlUserSetting.CameraId = equipment.CameraList[1].CameraId;

            using (SqlEquipmentSetting sqlEquipment = new SqlEquipmentSetting())
            {
                SQLiteDBConnection.ExecTransCommand(this.sqlUserSetting.AddEnableFishEyeCamera, 0, 1000, false);
            }
        }

        /// <summary>
        /// 全チャンネルを表示項目にする
        /// </summary>
        /// <param name="equipment">
        /// カメラ機器
        /// </param>
        public void AddFishEyeCameraChannelAll(EquipmentModel equipment)
        {
            this.sqlUserSetting.EquipmentId = equipment.EquipmentId;

            using (SqlEquipmentSetting sqlEquipment = new SqlEquipmentSetting())
            {
                // Runs one transaction per camera, reusing the shared helper; CameraId is
                // overwritten on each pass and afterwards holds the last camera's ID.
                foreach (CameraModel cam in equipment.CameraList.Values)
                {
                    this.sqlUserSetting.CameraId = cam.CameraId;
                    SQLiteDBConnection.ExecTransCommand(this.sqlUserSetting.AddEnableFishEyeCamera, 0, 1000, false);
                }
            }
        }

        /// <summary>
        /// EnableCameraテーブルを見て全チャンネルが使用されているかをチェック
        /// </summary>
        /// <param name="equipment">
        /// カメラ機器
        /// </param>
        public void CheckAllEnable(EquipmentModel equipment)
        {
            // The comparison result is not returned; whatever the transaction produces stays on
            // the helper.
            this.sqlUserSetting.EquipmentId = equipment.EquipmentId;

            using (SqlEquipmentSetting sqlEquipment = new SqlEquipmentSetting())
            {
                SQLiteDBConnection.ExecTransCommand(this.sqlUserSetting.CompareEnableCameraAndRegiCamera, 0, 1000, false);
            }
        }
        #endregion

        #region Private_Method
        /// <summary>
        /// ユーザID重複チェック
        /// </summary>
        /// <param name="userData">
        /// ユーザ情報. 
        /// </param>
        private void RepetitionUserIdCheck(UserSettingDataModel userData)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "UserSetting.RepetitionUserIdCheck()");
            // 引数のチェック
            if (userData == null)
            {
                throw new System.ArgumentNullException("userData");
            }

            // Setting the property stores userData on the helper, and the check callback then runs
            // with it; callers read RepetitionCount afterwards.
            this.UserDataModels = userData;

            SQLiteDBConnection.ExecTransCommand(this.sqlUserSetting.RepetitionUserIdCheckExecTrans, 0, 1000,
                                             true);
        }
        #endregion
        #region Field

        /// <summary>
        /// Sql分類：ユーザ設定
        /// </summary>
        /// <remarks>
        /// Sql分類：ユーザ設定
        /// </remarks>
        private SqlUserSetting sqlUserSetting;

        #endregion
    }
}
