/*
 * Validates the startup command line and, when it qualifies, sets the thread culture and an
 * application-wide font before the UI runs. Application_Startup hands the arguments to
 * argsAnalyze, and any false result shuts the application down. argsAnalyze reads the "-t" and
 * "-l" values, accepts only one product type and a non-blank language, and then calls setCulture.
 * It then builds a FontFamily from a Fonts folder beside the executable's directory and stores it
 * in the application resources under "ApplicationFont".
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;

namespace CertificateTool
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        //起動
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Any rejected argument set, including a missing "-t" or "-l" value, ends the
            // application here.
            if (!argsAnalyze(e.Args))
            {
                Application.Current.Shutdown();
            }
        }

        //引数解析
        private bool argsAnalyze(string[] args)
        {
            string type = string.Empty;     //起動タイプ
            string lang = string.Empty;     //"ja" or "en"

            #region "コマンドライン"
            //"-t" "-l"引数
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-t")
                {
                    // A flag given as the last argument has no value and is ignored. If a flag
                    // repeats, the later value wins.
                    if (i + 1 < args.Length)
                    {
                        type = args[i + 1];
                    }
                }
                else if (args[i] == "-l")
                {
                    if (i + 1 < args.Length)
                    {
                        lang = args[i + 1];
                    }
                }
            }

            //起動タイプ指定の検証
            if (string.IsNullOrWhiteSpace(type))
            {
                return false;
            }
            else
            {
                //プロダクト名で対象外のものは排除
                if (type != "ASM300")
                {
                    return false;
                }

                // The language is only checked for being non-blank here. Unknown names are passed
                // on to setCulture, which falls back to English.
                if (string.IsNullOrWhiteSpace(lang))
                {
                    return false;
                }
                else
                {
                    //言語指定
                    setCulture(lang);
                    //フォント指定
                    string exefilename = System.Reflection.Assembly.GetEntryAssembly().Location;

                    string exedir = System.IO.Path.GetDirectoryName(exefilename);
                    System.Console.WriteLine(exedir);

                    // The Fonts folder is looked up beside the executable's directory, not inside
                    // it. For example, an exe in C:\App\bin gives C:\App/Fonts/ as the base URI.
                    DirectoryInfo di = new DirectoryInfo(exedir);

                    DirectoryInfo parentdir = di.Parent;

                    Uri fonturi = new Uri(parentdir.FullName + "/Fonts/");
                    // In WPF, "./#Family" names a font family relative to the base URI given to
                    // FontFamily.
                    string aliases = "./#NS garsaVik JP"; //デフォルト日本語

                    // Languages not listed here keep the default alias. The culture has already
                    // been applied before "zh-CN" is rejected.
                    switch (lang)
                    {
                        case "ja": //日本語
                            break;
                        case "en": //英語
                            break;

                        case "es": //スペイン
                        case "fr": //フランス
                        case "de": //ドイツ
                        case "it": //イタリア
                        case "ru": //ロシア
                            break;
                        case "zh-CN": //簡体中国語
                            return false;
                        case "th": //タイ語
                            aliases = "./#NS garsaVik Thai";
                            break;
                    }
                    
                    FontFamily gf = new FontFamily(fonturi, aliases);
                    // Anything that looks up the "ApplicationFont" resource key picks up the
                    // chosen family.
                    Application.Current.Resources["ApplicationFont"] = gf;

                    return true;
                }
            }
            #endregion
        }

        /// <summary>
        /// Sets both the formatting culture and the UI culture of the current thread. The UI
        /// culture affects resource lookups that use it, such as the Properties.Resources strings
        /// shown in dialogs.
        /// </summary>
        private void setCulture(string keyword)
        {
            System.Globalization.CultureInfo newCulture = null;
            try
            {
                newCulture = new System.Globalization.CultureInfo(keyword);
            }
            catch (System.Exception)
            {
                newCulture = new System.Globalization.CultureInfo("en");
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture =
                    newCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture =
                    newCulture;
            }
        }
    }
}
