/*
 * A serializable record of how an external control command was processed: the analysis result,
 * error text, a forced-execution flag and the target monitor.
 */
using System;
using Lorvolin.Bus.Asx.FW.HttpCommandLib;

namespace Lorvolin.Bus.Asx.FW.ExternalCommandLib.Manager
{
    [Serializable()]
    public class ExternalControlProcessingResult
    {
        public AnalyzedResult Result { get; set; }

        public string ErrorMessage { get; set; }


        public bool ForcedExecution { get; set; }

        public MoniterId MonId { get; set; } = MoniterId.Initialize;
    }
}
