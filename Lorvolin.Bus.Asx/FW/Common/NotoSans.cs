/*
 * Supplies a font loaded from local .ttf files for WinForms controls, and a WPF FontFamily where
 * WPF is available. The singleton's constructor scans a Fonts folder under the entry assembly's
 * directory for files matching the current language's locale tag. It adds them to a shared
 * PrivateFontCollection. SetInitial stores a new language and marks that the next Instance access
 * must build a new object, which reloads the files. The Font getter lazily makes a Font from the
 * first loaded family, and SetNotoSans applies it to a control and all of its descendants.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Text;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// NotoSans独自フォントクラス
    /// </summary>
    public class NotoSans
    {
        private static NotoSans _notoSansManager;
        private static object _syncRoot = new object();

        /// <summary>
        /// Set by SetInitial and cleared by Instance once a new object has been built.
        /// </summary>
        private static bool _initial = false;
        private static string _languege = "en";
        // Held as object so the class loads where WPF (PresentationCore) is missing, e.g. Mono;
        // only the FontFamily property and CreateFontFamily touch the WPF type.
        private static object _fontFamily = null;
        private static Font _font = null;
        private static PrivateFontCollection _pfc = null;

        /// <summary>
        /// Size used when the Font is first created; the Font constructor used here measures it in
        /// points.
        /// </summary>
        private int _fontSize = 9;

        private NotoSans()
        {
            this.Initilize();
        }

        /// <summary>
        /// シングルトンのため、属性取得
        /// </summary>
        public static NotoSans Instance
        {
            get
            {
                // A pending reinitialization bypasses the cached instance. The test is repeated
                // under the lock so only one thread builds the replacement.
                if (_notoSansManager == null || _initial)
                {
                    lock (_syncRoot)
                    {
                        if (_notoSansManager == null || _initial)
                        {
                            _notoSansManager = new NotoSans();
                            _initial = false;
                        }
                    }
                }

                return _notoSansManager;
            }
        }

        private void Initilize()
        {
            try
            {
                // All failures inside ReadFontFile are discarded here, so an instance can exist
                // with no families loaded.
                this.ReadFontFile();
            }
            catch
            {
            }
        }

        /// <summary>
        /// FontFamilyプロパティ
        /// </summary>
        public System.Windows.Media.FontFamily FontFamily
        {
            get
            {
                // Returns null when no WPF family was created.
                return (System.Windows.Media.FontFamily)_fontFamily;
            }
        }

        /// <summary>
        /// Fontプロパティ
        /// </summary>
        public Font Font
        {
            // If no font file was loaded, Families is empty, and indexing it throws
            // IndexOutOfRangeException to the caller.
            get
            {
                // すでにFontが生成されていたら、それを返す
                if (_font != null)
                {
                    return _font;
                }
                // Uses the first family in the collection, at size 9. The result is cached in a
                // static field until the next reinitialization.
                return _font = new Font(_pfc.Families[0], this._fontSize);
            }
        }

        /// <summary>
        /// 言語を設定し、次回取得時に再初期化させる
        /// </summary>
        public static void SetInitial(string languege)
        {
            // Nothing is reloaded here. The language takes effect only on the next Instance
            // access, which builds a new object and resets the cached Font.
            _languege = languege;
            _initial = true;
        }

        /// <summary>
        /// System.Windows.FormsのFontをNotoSansに変更する処理.
        /// </summary>
        /// <param name="anyItem">対象コントロール.</param>
        public void SetNotoSans(Control anyItem)
        {
            try
            {
                // The enumerator visits each control's descendants before the control itself and
                // ends with anyItem.
                IEnumerable<Control> controls = GetAllControl(anyItem); // 再帰的に...

                // Count() walks the whole tree once for this log line; the foreach below walks it
                // a second time.
                Console.WriteLine("GetAllControl Count:" + controls.Count().ToString());

                foreach (Control c in controls)
                {
                    Console.Write(c.Name);
                    // Assigns the font from the Font property, creating it if not yet cached.
                    c.Font = this.Font; // MSゴシックからNotoSansに変更
                    // The drop-down calendar has its own CalendarFont property, so it is set as
                    // well.
                    DateTimePicker dtp = c as DateTimePicker;
                    if (dtp != null)
                    {
                        dtp.CalendarFont = this.Font;
                    }
                }
            }
            catch (Exception e)
            {
                // A failure, such as an empty font collection, stops the loop part-way, and
                // controls already visited keep the new font.
                Console.WriteLine("new Font: Excep: " + e.StackTrace);
            }
        }

        /// <summary>
        /// NotoSansのフォントをフォントフォルダから読み込む
        /// </summary>
        private void ReadFontFile()
        {
            _pfc = new PrivateFontCollection();
            // Clearing the cached Font makes the Font getter build a new one from this new
            // collection.
            _font = null;

            #region 展開先取得

            // This path is built outside the inner try, and a failure here is still swallowed by
            // Initilize. The Uri made from it becomes the base location for the WPF family lookup.
            string fontOutPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "/Fonts/";

            System.Uri u = new System.Uri(fontOutPath);

            #endregion

            try
            {
                string localeName;
                string localeUniName;
                // Language matching is exact. Only "zh-CN" and "th" have their own font files; any
                // other value, such as "en" or "zh-TW", uses the JP files. In each family string,
                // the part before '#' is a location relative to the base Uri and the part after is
                // the family name.
                if(_languege == "zh-CN")
                {
                    localeName = "SC";
                    localeUniName = @"./#NS garsaVik SC";
                }
                else if(_languege == "th")
                {
                    localeName = "Thai";
                    localeUniName = @"./#NS garsaVik Thai";
                }
                else
                {
                    localeName = "JP";
                    localeUniName = @"./#NS garsaVik JP";
                }

                // Searches subfolders too for file names containing the tag, for example
                // "*SC*.ttf". A missing folder throws and leaves the collection empty.
                string[] files = Directory.GetFiles(fontOutPath, "*" + localeName + "*.ttf", SearchOption.AllDirectories);
                foreach (string file in files)
                {
                    _pfc.AddFontFile(file);
                }

                try
                {
                    _fontFamily = CreateFontFamily(u, localeUniName);
                }
                catch (Exception)
                {
                    // WPF is not available (Mono): the WinForms font above still applies.
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// WPF の FontFamily を作る。別メソッドにして、WPF が無い環境では呼び出し時の例外で済ませる
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static object CreateFontFamily(System.Uri baseUri, string familyName)
        {
            // The WPF type is referenced only in this non-inlined method, so it is resolved when
            // this method is compiled on its call inside the caller's try block.
            return new System.Windows.Media.FontFamily(baseUri, familyName);
        }

        private static IEnumerable<Control> GetAllControl(Control anyItem)
        {
            // Recurses depth-first through Controls. Each level re-yields its children's results,
            // so a deeply nested control passes up through every ancestor's iterator.
            foreach (Control c in anyItem.Controls.Cast<Control>().SelectMany(argCtrl => GetAllControl(argCtrl)))
            {
                Trace.Write(c.Name);
                yield return c;
            }

            Console.WriteLine("");
            yield return anyItem;
        }
    }
}
