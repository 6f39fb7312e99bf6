/*
 * Lets the user pick one registered person and writes that person's matching-info ID to a file.
 * When the window loads, it fetches the list with CommonUtil.GetFaceList(null), reverses it if
 * sortDescending is set, and adds one item per entry. The item shows the name and keeps the ID in
 * Tag. OK with a selection writes that ID to outFileName when one is given, sets resOpe to 1 and
 * closes. Closing any other way leaves resOpe at its default 0.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using PersonRegist.Const;

namespace PersonRegist
{
    /// <summary>
    /// 登録済みの人物を選択する画面。選択した照合情報IDを outFileName に書き、resOpe を1にする
    /// </summary>
    public class UCFaceSelectWindow : UCWindowBase
    {
        public string newUri;
        public string ciphFaceFileName;
        public string faceFileName;
        /// <summary>
        /// If this is null or empty, no file is written, but OK still sets resOpe to 1.
        /// </summary>
        public string outFileName;
        public string[] EyesPoint;
        public string facePosStr;

        //選択元の顔画像
        public Image selImg = new Image { Width = 160, Height = 160, Margin = new Thickness(10) };

        private ListBox lstFace = new ListBox { Width = 300, Height = 300, Margin = new Thickness(10) };
        private bool sortDescending;

        //コンストラクタ（bOption：起動元はfalseのみ、areaEnable：エリア情報あり、areas：エリア一覧、canRegist：登録ボタンあり、sortDescending：新しい順）
        public UCFaceSelectWindow(bool bOption, bool areaEnable, List<SaveArea> areas, bool canRegist, bool sortDescending)
        {
            this.sortDescending = sortDescending;
            Title = "PersonRegist";
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(selImg);
            StackPanel right = new StackPanel();
            right.Children.Add(lstFace);
            Button btnOK = new Button { Content = "OK", Width = 100, Margin = new Thickness(10), HorizontalAlignment = HorizontalAlignment.Right };
            btnOK.Click += btnOK_Click;
            right.Children.Add(btnOK);
            panel.Children.Add(right);
            Content = panel;
            // The list is filled on Loaded, not in the constructor, so fields set between
            // construction and showing are in place by then.
            Loaded += (s, e) => showFaceList();
        }

        //登録済みの人物を表示
        private void showFaceList()
        {
            List<dynamic> faces = CommonUtil.GetFaceList(null);
            if (sortDescending)
            {
                // Reverse works in place on the returned list. With sortDescending, the last entry
                // GetFaceList returns is shown first.
                faces.Reverse();
            }
            foreach (dynamic face in faces)
            {
                // Each entry must have string name and rt_alarm_matching_info_id members; the
                // dynamic casts throw at run time if they do not.
                lstFace.Items.Add(new ListBoxItem { Content = (string)face.name, Tag = (string)face.rt_alarm_matching_info_id });
            }
        }

        //選択結果を書き出して閉じる
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            ListBoxItem item = lstFace.SelectedItem as ListBoxItem;
            // With nothing selected, OK does nothing and the window stays open.
            if (item == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(outFileName))
            {
                File.WriteAllText(outFileName, (string)item.Tag);
            }
            resOpe = 1;
            Close();
        }
    }
}
