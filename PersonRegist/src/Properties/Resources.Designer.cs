namespace PersonRegist.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("PersonRegist.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to この人物に登録できる顔画像の数が上限に達しています。.
        /// </summary>
        public static string STR_03_035 {
            get {
                return ResourceManager.GetString("STR_03_035", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 不要な顔画像を削除してから登録して下さい。.
        /// </summary>
        public static string STR_03_036 {
            get {
                return ResourceManager.GetString("STR_03_036", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string STR_03_037 {
            get {
                return ResourceManager.GetString("STR_03_037", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 顔照合サーバーの証明書を検証できませんでした。.
        /// </summary>
        public static string STR_FAILED_FOR_RESULT_CERTIFICATE {
            get {
                return ResourceManager.GetString("STR_FAILED_FOR_RESULT_CERTIFICATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 顔照合サーバーの証明書の有効期限が切れています。.
        /// </summary>
        public static string STR_FAILED_FOR_RESULT_CERTIFICATE_EXPIRED_DATE {
            get {
                return ResourceManager.GetString("STR_FAILED_FOR_RESULT_CERTIFICATE_EXPIRED_DATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 顔照合サーバーの証明書の名前が接続先と一致しません。.
        /// </summary>
        public static string STR_FAILED_FOR_RESULT_CERTIFICATE_NAME_MISMATCH {
            get {
                return ResourceManager.GetString("STR_FAILED_FOR_RESULT_CERTIFICATE_NAME_MISMATCH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 顔画像を登録できませんでした。.
        /// </summary>
        public static string STR_REGIST_FACE_ERROR {
            get {
                return ResourceManager.GetString("STR_REGIST_FACE_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 顔照合サーバーに接続できませんでした。.
        /// </summary>
        public static string STR_SMPREG_ERROR_005 {
            get {
                return ResourceManager.GetString("STR_SMPREG_ERROR_005", resourceCulture);
            }
        }
    }
}
