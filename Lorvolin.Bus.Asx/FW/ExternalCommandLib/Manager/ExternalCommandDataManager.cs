/*
 * Holds the latest parsed data for each kind of external command: display-control models keyed by
 * monitor, and a single alarm, application and system control model, together with the analysis
 * result and error text. Callers store models through the Set methods and read them back through
 * read-only properties, so each getter returns null until its matching Set method has run. The
 * stored objects are the caller's own references, so later changes the caller makes to them show
 * through the getters.
 */
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.ExternalCommandLib.DataModel;
using Lorvolin.Bus.Asx.FW.HttpCommandLib;

namespace Lorvolin.Bus.Asx.FW.ExternalCommandLib.Manager
{
    public class ExternalCommandDataManager
    {
        private AnalyzedResult _analyzedResult;
        private string _errorMessage;
        /// <summary>
        /// Created on the first SetDispCtlDataModel call rather than at construction, so
        /// DispCtlDataModel stays null until a display model has been stored.
        /// </summary>
        private Dictionary<MoniterId, DisplayControlDataModel> _dispCtlDataModel;
        private AlarmControlDataModel _almCtlDataModel;
        private ApplicationControlDataModel _appCtlDataModel;
        private SystemControlDataModel _sysCtlDataModel;

        public AnalyzedResult AnalyzedResult
        {
            get
            {
                return _analyzedResult;
            }
            set
            {
                _analyzedResult = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
            }
        }


        /// <summary>
        /// 表示制御用Data
        /// </summary>
        public Dictionary<MoniterId, DisplayControlDataModel> DispCtlDataModel
        {
            get
            {
                return _dispCtlDataModel;
            }
        }

        /// <summary>
        /// 警報受信用Data
        /// </summary>
        public AlarmControlDataModel AlmCtlDataModel
        {
            get
            {
                return _almCtlDataModel;
            }
        }

        /// <summary>
        /// アプリケーション制御用Data
        /// </summary>
        public ApplicationControlDataModel AppCtlDataModel
        {
            get
            {
                return _appCtlDataModel;
            }
        }

        /// <summary>
        /// システム制御用Data
        /// </summary>
        public SystemControlDataModel SysCtlDataModel
        {
            get
            {
                return _sysCtlDataModel;
            }
        }

        /// <summary>
        /// Keeps one display model per monitor, and the last call wins: setting monitor A twice
        /// leaves a single entry for A that holds the second model.
        /// </summary>
        public void SetDispCtlDataModel(MoniterId monId, DisplayControlDataModel dispCtlDataModel)
        {
            APLog.Print(nameof(ExternalCommandDataManager), APLog.LogLevel.Debug,"SetDispCtlDataModel()");
            if (_dispCtlDataModel == null)
            {
                _dispCtlDataModel = new Dictionary<MoniterId, DisplayControlDataModel>();
            }

            // Checking the key first keeps Add from throwing on a monitor that is already present.
            if (_dispCtlDataModel.ContainsKey(monId))
            {
                _dispCtlDataModel[monId] = dispCtlDataModel;
            }
            else
            {
                _dispCtlDataModel.Add(monId, dispCtlDataModel);
            }
        }

        public void SetAlmCtlDataModel(AlarmControlDataModel almCtlDataModel)
        {
            APLog.Print(nameof(ExternalCommandDataManager), APLog.LogLevel.Debug,"SetAlmCtlDataModel()");
            if (_almCtlDataModel == null)
            {
                _almCtlDataModel = new AlarmControlDataModel();
            }

            // The argument becomes the stored model, so passing null clears it and AlmCtlDataModel
            // then returns null.
            _almCtlDataModel = almCtlDataModel;
        }

        public void SetAppCtlDataModel(ApplicationControlDataModel appCtlDataModel)
        {
            APLog.Print(nameof(ExternalCommandDataManager), APLog.LogLevel.Debug,"SetAppCtlDataModel()");
            if (_appCtlDataModel == null)
            {
                _appCtlDataModel = new ApplicationControlDataModel();
            }

            // Replaces the stored model with the argument, null included.
            _appCtlDataModel = appCtlDataModel;
        }

        public void SetSysCtlDataModel(SystemControlDataModel sysCtlDataModel)
        {
            APLog.Print(nameof(ExternalCommandDataManager), APLog.LogLevel.Debug,"SetSysCtlDataModel()");
            if (_sysCtlDataModel == null)
            {
                _sysCtlDataModel = new SystemControlDataModel();
            }

            // Replaces the stored model with the argument, null included.
            _sysCtlDataModel = sysCtlDataModel;
        }
    }
}
