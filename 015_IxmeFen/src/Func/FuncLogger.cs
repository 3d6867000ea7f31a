/*
 * Collects log lines in memory, each optionally prefixed with a time and a fixed prefix, and
 * echoes them to the console if asked. Persist adds an elapsed-time line and rewrites the whole
 * buffer to LogFile plus ".log", replacing any earlier file. Directory and file errors are printed
 * to the console, never thrown. Calling Persist again appends another elapsed line and writes the
 * complete buffer again.
 */
using System;
using System.Collections.Generic;
using System.IO;

using IxmeFen.Messaging;

namespace IxmeFen.Func
{
    public class FuncLogger : IFuncLogger
    {
        List<string> m_logList = new List<string>();
        string m_linePrefix;
        long m_startTime;
        bool m_hasConsole;
        bool m_hasTimeStamp;

        public string LogFile { get; private set; }

        public FuncLogger(bool hasConsole, bool hasTimeStamp, string logDir, string logName, string linePrefix = null)
        {
            m_startTime = Environment.TickCount;
            m_hasConsole = hasConsole;
            m_hasTimeStamp = hasTimeStamp;
            LogFile = Path.Combine(logDir, logName);
            // A non-empty prefix gets a trailing space; otherwise null, which concatenates as
            // nothing.
            m_linePrefix = (linePrefix?.Length > 0) ? linePrefix + " " : null;

            try
            {
                if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error creating Log-Directory " + logDir + " " + e.Message);
            }
            // Logged after the directory attempt, so every log starts with an "Init" line.
            WriteLine("Init");
        }

        public void WriteLine(string logLine)
        {
            if (m_hasTimeStamp)
            {
                logLine = DateTime.Now.ToString("HH:mm: ss.fff") + " " + m_linePrefix + logLine;
            }
            else
            {
                logLine = m_linePrefix + logLine;
            }
            m_logList.Add(logLine);
            if (m_hasConsole) { Console.WriteLine(logLine); }
        }

        public void Persist()
        {
            // Milliseconds from TickCount since construction, e.g. 2500 ticks gives 2.5 seconds.
            decimal secs = (decimal)(Environment.TickCount - m_startTime) / 1000;
            string logFile = LogFile + ".log";
            WriteLine(string.Format("Elapsed time (s) {0}", secs));
            try
            {
                if (File.Exists(logFile)) File.Delete(logFile);
                // The file holds every line since construction, including the elapsed line just
                // added.
                File.WriteAllLines(logFile, m_logList);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error persist Log-file " + logFile + " " + e.Message);
            }
        }

        public override string ToString()
        {
            return String.Join(Environment.NewLine, m_logList);
        }
    }
}
