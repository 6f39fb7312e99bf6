using System;

using Lorvolin.Bus.AdminConsole.AcForms; //ADD 2013/7/30 ペアチケ#3742

//2012/03/27 PB-02-1103-F016（フォーム内容表示）対応
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
	#region 画面表示フォームアイテム情報︵該当コントロール︶クラス
	/// <summary>
	/// NV用アイテム表示情報クラス
	/// </summary>
	public class FormItemInfo
	{
		#region プロパティ

		/// <summary>
		/// アイテムコントロールパネル設定（取得）プロパティ
		/// </summary>
		public System.Windows.Forms.Panel PanelItem
		{
			// The setter takes any panel, including null, and nothing checks it before later use.
			set { m_panelItem = value; }
			get { return ( m_panelItem ); }
		}

		/// <summary>
		/// ラベル︵チャネル番号）設定（取得）プロパティ
		/// </summary>
		public LabelExt LabelCh
		{
			set { m_labelCh = value; }
			get { return ( m_labelCh ); }
		}

		/// <summary>
		/// コンボボックス︵製品）設定（取得）プロパティ
		/// </summary>
		public ComboBoxExt ComboMaker
		{
			set { m_comboMaker = value; }
			get { return (m_comboMaker ); }
		}

		/// <summary>
		/// コンボボックス︵製品型番）設定（取得）プロパティ
		/// </summary>
		public ComboBoxExt ComboModel
		{
			set { m_comboModel = value; }
			get { return ( m_comboModel ); }
		}

		/// <summary>
		/// コンボボックス︵補正）設定（取得）プロパティ
		/// </summary>
		public ComboBoxExt ComboComp
		{
			set { m_comboComp = value; }
			get { return ( m_comboComp ); }
		}

		/// <summary>
		/// テキストボックス︵製品IPアドレス）設定（取得）プロパティ
		/// </summary>
		public TextBoxExt TxtAddr
		{
			set { m_txtAddr = value; }
			get { return ( m_txtAddr ); }
		}

		/// <summary>
		/// テキストボックス︵ポートNO）設定（取得）プロパティ
		/// </summary>
		public TextBoxExt TxtPortNo
		{
			set { m_txtPortNo = value; }
			get { return ( m_txtPortNo ); }
		}

		/// <summary>
		/// コンボボックス︵表示）設定（取得）プロパティ
		/// </summary>
		public ComboBoxExt ComboGroup
		{
			set { m_comboGroup = value; }
			get { return ( m_comboGroup ); }
		}

		/// <summary>
		/// テキストボックス︵表示タイトル）設定（取得）プロパティ
		/// </summary>
		public TextBoxExt TxtCamTitle
		{
			set { m_txtCamTitle = value; }
			get { return ( m_txtCamTitle ); }
		}

		/// <summary>
		/// テキストボックス︵カメラユーザーID）設定（取得）プロパティ
		/// </summary>
		public TextBoxExt TxtUser
		{
			set { m_txtUser = value; }
			get { return ( m_txtUser ); }
		}

		/// <summary>
		/// テキストボックス︵カメラパスワード）設定（取得）プロパティ
		/// </summary>
		public TextBoxExt TxtPass
		{
			set { m_txtPass = value; }
			get { return ( m_txtPass ); }
		}

		/// <summary>
		/// コンボボックス︵タイムゾーン）設定（取得）プロパティ
		/// </summary>
		public ComboBoxExt ComboTmZone
		{
			set { m_comboTmZone = value; }
			get { return ( m_comboTmZone ); }
		}
		#endregion

		#region フィールド

		/// <summary>
		/// アイテムコントロールパネル
		/// </summary>
		protected System.Windows.Forms.Panel			m_panelItem		= null;
		
		/// <summary>
		/// ラベル︵チャネル番号）
		/// </summary>
		protected LabelExt		m_labelCh		= null;

		/// <summary>
		/// コンボボックス︵製品）
		/// </summary>
		protected ComboBoxExt	m_comboMaker	= null;

		/// <summary>
		/// コンボボックス︵製品型番）
		/// </summary>
		protected ComboBoxExt	m_comboModel	= null;

		/// <summary>
		/// コンボボックス︵補正）
		/// </summary>
		protected ComboBoxExt	m_comboComp		= null;

		/// <summary>
		/// テキストボックス︵製品IPアドレス）
		/// </summary>
		protected TextBoxExt	m_txtAddr		= null;

		/// <summary>
		/// テキストボックス︵ポートNO）
		/// </summary>
		protected TextBoxExt	m_txtPortNo		= null;

		/// <summary>
		/// コンボボックス︵表示）
		/// </summary>
		protected ComboBoxExt	m_comboGroup		= null;

		/// <summary>
		/// テキストボックス︵表示タイトル）
		/// </summary>
		protected TextBoxExt	m_txtCamTitle	= null;

		/// <summary>
		/// テキストボックス︵カメラユーザーID）
		/// </summary>
		protected TextBoxExt	m_txtUser		= null;

		/// <summary>
		/// テキストボックス︵カメラパスワード）
		/// </summary>
		protected TextBoxExt	m_txtPass		= null;

		/// <summary>
		/// コンボボックス︵タイムゾーン）
		/// </summary>
		protected ComboBoxExt	m_comboTmZone		= null;

		#endregion

		#region 操作

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormItemInfo()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="pnItem">アイテムコントロールパネル</param>
		/// <param name="lbCh">ラベル︵チャネル番号）</param>
		/// <param name="cmMaker">コンボボックス︵製品）</param>
		/// <param name="cmModel">コンボボックス︵製品型番）</param>
		/// <param name="cmComp">コンボボックス︵補正）</param>
		/// <param name="txAddr">テキストボックス︵製品IPアドレス）</param>
		/// <param name="txPortNo">テキストボックス︵ポートNO）</param>
		/// <param name="cmGrp">コンボボックス︵表示）</param>
		/// <param name="txCamTitle">テキストボックス︵表示タイトル）</param>
		/// <param name="txUser">テキストボックス︵カメラユーザーID）</param>
		/// <param name="txPass">テキストボックス︵カメラパスワード）</param>
		/// <param name="cmTmZone">コンボボックス︵タイムゾーン）</param>
		public FormItemInfo(
			System.Windows.Forms.Panel pnItem,
			LabelExt lbCh,
			ComboBoxExt cmMaker,
			ComboBoxExt cmModel,
			ComboBoxExt cmComp,
			TextBoxExt txAddr,
			TextBoxExt txPortNo,
			ComboBoxExt cmGrp,
			TextBoxExt txCamTitle,
			TextBoxExt txUser,
			TextBoxExt txPass,
			ComboBoxExt cmTmZone )
		{
			// Stores the references as given, with no null checks, so a caller may pass null for a
			// control that this screen does not show. Readers of these properties must allow for
			// null.
			m_panelItem		= pnItem;
			m_labelCh		= lbCh;
			m_comboMaker	= cmMaker;
			m_comboModel	= cmModel;
			m_comboComp		= cmComp;
			m_txtAddr		= txAddr;
			m_txtPortNo		= txPortNo;
			m_comboGroup		= cmGrp;
			m_txtCamTitle	= txCamTitle;
			m_txtUser		= txUser;
			m_txtPass		= txPass;
			m_comboTmZone		= cmTmZone;
		}

		#endregion
	}

	/// <summary>
	/// バージョン3.2対応アイテム表示情報クラス
	/// </summary>
	public class FormItemInfoV32 : FormItemInfo
	{
		#region プロパティ

		/// <summary>
		/// コンボボックス︵レート制御）設定（取得）プロパティ
		/// </summary>
		public ComboBoxExt ComboRate
		{
			set { m_comboRate = value; }
			get { return ( m_comboRate ); }
		}

		/// <summary>
		/// コンボボックス︵解像度）設定（取得）プロパティ
		/// </summary>
		public ComboBoxExt ComboResolve
		{
			set { m_comboResolve = value; }
			get { return ( m_comboResolve ); }
		}

		/// <summary>
		/// コンボボックス︵画質設定）設定（取得）プロパティ
		/// </summary>
		public ComboBoxExt ComboQuality
		{
			set { m_comboQuality = value; }
			get { return ( m_comboQuality ); }
		}

		#endregion

		#region フィールド

		/// <summary>
		/// コンボボックス︵レート制御）
		/// </summary>
		protected ComboBoxExt	m_comboRate		= null;

		/// <summary>
		/// コンボボックス︵解像度）
		/// </summary>
		protected ComboBoxExt	m_comboResolve	= null;

		/// <summary>
		/// コンボボックス︵画質設定）
		/// </summary>
		protected ComboBoxExt	m_comboQuality	= null;
		#endregion

		#region 操作

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormItemInfoV32()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="pnItem">アイテムコントロールパネル</param>
		/// <param name="lbCh">ラベル︵チャネル番号）</param>
		/// <param name="cmMaker">コンボボックス︵製品）</param>
		/// <param name="cmModel">コンボボックス︵製品型番）</param>
		/// <param name="cmComp">コンボボックス︵補正）</param>
		/// <param name="txAddr">テキストボックス︵製品IPアドレス）</param>
		/// <param name="txPortNo">テキストボックス︵ポートNO）</param>
		/// <param name="cmGrp">コンボボックス︵表示）</param>
		/// <param name="txCamTitle">テキストボックス︵表示タイトル）</param>
		/// <param name="txUser">テキストボックス︵カメラユーザーID）</param>
		/// <param name="txPass">テキストボックス︵カメラパスワード）</param>
		/// <param name="cmTmZone">コンボボックス︵タイムゾーン）</param>
		public FormItemInfoV32(
			System.Windows.Forms.Panel pnItem,
			LabelExt lbCh,
			ComboBoxExt cmMaker,
			ComboBoxExt cmModel,
			ComboBoxExt cmComp,
			TextBoxExt txAddr,
			TextBoxExt txPortNo,
			ComboBoxExt cmGrp,
			TextBoxExt txCamTitle,
			TextBoxExt txUser,
			TextBoxExt txPass,
			ComboBoxExt cmTmZone,
			ComboBoxExt cmRate,
			ComboBoxExt cmResolve,
			ComboBoxExt cmQuality )
		{
			// This repeats every assignment from the FormItemInfo constructor instead of chaining
			// to it. A control added to the base class must be assigned here as well, or it stays
			// null on V32 items.
			m_panelItem		= pnItem;
			m_labelCh		= lbCh;
			m_comboMaker	= cmMaker;
			m_comboModel	= cmModel;
			m_comboComp		= cmComp;
			m_txtAddr		= txAddr;
			m_txtPortNo		= txPortNo;
			m_comboGroup		= cmGrp;
			m_txtCamTitle	= txCamTitle;
			m_txtUser		= txUser;
			m_txtPass		= txPass;
			m_comboTmZone		= cmTmZone;
			// The three V32 combos exist only on this subclass. Code holding a FormItemInfo
			// reference must cast to FormItemInfoV32 before it can reach them.
			m_comboRate		= cmRate;
			m_comboResolve	= cmResolve;
			m_comboQuality	= cmQuality;
		}

		#endregion
	}
	#endregion

	#region カメラ情報格納クラス
	/// <summary>
	/// ND400画面入力データクラス
	/// </summary>
	public class RegistCamInfo
	{
		#region プロパティ
		/// <summary>
		/// 製品設定（取得）プロパティ
		/// </summary>
		public int Maker
		{
			// Maker, Model, Compress, Group and TimeZone hold ints, while the screen holds combo
			// boxes. The value -1 marks "not chosen", matching the field defaults.
			set { m_Maker = value; }
			get { return m_Maker; }
		}
		/// <summary>
		/// 製品型番設定（取得）プロパティ
		/// </summary>
		public int Model
		{
			set { m_Model = value; }
			get { return m_Model; }
		}
		/// <summary>
		/// 補正設定（取得）プロパティ
		/// </summary>
		public int Compress
		{
			set { m_Comp = value; }
			get { return m_Comp; }
		}

		/// <summary>
		/// ModelComp設定（取得）プロパティ
		/// </summary>
		public int ModelComp
		{
			// ModelComp is not taken by either constructor, so it stays -1 until a caller sets it
			// through this property.
			set { m_ModelComp = value; }
			get { return m_ModelComp; }
		}

		/// <summary>
		/// 製品IPアドレス設定（取得）プロパティ
		/// </summary>
		public string Addr
		{
			// Addr is stored as text and is not checked against any address format. The default is
			// an empty string, not null.
			set { m_Addr = value; }
			get { return m_Addr; }
		}
		/// <summary>
		/// ポートNO設定（取得）プロパティ
		/// </summary>
		public int PortNo
		{
			// The port is stored as an int with no range check. -1 stays as the "not set" marker
			// unless a value is assigned.
			set { m_PortNo = value; }
			get { return m_PortNo; }
		}
		/// <summary>
		/// 表示設定（取得）プロパティ
		/// </summary>
		public int Group
		{
			set { m_Group = value; }
			get { return m_Group; }
		}
		/// <summary>
		/// 表示タイトル設定（取得）プロパティ
		/// </summary>
		public string CamTitle
		{
			set { m_CamTitle = value; }
			get { return m_CamTitle; }
		}
		/// <summary>
		/// カメラユーザーID設定（取得）プロパティ
		/// </summary>
		public string User
		{
			set { m_User = value; }
			get { return m_User; }
		}
		/// <summary>
		/// カメラパスワード設定（取得）プロパティ
		/// </summary>
		public string Pass
		{
			// The password is held as plain text in memory, the same as the other string fields.
			set { m_Pass = value; }
			get { return m_Pass; }
		}
		/// <summary>
		/// タイムゾーン設定（取得）プロパティ
		/// </summary>
		public int TimeZone
		{
			set { m_TmZone = value; }
			get { return m_TmZone; }
		}
		#endregion

		#region フィールド
		/// <summary>
		/// 製品
		/// </summary>
		protected int m_Maker	= -1;
		/// <summary>
		/// 型番
		/// </summary>
		protected int m_Model	= -1;
		/// <summary>
		/// 補正
		/// </summary>
		protected int m_Comp	= -1;

		/// <summary>
		/// ModelComp
		/// </summary>
		protected int m_ModelComp	= -1;

		/// <summary>
		/// 製品IPアドレス
		/// </summary>
		protected string m_Addr	= string.Empty;
		/// <summary>
		/// ポートNO
		/// </summary>
		protected int m_PortNo	= -1;
		/// <summary>
		/// 表示
		/// </summary>
		protected int m_Group	= -1;
		/// <summary>
		/// 表示タイトル
		/// </summary>
		protected string m_CamTitle	= string.Empty;
		/// <summary>
		/// カメラユーザーID
		/// </summary>
		protected string m_User	= string.Empty;
		/// <summary>
		/// カメラパスワード
		/// </summary>
		protected string m_Pass	= string.Empty;
		/// <summary>
		/// タイムゾーン
		/// </summary>
		protected int m_TmZone = -1;
		#endregion

		#region 操作
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RegistCamInfo()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="maker">製品設定（取得）プロパティ</param>
		/// <param name="model">製品型番設定（取得）プロパティ</param>
		/// <param name="comp">補正設定（取得）プロパティ</param>
		/// <param name="addr">製品IPアドレス設定（取得）プロパティ</param>
		/// <param name="portNo">ポートNO設定（取得）プロパティ</param>
		/// <param name="group">表示設定（取得）プロパティ</param>
		/// <param name="camTitle">表示タイトル設定（取得）プロパティ</param>
		/// <param name="user">カメラユーザーID設定（取得）プロパティ</param>
		/// <param name="pass">カメラパスワード設定（取得）プロパティ</param>
		/// <param name="tmZone">タイムゾーン設定（取得）プロパティ</param>
		public RegistCamInfo( 
			int maker,		//製品
			int model,		//型番
			int comp,		//補正
			string addr,	//IP
			int portNo,		//ポート
			int group,		//表示
			string camTitle,//カメラタイトル
			string user,	//ユーザーID
			string pass,	//パスワード
			int tmZone)		//  Ver1.1.1.1 BS_SDK適用対応
			: this()
		{
			// Assigns through the properties rather than the fields, so any check later added to a
			// setter also runs here. Fields left unset keep their defaults: -1 for numbers and an
			// empty string for text.
			Maker		= maker;
			Model		= model;
			Compress	= comp;
			Addr		= addr;
			PortNo		= portNo;
			Group		= group;
			CamTitle	= camTitle;
			User		= user;
			Pass		= pass;
			// The time zone is an int index like the other combo-backed values, and -1 means no
			// value was given.
			TimeZone	= tmZone;	// Ver1.1.1.1 BS_SDK適用対応
		}
		#endregion
	}

	/// <summary>
	/// ND400画面バージョン3.2入力データ
	/// </summary>
	public class RegistCamInfoV32 : RegistCamInfo
	{
		#region プロパティ
		/// <summary>
		/// レート制御設定（取得）プロパティ
		/// </summary>
		public int Rate
		{
			// The default of -1 means not chosen, the same rule the base class uses.
			set { m_Rate = value; }
			get { return m_Rate; }
		}
		/// <summary>
		/// 解像度設定（取得）プロパティ
		/// </summary>
		public int Resolve
		{
			set { m_Resolve = value; }
			get { return m_Resolve; }
		}
		/// <summary>
		/// 画質設定設定（取得）プロパティ
		/// </summary>
		public int Quality
		{
			set { m_Quality = value; }
			get { return m_Quality; }
		}
		#endregion

		#region フィールド
		/// <summary>
		/// レート制御
		/// </summary>
		protected int m_Rate	= -1;
		/// <summary>
		/// 解像度
		/// </summary>
		protected int m_Resolve	= -1;
		/// <summary>
		/// 画質設定
		/// </summary>
		protected int m_Quality	= -1;
		#endregion

		#region 操作
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RegistCamInfoV32()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="maker">製品設定（取得）プロパティ</param>
		/// <param name="model">製品型番設定（取得）プロパティ</param>
		/// <param name="comp">補正設定（取得）プロパティ</param>
		/// <param name="addr">製品IPアドレス設定（取得）プロパティ</param>
		/// <param name="portNo">ポートNO設定（取得）プロパティ</param>
		/// <param name="group">表示設定（取得）プロパティ</param>
		/// <param name="camTitle">表示タイトル設定（取得）プロパティ</param>
		/// <param name="user">カメラユーザーID設定（取得）プロパティ</param>
		/// <param name="pass">カメラパスワード設定（取得）プロパティ</param>
		/// <param name="tmZone">タイムゾーン設定（取得）プロパティ</param>
		/// <param name="rate">レート制御設定（取得）プロパティ</param>
		/// <param name="resolve">解像度設定（取得）プロパティ</param>
		/// <param name="quality">画質設定設定（取得）プロパティ</param>
		public RegistCamInfoV32(
			int maker,		//製品
			int model,		//型番
			int comp,		//補正
			string addr,	//IP
			int portNo,		//ポート
			int group,		//表示
			string camTitle,//カメラタイトル
			string user,	//ユーザーID
			string pass,	//パスワード
			int tmZone,		//  Ver1.1.1.1 BS_SDK適用対応
			int rate,		//レート制御
			int resolve,	//解像度
			int quality)	//画質
			: this()
		{
			// This repeats the base class assignments instead of chaining to the base constructor
			// with arguments. A field added to RegistCamInfo must be set here too, or V32 objects
			// keep its default of -1 or an empty string.
			Maker		= maker;
			Model		= model;
			Compress	= comp;
			Addr		= addr;
			PortNo		= portNo;
			Group		= group;
			CamTitle	= camTitle;
			User		= user;
			Pass		= pass;
			TimeZone	= tmZone;		// Ver1.1.1.1 BS_SDK適用対応
			// Rate, resolution and quality exist only on the V32 type. A plain RegistCamInfo has
			// no slot for them, so callers must create RegistCamInfoV32 when these values are to
			// be kept.
			Rate		= rate;
			Resolve		= resolve;
			Quality		= quality;
		}
		#endregion
	}
	#endregion
}
