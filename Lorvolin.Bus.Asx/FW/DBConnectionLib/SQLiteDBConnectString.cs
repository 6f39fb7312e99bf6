/*
 * Reads one named connection from connection.xml in the application XML folder and exposes its
 * values. UserID and Password are decoded with TdesConverter, and the data source is wrapped in a
 * SQLite connection string held as a SecureString.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;

using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.FW.DBConnectionLib
{
	/// <summary>
	/// SQLiteデータベース接続用のパラメータ格納クラス（connection.xmlから取得する）
	/// </summary>
	public sealed class SQLiteDBConnectString
	{
		#region 定数・変数定義

		private const string USER_KEY = "0123456789012345678";

		private static readonly string _fileName = ConstantManager.GetApplicationXmlPath() + @"\connection.xml";

		private Dictionary<string, string> _connectionDictionary = new Dictionary<string, string>();

		#endregion

		#region コンストラクタ

		/// <summary>
		/// connection.xmlから指定した名前の接続情報を取得する
		/// </summary>
		/// <param name="name">接続名</param>
		public SQLiteDBConnectString(string name)
		{
			XmlDocument reader = new XmlDocument();
			// The file is read again for every instance; a missing or malformed file throws from
			// Load.
			reader.Load(_fileName);

			foreach (XmlElement element in reader.GetElementsByTagName("Connection"))
			{
				// The first Connection whose name matches exactly (case-sensitive) is used; its
				// child elements become name-to-value pairs, and a later duplicate name overwrites
				// an earlier one.
				if (element.GetAttribute("name") == name)
				{
					foreach (XmlNode node in element.ChildNodes)
					{
						XmlElement item = node as XmlElement;
						if (item != null)
						{
							_connectionDictionary[item.Name] = item.GetAttribute("value");
						}
					}
					return;
				}
			}
			// Reached only when no Connection carries the requested name.
			throw new ArgumentException("指定されたコネクションネイムが見つかりません。");
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// ユーザーID（復号済み）
		/// </summary>
		public string UserID
		{
			// Throws KeyNotFoundException when the connection has no UserID element; the same
			// holds for Password and DataSource below.
			get { return TdesConverter.Decode(USER_KEY, _connectionDictionary["UserID"]); }
		}

		/// <summary>
		/// パスワード（復号済み）
		/// </summary>
		public string Password
		{
			get { return TdesConverter.Decode(USER_KEY, _connectionDictionary["Password"]); }
		}

		/// <summary>
		/// SQLiteの接続文字列
		/// </summary>
		public SecureString ConnectionString
		{
			get
			{
				return SecureStringConverter.Encode("Data Source=" + _connectionDictionary["DataSource"] + ";Version=3");
			}
		}

		#endregion
	}
}
