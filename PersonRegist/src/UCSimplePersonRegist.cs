/*
 * A quick visitor registration. The user picks an image file, types a name and optionally chooses
 * an area. OK then builds a new PersonData and registers the face through CommonUtil.RegistFace
 * without eye points or face position. resOpe becomes 1 on success, or -1 after the error dialog,
 * and the window closes. The Setup button is public and has no handler in this class.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PersonRegist.Const;

namespace PersonRegist
{
    /// <summary>
    /// 来訪者の簡易登録画面。顔画像のファイル、名前、エリアを確認して新規人物として登録し、resOpe を1にする（登録できなければ-1）
    /// </summary>
    public class UCSimplePersonRegist : UCWindowBase
    {
        //簡易登録設定ボタン
        public Button camSetupButton = new Button { Content = "Setup", Width = 100, Margin = new Thickness(10), HorizontalAlignment = HorizontalAlignment.Right };

        private Image imgFace = new Image { Width = 240, Height = 240, Margin = new Thickness(4) };
        private TextBox txtName = new TextBox { Width = 200 };
        /// <summary>
        /// This stays null unless areas were enabled and supplied; btnOK_Click checks for that.
        /// </summary>
        private ComboBox cmbArea;
        private ImageSource imgSrc;

        //コンストラクタ（areaEnable：エリア情報あり、areas：エリア一覧）
        public UCSimplePersonRegist(bool areaEnable, List<SaveArea> areas)
        {
            Title = "PersonRegist";
            StackPanel panel = new StackPanel { Width = 400, Margin = new Thickness(10) };
            panel.Children.Add(imgFace);
            Button btnFile = new Button { Content = "File...", Width = 100, Margin = new Thickness(4), HorizontalAlignment = HorizontalAlignment.Left };
            // A cancelled picker returns null, and ?? keeps the previous image.
            btnFile.Click += (s, e) => imgFace.Source = imgSrc = SelectImageFile() ?? imgSrc;
            panel.Children.Add(btnFile);
            StackPanel pnlName = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(4) };
            pnlName.Children.Add(new TextBlock { Text = "Name", Width = 60 });
            pnlName.Children.Add(txtName);
            panel.Children.Add(pnlName);
            if (areaEnable && areas != null)
            {
                // SelectedValuePath makes SelectedValue the chosen area's area_id, while the box
                // displays area_name.
                cmbArea = new ComboBox { Margin = new Thickness(4), DisplayMemberPath = "area_name", SelectedValuePath = "area_id", ItemsSource = areas };
                panel.Children.Add(cmbArea);
            }
            Button btnOK = new Button { Content = "OK", Width = 100, Margin = new Thickness(10), HorizontalAlignment = HorizontalAlignment.Right, IsDefault = true };
            btnOK.Click += btnOK_Click;
            panel.Children.Add(btnOK);
            panel.Children.Add(camSetupButton);
            Content = panel;
        }

        //来訪者を登録して閉じる
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Without an image, OK does nothing and the window stays open.
            if (imgSrc == null)
            {
                return;
            }
            // area_id is null when there is no combo box or nothing is selected. The string cast
            // throws if area_id is not a string.
            PersonData personData = new PersonData { name = txtName.Text, area_id = cmbArea == null ? null : (string)cmbArea.SelectedValue };
            // Both null arguments mean no eye points and no face position go with the image.
            if (CommonUtil.RegistFace(personData, ToJpeg(imgSrc), null, null))
            {
                resOpe = 1;
            }
            else
            {
                ShowRegistError();
                resOpe = -1;
            }
            Close();
        }
    }
}
