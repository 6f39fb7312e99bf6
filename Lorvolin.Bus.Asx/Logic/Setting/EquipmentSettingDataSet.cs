/*
 * Provides a typed in-memory schema for T_MEQUIPMENT rows: a DataSet with one strongly typed table
 * that exposes its columns as DataColumn properties, and a row class that reads and writes each
 * column by unboxing the DataRow value. The DataSet constructor creates and registers the table,
 * and the table constructor names it and calls InitClass. The summer-time and terminal getters
 * turn the InvalidCastException from DBNull into StrongTypingException. Is...Null and Set...Null
 * methods test or store DBNull without going through those getters.
 */
#pragma warning disable 1591

namespace Lorvolin.Bus.Asx.Logic.Setting {
    
    public partial class EquipmentSettingDataSet {
        
        /// <summary>
        /// The DataSet's one table, created in the constructor and returned by the T_MEQUIPMENT
        /// property; nothing else in this class assigns it.
        /// </summary>
        private T_MEQUIPMENTDataTable tableT_MEQUIPMENT;
        
        /// <summary>
        /// Builds the DataSet in a fixed order: begin initialisation, name it, create the table,
        /// add it to Tables, end initialisation.
        /// </summary>
        public EquipmentSettingDataSet() {
            // BeginInit and EndInit bracket the setup as one ISupportInitialize batch, so
            // end-of-initialisation work runs once, after the table is in place.
            this.BeginInit();
            // DataSetName is set here to a fixed value; it is the name the DataSet reports, for
            // example as the root element when written as XML.
            this.DataSetName = "EquipmentSettingDataSet";
            this.tableT_MEQUIPMENT = new T_MEQUIPMENTDataTable();
            // Adding through base.Tables ties the table to this DataSet, so its DataSet property
            // points here, and adding the same table object to another DataSet would throw
            // ArgumentException.
            base.Tables.Add(this.tableT_MEQUIPMENT);
            // EndInit closes the batch opened by BeginInit; code that uses the DataSet runs only
            // after the constructor returns, by which point the table is registered.
            this.EndInit();
        }
        
        /// <summary>
        /// Returns the same instance on every call, so rows added through it belong to this DataSet
        /// and its DataSetName.
        /// </summary>
        public T_MEQUIPMENTDataTable T_MEQUIPMENT {
            get {
                return this.tableT_MEQUIPMENT;
            }
        }
        
        public partial class T_MEQUIPMENTDataTable {
            
            /// <summary>
            /// Column objects of T_MEQUIPMENT, one per database column. They are read only through
            /// the matching ...Column properties, which the row class uses as indexer keys.
            /// </summary>
            private global::System.Data.DataColumn columnEQUIPMENT_ID;
            private global::System.Data.DataColumn columnCATALOG_NAME;
            private global::System.Data.DataColumn columnDISP_CATALOG_NAME;
            private global::System.Data.DataColumn columnVERSION_NO;
            private global::System.Data.DataColumn columnEQUIPMENT_NAME;
            private global::System.Data.DataColumn columnEQUIPMENT_TYPE;
            private global::System.Data.DataColumn columnIP_ADDRESS;
            private global::System.Data.DataColumn columnHTTP_PORT_NO;
            private global::System.Data.DataColumn columnFTP_PORT_NO;
            private global::System.Data.DataColumn columnMAC_ADDRESS;
            private global::System.Data.DataColumn columnTIME_ZONE;
            private global::System.Data.DataColumn columnTIME_ZONE_TYPE;
            /// <summary>
            /// Ten numbered on/off pairs, SUMMER_ON_DATETIMEn and SUMMER_OFF_DATETIMEn for n from 1
            /// to 10; the row class has Is...Null and Set...Null helpers for all twenty.
            /// </summary>
            private global::System.Data.DataColumn columnSUMMER_ON_DATETIME1;
            private global::System.Data.DataColumn columnSUMMER_OFF_DATETIME1;
            private global::System.Data.DataColumn columnSUMMER_ON_DATETIME2;
            private global::System.Data.DataColumn columnSUMMER_OFF_DATETIME2;
            private global::System.Data.DataColumn columnSUMMER_ON_DATETIME3;
            private global::System.Data.DataColumn columnSUMMER_OFF_DATETIME3;
            private global::System.Data.DataColumn columnSUMMER_ON_DATETIME4;
            private global::System.Data.DataColumn columnSUMMER_OFF_DATETIME4;
            private global::System.Data.DataColumn columnSUMMER_ON_DATETIME5;
            private global::System.Data.DataColumn columnSUMMER_OFF_DATETIME5;
            private global::System.Data.DataColumn columnSUMMER_ON_DATETIME6;
            private global::System.Data.DataColumn columnSUMMER_OFF_DATETIME6;
            private global::System.Data.DataColumn columnSUMMER_ON_DATETIME7;
            private global::System.Data.DataColumn columnSUMMER_OFF_DATETIME7;
            private global::System.Data.DataColumn columnSUMMER_ON_DATETIME8;
            private global::System.Data.DataColumn columnSUMMER_OFF_DATETIME8;
            private global::System.Data.DataColumn columnSUMMER_ON_DATETIME9;
            private global::System.Data.DataColumn columnSUMMER_OFF_DATETIME9;
            private global::System.Data.DataColumn columnSUMMER_ON_DATETIME10;
            private global::System.Data.DataColumn columnSUMMER_OFF_DATETIME10;
            /// <summary>
            /// USE_HTTP_FLG, USE_FTP_FLG and SSL_FLG are held as columns here; nothing in this
            /// class reads or links them to the port columns.
            /// </summary>
            private global::System.Data.DataColumn columnUSE_HTTP_FLG;
            private global::System.Data.DataColumn columnUSE_FTP_FLG;
            private global::System.Data.DataColumn columnSSL_FLG;
            private global::System.Data.DataColumn columnINS_DATETIME;
            private global::System.Data.DataColumn columnUPD_DATETIME;
            private global::System.Data.DataColumn columnLIVE_RESOLUTION_SCREEN1;
            private global::System.Data.DataColumn columnLIVE_RESOLUTION_SCREEN4;
            /// <summary>
            /// Thirty-two TERMINALn_CAM1_64 columns, n from 1 to 32, followed by thirty-two
            /// TERMINALn_CAM65_128 columns with the same numbering.
            /// </summary>
            private global::System.Data.DataColumn columnTERMINAL1_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL2_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL3_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL4_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL5_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL6_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL7_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL8_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL9_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL10_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL11_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL12_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL13_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL14_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL15_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL16_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL17_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL18_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL19_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL20_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL21_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL22_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL23_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL24_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL25_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL26_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL27_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL28_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL29_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL30_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL31_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL32_CAM1_64;
            private global::System.Data.DataColumn columnTERMINAL1_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL2_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL3_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL4_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL5_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL6_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL7_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL8_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL9_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL10_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL11_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL12_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL13_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL14_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL15_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL16_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL17_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL18_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL19_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL20_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL21_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL22_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL23_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL24_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL25_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL26_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL27_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL28_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL29_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL30_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL31_CAM65_128;
            private global::System.Data.DataColumn columnTERMINAL32_CAM65_128;
            /// <summary>
            /// Trailing columns for login, tracking, time-zone area, sync, stream and failover
            /// modes, authentication, base catalog name and security; their row properties cast
            /// directly without the StrongTypingException wrapper.
            /// </summary>
            private global::System.Data.DataColumn columnEQUIPMENT_LOGIN_ID;
            private global::System.Data.DataColumn columnEQUIPMENT_LOGIN_PASS;
            private global::System.Data.DataColumn columnAUTO_TRACKING;
            private global::System.Data.DataColumn columnTIME_ZONE_AREA;
            private global::System.Data.DataColumn columnTIME_SYNC;
            private global::System.Data.DataColumn columnFOUR_STREAM_MODE;
            private global::System.Data.DataColumn columnFAILOVER_MODE;
            private global::System.Data.DataColumn columnAUTHENTICATION;
            private global::System.Data.DataColumn columnBASE_CATALOG_NAME;
            private global::System.Data.DataColumn columnSECURITY;
            
            /// <summary>
            /// Sets TableName before BeginInit and InitClass run, so the table carries the name
            /// T_MEQUIPMENT during its own setup; the DataSet constructor adds it afterwards.
            /// </summary>
            public T_MEQUIPMENTDataTable() {
                this.TableName = "T_MEQUIPMENT";
                this.BeginInit();
                // InitClass runs between BeginInit and EndInit; the column fields read by the
                // properties below are not assigned anywhere else in this class.
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Each ...Column property returns its stored field directly, with no lookup by name,
            /// and each row accessor calls one on every get and set.
            /// </summary>
            public global::System.Data.DataColumn EQUIPMENT_IDColumn {
                get {
                    return this.columnEQUIPMENT_ID;
                }
            }
            
            public global::System.Data.DataColumn CATALOG_NAMEColumn {
                get {
                    return this.columnCATALOG_NAME;
                }
            }
            
            public global::System.Data.DataColumn DISP_CATALOG_NAMEColumn {
                get {
                    return this.columnDISP_CATALOG_NAME;
                }
            }
            
            public global::System.Data.DataColumn VERSION_NOColumn {
                get {
                    return this.columnVERSION_NO;
                }
            }
            
            public global::System.Data.DataColumn EQUIPMENT_NAMEColumn {
                get {
                    return this.columnEQUIPMENT_NAME;
                }
            }
            
            /// <summary>
            /// EQUIPMENT_TYPEColumn is the key for the byte-typed EQUIPMENT_TYPE row property.
            /// </summary>
            public global::System.Data.DataColumn EQUIPMENT_TYPEColumn {
                get {
                    return this.columnEQUIPMENT_TYPE;
                }
            }
            
            public global::System.Data.DataColumn IP_ADDRESSColumn {
                get {
                    return this.columnIP_ADDRESS;
                }
            }
            
            public global::System.Data.DataColumn HTTP_PORT_NOColumn {
                get {
                    return this.columnHTTP_PORT_NO;
                }
            }
            
            public global::System.Data.DataColumn FTP_PORT_NOColumn {
                get {
                    return this.columnFTP_PORT_NO;
                }
            }
            
            public global::System.Data.DataColumn MAC_ADDRESSColumn {
                get {
                    return this.columnMAC_ADDRESS;
                }
            }
            
            public global::System.Data.DataColumn TIME_ZONEColumn {
                get {
                    return this.columnTIME_ZONE;
                }
            }
            
            public global::System.Data.DataColumn TIME_ZONE_TYPEColumn {
                get {
                    return this.columnTIME_ZONE_TYPE;
                }
            }
            
            /// <summary>
            /// The summer-time column properties are the keys for both the DateTime row properties
            /// and the Is...Null and Set...Null helpers.
            /// </summary>
            public global::System.Data.DataColumn SUMMER_ON_DATETIME1Column {
                get {
                    return this.columnSUMMER_ON_DATETIME1;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_OFF_DATETIME1Column {
                get {
                    return this.columnSUMMER_OFF_DATETIME1;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_ON_DATETIME2Column {
                get {
                    return this.columnSUMMER_ON_DATETIME2;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_OFF_DATETIME2Column {
                get {
                    return this.columnSUMMER_OFF_DATETIME2;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_ON_DATETIME3Column {
                get {
                    return this.columnSUMMER_ON_DATETIME3;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_OFF_DATETIME3Column {
                get {
                    return this.columnSUMMER_OFF_DATETIME3;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_ON_DATETIME4Column {
                get {
                    return this.columnSUMMER_ON_DATETIME4;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_OFF_DATETIME4Column {
                get {
                    return this.columnSUMMER_OFF_DATETIME4;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_ON_DATETIME5Column {
                get {
                    return this.columnSUMMER_ON_DATETIME5;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_OFF_DATETIME5Column {
                get {
                    return this.columnSUMMER_OFF_DATETIME5;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_ON_DATETIME6Column {
                get {
                    return this.columnSUMMER_ON_DATETIME6;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_OFF_DATETIME6Column {
                get {
                    return this.columnSUMMER_OFF_DATETIME6;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_ON_DATETIME7Column {
                get {
                    return this.columnSUMMER_ON_DATETIME7;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_OFF_DATETIME7Column {
                get {
                    return this.columnSUMMER_OFF_DATETIME7;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_ON_DATETIME8Column {
                get {
                    return this.columnSUMMER_ON_DATETIME8;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_OFF_DATETIME8Column {
                get {
                    return this.columnSUMMER_OFF_DATETIME8;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_ON_DATETIME9Column {
                get {
                    return this.columnSUMMER_ON_DATETIME9;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_OFF_DATETIME9Column {
                get {
                    return this.columnSUMMER_OFF_DATETIME9;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_ON_DATETIME10Column {
                get {
                    return this.columnSUMMER_ON_DATETIME10;
                }
            }
            
            public global::System.Data.DataColumn SUMMER_OFF_DATETIME10Column {
                get {
                    return this.columnSUMMER_OFF_DATETIME10;
                }
            }
            
            /// <summary>
            /// Flag columns exposed for callers that read them from the row by column; the typed
            /// row class here does not read them.
            /// </summary>
            public global::System.Data.DataColumn USE_HTTP_FLGColumn {
                get {
                    return this.columnUSE_HTTP_FLG;
                }
            }
            
            public global::System.Data.DataColumn USE_FTP_FLGColumn {
                get {
                    return this.columnUSE_FTP_FLG;
                }
            }
            
            public global::System.Data.DataColumn SSL_FLGColumn {
                get {
                    return this.columnSSL_FLG;
                }
            }
            
            /// <summary>
            /// INS_DATETIME and UPD_DATETIME are exposed as columns only; nothing in this class
            /// sets them when a row is added or changed.
            /// </summary>
            public global::System.Data.DataColumn INS_DATETIMEColumn {
                get {
                    return this.columnINS_DATETIME;
                }
            }
            
            public global::System.Data.DataColumn UPD_DATETIMEColumn {
                get {
                    return this.columnUPD_DATETIME;
                }
            }
            
            public global::System.Data.DataColumn LIVE_RESOLUTION_SCREEN1Column {
                get {
                    return this.columnLIVE_RESOLUTION_SCREEN1;
                }
            }
            
            public global::System.Data.DataColumn LIVE_RESOLUTION_SCREEN4Column {
                get {
                    return this.columnLIVE_RESOLUTION_SCREEN4;
                }
            }
            
            /// <summary>
            /// Each TERMINALn_CAM1_64Column property is the key used by IsTERMINALn_CAM1_64Null and
            /// SetTERMINALn_CAM1_64Null for the same n.
            /// </summary>
            public global::System.Data.DataColumn TERMINAL1_CAM1_64Column {
                get {
                    return this.columnTERMINAL1_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL2_CAM1_64Column {
                get {
                    return this.columnTERMINAL2_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL3_CAM1_64Column {
                get {
                    return this.columnTERMINAL3_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL4_CAM1_64Column {
                get {
                    return this.columnTERMINAL4_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL5_CAM1_64Column {
                get {
                    return this.columnTERMINAL5_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL6_CAM1_64Column {
                get {
                    return this.columnTERMINAL6_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL7_CAM1_64Column {
                get {
                    return this.columnTERMINAL7_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL8_CAM1_64Column {
                get {
                    return this.columnTERMINAL8_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL9_CAM1_64Column {
                get {
                    return this.columnTERMINAL9_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL10_CAM1_64Column {
                get {
                    return this.columnTERMINAL10_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL11_CAM1_64Column {
                get {
                    return this.columnTERMINAL11_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL12_CAM1_64Column {
                get {
                    return this.columnTERMINAL12_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL13_CAM1_64Column {
                get {
                    return this.columnTERMINAL13_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL14_CAM1_64Column {
                get {
                    return this.columnTERMINAL14_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL15_CAM1_64Column {
                get {
                    return this.columnTERMINAL15_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL16_CAM1_64Column {
                get {
                    return this.columnTERMINAL16_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL17_CAM1_64Column {
                get {
                    return this.columnTERMINAL17_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL18_CAM1_64Column {
                get {
                    return this.columnTERMINAL18_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL19_CAM1_64Column {
                get {
                    return this.columnTERMINAL19_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL20_CAM1_64Column {
                get {
                    return this.columnTERMINAL20_CAM1_64;
                }
            }
            
            /// <summary>
            /// From terminal 21 onwards, the CAM1_64 column properties also back the long-typed
            /// TERMINALn_CAM1_64 row properties.
            /// </summary>
            public global::System.Data.DataColumn TERMINAL21_CAM1_64Column {
                get {
                    return this.columnTERMINAL21_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL22_CAM1_64Column {
                get {
                    return this.columnTERMINAL22_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL23_CAM1_64Column {
                get {
                    return this.columnTERMINAL23_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL24_CAM1_64Column {
                get {
                    return this.columnTERMINAL24_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL25_CAM1_64Column {
                get {
                    return this.columnTERMINAL25_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL26_CAM1_64Column {
                get {
                    return this.columnTERMINAL26_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL27_CAM1_64Column {
                get {
                    return this.columnTERMINAL27_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL28_CAM1_64Column {
                get {
                    return this.columnTERMINAL28_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL29_CAM1_64Column {
                get {
                    return this.columnTERMINAL29_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL30_CAM1_64Column {
                get {
                    return this.columnTERMINAL30_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL31_CAM1_64Column {
                get {
                    return this.columnTERMINAL31_CAM1_64;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL32_CAM1_64Column {
                get {
                    return this.columnTERMINAL32_CAM1_64;
                }
            }
            
            /// <summary>
            /// The CAM65_128 column properties mirror the CAM1_64 set for terminals 1 to 32; each
            /// is read by a long-typed row property and by a pair of null helpers.
            /// </summary>
            public global::System.Data.DataColumn TERMINAL1_CAM65_128Column {
                get {
                    return this.columnTERMINAL1_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL2_CAM65_128Column {
                get {
                    return this.columnTERMINAL2_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL3_CAM65_128Column {
                get {
                    return this.columnTERMINAL3_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL4_CAM65_128Column {
                get {
                    return this.columnTERMINAL4_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL5_CAM65_128Column {
                get {
                    return this.columnTERMINAL5_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL6_CAM65_128Column {
                get {
                    return this.columnTERMINAL6_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL7_CAM65_128Column {
                get {
                    return this.columnTERMINAL7_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL8_CAM65_128Column {
                get {
                    return this.columnTERMINAL8_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL9_CAM65_128Column {
                get {
                    return this.columnTERMINAL9_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL10_CAM65_128Column {
                get {
                    return this.columnTERMINAL10_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL11_CAM65_128Column {
                get {
                    return this.columnTERMINAL11_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL12_CAM65_128Column {
                get {
                    return this.columnTERMINAL12_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL13_CAM65_128Column {
                get {
                    return this.columnTERMINAL13_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL14_CAM65_128Column {
                get {
                    return this.columnTERMINAL14_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL15_CAM65_128Column {
                get {
                    return this.columnTERMINAL15_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL16_CAM65_128Column {
                get {
                    return this.columnTERMINAL16_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL17_CAM65_128Column {
                get {
                    return this.columnTERMINAL17_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL18_CAM65_128Column {
                get {
                    return this.columnTERMINAL18_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL19_CAM65_128Column {
                get {
                    return this.columnTERMINAL19_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL20_CAM65_128Column {
                get {
                    return this.columnTERMINAL20_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL21_CAM65_128Column {
                get {
                    return this.columnTERMINAL21_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL22_CAM65_128Column {
                get {
                    return this.columnTERMINAL22_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL23_CAM65_128Column {
                get {
                    return this.columnTERMINAL23_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL24_CAM65_128Column {
                get {
                    return this.columnTERMINAL24_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL25_CAM65_128Column {
                get {
                    return this.columnTERMINAL25_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL26_CAM65_128Column {
                get {
                    return this.columnTERMINAL26_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL27_CAM65_128Column {
                get {
                    return this.columnTERMINAL27_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL28_CAM65_128Column {
                get {
                    return this.columnTERMINAL28_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL29_CAM65_128Column {
                get {
                    return this.columnTERMINAL29_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL30_CAM65_128Column {
                get {
                    return this.columnTERMINAL30_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL31_CAM65_128Column {
                get {
                    return this.columnTERMINAL31_CAM65_128;
                }
            }
            
            public global::System.Data.DataColumn TERMINAL32_CAM65_128Column {
                get {
                    return this.columnTERMINAL32_CAM65_128;
                }
            }
            
            /// <summary>
            /// Columns behind the string, byte, bool and int row properties at the end of the row
            /// class.
            /// </summary>
            public global::System.Data.DataColumn EQUIPMENT_LOGIN_IDColumn {
                get {
                    return this.columnEQUIPMENT_LOGIN_ID;
                }
            }
            
            public global::System.Data.DataColumn EQUIPMENT_LOGIN_PASSColumn {
                get {
                    return this.columnEQUIPMENT_LOGIN_PASS;
                }
            }
            
            public global::System.Data.DataColumn AUTO_TRACKINGColumn {
                get {
                    return this.columnAUTO_TRACKING;
                }
            }
            
            public global::System.Data.DataColumn TIME_ZONE_AREAColumn {
                get {
                    return this.columnTIME_ZONE_AREA;
                }
            }
            
            public global::System.Data.DataColumn TIME_SYNCColumn {
                get {
                    return this.columnTIME_SYNC;
                }
            }
            
            public global::System.Data.DataColumn FOUR_STREAM_MODEColumn {
                get {
                    return this.columnFOUR_STREAM_MODE;
                }
            }
            
            public global::System.Data.DataColumn FAILOVER_MODEColumn {
                get {
                    return this.columnFAILOVER_MODE;
                }
            }
            
            public global::System.Data.DataColumn AUTHENTICATIONColumn {
                get {
                    return this.columnAUTHENTICATION;
                }
            }
            
            public global::System.Data.DataColumn BASE_CATALOG_NAMEColumn {
                get {
                    return this.columnBASE_CATALOG_NAME;
                }
            }
            
            public global::System.Data.DataColumn SECURITYColumn {
                get {
                    return this.columnSECURITY;
                }
            }
            
            /// <summary>
            /// Count is Rows.Count at the moment of the call. Rows marked Deleted stay in Rows
            /// until AcceptChanges, so they are counted too.
            /// </summary>
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// The valid index runs from 0 to Count - 1; with Count 3, this[3] makes the
            /// DataRowCollection indexer throw IndexOutOfRangeException. The cast throws
            /// InvalidCastException if the stored row is not a T_MEQUIPMENTRow.
            /// </summary>
            public T_MEQUIPMENTRow this[int index] {
                get {
                    return ((T_MEQUIPMENTRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Rows.Add throws ArgumentException if the row already belongs to this or another
            /// table, and a constraint exception if it breaks a column constraint. On success the
            /// row's state becomes Added.
            /// </summary>
            public void AddT_MEQUIPMENTRow(T_MEQUIPMENTRow row) {
                this.Rows.Add(row);
            }
        }
        
        public partial class T_MEQUIPMENTRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning table cached with its typed class, so each accessor reaches its
            /// DataColumn without casting Table again.
            /// </summary>
            private T_MEQUIPMENTDataTable tableT_MEQUIPMENT;
            
            /// <summary>
            /// Internal and built from a DataRowBuilder, which only DataTable supplies when it
            /// creates a row, so code outside this assembly cannot construct rows directly.
            /// </summary>
            internal T_MEQUIPMENTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Table is the DataTable that created the row; the cast throws
                // InvalidCastException if that is not a T_MEQUIPMENTDataTable.
                this.tableT_MEQUIPMENT = ((T_MEQUIPMENTDataTable)(this.Table));
            }
            
            /// <summary>
            /// This getter unboxes without a try/catch, so a DBNull cell, or a stored value that is
            /// not exactly int, throws a plain InvalidCastException instead of
            /// StrongTypingException.
            /// </summary>
            public int EQUIPMENT_ID {
                get {
                    return ((int)(this[this.tableT_MEQUIPMENT.EQUIPMENT_IDColumn]));
                }
                // The setter goes through the DataRow indexer, which converts the value to the
                // column's DataType and raises the table's column-change events; a row in
                // Unchanged state becomes Modified.
                set {
                    this[this.tableT_MEQUIPMENT.EQUIPMENT_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Strings are returned as stored. DataRow.IsNull(CATALOG_NAMEColumn) checks for DBNull
            /// without triggering the cast's InvalidCastException.
            /// </summary>
            public string CATALOG_NAME {
                get {
                    return ((string)(this[this.tableT_MEQUIPMENT.CATALOG_NAMEColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.CATALOG_NAMEColumn] = value;
                }
            }
            
            public string DISP_CATALOG_NAME {
                get {
                    return ((string)(this[this.tableT_MEQUIPMENT.DISP_CATALOG_NAMEColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.DISP_CATALOG_NAMEColumn] = value;
                }
            }
            
            /// <summary>
            /// VERSION_NO is a string column, so any version text is stored and returned as is,
            /// with no parsing or comparison here.
            /// </summary>
            public string VERSION_NO {
                get {
                    return ((string)(this[this.tableT_MEQUIPMENT.VERSION_NOColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.VERSION_NOColumn] = value;
                }
            }
            
            public string EQUIPMENT_NAME {
                get {
                    return ((string)(this[this.tableT_MEQUIPMENT.EQUIPMENT_NAMEColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.EQUIPMENT_NAMEColumn] = value;
                }
            }
            
            /// <summary>
            /// The getter unboxes EQUIPMENT_TYPE as byte, so the stored object must be exactly a
            /// byte. A boxed int 1 would throw InvalidCastException even though 1 fits in a byte.
            /// </summary>
            public byte EQUIPMENT_TYPE {
                get {
                    return ((byte)(this[this.tableT_MEQUIPMENT.EQUIPMENT_TYPEColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.EQUIPMENT_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// IP_ADDRESS is plain text; nothing in this class parses or validates its format.
            /// </summary>
            public string IP_ADDRESS {
                get {
                    return ((string)(this[this.tableT_MEQUIPMENT.IP_ADDRESSColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.IP_ADDRESSColumn] = value;
                }
            }
            
            /// <summary>
            /// HTTP_PORT_NO and FTP_PORT_NO are unboxed as int with no range check here, so a value
            /// such as 70000 is stored as given if the column accepts it.
            /// </summary>
            public int HTTP_PORT_NO {
                get {
                    return ((int)(this[this.tableT_MEQUIPMENT.HTTP_PORT_NOColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.HTTP_PORT_NOColumn] = value;
                }
            }
            
            public int FTP_PORT_NO {
                get {
                    return ((int)(this[this.tableT_MEQUIPMENT.FTP_PORT_NOColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.FTP_PORT_NOColumn] = value;
                }
            }
            
            /// <summary>
            /// MAC_ADDRESS is stored and returned as a string with no normalisation of separators
            /// or case.
            /// </summary>
            public string MAC_ADDRESS {
                get {
                    return ((string)(this[this.tableT_MEQUIPMENT.MAC_ADDRESSColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.MAC_ADDRESSColumn] = value;
                }
            }
            
            /// <summary>
            /// TIME_ZONE is an int and TIME_ZONE_TYPE a byte; both are stored and returned
            /// unchanged, and this class gives their values no meaning.
            /// </summary>
            public int TIME_ZONE {
                get {
                    return ((int)(this[this.tableT_MEQUIPMENT.TIME_ZONEColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.TIME_ZONEColumn] = value;
                }
            }
            
            public byte TIME_ZONE_TYPE {
                get {
                    return ((byte)(this[this.tableT_MEQUIPMENT.TIME_ZONE_TYPEColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.TIME_ZONE_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// From here the getter wraps the unbox in try/catch. A DBNull cell, or a value of
            /// another type, raises InvalidCastException, which is rethrown as
            /// StrongTypingException with the original as InnerException.
            /// </summary>
            public global::System.DateTime SUMMER_ON_DATETIME1 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message always states DBNull, even when the cause was a value of
                        // another type; InnerException keeps the original cast failure, which
                        // tells the two apart.
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_ON_DATETIME1\' の値は DBNull です。", e);
                    }
                }
                // Assigning a DateTime always stores a value. Clearing the cell back to DBNull
                // goes through SetSUMMER_ON_DATETIME1Null, since a DateTime cannot be null.
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME1Column] = value;
                }
            }
            
            /// <summary>
            /// Same pattern for the off time of pair 1; ON and OFF are independent cells, so either
            /// can be DBNull while the other holds a value.
            /// </summary>
            public global::System.DateTime SUMMER_OFF_DATETIME1 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_OFF_DATETIME1\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME1Column] = value;
                }
            }
            
            /// <summary>
            /// The getter for pair 2's on time throws StrongTypingException whenever
            /// IsSUMMER_ON_DATETIME2Null would return true.
            /// </summary>
            public global::System.DateTime SUMMER_ON_DATETIME2 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'SUMMER_ON_DATETIME2\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME2Column] = value;
                }
            }
            
            /// <summary>
            /// Terminal properties unbox as long (Int64). A stored int fails the unbox too and
            /// surfaces as StrongTypingException, although the message names DBNull.
            /// </summary>
            public long TERMINAL21_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL21_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL21_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                // Any long is accepted, including negative values and long.MinValue; nothing here
                // masks or checks the value before it goes to the indexer.
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL21_CAM1_64Column] = value;
                }
            }
            
            public long TERMINAL22_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL22_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL22_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL22_CAM1_64Column] = value;
                }
            }
            
            public long TERMINAL23_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL23_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL23_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL23_CAM1_64Column] = value;
                }
            }
            
            public long TERMINAL24_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL24_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL24_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL24_CAM1_64Column] = value;
                }
            }
            
            /// <summary>
            /// Each TERMINALn_CAM1_64 property reads and writes only its own column; no value is
            /// shared or derived between terminals.
            /// </summary>
            public long TERMINAL25_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL25_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL25_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL25_CAM1_64Column] = value;
                }
            }
            
            public long TERMINAL26_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL26_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL26_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL26_CAM1_64Column] = value;
                }
            }
            
            public long TERMINAL27_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL27_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL27_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL27_CAM1_64Column] = value;
                }
            }
            
            public long TERMINAL28_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL28_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL28_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL28_CAM1_64Column] = value;
                }
            }
            
            public long TERMINAL29_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL29_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL29_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL29_CAM1_64Column] = value;
                }
            }
            
            public long TERMINAL30_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL30_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL30_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL30_CAM1_64Column] = value;
                }
            }
            
            public long TERMINAL31_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL31_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL31_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL31_CAM1_64Column] = value;
                }
            }
            
            public long TERMINAL32_CAM1_64 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL32_CAM1_64Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL32_CAM1_64\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL32_CAM1_64Column] = value;
                }
            }
            
            /// <summary>
            /// The CAM65_128 properties follow the same try/catch pattern as the CAM1_64 ones, one
            /// property per terminal from 1 to 32.
            /// </summary>
            public long TERMINAL1_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL1_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL1_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL1_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL2_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL2_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL2_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL2_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL3_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL3_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL3_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL3_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL4_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL4_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL4_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL4_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL5_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL5_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL5_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL5_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL6_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL6_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL6_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL6_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL7_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL7_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL7_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL7_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL8_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL8_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL8_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL8_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL9_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL9_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL9_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL9_CAM65_128Column] = value;
                }
            }
            
            /// <summary>
            /// For any terminal n, the CAM65_128 value is a separate cell from the CAM1_64 value,
            /// so both, one or neither may be DBNull.
            /// </summary>
            public long TERMINAL10_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL10_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL10_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL10_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL11_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL11_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL11_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL11_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL12_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL12_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL12_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL12_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL13_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL13_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL13_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL13_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL14_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL14_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL14_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL14_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL15_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL15_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL15_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL15_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL16_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL16_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL16_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL16_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL17_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL17_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL17_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL17_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL18_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL18_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL18_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL18_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL19_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL19_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL19_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL19_CAM65_128Column] = value;
                }
            }
            
            /// <summary>
            /// A getter called on a freshly created row throws StrongTypingException unless the
            /// cell already holds a non-null long, for example a column default.
            /// </summary>
            public long TERMINAL20_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL20_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL20_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL20_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL21_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL21_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL21_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL21_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL22_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL22_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL22_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL22_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL23_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL23_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL23_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL23_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL24_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL24_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL24_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL24_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL25_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL25_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL25_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL25_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL26_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL26_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL26_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL26_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL27_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL27_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL27_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL27_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL28_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL28_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL28_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL28_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL29_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL29_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL29_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL29_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL30_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL30_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL30_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL30_CAM65_128Column] = value;
                }
            }
            
            public long TERMINAL31_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL31_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL31_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL31_CAM65_128Column] = value;
                }
            }
            
            /// <summary>
            /// Last of the long-typed terminal properties; the null helpers further down cover the
            /// same columns.
            /// </summary>
            public long TERMINAL32_CAM65_128 {
                get {
                    try {
                        return ((long)(this[this.tableT_MEQUIPMENT.TERMINAL32_CAM65_128Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'T_MEQUIPMENT\' にある列 \'TERMINAL32_CAM65_128\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableT_MEQUIPMENT.TERMINAL32_CAM65_128Column] = value;
                }
            }
            
            /// <summary>
            /// The login ID and password are returned and stored exactly as held in the row, with
            /// no trimming or encoding in this class; DBNull throws InvalidCastException.
            /// </summary>
            public string EQUIPMENT_LOGIN_ID {
                get {
                    return ((string)(this[this.tableT_MEQUIPMENT.EQUIPMENT_LOGIN_IDColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.EQUIPMENT_LOGIN_IDColumn] = value;
                }
            }
            
            public string EQUIPMENT_LOGIN_PASS {
                get {
                    return ((string)(this[this.tableT_MEQUIPMENT.EQUIPMENT_LOGIN_PASSColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.EQUIPMENT_LOGIN_PASSColumn] = value;
                }
            }
            
            /// <summary>
            /// AUTO_TRACKING and AUTHENTICATION are unboxed as byte, TIME_SYNC and SECURITY as
            /// bool, FOUR_STREAM_MODE and FAILOVER_MODE as int. On get, any mismatch with the
            /// stored type throws InvalidCastException.
            /// </summary>
            public byte AUTO_TRACKING {
                get {
                    return ((byte)(this[this.tableT_MEQUIPMENT.AUTO_TRACKINGColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.AUTO_TRACKINGColumn] = value;
                }
            }
            
            /// <summary>
            /// TIME_ZONE_AREA is a string alongside the numeric TIME_ZONE; this class keeps no link
            /// between the two.
            /// </summary>
            public string TIME_ZONE_AREA {
                get {
                    return ((string)(this[this.tableT_MEQUIPMENT.TIME_ZONE_AREAColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.TIME_ZONE_AREAColumn] = value;
                }
            }
            
            /// <summary>
            /// TIME_SYNC is read as bool. The setter converts through the column's DataType, and a
            /// DBNull cell throws on get.
            /// </summary>
            public bool TIME_SYNC {
                get {
                    return ((bool)(this[this.tableT_MEQUIPMENT.TIME_SYNCColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.TIME_SYNCColumn] = value;
                }
            }
            
            /// <summary>
            /// FOUR_STREAM_MODE and FAILOVER_MODE are plain ints; this class gives their values no
            /// meaning and applies no range.
            /// </summary>
            public int FOUR_STREAM_MODE {
                get {
                    return ((int)(this[this.tableT_MEQUIPMENT.FOUR_STREAM_MODEColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.FOUR_STREAM_MODEColumn] = value;
                }
            }
            
            public int FAILOVER_MODE {
                get {
                    return ((int)(this[this.tableT_MEQUIPMENT.FAILOVER_MODEColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.FAILOVER_MODEColumn] = value;
                }
            }
            
            public byte AUTHENTICATION {
                get {
                    return ((byte)(this[this.tableT_MEQUIPMENT.AUTHENTICATIONColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.AUTHENTICATIONColumn] = value;
                }
            }
            
            /// <summary>
            /// BASE_CATALOG_NAME sits beside CATALOG_NAME and DISP_CATALOG_NAME as a separate
            /// string column; nothing here keeps them consistent.
            /// </summary>
            public string BASE_CATALOG_NAME {
                get {
                    return ((string)(this[this.tableT_MEQUIPMENT.BASE_CATALOG_NAMEColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.BASE_CATALOG_NAMEColumn] = value;
                }
            }
            
            /// <summary>
            /// SECURITY unboxes as bool, so a stored integer flag would throw InvalidCastException
            /// on get.
            /// </summary>
            public bool SECURITY {
                get {
                    return ((bool)(this[this.tableT_MEQUIPMENT.SECURITYColumn]));
                }
                set {
                    this[this.tableT_MEQUIPMENT.SECURITYColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns DataRow.IsNull on the column, true for DBNull. Calling it first avoids the
            /// StrongTypingException: after SetSUMMER_ON_DATETIME1Null, this returns true and
            /// SUMMER_ON_DATETIME1 throws.
            /// </summary>
            public bool IsSUMMER_ON_DATETIME1Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME1Column);
            }
            
            /// <summary>
            /// Stores Convert.DBNull, the DBNull.Value singleton, through the indexer. This fails
            /// if the column disallows DBNull and otherwise marks the row changed like any other
            /// set.
            /// </summary>
            public void SetSUMMER_ON_DATETIME1Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME1Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_OFF_DATETIME1Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME1Column);
            }
            
            public void SetSUMMER_OFF_DATETIME1Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME1Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// The same test-and-clear pair for pair 2's on time; the ON and OFF helpers of each
            /// pair touch only their own column.
            /// </summary>
            public bool IsSUMMER_ON_DATETIME2Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME2Column);
            }
            
            public void SetSUMMER_ON_DATETIME2Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME2Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_OFF_DATETIME2Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME2Column);
            }
            
            public void SetSUMMER_OFF_DATETIME2Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME2Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_ON_DATETIME3Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME3Column);
            }
            
            public void SetSUMMER_ON_DATETIME3Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME3Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_OFF_DATETIME3Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME3Column);
            }
            
            public void SetSUMMER_OFF_DATETIME3Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME3Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_ON_DATETIME4Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME4Column);
            }
            
            public void SetSUMMER_ON_DATETIME4Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME4Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_OFF_DATETIME4Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME4Column);
            }
            
            public void SetSUMMER_OFF_DATETIME4Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME4Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_ON_DATETIME5Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME5Column);
            }
            
            public void SetSUMMER_ON_DATETIME5Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME5Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_OFF_DATETIME5Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME5Column);
            }
            
            public void SetSUMMER_OFF_DATETIME5Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME5Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_ON_DATETIME6Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME6Column);
            }
            
            public void SetSUMMER_ON_DATETIME6Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME6Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Helpers for pairs 6 to 10 follow the same shape, each reading or clearing one
            /// summer-time column by its DataColumn.
            /// </summary>
            public bool IsSUMMER_OFF_DATETIME6Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME6Column);
            }
            
            public void SetSUMMER_OFF_DATETIME6Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME6Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_ON_DATETIME7Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME7Column);
            }
            
            public void SetSUMMER_ON_DATETIME7Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME7Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_OFF_DATETIME7Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME7Column);
            }
            
            public void SetSUMMER_OFF_DATETIME7Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME7Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_ON_DATETIME8Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME8Column);
            }
            
            public void SetSUMMER_ON_DATETIME8Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME8Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_OFF_DATETIME8Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME8Column);
            }
            
            public void SetSUMMER_OFF_DATETIME8Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME8Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_ON_DATETIME9Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME9Column);
            }
            
            public void SetSUMMER_ON_DATETIME9Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME9Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_OFF_DATETIME9Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME9Column);
            }
            
            public void SetSUMMER_OFF_DATETIME9Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME9Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_ON_DATETIME10Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME10Column);
            }
            
            public void SetSUMMER_ON_DATETIME10Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_ON_DATETIME10Column] = global::System.Convert.DBNull;
            }
            
            public bool IsSUMMER_OFF_DATETIME10Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME10Column);
            }
            
            public void SetSUMMER_OFF_DATETIME10Null() {
                this[this.tableT_MEQUIPMENT.SUMMER_OFF_DATETIME10Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Terminal null helpers: each pair targets one TERMINALn_CAM1_64 column, n from 1 to
            /// 32, and works like the summer-time helpers.
            /// </summary>
            public bool IsTERMINAL1_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL1_CAM1_64Column);
            }
            
            public void SetTERMINAL1_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL1_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL2_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL2_CAM1_64Column);
            }
            
            public void SetTERMINAL2_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL2_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL3_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL3_CAM1_64Column);
            }
            
            public void SetTERMINAL3_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL3_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL4_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL4_CAM1_64Column);
            }
            
            public void SetTERMINAL4_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL4_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL5_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL5_CAM1_64Column);
            }
            
            public void SetTERMINAL5_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL5_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL6_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL6_CAM1_64Column);
            }
            
            public void SetTERMINAL6_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL6_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL7_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL7_CAM1_64Column);
            }
            
            public void SetTERMINAL7_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL7_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL8_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL8_CAM1_64Column);
            }
            
            public void SetTERMINAL8_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL8_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL9_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL9_CAM1_64Column);
            }
            
            public void SetTERMINAL9_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL9_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL10_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL10_CAM1_64Column);
            }
            
            public void SetTERMINAL10_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL10_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL11_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL11_CAM1_64Column);
            }
            
            public void SetTERMINAL11_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL11_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL12_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL12_CAM1_64Column);
            }
            
            public void SetTERMINAL12_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL12_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL13_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL13_CAM1_64Column);
            }
            
            public void SetTERMINAL13_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL13_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL14_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL14_CAM1_64Column);
            }
            
            public void SetTERMINAL14_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL14_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL15_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL15_CAM1_64Column);
            }
            
            public void SetTERMINAL15_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL15_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL16_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL16_CAM1_64Column);
            }
            
            public void SetTERMINAL16_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL16_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL17_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL17_CAM1_64Column);
            }
            
            public void SetTERMINAL17_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL17_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL18_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL18_CAM1_64Column);
            }
            
            public void SetTERMINAL18_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL18_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL19_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL19_CAM1_64Column);
            }
            
            public void SetTERMINAL19_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL19_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL20_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL20_CAM1_64Column);
            }
            
            public void SetTERMINAL20_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL20_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// For terminals 21 to 32, a true result here means the matching TERMINALn_CAM1_64
            /// property would throw StrongTypingException.
            /// </summary>
            public bool IsTERMINAL21_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL21_CAM1_64Column);
            }
            
            public void SetTERMINAL21_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL21_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL22_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL22_CAM1_64Column);
            }
            
            public void SetTERMINAL22_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL22_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL23_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL23_CAM1_64Column);
            }
            
            public void SetTERMINAL23_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL23_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL24_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL24_CAM1_64Column);
            }
            
            public void SetTERMINAL24_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL24_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL25_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL25_CAM1_64Column);
            }
            
            public void SetTERMINAL25_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL25_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL26_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL26_CAM1_64Column);
            }
            
            public void SetTERMINAL26_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL26_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL27_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL27_CAM1_64Column);
            }
            
            public void SetTERMINAL27_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL27_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL28_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL28_CAM1_64Column);
            }
            
            public void SetTERMINAL28_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL28_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL29_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL29_CAM1_64Column);
            }
            
            public void SetTERMINAL29_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL29_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL30_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL30_CAM1_64Column);
            }
            
            public void SetTERMINAL30_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL30_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL31_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL31_CAM1_64Column);
            }
            
            public void SetTERMINAL31_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL31_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL32_CAM1_64Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL32_CAM1_64Column);
            }
            
            public void SetTERMINAL32_CAM1_64Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL32_CAM1_64Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null helpers for the CAM65_128 columns, terminals 1 to 32, each paired with the long
            /// property of the same name.
            /// </summary>
            public bool IsTERMINAL1_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL1_CAM65_128Column);
            }
            
            public void SetTERMINAL1_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL1_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL2_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL2_CAM65_128Column);
            }
            
            public void SetTERMINAL2_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL2_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL3_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL3_CAM65_128Column);
            }
            
            public void SetTERMINAL3_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL3_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL4_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL4_CAM65_128Column);
            }
            
            public void SetTERMINAL4_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL4_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL5_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL5_CAM65_128Column);
            }
            
            public void SetTERMINAL5_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL5_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL6_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL6_CAM65_128Column);
            }
            
            public void SetTERMINAL6_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL6_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL7_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL7_CAM65_128Column);
            }
            
            public void SetTERMINAL7_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL7_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL8_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL8_CAM65_128Column);
            }
            
            public void SetTERMINAL8_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL8_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL9_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL9_CAM65_128Column);
            }
            
            public void SetTERMINAL9_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL9_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL10_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL10_CAM65_128Column);
            }
            
            public void SetTERMINAL10_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL10_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL11_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL11_CAM65_128Column);
            }
            
            public void SetTERMINAL11_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL11_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL12_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL12_CAM65_128Column);
            }
            
            public void SetTERMINAL12_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL12_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL13_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL13_CAM65_128Column);
            }
            
            public void SetTERMINAL13_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL13_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL14_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL14_CAM65_128Column);
            }
            
            public void SetTERMINAL14_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL14_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL15_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL15_CAM65_128Column);
            }
            
            public void SetTERMINAL15_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL15_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL16_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL16_CAM65_128Column);
            }
            
            public void SetTERMINAL16_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL16_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL17_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL17_CAM65_128Column);
            }
            
            public void SetTERMINAL17_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL17_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL18_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL18_CAM65_128Column);
            }
            
            public void SetTERMINAL18_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL18_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL19_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL19_CAM65_128Column);
            }
            
            public void SetTERMINAL19_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL19_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL20_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL20_CAM65_128Column);
            }
            
            public void SetTERMINAL20_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL20_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL21_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL21_CAM65_128Column);
            }
            
            public void SetTERMINAL21_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL21_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL22_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL22_CAM65_128Column);
            }
            
            public void SetTERMINAL22_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL22_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL23_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL23_CAM65_128Column);
            }
            
            public void SetTERMINAL23_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL23_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL24_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL24_CAM65_128Column);
            }
            
            public void SetTERMINAL24_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL24_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL25_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL25_CAM65_128Column);
            }
            
            public void SetTERMINAL25_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL25_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL26_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL26_CAM65_128Column);
            }
            
            public void SetTERMINAL26_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL26_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL27_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL27_CAM65_128Column);
            }
            
            public void SetTERMINAL27_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL27_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL28_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL28_CAM65_128Column);
            }
            
            public void SetTERMINAL28_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL28_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL29_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL29_CAM65_128Column);
            }
            
            public void SetTERMINAL29_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL29_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL30_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL30_CAM65_128Column);
            }
            
            public void SetTERMINAL30_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL30_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            public bool IsTERMINAL31_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL31_CAM65_128Column);
            }
            
            public void SetTERMINAL31_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL31_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Last test helper, for TERMINAL32_CAM65_128; a true result means TERMINAL32_CAM65_128
            /// would throw on get.
            /// </summary>
            public bool IsTERMINAL32_CAM65_128Null() {
                return this.IsNull(this.tableT_MEQUIPMENT.TERMINAL32_CAM65_128Column);
            }
            
            /// <summary>
            /// After this call, the cell holds DBNull until a long is assigned through
            /// TERMINAL32_CAM65_128.
            /// </summary>
            public void SetTERMINAL32_CAM65_128Null() {
                this[this.tableT_MEQUIPMENT.TERMINAL32_CAM65_128Column] = global::System.Convert.DBNull;
            }
            
        }
    }
}

#pragma warning restore 1591
