/*
 * Builds a SQL Server connection string from one named Connection element in connection.xml, which
 * is read from the application XML folder. The constructor loads the file and copies five values
 * from the matching element into a dictionary. The ConnectionString property later reads those
 * values back and assembles the string. Element names decide the form: a DataSource child gives a
 * "Data Source=" string, and otherwise a Server child gives a "Server=" string with a fixed
 * instance suffix. A name that matches no element raises ArgumentException during construction.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Lorvolin.Bus.Asx.FW.Common;
using System.Security;

namespace Lorvolin.Bus.Asx.FW.DBConnectionLib
{
	/// <summary>
	/// データベース接続用のパラメータ格納クラス 
	/// </summary>
	public sealed class DBConnectString
	{
		#region 定数・変数定義

		/// <summary>
		/// Holds the parsed connection.xml for the life of the instance. Load reads only a clone of
		/// it.
		/// </summary>
		private XmlDocument _reader;
		/// <summary>
		/// Passed as the first argument to TdesConverter.Decode when the user ID and password are
		/// read back.
		/// </summary>
		private const string USER_KEY = "0123456789012345678";

		/// <summary>
		/// Resolved once per process, when the type is first used. Every instance reads the same
		/// file.
		/// </summary>
		private static readonly string _fileName = ConstantManager.GetApplicationXmlPath() + @"\connection.xml";

		#region メンバ変数定義
		/// <summary>
		/// Filled once by SerializaConnectionDictionary. It holds either DataSource or Server as a
		/// key, never both, plus InitialCatalog, Access, UserID and Password.
		/// </summary>
		private Dictionary<string, string> _connectionDictionary = new Dictionary<string, string>();
		#endregion

		#region コンストラクタ

		/// <summary>
		/// 暗号化されたデータベース接続情報のパラメータを格納するクラスのコンストラクタ。
		/// </summary>
		/// <param name="name">指定したキーが格納した文字列を辞書化する(connection.xmlからデータベース情報を取得する)</param>
		public DBConnectString(string name)
		{
			_reader = new XmlDocument();
			// The file is loaded on every construction, so edits to connection.xml take effect for
			// the next instance.
			_reader.Load(_fileName);

			this.Load(name);
		}
		#endregion

		#region メソッド
		/// <summary>
		/// 指定したキーが格納した文字列を辞書化する
		/// </summary>
		/// <param name="connectionName">接続文字列を取得するキー情報</param>
		private void Load(string connectionName)
		{
			XmlNodeList elements = ((XmlDocument)_reader.Clone()).GetElementsByTagName("Connection");
			// The counter is declared outside the loop so that the not-found check below can tell
			// a match from running off the end.
			int i = 0;
			for (; i < elements.Count; i++)
			{
				XmlElement element = (XmlElement)elements.Item(i);
				if (element.GetAttribute("name") == connectionName)
				{
					this.SerializaConnectionDictionary(element);
					break;
				}
			}

			// The counter reaches Count only when no element's name attribute matched, because a
			// match breaks out early.
			if (i == elements.Count)
			{
				throw new ArgumentException("指定されたコネクションネイムが見つかりません。");
			}
		}

		/// <summary>
		/// ファイルから取得した条件を辞書に格納する
		/// </summary>
		/// <param name="elemKey">ファイルから取得した文字列</param>
		private void SerializaConnectionDictionary(System.Xml.XmlElement elemKey)
		{
			//データソースがあった場合のパターン　・・・　初回起動時
			if (elemKey.GetElementsByTagName("DataSource").Count > 0)
			{
				// A DataSource child is present, so the first branch stores the DataSource value
				// under its own key. ConnectionString then builds the Data Source form.
				string[] arElementName = {  "DataSource"
											, "InitialCatalog"
											, "Access"
											, "UserID"
											, "Password"
										 };
				for (int i = 0; i < arElementName.Length; i++)
				{
					// Only the first descendant with each name is used. Its "value" attribute
					// becomes the dictionary value.
					XmlElement datasource = (XmlElement)elemKey.GetElementsByTagName(arElementName[i].ToString()).Item(0);

					string key = arElementName[i];
					string value = datasource.GetAttribute("value");

					_connectionDictionary.Add(key, value);
				}
			}
			else
			{
				//データベースがすでにあり、テーブルなどのスキーマを更新するパターン
				string[] arElementName = {  "Server"
											, "InitialCatalog"
											, "Access"
											, "UserID"
											, "Password"
										 };
				for (int i = 0; i < arElementName.Length; i++)
				{
					XmlElement datasource = (XmlElement)elemKey.GetElementsByTagName(arElementName[i].ToString()).Item(0);

					string key = arElementName[i];
					string value = datasource.GetAttribute("value");

					_connectionDictionary.Add(key, value);
				}
			}
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// 辞書化されたファイルからDB接続文字列を組み立てて返す
		/// </summary>
		public SecureString ConnectionString
		{
			get
			{
				string datasource = "";
				// The result of TryGetValue picks the output form. For example, DataSource "x",
				// InitialCatalog "db" and Access "1" give "Data Source=x;Initial
				// Catalog=db;Integrated Security=SSPI;".
				bool isUseIpAddress = _connectionDictionary.TryGetValue("DataSource", out datasource);
				string sInitialCatalog = _connectionDictionary["InitialCatalog"].ToString();
				string sAccess = _connectionDictionary["Access"].ToString();
				string server = "";
				_connectionDictionary.TryGetValue("Server", out server);
				// Both UserID and Password are decoded even when Access is "1" and they are not
				// used.
				string sUserId = TdesConverter.Decode(USER_KEY, _connectionDictionary["UserID"].ToString());
				string sPassword = TdesConverter.Decode(USER_KEY, _connectionDictionary["Password"].ToString());

				// 認証方法により最終部の編集をする
				if (sAccess == "1")
				{
					// 統合認証
					sAccess = "SSPI;";
				}
				else
				{
					// SQL Server 認証
					sAccess = "false;User ID=" + sUserId + ";Password=" + sPassword + ";";
				}

				string ans = "";

				if (isUseIpAddress)
				{
					ans = "Data Source=" + datasource +
								 ";Initial Catalog=" + sInitialCatalog +
								 ";Integrated Security=" + sAccess;
				}
				else
				{
					// Without DataSource, the Server value gets a fixed instance suffix. A
					// "(server)" placeholder in Server survives into the string, where the
					// two-argument SqlConnection overload replaces it.
					ans = "Server=" + server + @"\ASM200" +
							";Initial Catalog=" + sInitialCatalog +
								 ";Integrated Security=" + sAccess;
				}

				// The plain result is handed to SecureStringConverter.Encode. Callers get it back
				// with SecureStringConverter.Decode.
				return SecureStringConverter.Encode(ans);
			}
		}
		#endregion
		#endregion
	}
}
