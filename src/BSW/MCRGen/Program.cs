/*
 * Runs the generator for one C file: validates the arguments, reads the source with block comments
 * stripped and any existing <stem>_mcr.h header, lets Parser rebuild that header, and flushes the
 * log last so it holds every warning.
 */
using System;
using System.IO;
using System.Text;

namespace Generators
{
    public class Program
    {
        public static Logger Log;
        static void Main(string[] args)
        {
            // Makes code page 1252, used by the log and header writers, available through
            // Encoding.GetEncoding.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            string fileContent = null;
            string mcrContent = null;

            //do validation
            if (!Configuration.ParseConfiguration(args))
            {
                // Bad arguments print the usage, wait for input and end with exit code 0.
                Configuration.WriteCmdLine();
                Console.Read();
                Environment.Exit(0);
            }
            else
            {
                // FileName must contain a '.'; "src/foo.c" gives "src/foo_MCRGEN.log", which
                // Logger cuts to its file name.
                Log = new Logger(Configuration.FileName.Substring(0, Configuration.FileName.LastIndexOf(@".")) + "_MCRGEN.log");
            }

            // "src/foo.c" maps to "src/foo_mcr.h", the header that is both read and rewritten.
            var mcrFileLocation = Configuration.FileName.Substring(0, Configuration.FileName.LastIndexOf(@".")) + "_mcr.h";

            //read file content
            try
            {
                using (var stream = new StreamReader(Configuration.FileName))
                {
                    fileContent = Remove_comments(stream.ReadToEnd());
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                // Only a missing file is handled here; it ends the run before any output is
                // written.
                Console.WriteLine("File not found");
                Console.Read();
                Environment.Exit(0);
            }

            //read mcr file content
            if (File.Exists(mcrFileLocation))
            {
                using (var stream = new StreamReader(mcrFileLocation))
                {
                    mcrContent = stream.ReadToEnd();
                }
            }

            //execute 
            var parser = new Parser();
            // mcrContent stays null when no header exists yet, which makes Parse use a template
            // header.
            parser.Parse(fileContent, mcrContent);
            parser.WriteOutput(mcrFileLocation);

            //generate log at the end
            Log.FlushLog();
        }

        /// <summary>
        /// Remove comments from C code
        /// </summary>
        /// <param name="content">String to process</param>
        /// <returns>String without comments</returns>
        private static string Remove_comments(string content)
        {
            StringBuilder result = new StringBuilder();

            int i = 0, j = 0;
            while (i >= 0)
            {
                i = content.IndexOf(@"/*", j);

                if (i < 0)
                {
                    result.Append(content, j, content.Length - j);
                }
                else
                {
                    result.Append(content.Substring(j, i - j));
                    i = content.IndexOf(@"*/", i);
                    j = i + 2;
                }
            }

            return result.ToString();
        }
    }
}
