/*
 * Starts a WPF application that reads command-line switches and then opens exactly one
 * person-registration or face-selection window. The same class also turns face image files into
 * image sources, some of them DES-encrypted, and writes them back out. Startup first builds
 * culture, font, category, broker and check-key state from the arguments. It then asks the server
 * at that address for its unit version, limits and area data. That shared state is held in
 * CommonUtil and in the two area fields, and it is read by whichever window the switches pick. The
 * exit code comes from the chosen window or from an error path.
 */
using System;
using System.Collections.Generic;
using Codeplex.Data;
using System.Threading;
using System.Windows;
using System.Windows.Media.Imaging;
using System.IO;
using System.Security.Cryptography;
using Lorvolin.Bus.Asx.FW.Common;
using System.Globalization;
using PersonRegist.Const;

namespace PersonRegist
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Area list from the server, loaded only when the server reports version 2 or higher and
        /// the entrance manager is enabled; otherwise it stays null and is passed to the windows as
        /// null.
        /// </summary>
        private List<SaveArea> _allarea { get; set; }
        /// <summary>
        /// Set true together with _allarea being loaded, so the windows can tell whether area data
        /// is present.
        /// </summary>
        private Boolean _areaenable = false;

       /// <summary>
        /// アプリケーションの起動時イベント
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            string ipAddress   = null;
            string port        = null;
            string screenName  = null;
            int x = 0, y = 0;
            Boolean bWindow = false;
            // Window-choice switches: -l sets bWindow, which turns into bWin once its coordinates
            // arrive, and -s, -t, -z and -w choose the list, face-select, visitor and select-only
            // modes.
            Boolean bWin = false, bPerList = false, bVisitor = false, bFaceList = false, bSelectOnly = false;
            // Each flag in these two lines marks that the next argument is the value for the
            // switch just seen; the flag is cleared once that value is taken.
            Boolean imgPathFlg =false, faceFileFlg=false, ciphFaceFileFlg=false, outFileFlg=false, outFileNameFlg=false;
            Boolean newUriFlg = false, objectIdFlg = false, eyesPointFlg = false, facePosFlg = false;
            Boolean ssl = false;
            Boolean initAnyMatchFlg = false;
            Boolean externalInterfaceFlg = false;
            Boolean fmsidFlg = false;
            // Reset before parsing so that only an explicit -v switch turns playback-video mode
            // on.
            CommonUtil.IsFromPlayBackVideo = false;
            Boolean userDepartmentFlg = false;
            string screenVisibility = null, objectId = null;
            string newUri = null, ciphFaceFileName = null, faceFileName = null, outFileName = null;
            string[] eyesPoint = null;
            string facePosStr = null;
            string passWd = null;
            string fmsid = null;
            string userDepartment = null;

            // Single pass over the arguments with a small state machine: a pending-value flag
            // consumes the next argument; otherwise an argument starting with "-" is read as a
            // switch by its second character.
            foreach (string arg in e.Args)
            {
                // Pending-value branches are tested before the "-" check, so values for -a, -p,
                // -l, -d, -f, -c, -u, -o, -i, -e, -h and -r may themselves start with "-".
                if (imgPathFlg)
                {
                    imgPathFlg = false;
                    ipAddress = arg;
                }
                else if (outFileFlg)
                {
                    outFileFlg = false;
                    port = arg;
                }
                else if (bWindow)
                {
                    // -l takes "x,y" window coordinates; for example "100,200" gives x = 100 and y
                    // = 200, and bWin later places the chosen window at that spot.
                    bWindow = false;
                    bWin = true;
                    string[] args = arg.Split(',');
                    x = int.Parse(args[0]);
                    y = int.Parse(args[1]);
                }
                else if (screenVisibility != null)
                {
                    // -d stores the switch text itself only as a marker that a value is pending;
                    // the following argument becomes screenName.
                    screenVisibility = null;
                    screenName       = arg;
                }
                else if (faceFileFlg)
                {
                    faceFileFlg = false;
                    // The face file name is taken relative to the temp folder, so "face.jpg"
                    // becomes the temp path followed by "face.jpg".
                    faceFileName = Path.GetTempPath() + arg;
                }
                else if (ciphFaceFileFlg)
                {
                    ciphFaceFileFlg = false;
                    ciphFaceFileName = arg;
                }
                else if (newUriFlg)
                {
                    newUriFlg = false;
                    newUri = arg;
                }
                else if (outFileNameFlg)
                {
                    outFileNameFlg = false;
                    outFileName = arg;
                }
                else if (objectIdFlg)
                {
                    objectIdFlg = false;
                    objectId = arg;
                }
                else if (eyesPointFlg)
                {
                    eyesPointFlg = false;
                    eyesPoint = arg.Split(',');
                }
                else if (externalInterfaceFlg)
                {
                    // The value after -h is consumed and discarded; the switch has no other effect
                    // here.
                    externalInterfaceFlg = false;
                }
                else if (facePosFlg)
                {
                    facePosFlg = false;
                    facePosStr = arg;
                }
                else if (arg.Substring(0, 1) == "-")
                {
                    // Only the second character is compared, so "-a" and "-abc" are the same
                    // switch, and an unknown letter is ignored.
                    if (arg.Substring(1, 1) == "a")
                        imgPathFlg = true;
                    else if (arg.Substring(1, 1) == "p")
                        outFileFlg = true;
                    else if (arg.Substring(1, 1) == "l")
                        bWindow = true;
                    else if (arg.Substring(1, 1) == "d")
                        screenVisibility = arg;
                    else if (arg.Substring(1, 1) == "s")
                        bPerList = true;
                    else if (arg.Substring(1, 1) == "t")
                        bFaceList = true;
                    else if (arg.Substring(1, 1) == "f")
                        faceFileFlg = true;
                    else if (arg.Substring(1, 1) == "c")
                        ciphFaceFileFlg = true;
                    else if (arg.Substring(1, 1) == "u")
                        newUriFlg = true;
                    else if (arg.Substring(1, 1) == "o")
                        outFileNameFlg = true;
                    else if (arg.Substring(1, 1) == "i")
                        objectIdFlg = true;
                    else if (arg.Substring(1, 1) == "m")
                        initAnyMatchFlg = true;
                    else if (arg.Substring(1, 1) == "e")
                        eyesPointFlg = true;
                    else if (arg.Substring(1, 1) == "h")
                        externalInterfaceFlg = true;
                    else if (arg.Substring(1, 1) == "v")
                        CommonUtil.IsFromPlayBackVideo = true;
                    else if (arg.Substring(1, 1) == "r")
                        facePosFlg = true;
                    else if (arg.Substring(1, 1) == "k")
                        ssl = true;
                    else if (arg.Substring(1, 1) == "x")
                        userDepartmentFlg = true;
                    else if (arg.Substring(1, 1) == "n")
                        fmsidFlg = true;
                    else if (arg.Substring(1, 1) == "z")
                        bVisitor = true;
                    else if (arg.Substring(1, 1) == "w")
                        bSelectOnly = true;
                }
                else if (ssl)
                {
                    // The ssl, userDepartment and fmsid values are checked only after the "-"
                    // test, so a value beginning with "-" would be read as a switch and the flag
                    // would stay set for a later argument.
                    ssl = false;
                    passWd = arg;
                }
                else if (userDepartmentFlg)
                {
                    userDepartmentFlg = false;
                    userDepartment = arg;
                }
                else if (fmsidFlg)
                {
                    fmsidFlg = false;
                    fmsid = arg;
                }
            }
            //サーバーIP無し
            if (ipAddress == null)
            {
                // Without a -a server address nothing is initialised and the application exits
                // with code -3.
                Application.Current.Shutdown(-3);
            }
            else
            {
                ClsRegAccess cls;
                // -m chooses which ASM constant the registry accessor is built with; the system
                // settings below are read through that accessor.
                if (initAnyMatchFlg)
                {
                    cls = new ClsRegAccess(ASM.ASM200);
                }
                else
                {
                    cls = new ClsRegAccess(ASM.ASM970);
                }
                String country;
                int timeForm;
                int dayForm;
                int dayFlag;
                // Country, date and time formats come from the system settings; the country string
                // must be a valid culture name for the CultureInfo below.
                cls.getSystem(out country, out dayFlag, out dayForm, out timeForm);
                CommonUtil.CanUseSSL = cls.CanUseSSL();
                CultureInfo ci = new CultureInfo(country);
                System.Threading.Thread.CurrentThread.CurrentCulture =
                    ci;
                System.Threading.Thread.CurrentThread.CurrentUICulture =
                    ci;
                // 書体情報の初期化
                NotoSans.SetInitial(country);
                // Font setup uses the same country value, and the font family is published as an
                // application resource so the windows can bind to it.
                Current.Resources["ApplicationFont"] = NotoSans.Instance.FontFamily;
                // カテゴリ情報
                SetCategory(Path.GetTempPath() + "category.txt");
                // ブローカー情報を設定
                XmlConfig.SetBrokerNode(ipAddress, port, passWd, fmsid);
                // ファイル情報の初期化
                ParameterInfo.FixInitialize();
                // キー生成
                JsonUtil.SetCheckKey(ipAddress);
                // Order matters here: the broker node must be set before GetBrokerNode reads it
                // back, and the check key must exist before GetServerMaxRegist puts it in its
                // request.
                CommonUtil.SetAsInt(screenName);
                if (!string.IsNullOrEmpty(userDepartment))
                {
                    CommonUtil.OperationUserName = userDepartment;
                }
                //FMユニットバージョンチェック
                XmlConfig.ServerInfo svrinf = XmlConfig.GetBrokerNode();
                // The version query goes to the broker address and port as stored, not straight to
                // the raw arguments.
                CommonUtil.FMUnitVersion = CommonUtil.GetServerVersion(svrinf.IpAddr, svrinf.Port);

                // Zero or a negative value means the server could not be used, and the app shows
                // an error dialog and exits with -1 instead of opening a window.
                if (CommonUtil.FMUnitVersion <= 0)
                {
                    var dialog = new UCDialog();
                    dialog.Topmost = true;

                    // Codes -1, -2 and -3 each pick their own resource message; any other value at
                    // or below zero, 0 included, gets the generic error message.
                    switch (CommonUtil.FMUnitVersion)
                    {

                        case -1:
                            dialog.AddMessage(PersonRegist.Properties.Resources.STR_FAILED_FOR_RESULT_CERTIFICATE, false);
                            break;
                        case -2:
                            dialog.AddMessage(PersonRegist.Properties.Resources.STR_FAILED_FOR_RESULT_CERTIFICATE_EXPIRED_DATE, false);
                            break;
                        case -3:
                            dialog.AddMessage(PersonRegist.Properties.Resources.STR_FAILED_FOR_RESULT_CERTIFICATE_NAME_MISMATCH, false);
                            break;
                        default:
                            dialog.AddMessage(PersonRegist.Properties.Resources.STR_SMPREG_ERROR_005, false);
                            break;
                    }

                    dialog.SetBtnName(PersonRegist.Properties.Resources.STR_03_037);
                    dialog.ExcIconVisibility(Visibility.Visible);
                    dialog.ShowDialog();
                    Application.Current.Shutdown(-1);
                }
                else
                {
                    // Fetched before any window opens so that the maximum registration count is
                    // already stored in CommonUtil.
                    GetServerMaxRegist(svrinf.IpAddr, svrinf.Port, CommonUtil.FMUnitVersion);

                    float iver = CommonUtil.GetServerInfo(svrinf.IpAddr, svrinf.Port);
                    Boolean entrance_manager_enable = CommonUtil.GetServerUnRegist(svrinf.IpAddr, svrinf.Port, CommonUtil.FMUnitVersion);
                    // Area data is loaded only when both conditions hold; for example a server
                    // info value of 1.5 leaves _areaenable false even with the entrance manager
                    // on.
                    if ( iver >= 2f && entrance_manager_enable )
                    {       
                        _allarea = CommonUtil.GetAreaInfo(svrinf.IpAddr, svrinf.Port);
                        _areaenable = true;
                    }

                    // The switches are tested in a fixed order: -s, then -t, then -z, and the
                    // registration window is the default when none of them is given.
                    if (bPerList)
                    {
                        UCListRegisterdFaceWindow ListWin = new UCListRegisterdFaceWindow(_areaenable,_allarea);
                        ListWin.SetCulture(dayFlag);
                        ListWin.SetDayFormat(dayForm, timeForm);
                        ListWin.Topmost = true;
                        if (bWin)
                        {
                            ListWin.WindowStartupLocation = WindowStartupLocation.Manual;
                            ListWin.Left = x;
                            ListWin.Top = y;
                        }
                        ListWin.ContentRendered += new EventHandler(ListWin_ContentRendered);
                        ListWin.ShowDialog();
                    }
                    else if (bFaceList)
                    {
                        UCFaceSelectWindow selectWin = null;
                        // Select-only mode passes false for the last two constructor flags and
                        // skips the default-sort lookup.
                        if (bSelectOnly)
                        {
                            selectWin = new UCFaceSelectWindow(false,_areaenable,_allarea,false,false);
                        }
                        else
                        {
                            string defaultSort = null;
                            // A failure to read the FaceDefaultSort setting is treated as "0".
                            try
                            {
                                defaultSort = ConstantManager.Instance.GetAsString("FaceDefaultSort");
                            }
                            catch
                            {
                                defaultSort = "0";
                            }
                            // Only the exact value "0" gives false for the last constructor flag;
                            // any other value gives true.
                            if (defaultSort == "0")
                                selectWin = new UCFaceSelectWindow(false,_areaenable,_allarea,true, false);
                            else
                                selectWin = new UCFaceSelectWindow(false,_areaenable,_allarea,true, true);
                        }
                        selectWin.Topmost = true;
                        selectWin.SetCulture(dayFlag);
                        selectWin.SetDayFormat(dayForm, timeForm);
                        selectWin.newUri = newUri;
                        selectWin.ciphFaceFileName = ciphFaceFileName;
                        selectWin.faceFileName = faceFileName;
                        selectWin.outFileName = outFileName;
                        selectWin.EyesPoint = eyesPoint;
                        selectWin.facePosStr = facePosStr;
                        // On servers that pass IsOverFMVer6_04 a preview is shown, taken from the
                        // URI first and otherwise from the plain face file; on older servers the
                        // preview image is hidden.
                        if (CommonUtil.IsOverFMVer6_04())
                        {
                            if (newUri != null)
                            {
                                JsonUtil jsonUtil = new JsonUtil();
                                selectWin.selImg.Source = jsonUtil.ConvUriToImage(newUri);
                            }
                            else if (faceFileName != null)
                            {
                                // The bytes are read fully into memory and the bitmap is copied
                                // into a WriteableBitmap, so the memory stream can be closed
                                // before the image is shown.
                                MemoryStream selImgms = new MemoryStream(File.ReadAllBytes(faceFileName));
                                WriteableBitmap selImgImg = new WriteableBitmap(BitmapFrame.Create(selImgms));
                                selImgms.Close();
                                selectWin.selImg.Source = selImgImg;
                            }
                        }
                        else
                        {
                            selectWin.selImg.Visibility = Visibility.Collapsed;
                        }
                        if (bWin)
                        {
                            selectWin.WindowStartupLocation = WindowStartupLocation.Manual;
                            selectWin.Left = x;
                            selectWin.Top = y;
                        }
                        selectWin.ContentRendered += new EventHandler(FaceSelectWin_ContentRendered);
                        selectWin.ShowDialog();
                        // The face-select window's resOpe result is passed as the exit code.
                        Application.Current.Shutdown(selectWin.resOpe);
                    }
                    else if (bVisitor)
                    {
                        // The visitor window needs all three server conditions; if any one fails
                        // the user gets the generic error and the app exits with -1.
                        if ( iver >= 2f && entrance_manager_enable && CommonUtil.IsOverFMVer6_00()) {         
                            // 表示する
                        }
                        else
                        {
                            UCDialog dialog = new UCDialog();
                            dialog.Topmost = true;

                            dialog.AddMessage(PersonRegist.Properties.Resources.STR_SMPREG_ERROR_005, false);
                            dialog.SetBtnName(PersonRegist.Properties.Resources.STR_03_037);
                            dialog.ExcIconVisibility(Visibility.Visible);
                            dialog.ShowDialog();
                            Application.Current.Shutdown(-1);
                            // Shutdown does not stop this method, so the return keeps the visitor
                            // window from being built.
                            return;
                        }

                        UCSimplePersonRegist TmpWin = new UCSimplePersonRegist(_areaenable,_allarea);
                        TmpWin.SetCulture(dayFlag);
                        TmpWin.SetDayFormat(dayForm, timeForm);
                        TmpWin.Topmost = true;
                        if (bWin)
                        {
                            TmpWin.WindowStartupLocation = WindowStartupLocation.Manual;
                            TmpWin.Left = x;
                            TmpWin.Top = y;
                        }
                        //シンプル登録設定ボタンを表示させるメニューを呼び出したかどうか
                        bool bBtnCamSetupVisible = CommonUtil.GetAsInt("ShowSimpleRegistCamSetup") == 1;
                        // The camera setup button stays visible only when the
                        // ShowSimpleRegistCamSetup setting is exactly 1.
                        if (!bBtnCamSetupVisible)
                        {
                            TmpWin.camSetupButton.Visibility = Visibility.Collapsed;
                        }
                        TmpWin.ContentRendered += new EventHandler(VisitorWin_ContentRendered);
                        TmpWin.ShowDialog();
                    }
                    else
                    {
                        UCRegistFaceImage Win = new UCRegistFaceImage();
                        Win.Topmost = true;
                        Win.SetCulture(dayFlag);
                        Win.SetDayFormat(dayForm, timeForm);
                        Win.faceFileName = faceFileName;
                        Win.outFileName = outFileName;
                        // With no image source of any kind the window works from files (FILE_*);
                        // with one it works from the given image (DISP_*), and an -i object id
                        // switches from NEW to ADD in both cases.
                        if (faceFileName == null && ciphFaceFileName == null && newUri == null)
                        {
                            if (objectId == null)
                                Win.screenClass = UCRegistFaceImage.REGIST_CLASS.FILE_NEW;
                            else
                                Win.screenClass = UCRegistFaceImage.REGIST_CLASS.FILE_ADD;

                        }
                        else
                        {
                            if (objectId == null)
                                Win.screenClass = UCRegistFaceImage.REGIST_CLASS.DISP_NEW;
                            else
                                Win.screenClass = UCRegistFaceImage.REGIST_CLASS.DISP_ADD;

                            // When several sources are given, the encrypted file wins over the
                            // URI, and the URI wins over the plain face file.
                            if (ciphFaceFileName != null)
                                Win.imgSrc = CipherFaceFileRead(ciphFaceFileName, true);
                            else if (newUri != null)
                            {
                                    Win.uri = newUri;
                            }
                            else
                                Win.imgSrc = CipherFaceFileRead(faceFileName, false);
                        }
                        Win.EyesPoint = eyesPoint;
                        Win.facePosStr = facePosStr;
                        Win.personData = new PersonData();
                        Win.personData.rt_alarm_matching_info_id = objectId;
                        // registFaces is checked only after initializeWindow has run, and that
                        // check decides whether the window is shown at all.
                        Win.initializeWindow();

                        // If the registered face count has reached MAX_FACE_REGIST, a two-line
                        // message is shown and the app exits with -1 without opening the window.
                        if (Win.registFaces >= UCRegistFaceImage.MAX_FACE_REGIST)
                        {
                            var dialog = new UCDialog();
                            dialog.Topmost = true;

                            dialog.AddMessage(PersonRegist.Properties.Resources.STR_03_035, false);
                            dialog.AddMessage(PersonRegist.Properties.Resources.STR_03_036, false);
                            dialog.SetBtnName(PersonRegist.Properties.Resources.STR_03_037);
                            dialog.ShowDialog();
                            Application.Current.Shutdown(-1);
                            return;
                        }

                        if (bWin)
                        {
                            Win.WindowStartupLocation = WindowStartupLocation.Manual;
                            Win.Left = x;
                            Win.Top = y;
                        }
                        Win.ContentRendered += new EventHandler(Win_ContentRendered);
                        Win.ShowDialog();
                        Application.Current.Shutdown(Win.resOpe);
                    }
                    // Every branch that shows a window ends here; for the list and visitor windows
                    // this is the only exit code requested.
                    Application.Current.Shutdown(1);
                }
            }
        }

        /// <summary>
        /// 表示完了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContentRenderedEventCommon(object sender, EventArgs e)
        {
            // Each window is opened Topmost so it appears in front; once its content has rendered
            // this clears Topmost, so other windows can cover it again.
            try
            {
                // A sender that is not a Window throws on the cast, and that exception is
                // swallowed along with any other error.
                if (sender != null)
                    ((Window)sender).Topmost = false;
            }
            catch
            { }

        }
        /// <summary>
        /// The four handlers below differ only in which window they are attached to, and each one
        /// forwards to the shared handler.
        /// </summary>
        private void Win_ContentRendered(object sender, EventArgs e)
        {
            ContentRenderedEventCommon(sender, e);
        }
        private void VisitorWin_ContentRendered(object sender, EventArgs e)
        {
            ContentRenderedEventCommon(sender, e);
        }
        private void FaceSelectWin_ContentRendered(object sender, EventArgs e)
        {
            ContentRenderedEventCommon(sender, e);
        }
        private void ListWin_ContentRendered(object sender, EventArgs e)
        {
            ContentRenderedEventCommon(sender, e);
        }

        /// <summary>
        /// 暗号化された画像ファイルを読んで、イメージソースを作る
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="bCipher"></param>
        /// <returns></returns>
        public static System.Windows.Media.ImageSource CipherFaceFileRead(string fileName, Boolean bCipher)
        {
            // Plain path: any error, such as a missing file, is swallowed and null is returned, so
            // callers must handle a null image.
            if (!bCipher)
            {
                try
                {
                    // Waits 100 ms before opening the file.
                    Thread.Sleep(100);
                    BitmapImage bi = new BitmapImage();
                    var sr = System.IO.File.OpenRead(fileName);
                    bi.BeginInit();
                    // OnLoad decodes the whole image during EndInit, which is why the file stream
                    // can be closed right after.
                    bi.CacheOption = BitmapCacheOption.OnLoad;
                    bi.StreamSource = sr;
                    bi.EndInit();
                    // Freezing makes the bitmap read-only so it can be used from other threads.
                    bi.Freeze();
                    sr.Close();
                    return bi;
                }
                catch (Exception ex)
                {
                }
                return null;

            }
            else
            {
                // Encrypted path has no try/catch, so a missing file, a bad key or bad padding
                // throws to the caller.
                FileStream filestream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                byte[] readpermission = new byte[filestream.Length];
                filestream.Read(readpermission, 0, (int)filestream.Length);
                filestream.Close();

                // DES with the provider's default CBC mode and PKCS7 padding, using the fixed key
                // and IV below; CipherFaceFileWrite uses the same settings, so files written there
                // can be read back here.
                DESCryptoServiceProvider cryptics = new DESCryptoServiceProvider();

                //Read File Security Key                
                byte[] keygen = { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };
                cryptics.Key = keygen;

                //Read IVector
                byte[] gen = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                cryptics.IV = gen;

                // TransformFinalBlock decrypts the whole buffer in one call and removes the
                // padding.
                ICryptoTransform Encryptics = cryptics.CreateDecryptor();

                byte[] encrypted = Encryptics.TransformFinalBlock(readpermission, 0, readpermission.Length);

                MemoryStream mstream = new MemoryStream();
                mstream.Write(encrypted, 0, encrypted.Length);

                // The stream must be rewound because the Write left its position at the end, and
                // BitmapImage reads from the current position.
                mstream.Seek(0, SeekOrigin.Begin);

                {
                    BitmapImage bi = new BitmapImage();
                    bi.BeginInit();
                    bi.CacheOption = BitmapCacheOption.OnLoad;
                    bi.StreamSource = mstream;
                    bi.EndInit();
                    // Closing is allowed here because OnLoad already copied the decoded pixels;
                    // unlike the plain path this bitmap is not frozen.
                    mstream.Close();
                    return bi;
                }

            }
        }

        /// <summary>
        /// 暗号化された画像ファイルに書き出し
        /// </summary>
        /// <param name="fileName"></param>
        public static void CipherFaceFileWrite(string fileName, BitmapImage bmp)
        {
            // Re-encodes the bitmap as JPEG in memory, so the stored file is a lossy JPEG whatever
            // the source format was.
            MemoryStream mstream = new MemoryStream();
            BitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bmp));
            // The stream is rewound after Save so the whole encoded image can be read back into
            // the byte array.
            encoder.Save(mstream);
            mstream.Seek(0, SeekOrigin.Begin);
            int len = (int)mstream.Length;
            byte[] readpermission = new byte[len];
            mstream.Read(readpermission, 0, len);
            mstream.Close();

            DESCryptoServiceProvider cryptics = new DESCryptoServiceProvider();

            //Read File Security Key                
            byte[] keygen = { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };
            cryptics.Key = keygen;

            //Read IVector
            byte[] gen = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            cryptics.IV = gen;

            // Encryption uses the same algorithm, key and IV as the encrypted read path, which
            // makes the two methods a matching pair.
            ICryptoTransform Encryptics = cryptics.CreateEncryptor();

            byte[] encrypted = Encryptics.TransformFinalBlock(readpermission, 0, readpermission.Length);

            // FileMode.Create overwrites any existing file of the same name.
            FileStream filestream2 = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            filestream2.Write(encrypted, 0, encrypted.Length);
            filestream2.Close();
        }

        /// <summary>
        /// カテゴリを設定
        /// </summary>
        private void SetCategory(string fileName)
        { 
            // Builds the category list keyed by position starting at 1 and stores it in
            // CommonUtil.CategoryList for the whole application.
            SortedList<int, string> sortedCatList = new SortedList<int, string>();
            // A null or empty name falls back to three built-in categories with keys 1 to 3.
            if (string.IsNullOrEmpty(fileName))
            {
                sortedCatList.Add(1, "最重要");
                sortedCatList.Add(2, "重要");
                sortedCatList.Add(3, "注意");
            }
            else
            {
                try
                {
                    // 中身の行数がなくてもOKとする
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(fileName, System.Text.Encoding.UTF8))
                    {
                        string cateNm;

                        // Reads at most 10 lines; for example a file of "A", "B", then an empty
                        // line gives {1: A, 2: B}.
                        for (int i = 1; i <= 10; i++)
                        {
                            cateNm = sr.ReadLine();
                            // ReadLine returns null at end of file, so both the end of the file
                            // and an empty line end the list; an empty file gives an empty list.
                            if (string.IsNullOrEmpty(cateNm))
                            {
                                break;
                            }
                            sortedCatList.Add(i, cateNm);
                        }
                    }
                }
                catch
                {
                    // Any read error, such as a missing file, falls back to the same three
                    // built-in categories.
                    sortedCatList.Add(1, "最重要");
                    sortedCatList.Add(2, "重要");
                    sortedCatList.Add(3, "注意");
                }
            }
            // The list is replaced as a whole even when it is empty.
            CommonUtil.CategoryList = sortedCatList;
        }
        /// <summary>
        /// FMUnit最大登録数を取得する
        /// </summary>
        /// <param name="IpAddr">IPアドレス</param>
        /// <param name="Port">ポート番号</param>
        private void GetServerMaxRegist(string IpAddr, string Port, int ifver)
        {
            // Servers with an interface version below 500 are not asked, and the maximum
            // registration count is left as it was.
            if (ifver >= 500)
            {
                // JSONアクセスユーティリティのインスタンス化
                JsonUtil jsonAccessor = new JsonUtil();

                // JSONアクセス結果のステータスデータ受取用クラスのインスタンス化
                InterfaceHeader resultStatusAccepter = new InterfaceHeader();

                // The request carries node type "0" and the check key set during startup, so
                // SetCheckKey must have run first.
                dynamic jsonObj = new DynamicJson();
                jsonObj.node_type = "0";
                jsonObj.check_key = JsonUtil.GetCheckKey();

                // インターフェースの呼出し
                string results = jsonAccessor.PostJson(CommonUtil.GetInterfaceUrl(ParameterInfo.KEY2_GET_SYSTEM_INFO, IpAddr, Port), 
                                                            jsonObj.ToString(), 
                                                            null, 
                                                            resultStatusAccepter);
                // The response body is parsed only when the first status entry equals RES_OK and
                // the body is not empty.
                if (FaceMatchingConst.RES_OK == resultStatusAccepter.XStatus[0])
                {
                    if(!string.IsNullOrEmpty(results))
                    {
                        dynamic jsonData = DynamicJson.Parse(results);
                        // Scans the system_info entries and stores the first value whose key is
                        // "rtalarm.maxregist"; if that key is absent nothing changes.
                        foreach (var item in jsonData.system_info)
                        {
                            if(item.key =="rtalarm.maxregist")
                            {
                                CommonUtil.SetMaxRegist(item.val);
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
