// Stand-in for the camera's SD-memory-card log files, served by the FTP service (FtpResponder): the alarm log
// /mnt/sd/log/alarm.log and the local (manual) log /mnt/sd/log/local.log, one record a line:
// file path,alarm date,recording start,recording end,alarm type,recording time,event type,user-defined event,SD device.
// The camera's log format is not in the repository; this is the one the operator client's SD log download reads.
using System.Text;

namespace StandInDevice
{
    public static class SdLogFiles
    {
        public const string AlarmLog = "/mnt/sd/log/alarm.log";
        public const string LocalLog = "/mnt/sd/log/local.log";

        /// <summary>Gives the FTP service a log of two alarm recordings and one manual recording.</summary>
        public static void Add(FtpResponder ftp)
        {
            ftp.Files[AlarmLog] = Encoding.UTF8.GetBytes(
                "/mnt/sd/alarm/20261213100000.n3r,2026/12/13 10:00:00,2026/12/13 09:59:55,2026/12/13 10:01:00,TERMINAL1,00:01:05,1,,1\n" +
                "/mnt/sd/alarm/20261213110000.n3r,2026/12/13 11:00:00,2026/12/13 10:59:55,2026/12/13 11:00:30,VMD,00:00:35,3,,1\n");
            ftp.Files[LocalLog] = Encoding.UTF8.GetBytes(
                "/mnt/sd/local/20261213120000.n3r,2026/12/13 12:00:00,2026/12/13 12:00:00,2026/12/13 12:05:00,MANUAL,00:05:00,5,,1\n");
        }
    }
}
