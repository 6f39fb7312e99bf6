#pragma warning disable 1591

namespace Lorvolin.Bus.Asx.Logic.Setting {
    public partial class EquipmentSettingDataSet {
        public partial class T_MEQUIPMENTRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_OFF_DATETIME2 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_OFF_DATETIME2\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_ON_DATETIME3 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_ON_DATETIME3\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME3Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_OFF_DATETIME3 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_OFF_DATETIME3\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME3Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_ON_DATETIME4 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_ON_DATETIME4\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME4Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_OFF_DATETIME4 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_OFF_DATETIME4\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME4Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_ON_DATETIME5 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_ON_DATETIME5\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME5Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_OFF_DATETIME5 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_OFF_DATETIME5\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME5Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_ON_DATETIME6 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_ON_DATETIME6\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME6Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_OFF_DATETIME6 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_OFF_DATETIME6\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME6Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_ON_DATETIME7 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME7Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_ON_DATETIME7\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME7Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_OFF_DATETIME7 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME7Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_OFF_DATETIME7\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME7Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_ON_DATETIME8 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME8Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_ON_DATETIME8\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME8Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_OFF_DATETIME8 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME8Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_OFF_DATETIME8\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME8Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_ON_DATETIME9 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME9Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_ON_DATETIME9\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME9Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_OFF_DATETIME9 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME9Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_OFF_DATETIME9\' の値は DBNull です" +
                                "。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME9Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_ON_DATETIME10 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME10Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_ON_DATETIME10\' の値は DBNull で" +
                                "す。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME10Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime SUMMER_OFF_DATETIME10 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME10Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_OFF_DATETIME10\' の値は DBNull で" +
                                "す。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME10Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool USE_HTTP_FLG {
                get {
                    return ((bool)(this[this.tableT_MEQUIPMENT.USE_HTTP_FLGColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.USE_HTTP_FLGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool USE_FTP_FLG {
                get {
                    return ((bool)(this[this.tableT_MEQUIPMENT.USE_FTP_FLGColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.USE_FTP_FLGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool SSL_FLG {
                get {
                    return ((bool)(this[this.tableT_MEQUIPMENT.SSL_FLGColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.SSL_FLGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime INS_DATETIME {
                get {
                    return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.INS_DATETIMEColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.INS_DATETIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime UPD_DATETIME {
                get {
                    return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.UPD_DATETIMEColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.UPD_DATETIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public byte LIVE_RESOLUTION_SCREEN1 {
                get {
                    return ((byte)(this[this.tableT_MEQUIPMENT.LIVE_RESOLUTION_SCREEN1Column]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.LIVE_RESOLUTION_SCREEN1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public byte LIVE_RESOLUTION_SCREEN4 {
                get {
                    return ((byte)(this[this.tableT_MEQUIPMENT.LIVE_RESOLUTION_SCREEN4Column]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.LIVE_RESOLUTION_SCREEN4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL1_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL1_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL1_CAM1_64\' の値は DBNull です。" +
                                "", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL1_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL2_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL2_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL2_CAM1_64\' の値は DBNull です。" +
                                "", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL2_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL3_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL3_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL3_CAM1_64\' の値は DBNull です。" +
                                "", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL3_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL4_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL4_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL4_CAM1_64\' の値は DBNull です。" +
                                "", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL4_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL5_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL5_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL5_CAM1_64\' の値は DBNull です。" +
                                "", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL5_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL6_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL6_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL6_CAM1_64\' の値は DBNull です。" +
                                "", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL6_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL7_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL7_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL7_CAM1_64\' の値は DBNull です。" +
                                "", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL7_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL8_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL8_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL8_CAM1_64\' の値は DBNull です。" +
                                "", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL8_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL9_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL9_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL9_CAM1_64\' の値は DBNull です。" +
                                "", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL9_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL10_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL10_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL10_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL10_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL11_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL11_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL11_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL11_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL12_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL12_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL12_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL12_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL13_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL13_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL13_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL13_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL14_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL14_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL14_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL14_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL15_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL15_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL15_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL15_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL16_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL16_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL16_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL16_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL17_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL17_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL17_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL17_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL18_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL18_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL18_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL18_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL19_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL19_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL19_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL19_CAM1_64Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long TERMINAL20_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL20_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL20_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL20_CAM1_64Column] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
