/*
 * Carries an alarm's content for an external alarm command: title, message, date text, bottom
 * message and a sound flag, with every string defaulting to empty.
 */
using Lorvolin.Bus.Asx.FW.HttpCommandLib;

namespace Lorvolin.Bus.Asx.FW.ExternalCommandLib.DataModel
{
    public class AlarmControlDataModel
    {
        public HttpCommandType CommandType { get; set; }

        public string Title { get; set; } = "";

        public string Message { get; set; } = "";

        public string Date { get; set; } = "";

        public string BottomMessage { get; set; } = "";

        public bool Sound { get; set; }
    }
}
