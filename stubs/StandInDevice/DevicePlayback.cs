// Stand-in for a recorder's playback CGI (play.cgi): the channels a session plays (MASK=, one digit a channel,
// 1 = played) and the play commands (CMD=, DATE=yyMMddHHmmss00 in GMT, STEP=). The answer, PLAY_MODE= (0 stop,
// 1 play, 2 back play, 3 fast forward, 4 rewind, 5 pause) and STEP=, is computed from the recordings of the
// channels played: a date plays when a channel played is recording (--recording CH) and the date is not in the
// future, or has a recording (--data CH:yyMMddHHmmss:FILE) starting at or after it; else playback stops.
// STANDBY=0: the disks of the stand-in never sleep.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;

namespace StandInDevice
{
    public partial class DeviceServer
    {
        /// <summary>Play state of a session: channels played, mode, step.</summary>
        private class PlaySession
        {
            public List<int> Channels = new List<int>();
            public int Mode;
            public int Step = 1;
        }

        private readonly Dictionary<string, PlaySession> _playSessions = new Dictionary<string, PlaySession>();

        /// <summary>
        /// play.cgi of the session UID: MASK sets the channels, CMD the mode; answers the mode and step.
        /// </summary>
        private string Play(string uid, NameValueCollection query)
        {
            lock (_playSessions)
            {
                PlaySession session;
                if (!_playSessions.TryGetValue(uid, out session))
                {
                    session = new PlaySession();
                    _playSessions[uid] = session;
                }
                string mask = query["MASK"];
                if (mask != null)
                {
                    session.Channels = Enumerable.Range(1, mask.Length).Where(ch => mask[ch - 1] == '1').ToList();
                }
                string cmd = query["CMD"];
                if (cmd != null)
                {
                    int step;
                    session.Step = int.TryParse(query["STEP"], out step) && step >= 1 ? step : 1;
                    switch (cmd)
                    {
                        case "STOP":
                            session.Mode = 0;
                            break;
                        case "PLAY":
                        case "GOTO":
                        case "GOTOLAST":
                        case "NEXTSKIP":
                        case "PREVSKIP":
                            // plays when a channel played has a recording at or after the date (GOTOLAST: any recording)
                            session.Mode = HasRecording(session.Channels, cmd == "GOTOLAST" ? DateTime.MinValue : PlayDate(query["DATE"])) ? 1 : 0;
                            break;
                        case "BPLAY":
                            session.Mode = 2;
                            break;
                        case "FF":
                            session.Mode = 3;
                            break;
                        case "REW":
                            session.Mode = 4;
                            break;
                        case "PAUSE":
                        case "NEXTFRAME":
                        case "PREVFRAME":
                            session.Mode = 5;
                            break;
                        default:
                            return "AS60_ERR=\"03\";";
                    }
                }
                return "PLAY_MODE=" + session.Mode + "\r\nSTEP=" + session.Step + "\r\nSTANDBY=0\r\n";
            }
        }

        /// <summary>The date of a play command (yyMMddHHmmss, optionally followed by hundredths); none: from the start.</summary>
        private static DateTime PlayDate(string date)
        {
            DateTime value;
            if (date != null && date.Length >= 12
                && DateTime.TryParseExact(date.Substring(0, 12), "yyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return value;
            }
            return DateTime.MinValue;
        }

        /// <summary>Whether one of the channels has recorded data at or after the date.</summary>
        private bool HasRecording(List<int> channels, DateTime from)
        {
            foreach (int ch in channels)
            {
                bool recording;
                if (State.Recording.TryGetValue(ch, out recording) && recording && from <= DateTime.UtcNow)
                {
                    return true;
                }
                SortedDictionary<DateTime, byte[]> recs;
                if (State.Recordings.TryGetValue(ch, out recs) && recs.Keys.Any(start => start >= from))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
