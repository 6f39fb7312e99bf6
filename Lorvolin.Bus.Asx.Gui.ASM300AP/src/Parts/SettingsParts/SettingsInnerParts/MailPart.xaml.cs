/*
 * Lists the mail settings stored in the database as checkable rows and reports which rows are
 * checked. DispMailSettings builds the rows and pre-checks those whose address appears in
 * MailIDList. The header handler sets every row at once. GetCheckedSettings returns the settings
 * of the checked rows and leaves MailIDList unchanged.
 */
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// MailPart.xaml の相互作用ロジック
    /// 連動メールの送信先(メール設定)の選択、件名、本文
    /// </summary>
    public partial class MailPart : Grid
    {
        /// <summary>
        /// 送信先一覧の1行
        /// </summary>
        public class MailItem
        {
            public MailSettingData Setting { get; set; }
            public string Text { get; set; }
            public bool IsChecked { get; set; }
        }

        /// <summary>
        /// The rows currently bound to the list; each DispMailSettings call replaces them,
        /// discarding earlier check changes.
        /// </summary>
        private List<MailItem> _items = new List<MailItem>();

        /// <summary>
        /// 選択済みの送信先
        /// </summary>
        public List<MailSettingData> MailIDList { get; set; } = new List<MailSettingData>();

        public MailPart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 登録済みのメール設定を一覧に表示し、MailIDList の送信先にチェックを付ける
        /// </summary>
        public void DispMailSettings()
        {
            Collection<MailSettingData> mailList = new Collection<MailSettingData>();
            ASDBRemoteObjectWrapper.GetMailSetting(ref mailList);

            // Rows are matched to MailIDList by address text, not by object, and a null MailIDList
            // checks nothing.
            _items = mailList.Select(m => new MailItem
            {
                Setting = m,
                Text = m.MailAddr,
                IsChecked = MailIDList != null && MailIDList.Any(s => s.MailAddr == m.MailAddr),
            }).ToList();
            // MailItem raises no change notifications, so the list is detached and reattached to
            // make it redraw the rows.
            lstMailList.ItemsSource = null;
            lstMailList.ItemsSource = _items;
        }

        /// <summary>
        /// 見出しのチェックで全送信先のチェックを切り替える
        /// </summary>
        /// <param name="isChecked">チェック状態</param>
        public void chkMailingList_CheckedChanged(bool isChecked)
        {
            foreach (MailItem item in _items)
            {
                item.IsChecked = isChecked;
            }
            // Same rebinding as in DispMailSettings, so the flags changed above are shown.
            lstMailList.ItemsSource = null;
            lstMailList.ItemsSource = _items;
        }

        /// <summary>
        /// チェックされた送信先
        /// </summary>
        public List<MailSettingData> GetCheckedSettings()
        {
            return _items.Where(i => i.IsChecked).Select(i => i.Setting).ToList();
        }
    }
}
