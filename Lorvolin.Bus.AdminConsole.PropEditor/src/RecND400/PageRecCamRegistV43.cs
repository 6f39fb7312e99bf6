/*
 * Shows a settings page that lists the registered network cameras in a table and lets the user
 * change them through an edit dialog. On load, the page reads how many camera slots the record
 * holds, then fills the table from MainApp.PropRec with one row per non-empty slot. The Edit
 * button opens CamRegistFormV43. On OK, each returned camera entry is compared field by field with
 * the stored slot of the same index. Differing values are written back, the record's change flag
 * is raised, and the table is rebuilt. The column order is shared by the ColNo enum, the
 * Columns.Add calls and the SubItems order in WritNWCamList, so these must change together.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lorvolin.Bus.AdminConsole.PropEditor;
using Lorvolin.Bus.AdminConsole.AcDocument;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>
    /// カメラ登録
    /// </summary>
    public class PageRecCamRegistV43 : CommonPageSetup
    {
        /// <summary>
        /// 最大カメラ数
        /// </summary>
        protected int m_nMaxNWCamCnt = 0;

        private System.Windows.Forms.Panel panelCam;
        private System.Windows.Forms.Button btnEdit;
        /// <summary>
        /// Holds one row per non-empty camera slot, rebuilt from scratch by WritNWCamList after
        /// load and after each accepted edit.
        /// </summary>
        private System.Windows.Forms.ListView lstVwSetCam;
        private System.Windows.Forms.Label labelCamList;
        /// <summary>
        /// Shows the number of rows displayed over the number of slots, replacing the designer
        /// placeholder text on the first fill.
        /// </summary>
        private System.Windows.Forms.Label labelListNum;
        /// <summary>
        /// Container for designer components, released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageRecCamRegistV43( )
        {
            // Must run first, because the localized texts and columns below are applied to
            // controls that InitializeComponent creates.
            InitializeComponent( );

            //カメラ設定
            this.labelCamList.Text = MainApp.WordCtrl.GetWord( ( int ) WordIds.CamList );
            this.btnEdit.Text = MainApp.WordCtrl.GetWord( ( int ) WordIds.Edit );

            // Columns are added in the same order as the ColNo values, so the index-based width
            // assignments below and the SubItems added in WritNWCamList line up with these
            // headers.
            this.lstVwSetCam.Columns.Add( MainApp.WordCtrl.GetWord( ( int ) WordIds.ListChNo ) );
            this.lstVwSetCam.Columns.Add( MainApp.WordCtrl.GetWord( ( int ) WordIds.ListManufacturer ) );
            this.lstVwSetCam.Columns.Add( MainApp.WordCtrl.GetWord( ( int ) WordIds.LisModel ) );
            this.lstVwSetCam.Columns.Add( MainApp.WordCtrl.GetWord( ( int ) WordIds.LisCompression ) );
            this.lstVwSetCam.Columns.Add( MainApp.WordCtrl.GetWord( ( int ) WordIds.LisAddress ) );
            this.lstVwSetCam.Columns.Add( MainApp.WordCtrl.GetWord( ( int ) WordIds.LisPort ) );
            this.lstVwSetCam.Columns.Add( MainApp.WordCtrl.GetWord( ( int ) WordIds.LisGroup ) );
            this.lstVwSetCam.Columns.Add( MainApp.WordCtrl.GetWord( ( int ) WordIds.LisTitle ) );
            this.lstVwSetCam.Columns.Add( MainApp.WordCtrl.GetWord( ( int ) WordIds.LisUser ) );
            this.lstVwSetCam.Columns.Add( MainApp.WordCtrl.GetWord( ( int ) WordIds.LisTimeZone ) );
            this.lstVwSetCam.Columns.Add( MainApp.WordCtrl.GetWord( ( int ) WordIds.LisRate ) );
            this.lstVwSetCam.Columns.Add( MainApp.WordCtrl.GetWord( ( int ) WordIds.LisResolve ) );
            this.lstVwSetCam.Columns.Add( MainApp.WordCtrl.GetWord( ( int ) WordIds.LisQuality ) );
            this.lstVwSetCam.Columns.Add( MainApp.WordCtrl.GetWord( ( int ) WordIds.LisPairingCam ) );

            // Each width is looked up by ColNo index, so reordering the Columns.Add calls without
            // also reordering ColNo would give widths to the wrong headers.
            this.lstVwSetCam.Columns[ ( int ) ColNo.SeqNo ].Width = ( int ) ListViewSize.ChNo;
            lstVwSetCam.Columns[ ( int ) ColNo.Manufacturer ].Width = ( int ) ListViewSize.Manufacturer;
            this.lstVwSetCam.Columns[ ( int ) ColNo.Model ].Width = ( int ) ListViewSize.Model;
            this.lstVwSetCam.Columns[ ( int ) ColNo.Compression ].Width = ( int ) ListViewSize.Compression;
            this.lstVwSetCam.Columns[ ( int ) ColNo.Address ].Width = ( int ) ListViewSize.Address;
            this.lstVwSetCam.Columns[ ( int ) ColNo.Port ].Width = ( int ) ListViewSize.Port;
            this.lstVwSetCam.Columns[ ( int ) ColNo.Group ].Width = ( int ) ListViewSize.Group;
            this.lstVwSetCam.Columns[ ( int ) ColNo.Title ].Width = ( int ) ListViewSize.Title;
            this.lstVwSetCam.Columns[ ( int ) ColNo.User ].Width = ( int ) ListViewSize.User;
            this.lstVwSetCam.Columns[ ( int ) ColNo.TimeZone ].Width = ( int ) ListViewSize.TimeZone;
            this.lstVwSetCam.Columns[ ( int ) ColNo.Rate ].Width = ( int ) ListViewSize.Rate;
            this.lstVwSetCam.Columns[ ( int ) ColNo.Resolve ].Width = ( int ) ListViewSize.Resolve;
            this.lstVwSetCam.Columns[ ( int ) ColNo.Quality ].Width = ( int ) ListViewSize.Quality;
            this.lstVwSetCam.Columns[ ( int ) ColNo.PairingCam ].Width = ( int ) ListViewSize.PairingCam;
        }

        /// <summary>
        /// 設定値を更新するかどうかを判定する
        /// </summary>
        /// <returns>
        /// true: 更新する
        /// false: 更新しない
        /// </returns>
        public override bool SaveProperties( )
        {
            // Always reports that the settings should be updated. The edit handler has already
            // written any changes into MainApp.PropRec, so this method does no further work.
            return ( true );
        }

        /// <summary>
        /// 編集ボタンをクリック
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnEdit_Click( object sender, EventArgs e )
        {
            CamRegistFormV43 form = new CamRegistFormV43( );
            // On Cancel the dialog is released and nothing in MainApp.PropRec or the table is
            // touched.
            if ( DialogResult.Cancel == form.ShowDialog( ) )
            {
                form.Dispose( );
                return;
            }

            // Starts from the record's current change flag, so a change made earlier is never
            // cleared by an edit that alters nothing.
            bool percent = MainApp.PropRec.IsChanged;
            int value;
            string value_s = string.Empty;

            // The loop bound is the dialog's array length, and entry i is written to slot i of the
            // camera list. For example, entry 0 updates the slot shown as row "1".
            int cnt = form.RegistCamInfos.Length;
            for ( int i = 0; i < cnt; i++ )
            {

                //カメラのアドレス、ユーザー、パスのいずれかが入力されていない場合はスキップする。
                if ( ( "" == form.RegistCamInfos[ i ].Addr || "" == form.RegistCamInfos[ i ].User || "" == form.RegistCamInfos[ i ].Pass ) && form.RegistCamInfos[ i ].Model != 0 )
                {
                    continue;
                }

                // The stored model read here stays in value until the port read below, so
                // AdjustRegCamSetting receives the model as it was before this edit.
                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_MODEL, i, ref value );

                //Compressionの値が0未満の場合は"非対応機種"のため、スキップ
                if( 0 > form.RegistCamInfos[ i ].ModelComp )
                {
                }
                // 設定値を更新
                else if ( 0 != value.CompareTo( form.RegistCamInfos[ i ].ModelComp ) )
                {
                    // A changed model also needs its interface number, which is derived from the
                    // same ModelComp value and stored beside it.
                    MainApp.PropRec.SetValue( PropNWCamList.ID.NWCAM_LIST_MODEL, i, form.RegistCamInfos[ i ].ModelComp );

                    //I/F番号をセット
                    int nIfNo = MainApp.PropRec.ConvertCamIfNo( form.RegistCamInfos[ i ].ModelComp );
                    MainApp.PropRec.SetValue( PropNWCamList.ID.NWCAM_LIST_IFNO, i, nIfNo );

                    // 更新完了
                    percent = true;
                }

                // Like value above, value_s keeps the previous IP until the title read, so the
                // later adjustment call can compare the old and new addresses. The IP is compared
                // even when ModelComp is negative.
                value_s = null; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_IP, i, ref value_s );
                if ( 0 != value_s.CompareTo( form.RegistCamInfos[ i ].Addr ) )
                {
                    MainApp.PropRec.SetValue( PropNWCamList.ID.NWCAM_LIST_IP, i, form.RegistCamInfos[ i ].Addr );

                    // 更新完了
                    percent = true;
                }

                //Compressionの値が0未満の場合はモジュールクラス処理をスキップ
                if( 0 > form.RegistCamInfos[ i ].ModelComp )
                {
                }
                else
                {
                    //メーカー・Model・アドレス・Portの値を変更している場合は関連の変数とスクラッチファイルを削除する。
                    MainApp.PropRec.AdjustRegCamSetting( i, form.RegistCamInfos[ i ].ModelComp, form.RegistCamInfos[ i ].Addr, value, value_s );
                }

                // From here on, value and value_s are reused for each remaining field. Each
                // follows the same pattern of reading the stored value, comparing it with the
                // entry and writing it only when they differ.
                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_PORT, i, ref value );
                if ( 0 != value.CompareTo( form.RegistCamInfos[ i ].PortNo ) )
                {
                    MainApp.PropRec.SetValue( PropNWCamList.ID.NWCAM_LIST_PORT, i, form.RegistCamInfos[ i ].PortNo );

                    // 更新完了
                    percent = true;
                }

                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_NO, i, ref value );
                if ( 0 != value.CompareTo( form.RegistCamInfos[ i ].Group ) )
                {
                    MainApp.PropRec.SetValue( PropNWCamList.ID.NWCAM_LIST_NO, i, form.RegistCamInfos[ i ].Group );

                    // 更新完了
                    percent = true;
                }

                value_s = null; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_CAMERATITLE, i, ref value_s );
                if ( 0 != value_s.CompareTo( form.RegistCamInfos[ i ].CamTitle ) )
                {
                    MainApp.PropRec.SetValue( PropNWCamList.ID.NWCAM_LIST_CAMERATITLE, i, form.RegistCamInfos[ i ].CamTitle );

                    // 更新完了
                    percent = true;
                }

                value_s = null; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_USER, i, ref value_s );
                if ( 0 != value_s.CompareTo( form.RegistCamInfos[ i ].User ) )
                {
                    MainApp.PropRec.SetValue( PropNWCamList.ID.NWCAM_LIST_USER, i, form.RegistCamInfos[ i ].User );

                    // 更新完了
                    percent = true;
                }

                // The password is compared and stored like the other fields, but WritNWCamList
                // never displays it.
                value_s = null; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_PW, i, ref value_s );
                if ( 0 != value_s.CompareTo( form.RegistCamInfos[ i ].Pass ) )
                {
                    MainApp.PropRec.SetValue( PropNWCamList.ID.NWCAM_LIST_PW, i, form.RegistCamInfos[ i ].Pass );

                    // 更新完了
                    percent = true;
                }

                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_TIMEZONE, i, ref value );
                if ( 0 != value.CompareTo( form.RegistCamInfos[ i ].TimeZone ) )
                {
                    MainApp.PropRec.SetValue( PropNWCamList.ID.NWCAM_LIST_TIMEZONE, i, form.RegistCamInfos[ i ].TimeZone );

                    // 更新完了
                    percent = true;
                }

                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_FRAME, i, ref value );
                if ( 0 != value.CompareTo( form.RegistCamInfos[ i ].Rate ) )
                {
                    MainApp.PropRec.SetValue( PropNWCamList.ID.NWCAM_LIST_FRAME, i, form.RegistCamInfos[ i ].Rate );

                    // 更新完了
                    percent = true;
                }

                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_SIZE, i, ref value );
                if ( 0 != value.CompareTo( form.RegistCamInfos[ i ].Resolve ) )
                {
                    MainApp.PropRec.SetValue( PropNWCamList.ID.NWCAM_LIST_SIZE, i, form.RegistCamInfos[ i ].Resolve );

                    // 更新完了
                    percent = true;
                }

                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_QUALITY, i, ref value );
                if ( 0 != value.CompareTo( form.RegistCamInfos[ i ].Quality ) )
                {
                    MainApp.PropRec.SetValue( PropNWCamList.ID.NWCAM_LIST_QUALITY, i, form.RegistCamInfos[ i ].Quality );

                    // 更新完了
                    percent = true;
                }

                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_PAIRING, i, ref value );
                if ( 0 != value.CompareTo( form.RegistCamInfos[ i ].PairingCam ) )
                {
                    MainApp.PropRec.SetValue( PropNWCamList.ID.NWCAM_LIST_PAIRING, i, form.RegistCamInfos[ i ].PairingCam );

                    // 更新完了
                    percent = true;
                }
            }

            // Any field that differed in any processed entry leaves the flag true. If no field
            // differed, the flag keeps its earlier value.
            MainApp.PropRec.IsChanged = percent;

            // The dialog is released only after its RegistCamInfos have been read. The table is
            // then rebuilt from the updated record.
            form.Dispose( );
            WritNWCamList( );
        }

        /// <summary>
        /// 画面ロード
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void PageRecCamRegist_Load( object sender, EventArgs e )
        {
            // Sets the slot count that WritNWCamList loops over. Until Load runs, m_nMaxNWCamCnt
            // is 0, so a fill would show no rows and "0 / 0".
            MainApp.PropRec.GetArrayLength( PropNWCamList.ID.NWCAM_LIST_ENTRY, ref m_nMaxNWCamCnt );

            WritNWCamList( );
        }

        /// <summary>
        /// カメラリストを選択
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void lstVwSetCam_SelectedIndexChanged( object sender, EventArgs e )
        {
            // MultiSelect is off, so the count is 0 or 1. Editing covers all slots, so Edit stays
            // enabled whether or not a row is selected.
            if ( 1 == ( ( ListView ) sender ).SelectedItems.Count )
            {
                // Edit stays enabled whatever the selection, because the dialog works on all slots
                // rather than on the selected row.
                this.btnEdit.Enabled = true;
            }
            else
            {
                this.btnEdit.Enabled = true;
            }
        }

        /// <summary>
        /// カメラリスト書き込み
        /// </summary>
        private void WritNWCamList( )
        {
            // Clears the table first, so each call shows only the record's current state without
            // duplicating rows.
            this.lstVwSetCam.Items.Clear( );

            // 設定済みの数を取得
            bool isEmpty = false; int value; string value_s;
            for ( int i = 0; i < m_nMaxNWCamCnt; i++ )
            {
                // Reads into the shared isEmpty flag, so each slot's check overwrites the previous
                // slot's result.
                MainApp.PropRec.IsEmpty( PropNWCamList.ID.NWCAM_LIST_ENTRY, i, ref isEmpty );

                if ( isEmpty )
                {
                    continue;
                }

                string listno = string.Empty;

                // The slot's model-name index is resolved to text here only to filter the slot. If
                // the lookup gives null or empty, the slot is left out of the table and out of the
                // shown count.
                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_MODELNAME, i, ref value ); listno = MainApp.PropRec.GetString( PropNWCamList.ID.NWCAM_LIST_MODELNAME, value );

                //モデル名が取得できない場合は範囲外のためスキップ
                if( string.IsNullOrEmpty( listno ) )
                {
                    continue;
                }

                // The first column shows the one-based slot number, so slot 0 appears as "1" and
                // gaps from skipped slots stay visible in the numbering.
                ListViewItem item = new ListViewItem( ( i + 1 ).ToString( ) );
                this.lstVwSetCam.Items.Add( item );

                // The maker name is resolved through the PropCommonMulti table, unlike the other
                // coded fields, which are resolved through the camera list's own ID.
                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_MAKERCODE, i, ref value ); item.SubItems.Add( MainApp.PropRec.GetString( PropCommonMulti.ID.NWCAM_MAKER_MODEL, value ) );
                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_MODELNAME, i, ref value ); item.SubItems.Add( MainApp.PropRec.GetString( PropNWCamList.ID.NWCAM_LIST_MODELNAME, value ) );
                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_USECOMPRESSION, i, ref value ); item.SubItems.Add( MainApp.PropRec.GetString( PropNWCamList.ID.NWCAM_LIST_USECOMPRESSION, value ) );

                // IP, title and user are stored as text and shown as read. The port is shown as
                // its number. The other columns turn stored codes into display text through
                // GetString.
                value_s = null; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_IP, i, ref value_s ); item.SubItems.Add( value_s );
                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_PORT, i, ref value ); item.SubItems.Add( value.ToString( ) );
                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_NO, i, ref value ); item.SubItems.Add( MainApp.PropRec.GetString( PropNWCamList.ID.NWCAM_LIST_NO, value ) );
                value_s = null; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_CAMERATITLE, i, ref value_s ); item.SubItems.Add( value_s );
                value_s = null; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_USER, i, ref value_s ); item.SubItems.Add( value_s );
                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_TIMEZONE, i, ref value ); item.SubItems.Add( MainApp.PropRec.GetString( PropNWCamList.ID.NWCAM_LIST_TIMEZONE, value ) );
                // A frame-rate text of "All" is shown as "30ips". Any other text is shown
                // unchanged.
                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_FRAME, i, ref value ); string sSubText = MainApp.PropRec.GetString( PropNWCamList.ID.NWCAM_LIST_FRAME, value ); if ( sSubText == "All" ) { sSubText = "30ips"; } item.SubItems.Add( sSubText );
                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_SIZE, i, ref value ); item.SubItems.Add( MainApp.PropRec.GetString( PropNWCamList.ID.NWCAM_LIST_SIZE, value ) );
                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_QUALITY, i, ref value ); item.SubItems.Add( MainApp.PropRec.GetString( PropNWCamList.ID.NWCAM_LIST_QUALITY, value ) );
                value = 0; MainApp.PropRec.GetValue( PropNWCamList.ID.NWCAM_LIST_PAIRING, i, ref value ); item.SubItems.Add( MainApp.PropRec.GetString( PropNWCamList.ID.NWCAM_LIST_PAIRING, value ) );

            }

            // Counts the rows actually added, not the non-empty slots. For example, 3 rows among
            // 16 slots shows "3 / 16".
            this.labelListNum.Text = string.Format( "{0:d} / {1:d}", this.lstVwSetCam.Items.Count, m_nMaxNWCamCnt );
        }

        /// <summary>
        /// 画面コンポーネントの破棄
        /// </summary>
        /// <param name="disposing">
        /// true: マネージリソースが破棄される
        /// false: 破棄されない
        /// </param>
        protected override void Dispose( bool disposing )
        {
            // Releases the designer container only on an explicit dispose. The base class then
            // disposes the page's own controls.
            if ( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 画面の初期化
        /// </summary>
        private void InitializeComponent( )
        {
            this.panelCam = new System.Windows.Forms.Panel( );
            this.labelListNum = new System.Windows.Forms.Label( );
            this.btnEdit = new System.Windows.Forms.Button( );
            this.lstVwSetCam = new System.Windows.Forms.ListView( );
            this.labelCamList = new System.Windows.Forms.Label( );
            this.panelCam.SuspendLayout( );
            this.SuspendLayout( );
            // 
            // panelCam
            // 
            this.panelCam.BackColor = MainApp.SettingColor;
            this.panelCam.Controls.Add( this.labelListNum );
            this.panelCam.Controls.Add( this.btnEdit );
            this.panelCam.Controls.Add( this.lstVwSetCam );
            this.panelCam.Controls.Add( this.labelCamList );
            this.panelCam.Font = new System.Drawing.Font( "ＭＳ Ｐゴシック", 9.75f );
            this.panelCam.Location = new System.Drawing.Point( 18, 20 );
            this.panelCam.Name = "panelCam";
            this.panelCam.Size = new System.Drawing.Size( 675, 522 );
            this.panelCam.TabIndex = 4;
            // 
            // labelListNum
            // 
            this.labelListNum.AutoSize = true;
            this.labelListNum.Location = new System.Drawing.Point( 15, 486 );
            this.labelListNum.Name = "labelListNum";
            this.labelListNum.Size = new System.Drawing.Size( 43, 13 );
            this.labelListNum.TabIndex = 14;
            this.labelListNum.Text = "0 / 64";
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnEdit.Location = new System.Drawing.Point( 560, 491 );
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size( 100, 23 );
            this.btnEdit.TabIndex = 11;
            this.btnEdit.Text = "編集";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler( this.btnEdit_Click );
            // 
            // lstVwSetCam
            // 
            this.lstVwSetCam.FullRowSelect = true;
            this.lstVwSetCam.HideSelection = false;
            this.lstVwSetCam.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lstVwSetCam.Location = new System.Drawing.Point( 15, 40 );
            this.lstVwSetCam.MultiSelect = false;
            this.lstVwSetCam.Name = "lstVwSetCam";
            this.lstVwSetCam.Size = new System.Drawing.Size( 645, 443 );
            this.lstVwSetCam.TabIndex = 9;
            this.lstVwSetCam.UseCompatibleStateImageBehavior = false;
            this.lstVwSetCam.View = System.Windows.Forms.View.Details;
            this.lstVwSetCam.SelectedIndexChanged += new System.EventHandler( this.lstVwSetCam_SelectedIndexChanged );
            // 
            // labelCamList
            // 
            this.labelCamList.BackColor = MainApp.TitleColor;
            this.labelCamList.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCamList.ForeColor = Color.White;
            this.labelCamList.Location = new System.Drawing.Point( 0, 0 );
            this.labelCamList.Name = "labelCamList";
            this.labelCamList.Padding = new System.Windows.Forms.Padding( 5, 0, 5, 0 );
            this.labelCamList.Size = new System.Drawing.Size( 675, 32 );
            this.labelCamList.TabIndex = 8;
            this.labelCamList.Text = "ネットワークカメラ登録";
            this.labelCamList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecCamRegistV43
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add( this.panelCam );
            this.Font = new System.Drawing.Font( "ＭＳ Ｐゴシック", 9.75f );
            this.Name = "PageRecCamRegistV43";
            this.Load += new System.EventHandler( this.PageRecCamRegist_Load );
            this.panelCam.ResumeLayout( false );
            this.panelCam.PerformLayout( );
            this.ResumeLayout( false );

        }

        #endregion

        /// <summary>
        /// 表示位置
        /// </summary>
        protected enum ColNo
        {
            /// <summary>
            /// Each value is a zero-based column index. The order here must match the Columns.Add
            /// order in the constructor and the SubItems order in WritNWCamList.
            /// </summary>
            SeqNo = 0,
            Manufacturer,
            Model,
            Compression,
            Address,
            Port,
            Group,
            Title,
            User,
            TimeZone,
            Rate,
            Resolve,
            Quality,
            PairingCam,
        }

        /// <summary>
        /// 一覧幅
        /// </summary>
        protected enum ListViewSize
        {
            Dummy = 0,
            /// <summary>
            /// These are column widths in pixels, applied in the constructor to the column with the
            /// matching ColNo name.
            /// </summary>
            ChNo = 60,
            Manufacturer = 90,
            Model = 100,
            Compression = 100,
            Address = 115,
            Port = 100,
            Group = 65,
            Title = 100,
            User = 80,
            TimeZone = 80,
            Rate = 80,
            Resolve = 85,
            Quality = 75,
            PairingCam = 65
        }

        /// <summary>
        /// 単語ID
        /// </summary>
        protected enum WordIds
        {
            Dummy = 0,
            /// <summary>
            /// Each ID is passed to MainApp.WordCtrl.GetWord to get the localized header or caption
            /// text that replaces the designer defaults.
            /// </summary>
            CamList = 2251001,
            Edit = 3000005,
            ListChNo = 111310004,
            ListManufacturer = 2251003,
            LisModel = 2251004,
            LisCompression = 2251011,
            LisAddress = 2251005,
            LisPort = 2251006,
            LisGroup = 2251007,
            LisTitle = 2251008,
            LisUser = 2251009,
            LisTimeZone = 111120005,
            LisRate = 2235000,
            LisResolve = 2221007,
            LisQuality = 2235001,
            LisPairingCam = 4200097
        }
    }
}
