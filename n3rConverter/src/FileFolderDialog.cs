using System.IO;
using System.Windows.Forms;

namespace n3rConverter
{
    /// <summary>
    /// ファイルまたはフォルダ選択ダイアログ
    /// An open-file dialog that also accepts a folder: typing or leaving the placeholder name in
    /// a folder returns that folder. SelectedPath is "" until a choice is made.
    /// </summary>
    internal class FileFolderDialog
    {
        private const string FOLDER_SELECTION = "Folder Selection";

        private string selectedPath = "";

        public string DefaultExt { get; set; }

        public string Filter { get; set; }

        /// <summary>
        /// 選択されたファイルまたはフォルダのパス
        /// </summary>
        public string SelectedPath
        {
            get { return selectedPath; }
        }

        public DialogResult ShowDialog()
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.DefaultExt = DefaultExt;
                ofd.Filter = Filter;
                // The placeholder name must come back as typed, not as "Folder Selection.n3r".
                ofd.AddExtension = false;
                ofd.CheckFileExists = false;
                ofd.ValidateNames = false;
                ofd.FileName = FOLDER_SELECTION;

                DialogResult ret = ofd.ShowDialog();
                if (ret == DialogResult.OK)
                {
                    // A name that is not an existing file stands for the folder it was typed in.
                    if (File.Exists(ofd.FileName))
                    {
                        selectedPath = ofd.FileName;
                    }
                    else if (Directory.Exists(ofd.FileName))
                    {
                        selectedPath = ofd.FileName;
                    }
                    else
                    {
                        selectedPath = Path.GetDirectoryName(ofd.FileName);
                    }
                }
                return ret;
            }
        }
    }
}
