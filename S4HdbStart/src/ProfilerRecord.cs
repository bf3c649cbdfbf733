/*
 * Holds one profiler entry's duration, text, application and database names, and start/end times;
 * each string starts empty and each time starts at DateTime.MinValue.
 */
using System;

namespace S4HdbStart
{
    public class ProfilerRecord
    {
        public long _Duration;
        public string _TextData = string.Empty;
        public string _ApplicationName = string.Empty;
        public string _DatabaseName = string.Empty;
        public DateTime _StartTime = DateTime.MinValue;
        public DateTime _EndTime = DateTime.MinValue;


        public ProfilerRecord()
        {
        }

    }
}
