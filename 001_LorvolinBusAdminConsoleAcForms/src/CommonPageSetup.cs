using System;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.AcForms
{
    /// <summary>
    /// 設定ページ（タブの中身）の基底
    /// </summary>
    public class CommonPageSetup : UserControl
    {
        /// <summary>サブクラスが SaveProperties を実装していないときのエラーコード</summary>
        public const int ErrMustOverride = 13;

        public CommonPageSetup()
        {
            AutoScaleMode = AutoScaleMode.None;
        }

        /// <summary>
        /// 画面の値を検証してプロパティに保存する（サブクラスで実装する）
        /// </summary>
        /// <returns>true:保存した／false:入力エラー</returns>
        public virtual bool SaveProperties()
        {
            throw new AcCommon.AdminConsoleException(ErrMustOverride);
        }

        /// <summary>
        /// ページのタブが選択されたときに呼ばれる
        /// </summary>
        public virtual void Selected()
        {
        }

        /// <summary>
        /// 標準のプロパティ（フォント）を適用する
        /// </summary>
        protected virtual void ApplyStandardFormProperty()
        {
            FormControlUtility.UpdateFontAll(this, AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize);
        }

        /// <summary>
        /// 子コントロールすべてのフォントを置き換える
        /// </summary>
        protected void UpdateFontAll(Control parent, string fontFaceName, float fontSize)
        {
            FormControlUtility.UpdateFontAll(parent, fontFaceName, fontSize);
        }

        /// <summary>
        /// 子孫のコンボボックスのドロップダウン高さを設定する
        /// </summary>
        protected void SetComboboxProperties(Control parent, int dropDownHeight)
        {
            FormControlUtility.SetComboboxProperties(parent, dropDownHeight);
        }
    }
}
