/*
 * Checks that the external-command analyzer reads a query-style command string into either a
 * display-control model or an application-control model, and leaves the other model null.
 */
using System;
using Lorvolin.Bus.Asx.FW.ExternalCommandLib.Manager;
using Lorvolin.Bus.Asx.FW.HttpCommandLib;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>The external-command analyzer behind 007's asmExternalMessage remote object.</summary>
    public class ExternalCommandTests
    {
        [Fact]
        public void DisplayAndApplicationCommandsAreReadIntoTheirModels()
        {
            // POS=1:3,2:5 gives position:camera pairs, so PosInfos[1] holds camera 5, and DATE is
            // read as yyyyMMddHHmmss; the test expects MONITOR=2 under MoniterId.Live1.
            var display = new ExternalCommandAnalyzer("FRONT_SCREEN?MONITOR=2&SCREEN=4&POS=1:3,2:5&DATE=20261213100000").ExternalCmdDataMng;
            Assert.Equal(AnalyzedResult.Success, display.AnalyzedResult);
            var model = display.DispCtlDataModel[MoniterId.Live1];
            Assert.Equal(4, model.ScreenCount);
            Assert.Equal(5, model.PosInfos[1].camereNo);
            Assert.Equal(new DateTime(2026, 12, 13, 10, 0, 0), model.PlayDate);
            Assert.Null(display.AppCtlDataModel);

            var app = new ExternalCommandAnalyzer("END_AP").ExternalCmdDataMng;
            Assert.Equal(HttpCommandType.END_AP, app.AppCtlDataModel.CommandType);
            Assert.Null(app.DispCtlDataModel);
        }
    }
}
