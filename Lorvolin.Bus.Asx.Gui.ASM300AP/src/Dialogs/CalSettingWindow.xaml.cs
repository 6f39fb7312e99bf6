/*
 * Edits the CAL server list. The constructor loads the saved servers into _registered and binds an
 * editable copy to the grid. SaveButton_Click deletes the servers the user removed, gives new rows
 * fresh IDs and writes the whole remaining list back.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// CAL（同時アクセスライセンス）サーバー設定ウィンドウ
    /// ログイン画面でローカル端末を選んだ管理者が、CALサーバーを登録・変更・削除する
    /// </summary>
    public partial class CalSettingWindow : Window
    {
        /// <summary> 表示時に登録されていたCALサーバー </summary>
        private List<CalServerSettingModel> _registered = new List<CalServerSettingModel>();

        /// <summary> 編集中のCALサーバー </summary>
        private ObservableCollection<CalServerSettingModel> _calServers;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CalSettingWindow()
        {
            InitializeComponent();

            // The null check lets the grid start empty when no list comes back.
            ASDBRemoteObjectWrapper.GetCalSetting(ref _registered);
            _calServers = new ObservableCollection<CalServerSettingModel>(_registered ?? new List<CalServerSettingModel>());
            CalServerGrid.ItemsSource = _calServers;
        }

        /// <summary>
        /// 登録（削除された行を削除し、残りを登録・更新する）
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // CommitEdit pushes a cell still being edited into its row, so that edit is included
            // in the save.
            CalServerGrid.CommitEdit();

            // A server counts as deleted when it was loaded at start but is no longer in the
            // edited collection.
            List<CalServerSettingModel> deleted = _registered.Where(cal => !_calServers.Contains(cal)).ToList();
            if (deleted.Count > 0)
            {
                ASDBRemoteObjectWrapper.DeleteCalSetting(deleted);
            }

            // 新しい行にはローカル端末(0)と重ならないIDを振る
            int nextId = _calServers.Select(cal => cal.CalServerID).DefaultIfEmpty((int)CalSettingDataModel.LocalOptionServerType.Local).Max() + 1;
            // nextId starts one above the largest ID in the grid, and uses the Local value when
            // the grid is empty. For saved IDs 1 and 3 plus two new rows still at Local, a lower
            // value, the maximum is 3, so the new rows become 4 and 5.
            foreach (CalServerSettingModel cal in _calServers.Where(cal => cal.CalServerID == (int)CalSettingDataModel.LocalOptionServerType.Local))
            {
                cal.CalServerID = nextId++;
            }
            // Deletion runs before this write, and the write receives every remaining row, changed
            // or not.
            ASDBRemoteObjectWrapper.SetCalSetting(_calServers.ToList());

            DialogResult = true;
        }
    }
}
