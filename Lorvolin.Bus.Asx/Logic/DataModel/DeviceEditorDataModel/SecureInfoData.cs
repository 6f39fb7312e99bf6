/*
 * Holds secure-connection status: an HTTPS port, license counts, a connection code read as a flag,
 * and two lists of status ints.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// セキュア通信情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class SecureInfoData
    {
        public int SecHttpsPort { get; set; }
        public int TotalLicenses { get; set; }
        public int SecConnection { get; set; }
        public int SettedLicenses { get; set; }
        public List<int> HttpsStatusList { get; set; } = new List<int>();
        public List<int> EncStatusList { get; set; } = new List<int>();

        /// <summary>
        /// セキュア接続が有効か
        /// </summary>
        public bool SecConnectionBool
        {
            // Any nonzero code counts as enabled, so 2 reads as true just like 1.
            get { return this.SecConnection != 0; }
        }

        public SecureInfoData()
        {
        }

        public SecureInfoData(int secConnection, int secHttpsPort, int totalLicenses, int settedLicenses, List<int> httpsStatusList, List<int> encStatusList)
        {
            this.SecConnection = secConnection;
            this.SecHttpsPort = secHttpsPort;
            this.TotalLicenses = totalLicenses;
            this.SettedLicenses = settedLicenses;
            // The given lists replace the initial empty ones by reference, so later changes the
            // caller makes to them show here, and a null argument is kept as null.
            this.HttpsStatusList = httpsStatusList;
            this.EncStatusList = encStatusList;
        }
    }
}
