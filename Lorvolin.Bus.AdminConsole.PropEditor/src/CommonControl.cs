/*
 * Static helpers shared by the property editor dialogs. They show localized warning and
 * delete-confirmation message boxes, find the lowest free slot of a property array, copy
 * text-input rules from the property record onto a TextBoxExt, and report a validation error code
 * to the user. Message texts come from MainApp.WordCtrl by word ID, and slot and text-box data
 * come from MainApp.PropRec, so both must be ready before any method is called. Error builds on
 * ShowErrMsgBox: it picks the message from the error code, then moves the user back to the control
 * that failed.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    using System.Windows.Forms;
    using AcForms;
    using AcDocument;
    using RecND400;
    using System;
    using ErrCode;

    /// <summary>
    /// CommonConroll
    /// </summary>
    public class CommonControl
    {
        /// <summary>単語ID</summary>
        private enum WordIds
        {
            /// <summary>Dummy</summary>
            Dummy = 0,
            /// <summary>削除ダイアログタイトル</summary>
            DellTitle = 3011003,
            /// <summary>削除ダイアログメッセージ</summary>
            DellText = 3011004,
            /// <summary>エラータイトル</summary>
            ErrTitle = 3011002,
            /// <summary>入力値エラー</summary>
            ErrInputText = 3011013,
            /// <summary>IPアドレスエラー</summary>
            ErrIpAddress = 3011018,
            /// <summary>ホストなしエラー</summary>
            ErrNoHost = 3011019,
            /// <summary>ホスト名エラー</summary>
            ErrHostName = 3011020,
        }

        /// <summary>
        /// The private constructor keeps the class from being instantiated, so it is used only
        /// through its static members.
        /// </summary>
        private CommonControl()
        {
        }

        /// <summary>
        /// 確認メッセージボックス表示
        /// </summary>
        /// <param name="ownerControl">表示するフォーム</param>
        /// <param name="wordTitle">タイトル単語ID</param>
        /// <param name="wordText">メッセージ単語ID</param>
        /// <returns>ボタン押下結果</returns>
        public static DialogResult ShowErrMsgBox(ContainerControl ownerControl, int wordTitle, int wordText)
        {
            // The text word ID goes before the title word ID because MessageBox.Show takes the
            // text first and the caption second. Only an OK button is offered, so callers need not
            // inspect the result.
            return MessageBox.Show(ownerControl, MainApp.WordCtrl.GetWord(wordText), MainApp.WordCtrl.GetWord(wordTitle),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button1, 0);
        }

        /// <summary>
        /// 削除時確認メッセージボックス表示
        /// </summary>
        /// <param name="ownerControl">表示するフォーム</param>
        /// <returns>ボタン押下結果</returns>
        public static DialogResult ShowConfirmDeleteMsgBox(ContainerControl ownerControl)
        {
            // Button1 is Yes and is the default, so pressing Enter confirms the delete. Callers
            // compare the result with DialogResult.Yes.
            return MessageBox.Show(ownerControl,
                                    MainApp.WordCtrl.GetWord((int)WordIds.DellText),
                                    MainApp.WordCtrl.GetWord((int)WordIds.DellTitle),
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button1, 0);
        }

        /// <summary>
        /// 空き番（一番小さい値）を取得
        /// </summary>
        /// <param name="numKindId">プロパティ種別</param>
        /// <returns>空き番[-1 　：なし]</returns>
        public static int GetSmallestNum(int numKindId)
        {
            // Stays -1 when the array length is 0 or no slot is empty. For example, with length 3,
            // slots 0 and 1 used and slot 2 empty, the result is 2.
            int ret = -1;
            int length = 0;

            MainApp.PropRec.GetArrayLength(numKindId, ref length);

            for (int i = 0; i < length; i++)
            {
                bool flag = false;
                // flag is reset to false on each pass, so a slot counts as free only when IsEmpty
                // sets it to true.
                MainApp.PropRec.IsEmpty(numKindId, i, ref flag);
                if (flag)
                {
                    ret = i;
                    // Stopping at the first empty index makes the result the smallest free number.
                    break;
                }
            }
            return ret;
        }

        /// <summary>Texboxの各プロパティを設定する。</summary>
        /// <param name="propertyKind">プロパティ種別ID</param>
        /// <param name="textBoxProperty">対象のテキストボックスのリファレンス</param>
        /// <exception cref="System.ArgumentNullException">テキストボックスのリファレンスがNull </exception>
        public static void SetTextProperty(int propertyKind, TextBoxExt textBoxProperty)
        {
            // null チェック
            if (null == textBoxProperty)
            {
                // The null check runs before the record is queried, so a null box fails at once
                // rather than partway through setting properties.
                throw new System.ArgumentNullException("textBoxProperty");
            }

            // 各コントロールのプロパティ情報の取得
            var textInterface = new TextProperty();
            // Reads the text rules for this property kind into textInterface through the ref
            // argument. Any result other than Result.ENUM_IM_OK aborts the method.
            int lRes = MainApp.PropRec.GetTextProperty(propertyKind, ref textInterface);

            // エラー時は、プロパティ取得失敗エラーを返す。
            if (Result.ENUM_IM_OK != lRes)
            {
                // On failure the box is left untouched, because none of its properties has been
                // set yet.
                throw new PropEditorException((int)Result.ID.TEXT_PROPERTY_ERR);
            }

            textBoxProperty.LimitedMode = textInterface.LimitedMode;
            textBoxProperty.MaxLength = textInterface.MaxLen;

            // Check PattenChar
            if (string.IsNullOrEmpty(textInterface.PattenChar))
            {
                // With no pattern characters only the mode is applied. Otherwise the characters
                // are passed along with the mode.
                textBoxProperty.SetInputMode(textInterface.PattenMode);
            }
            else
            {
                textBoxProperty.SetInputMode(textInterface.PattenMode, textInterface.PattenChar);
            }

            textBoxProperty.UseSystemPasswordChar = textInterface.UseSystemPassChar;
            textBoxProperty.EnableCopyPaste = textInterface.PermitCopyPaste;
        }

        /// <summary>
        /// エラーチェック処理
        /// </summary>
        /// <param name="ownerControl">親コントロール</param>
        /// <param name="ctrlItem">エラー項目</param>
        /// <param name="errCode">エラーコード</param>
        public static void Error(ContainerControl ownerControl, Control ctrlItem, int errCode)
        {
            // IP address, missing host and host name errors each get their own message. Any other
            // code, including an unknown one, falls back to the generic input error text, and the
            // title is always ErrTitle.
            if ((int)Result.ID.IPADDRESS_VALUE_ERR == errCode)
            {
                CommonControl.ShowErrMsgBox(ownerControl, (int)WordIds.ErrTitle, (int)WordIds.ErrIpAddress);
            }
            else if ((int)Result.ID.NO_SPECIFIED_HOST_VALUE_ERR == errCode)
            {
                CommonControl.ShowErrMsgBox(ownerControl, (int)WordIds.ErrTitle, (int)WordIds.ErrNoHost);
            }
            else if ((int)Result.ID.HOST_NAME_ERR == errCode)
            {
                CommonControl.ShowErrMsgBox(ownerControl, (int)WordIds.ErrTitle, (int)WordIds.ErrHostName);
            }
            else
            {
                CommonControl.ShowErrMsgBox(ownerControl, (int)WordIds.ErrTitle, (int)WordIds.ErrInputText);
            }

            // A null control only gets the message box, with no selection or focus change.
            if (null == ctrlItem)
            {
                // エラー発生コントロールの情報がない場合
            }
            else
            {
                // 対象コントロールによってはテキストが反転もしないし、オブジェクトにフォーカスも無くなる。
                if (typeof(TextBoxExt) == ctrlItem.GetType())
                {
                    ((TextBoxExt)ctrlItem).SelectAll();
                }
                else if (typeof(TextBox) == ctrlItem.GetType())
                {
                    ((TextBox)ctrlItem).SelectAll();
                }

                // Focus is set after SelectAll so the user lands on the field with its text
                // highlighted. The type tests compare exact types, so a control derived from
                // TextBox or TextBoxExt is focused without its text being selected.
                ctrlItem.Focus();
            }
        }
    }
}
