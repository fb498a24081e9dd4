/*
 * Collects warning lines in memory and writes them to a log file in one go when FlushLog is called
 * at the end of the run.
 */
using System.IO;
using System.Text;

namespace Generators
{
    public class Logger
    {
        private StringBuilder sb;
        private bool messageGenerated;

        private string _fileName;

        public Logger(string file)
        {
            // Only the file name part is kept, so the log is written in the current working
            // directory rather than beside the input.
            _fileName = Path.GetFileName(file);
            messageGenerated = false;
            sb = new StringBuilder();
        }

        public void LogMessage(string message)
        {
            sb.AppendLine(message);
            messageGenerated = true;
        }

        public void FlushLog()
        {
            // With -nl and no messages nothing is written; otherwise a log without messages gets a
            // "No warnings generated" line.
            if (messageGenerated || Configuration.GenerateLog)
            {
                var flushLogStream = new StreamWriter(_fileName, false, Encoding.GetEncoding(1252));
                if (!messageGenerated)
                {
                    sb.AppendLine("No warnings generated");
                }

                flushLogStream.Write(sb.ToString());
                flushLogStream.Close();

            }
        }
    }
}
