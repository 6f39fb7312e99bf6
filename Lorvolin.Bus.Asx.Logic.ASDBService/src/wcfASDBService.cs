/*
 * Serves timeline and lifetime queries over WCF, allowing each call by the caller's IP address. A
 * client first calls UserAuthentication, and matching credentials add its IP to a static list
 * shared by every service instance. Later GetTimeLineInfo or GetLifeTimeInfo calls from that IP,
 * or from loopback, reach TimeLineInfo; other callers get Result -1. GetTimeLineInfo also merges
 * neighbouring entries that share a camera and destination before returning them in binary form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Timers;
using System.Data.SqlClient;

using System.Net.NetworkInformation;
using Lorvolin.Bus.Asx.Logic.WcfDbIfLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Lorvolin.Bus.Asx.Logic.ASDBService
{
	public class wcfASDBService:IWcfAsDb
	{
		/// <summary>
		/// Entries are only ever added, so an authenticated IP stays allowed for the life of the
		/// process.
		/// </summary>
		private static List<string> _authIPList = new List<string> ();

		public GetTimeLineInfoResult2 GetTimeLineInfo (GetTimeLineInfoParameter getTimeLineInfoParam)
		{
			GetTimeLineInfoResult result = new GetTimeLineInfoResult ();
			GetTimeLineInfoResult2 result2 = new GetTimeLineInfoResult2 ();
			TimeLineInfo timelineInfo = new TimeLineInfo ();
			string ip = string.Empty;
			// クライアントIPアドレス取得
			ip = getClientIP ();
			// 取得IPが空文字、または認証済IPリストにクライアントIPが存在しない場合
			if (ip == string.Empty || !checkIP (ip)) {
				result2.Result = -1;//不正なアクセス
				return result2;
			}
			try {	
				result.Result = timelineInfo.GetTimeLineInfo ("", getTimeLineInfoParam.recIpAddress, getTimeLineInfoParam.recPort,
				getTimeLineInfoParam.recChList, getTimeLineInfoParam.recStart, getTimeLineInfoParam.recFin,
				out result.TimeLineInfoColl);
				result2.Result = result.Result;
				// 同一カメラ・同一宛先で近接するタイムラインを結合する
				if (result.TimeLineInfoColl != null && result.TimeLineInfoColl.Count > 0) {
					// Walks the entries in their returned order and keeps one open segment in
					// current. An entry with the same camera and Dst that starts less than 30 s
					// after current.Start is merged in. If it ends within 30 s of current.Start or
					// has the same Event, current.Fin is extended to its Fin. Otherwise current is
					// cut at 30 s and emitted, and the entry continues from that cut. Any other
					// entry closes current.
					TimeLineInfoResult current = result.TimeLineInfoColl.First ();
					foreach (TimeLineInfoResult next in result.TimeLineInfoColl.Skip (1)) {
						if (next.CameraId == current.CameraId && next.Start - current.Start < TimeSpan.FromSeconds (30) && next.Dst == current.Dst) {
							if (next.Fin - current.Start <= TimeSpan.FromSeconds (30) || next.Event == current.Event) {
								current.Fin = next.Fin;
							} else {
								// Example: current starts at t=0 and next runs from t=10 s to t=50
								// s with a different Event, so current becomes 0 to 30 s and next
								// is moved to start at 30 s.
								current.Fin = current.Start.AddSeconds (30);
								result2.TimeLineInfoColl.Add (current.ToBinary ());
								next.Start = current.Fin;
								current = next;
							}
						} else {
							result2.TimeLineInfoColl.Add (current.ToBinary ());
							current = next;
						}
					}
					// The loop emits a segment only when a later entry closes it, so the last open
					// segment is added here.
					result2.TimeLineInfoColl.Add (current.ToBinary ());
				}
			} catch (Exception) {
				throw;
			}
			
			return result2;
		}

		public GetLifeTimeInfoResult GetLifeTimeInfo ()
		{
			GetLifeTimeInfoResult result = new GetLifeTimeInfoResult ();
			TimeLineInfo timelineInfo = new TimeLineInfo ();
			string ip = string.Empty;
			// クライアントIPアドレス取得
			ip = getClientIP ();
			// 取得IPが空文字、または認証済IPリストにクライアントIPが存在しない場合
			if(ip == string.Empty || !checkIP (ip)){
				result.Result = -1;//不正なアクセス
				return result;
			}
			try {
				
				result.Result = timelineInfo.GetLifeTimeInfo ("", out result.LifeTime);
			} catch (Exception) {
				throw;
			}
			
			return result;
		}

		public UserAuthenticationResult UserAuthentication (UserAuthenticationParameter userAuthenticationParam)
		{
			UserAuthenticationResult result = new UserAuthenticationResult ();
			// The expected user ID and password come from the TimeLineNet connection setting and
			// are compared exactly with the request.
			SQLiteDBConnectString dbConnectionStr = new SQLiteDBConnectString ("TimeLineNet");
			string userId = dbConnectionStr.UserID;
			string password = dbConnectionStr.Password;
			string ip = string.Empty;
			// クライアントIPアドレス所得
			ip = getClientIP ();
			// 取得IPが空文字の場合
			if (ip == string.Empty) {
				result.Result = -1;//認証失敗
				return result;
			}
			
			try {
				// On a mismatch, Result keeps whatever value the new result object holds, and the
				// IP is not recorded.
				if (userId == userAuthenticationParam.userId && password == userAuthenticationParam.password) {
					result.Result = 0;		// ユーザ認証
					addIP (ip);	// クライアントIPアドレスを認証済IPアドレスリストに追加
				}
			} catch (Exception) {
				throw;
			}
			return result;
		}

		/// <summary>
		/// 認証済クライアントIPを追加する関数
		/// </summary>
		/// <param name="ip"></param>
		/// <returns></returns>
		private bool addIP (string ip)
		{
			bool result = false;
			if(!_authIPList.Contains(ip)){
			// 認証済ip一覧に該当ipが追加されていない場合
				// クライアントIPアドレスを認証済IPアドレスリストに追加
				_authIPList.Add (ip);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// 認証済みIPリスト内にクライアントIPが存在するか確認する関数
		/// </summary>
		/// <param name="ip"></param>
		/// <returns></returns>
		private bool checkIP(string ip){
			bool result = false;
			// Loopback callers pass without authenticating.
			if(_authIPList.Contains(ip) || checkLocalHost(ip)){
			// 認証済クライアントIP一覧に該当IPが存在する場合
			// ローカルホストの場合
				result = true;
			}
			return result;
		}

		/// <summary>
		/// クライアントIPがローカルホストかどうか確認する関数
		/// </summary>
		/// <param name="ip"></param>
		/// <returns></returns>
		private bool checkLocalHost(string ip){
			bool result = false;
			// IPv4 ローカルホスト 127.0.0.1
			// IPv6 ローカルホスト ::1
			if(ip == "127.0.0.1" || ip == "::1" ){
			// ローカルホストの場合
				result = true;
			}
			return result;
		}

		/// <summary>
		/// クライアントIPアドレスを取得する関数
		/// </summary>
		/// <returns></returns>
		private string getClientIP() {
			string result = string.Empty;
			// リモートからクライアントIPを取得
			RemoteEndpointMessageProperty properEndpoint = OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;

			if (properEndpoint != null) {
				result = properEndpoint.Address;
			} else {
				// Mono の net.tcp はこのプロパティを付けないため、接続から相手アドレスを得る
				result = MonoTcpRemoteAddress.Get (OperationContext.Current);
			}
			// Callers treat an empty string as a failed lookup and reject the request.
			return result;
		}
	}
}
