namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    
    
    /// <summary>
    ///   一個強類型的資源類別，用以查詢當地語系化的字串等等。
    /// </summary>
    // 這個類別是由 StronglyTypedResourceBuilder
    // 類別透過例如 ResGen 或 Visual Studio 這類工具自動產生。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // (以 /str 作為命令選項)，或重建您的 VS 專案。
    public partial class SettingResource {
        
        public static string SYSTEM_INNER_BASIC_0020 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0020", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_0021 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0021", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_0022 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0022", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_0023 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0023", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_0024 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0024", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_0025 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0025", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_0026 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0026", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_0027 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0027", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_0028 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0028", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_0029 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0029", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_0030 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0030", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0007", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0008 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0008", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0009 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0009", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0010 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0010", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0011 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0011", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0012 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0012", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0013 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0013", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0014 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0014", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0014_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0014_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0015 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0015", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0016 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0016", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_BASIC_TOOLTIP_0017 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_TOOLTIP_0017", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DIRECTORY_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DIRECTORY_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DIRECTORY_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DIRECTORY_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DIRECTORY_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DIRECTORY_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DIRECTORY_0003_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DIRECTORY_0003_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DIRECTORY_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DIRECTORY_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DIRECTORY_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DIRECTORY_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DIRECTORY_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DIRECTORY_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DIRECTORY_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DIRECTORY_0007", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DIRECTORY_0008 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DIRECTORY_0008", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0007", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0008 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0008", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0009 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0009", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0010 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0010", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0011 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0011", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0012 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0012", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0013 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0013", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0014 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0014", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0015 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0015", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0016 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0016", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0017 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0017", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0018 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0018", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0019 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0019", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0020 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0020", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0021 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0021", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0022 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0022", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0023 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0023", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0024 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0024", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0025 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0025", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0026 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0026", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0027 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0027", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0028 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0028", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0029 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0029", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0030 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0030", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0031 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0031", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0032 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0032", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0033 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0033", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0034 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0034", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0035 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0035", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0036 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0036", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0037 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0037", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_0038 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_0038", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0007", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0008 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0008", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0009 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0009", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0011 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0011", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0014 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0014", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0016 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0016", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0018 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0018", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0020 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0020", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0021 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0021", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0022 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0022", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0023 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0023", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0024 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0024", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0026 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0026", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0033 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0033", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0034 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0034", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_TOOLTIP_0037 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_TOOLTIP_0037", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_0007", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_TOOLTIP_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_TOOLTIP_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_TOOLTIP_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_TOOLTIP_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_TOOLTIP_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_TOOLTIP_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_TOOLTIP_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_TOOLTIP_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_TOOLTIP_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_FISHEYE_IMAGE_DISPLAY_TOOLTIP_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0007", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0008 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0008", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0009 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0009", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0010 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0010", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0011 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0011", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0012 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0012", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0013 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0013", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0014 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0014", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0015 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0015", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0016 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0016", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_0017 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_0017", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_TOOLTIP_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_TOOLTIP_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_TOOLTIP_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_TOOLTIP_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_TOOLTIP_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_TOOLTIP_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_TOOLTIP_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_TOOLTIP_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_TOOLTIP_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_TOOLTIP_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_TOOLTIP_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_TOOLTIP_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_TOOLTIP_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_TOOLTIP_0007", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_TOOLTIP_0008 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_TOOLTIP_0008", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_TOOLTIP_0009 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_TOOLTIP_0009", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_TOOLTIP_0010 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_TOOLTIP_0010", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_TOOLTIP_0011 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_TOOLTIP_0011", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_GUI_TOOLTIP_0012 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_GUI_TOOLTIP_0012", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_HDD_GET_INFO_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_HDD_GET_INFO_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_HDD_GET_INFO_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_HDD_GET_INFO_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_HDD_GET_INFO_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_HDD_GET_INFO_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_HDD_GET_INFO_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_HDD_GET_INFO_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_HDD_GET_INFO_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_HDD_GET_INFO_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_HDD_GET_INFO_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_HDD_GET_INFO_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_LAYOUT_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_LAYOUT_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_LAYOUT_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_LAYOUT_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_LAYOUT_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_LAYOUT_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_0006", resourceCulture);
            }
        }
    }
}
