// Stand-in for a recorder's search CGI (search.cgi; its form is this stand-in's and the CGI table's plainest choice, the
// recorder's own is not in the repository): START and END (yyMMddHHmmss, GMT) bound the range, CH lists the channels,
// EVENT the event kinds asked (empty: every kind), MAX the most items to send. Every recording (--data) of a channel
// asked that starts in the range is a hit, of kind "Trm" (terminal alarm) while the recorder is in alarm (--alarm 1),
// else "Schedule". Reply: MAX_ITEM=<hits>, then ITEM=<CH>,<yyMMddHHmmss>,<kind> lines, earliest first, at most MAX.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Text;

namespace StandInDevice
{
    public partial class DeviceServer
    {
        private string Search(NameValueCollection query)
        {
            DateTime start = PlayDate(query["START"]), end = PlayDate(query["END"]);
            string kind = State.Alarm ? "Trm" : "Schedule";
            string[] events = (query["EVENT"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var hits = (query["CH"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse)
                .Where(ch => State.Recordings.ContainsKey(ch) && (events.Length == 0 || events.Contains(kind)))
                .SelectMany(ch => State.Recordings[ch].Keys.Where(t => t >= start && t <= end).Select(t => Tuple.Create(ch, t)))
                .OrderBy(hit => hit.Item2).ToList();
            int max;
            int.TryParse(query["MAX"], out max);
            var sb = new StringBuilder("MAX_ITEM=" + hits.Count + "\r\n");
            foreach (var hit in hits.Take(max))
            {
                sb.Append("ITEM=" + hit.Item1 + "," + hit.Item2.ToString("yyMMddHHmmss") + "," + kind + "\r\n");
            }
            return sb.ToString();
        }
    }
}
