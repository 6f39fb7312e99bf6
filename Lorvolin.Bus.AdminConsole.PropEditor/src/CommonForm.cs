/*
 * Base dialog for the property editor's input forms. Its constructor sets a fixed look: background
 * colour, no taskbar button, no maximise or minimise box, and the application icon. ClonePanel
 * copies a panel's layout settings. The static helpers read option lists from a RecProperties
 * record and load them into a ComboBoxExt as key/text pairs. SetComboBoxDefaultIndex then reads
 * the record's current value and selects the matching key. The overloads without a record argument
 * pass MainApp.PropRec, so they act on that shared record. For the selection to match, the box is
 * filled first, with the same property type and conditions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /********************************************
        共通入力フォームクラス
    *********************************************/
    public class CommonForm : CmnForm
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected CommonForm() : base()
        {
            // 背景色
            BackColor = Color.FromArgb( 65, 97, 131 );
            // タスクバーにボタンを表示しない設定
            ShowInTaskbar = false;
            // 最大化を表示しない設定
            MaximizeBox = false;
            // 最小化を表示しない設定
            MinimizeBox = false;
            // ドキュメント管理画面アイコンを指定する
            Icon = global::PropEditor.Properties.Resources.AC;
        }

        /// <summary>
        /// パネルの表示設定（位置・大きさ・枠・色・フォント）を写した空のパネルを作る
        /// </summary>
        /// <param name="source">原型のパネル</param>
        /// <returns>新しいパネル（子コントロールは写さない）</returns>
        protected Panel ClonePanel( Panel source )
        {
            // The new panel has no parent and no child controls, so the caller must add it to a
            // container's Controls collection. It is laid out only by the copied Location and
            // Size.
            Panel panel = new Panel();
            panel.Location = source.Location;
            panel.Size = source.Size;
            panel.BorderStyle = source.BorderStyle;
            panel.BackColor = source.BackColor;
            panel.ForeColor = source.ForeColor;
            // Font is a reference type, so both panels share one Font instance, not a copy.
            panel.Font = source.Font;
            panel.Margin = source.Margin;
            panel.Padding = source.Padding;
            return panel;
        }

        /********************************************
            コンボボックス作成支援
        *********************************************/

        // 文字列配列用

        /// <summary>
        /// プロパティレコード中の文字列配列（プロパティの種別指定）をコンボボックスに格納する
        /// </summary>
        /// <param name="propertyType">プロパティの種別</param>
        /// <param name="comboBox">プロパティ格納先のコンボボックス</param>
        public static void AddComboBoxItemsForStringArry( int propertyType,
                                                          ComboBoxExt comboBox )
        {
            // Uses the shared MainApp.PropRec. If that record is null, the overload below returns
            // without touching the combo box.
            AddComboBoxItemsForStringArry( MainApp.PropRec, propertyType, comboBox );
        }

        /// <summary>
        /// プロパティレコード中の文字列配列（プロパティの種別指定）をコンボボックスに格納する
        /// </summary>
        /// <param name="recProp">プロパティレコードオブジェクト</param>
        /// <param name="propertyType">プロパティの種別</param>
        /// <param name="comboBox">プロパティ格納先のコンボボックス</param>
        public static void AddComboBoxItemsForStringArry( RecProperties recProp,
                                                          int propertyType,
                                                          ComboBoxExt comboBox )
        {
            // A missing record is not an error here. The method returns before Clear, so any items
            // already in the box stay.
            if ( null == recProp )
            {
                return;
            }

            // This check comes after the record check, so a null combo box with a null record
            // returns quietly instead of throwing.
            if ( null == comboBox )
            {
                throw new ArgumentNullException( "comboBox" );
            }

            string[] opt = null;

            // The box is cleared before the options are fetched. If GetOption fails below, the box
            // is left empty when the exception is raised.
            comboBox.Clear();

            // GetOption reports success as 0 and fills opt through ref. Any other status becomes
            // AdminConsoleException(-1), and the status value itself is not passed on.
            if ( 0 != recProp.GetOption( propertyType, ref opt ) )
            {
                throw new AdminConsoleException( -1 );
            }

            // Each string's position in the array is its key. For example, options {"A","B","C"}
            // become items keyed 0, 1 and 2. So a value later given to SetInternalVal for this box
            // must be an array index.
            for ( int i = 0, m = opt.Length; i < m; i++ )
            {
                comboBox.Add( i, opt[i] );
            }
        }

        // 通常用

        /// <summary>
        /// プロパティレコード中の単一データに対する選択肢を指定条件（条件1）でコンボボックスに格納する
        /// </summary>
        /// <param name="recProp">プロパティレコードオブジェクト</param>
        /// <param name="propertyType">プロパティの種別</param>
        /// <param name="comboBox">プロパティ格納先のコンボボックス</param>
        public static void AddComboBoxItems( RecProperties recProp,
                                             int propertyType,
                                             ComboBoxExt comboBox )
        {
            if ( null == recProp )
            {
                return;
            }

            if ( null == comboBox )
            {
                throw new ArgumentNullException( "comboBox" );
            }

            // This overload's options are integer codes rather than strings.
            int[] opt = null;
            // As in the string version, clearing comes first, so a failed lookup leaves the box
            // empty.
            comboBox.Clear();

            // The unconditioned GetOption returns every option code for the property type. A
            // nonzero status is turned into AdminConsoleException(-1).
            if ( 0 != recProp.GetOption( propertyType, ref opt ) )
            {
                throw new AdminConsoleException( -1 );
            }

            for ( int i = 0, m = opt.Length; i < m; i++ )
            {
                // The option code itself is the item key, and GetString supplies the display text
                // for that code. For example, opt = {3,7} adds key 3 with
                // GetString(propertyType,3) and key 7 with GetString(propertyType,7). Keys
                // therefore need not be consecutive.
                comboBox.Add( opt[i], recProp.GetString( propertyType, opt[i] ) );
            }
        }

        /// <summary>
        /// プロパティレコード中の単一データに対する選択肢を指定条件（条件1）でコンボボックスに格納する
        /// </summary>
        /// <param name="recProp">プロパティレコードオブジェクト</param>
        /// <param name="propertyType">プロパティの種別</param>
        /// <param name="condition">プロパティに対する条件</param>
        /// <param name="comboBox">プロパティ格納先のコンボボックス</param>
        public static void AddComboBoxItems( RecProperties recProp,
                                             int propertyType,
                                             int condition,
                                             ComboBoxExt comboBox )
        {
            if ( null == recProp )
            {
                return;
            }

            if ( null == comboBox )
            {
                throw new ArgumentNullException( "comboBox" );
            }

            int[] opt = null;
            comboBox.Clear();

            // The option list is narrowed by one condition passed to GetOption. The same condition
            // should later go to the matching SetComboBoxDefaultIndex overload.
            if ( 0 != recProp.GetOption( propertyType, condition, ref opt ) )
            {
                throw new AdminConsoleException( -1 );
            }

            for ( int i = 0, m = opt.Length; i < m; i++ )
            {
                // Display text is looked up by property type and code only. The condition affects
                // which codes appear, not their text.
                comboBox.Add( opt[i], recProp.GetString( propertyType, opt[i] ) );
            }
        }

        /// <summary>
        /// プロパティレコード中の単一データに対する選択肢を指定条件（条件2）でコンボボックスに格納する
        /// </summary>
        /// <param name="recProp">プロパティレコードオブジェクト</param>
        /// <param name="propertyType">プロパティの種別</param>
        /// <param name="condition1">プロパティに対する条件1</param>
        /// <param name="condition2">プロパティに対する条件2</param>
        /// <param name="comboBox">プロパティ格納先のコンボボックス</param>
        public static void AddComboBoxItems( RecProperties recProp,
                                             int propertyType,
                                             int condition1,
                                             int condition2,
                                             ComboBoxExt comboBox )
        {
            if ( null == recProp )
            {
                return;
            }

            if ( null == comboBox )
            {
                throw new ArgumentNullException( "comboBox" );
            }

            int[] opt = null;
            comboBox.Clear();

            // Two conditions are passed together to GetOption. The pair should be reused when
            // setting the default selection.
            if ( 0 != recProp.GetOption( propertyType, condition1, condition2, ref opt ) )
            {
                throw new AdminConsoleException( -1 );
            }

            for ( int i = 0, m = opt.Length; i < m; i++ )
            {
                // Same key/text scheme as the other integer overloads: code as key, GetString text
                // as label.
                comboBox.Add( opt[i], recProp.GetString( propertyType, opt[i] ) );
            }
        }

        /// <summary>
        /// プロパティレコード中の単一データに対する選択肢を指定条件（条件1）でコンボボックスに格納する
        /// </summary>
        /// <param name="propertyType">プロパティの種別</param>
        /// <param name="comboBox">プロパティ格納先のコンボボックス</param>
        public static void AddComboBoxItems( int propertyType,
                                             ComboBoxExt comboBox )
        {
            // Wrapper over the shared MainApp.PropRec. A null shared record leaves the box
            // unchanged.
            AddComboBoxItems( MainApp.PropRec, propertyType, comboBox );
        }

        /// <summary>
        /// プロパティレコード中の単一データに対する選択肢を指定条件（条件1）でコンボボックスに格納する
        /// </summary>
        /// <param name="propertyType">プロパティの種別</param>
        /// <param name="condition">プロパティに対する条件1</param>
        /// <param name="comboBox">プロパティ格納先のコンボボックス</param>
        public static void AddComboBoxItems( int propertyType,
                                             int condition,
                                             ComboBoxExt comboBox )
        {
            // Wrapper over the shared record with one condition.
            AddComboBoxItems( MainApp.PropRec, propertyType, condition, comboBox );
        }

        /// <summary>
        /// プロパティレコード中の単一データに対する選択肢を指定条件（条件2）でコンボボックスに格納する
        /// </summary>
        /// <param name="propertyType">プロパティの種別</param>
        /// <param name="condition1">プロパティに対する条件1</param>
        /// <param name="condition2">プロパティに対する条件2</param>
        /// <param name="comboBox">プロパティ格納先のコンボボックス</param>
        public static void AddComboBoxItems( int propertyType,
                                             int condition1,
                                             int condition2,
                                             ComboBoxExt comboBox )
        {
            // Wrapper over the shared record with two conditions.
            AddComboBoxItems( MainApp.PropRec, propertyType, condition1, condition2, comboBox );
        }

        /********************************************
            コンボボックスの初期表示オプション作成支援
        *********************************************/
        /// <summary>
        /// プロパティレコード中データからコンボボックスの初期表示内容を設定
        /// </summary>
        /// <param name="recProp">プロパティレコードオブジェクト</param>
        /// <param name="propertyType">プロパティの種別</param>
        /// <param name="comboBox">プロパティ格納先のコンボボックス</param>
        public static void SetComboBoxDefaultIndex( RecProperties recProp,
                                                    int propertyType,
                                                    ComboBoxExt comboBox )
        {
            // As in the fill helpers, a null record returns at once and leaves the current
            // selection as it is.
            if ( null == recProp )
            {
                return;
            }

            int productOption = 0;

            // GetValue writes the property's current value into productOption through ref. On a
            // nonzero status the initial 0 is never used, because AdminConsoleException(-1) is
            // thrown first.
            if ( 0 != recProp.GetValue( propertyType, ref productOption ) )
            {
                throw new AdminConsoleException( -1 );
            }

            // The stored value is used as an item key, matching the codes that AddComboBoxItems
            // passes to Add. So the box must already hold the options built for the same property
            // type.
            comboBox.SetInternalVal( productOption );
        }

        /// <summary>
        /// プロパティレコード中データからコンボボックスの初期表示内容を設定
        /// </summary>
        /// <param name="recProp">プロパティレコードオブジェクト</param>
        /// <param name="propertyType">プロパティの種別</param>
        /// <param name="condition">コンボボックス作成時に使用した条件</param>
        /// <param name="comboBox">プロパティ格納先のコンボボックス</param>
        public static void SetComboBoxDefaultIndex( RecProperties recProp,
                                                    int propertyType,
                                                    int condition,
                                                    ComboBoxExt comboBox )
        {
            if ( null == recProp )
            {
                return;
            }

            int productOption = 0;

            // The value is read under the same condition used to build the box. A different
            // condition could return a code that is not among the loaded keys.
            if ( 0 != recProp.GetValue( propertyType, condition, ref productOption ) )
            {
                throw new AdminConsoleException( -1 );
            }

            comboBox.SetInternalVal( productOption );
        }

        /// <summary>
        /// プロパティレコード中データからコンボボックスの初期表示内容を設定
        /// </summary>
        /// <param name="recProp">プロパティレコードオブジェクト</param>
        /// <param name="propertyType">プロパティの種別</param>
        /// <param name="condition1">コンボボックス作成時に使用した条件1</param>
        /// <param name="condition2">コンボボックス作成時に使用した条件2</param>
        /// <param name="comboBox">プロパティ格納先のコンボボックス</param>
        public static void SetComboBoxDefaultIndex( RecProperties recProp,
                                                    int propertyType,
                                                    int condition1,
                                                    int condition2,
                                                    ComboBoxExt comboBox )
        {
            if ( null == recProp )
            {
                return;
            }

            int productOption = 0;

            // Both conditions are passed to GetValue, in the same order as when the box was
            // filled.
            if ( 0 != recProp.GetValue( propertyType, condition1, condition2, ref productOption ) )
            {
                throw new AdminConsoleException( -1 );
            }

            comboBox.SetInternalVal( productOption );
        }

        /// <summary>
        /// プロパティレコード中データからコンボボックスの初期表示内容を設定
        /// </summary>
        /// <param name="propertyType">プロパティの種別</param>
        /// <param name="comboBox">プロパティ格納先のコンボボックス</param>
        public static void SetComboBoxDefaultIndex( int propertyType,
                                                    ComboBoxExt comboBox )
        {
            // Wrapper over the shared MainApp.PropRec. A null shared record makes this a no-op.
            SetComboBoxDefaultIndex( MainApp.PropRec, propertyType, comboBox );
        }

        /// <summary>
        /// プロパティレコード中データからコンボボックスの初期表示内容を設定
        /// </summary>
        /// <param name="propertyType">プロパティの種別</param>
        /// <param name="condition">コンボボックス作成時に使用した条件</param>
        /// <param name="comboBox">プロパティ格納先のコンボボックス</param>
        public static void SetComboBoxDefaultIndex( int propertyType,
                                                    int condition,
                                                    ComboBoxExt comboBox )
        {
            // Wrapper over the shared record. The condition should match the one used in
            // AddComboBoxItems for this box.
            SetComboBoxDefaultIndex( MainApp.PropRec, propertyType, condition, comboBox );
        }

        /// <summary>
        /// プロパティレコード中データからコンボボックスの初期表示内容を設定
        /// </summary>
        /// <param name="propertyType">プロパティの種別</param>
        /// <param name="condition1">コンボボックス作成時に使用した条件1</param>
        /// <param name="condition2">コンボボックス作成時に使用した条件2</param>
        /// <param name="comboBox">プロパティ格納先のコンボボックス</param>
        public static void SetComboBoxDefaultIndex( int propertyType,
                                                    int condition1,
                                                    int condition2,
                                                    ComboBoxExt comboBox )
        {
            // Wrapper over the shared record with both conditions, given in the same order as when
            // the box was filled.
            SetComboBoxDefaultIndex( MainApp.PropRec, propertyType,
                                     condition1, condition2, comboBox );
        }
    }
}
