/*
 * Turns the command-line arguments into static settings that Logger, Parser and Program read
 * afterwards, so ParseConfiguration must run before any of them; WriteCmdLine prints the usage
 * text when parsing fails.
 */
using System;

namespace Generators
{
    public class Configuration
    {
        public static bool GenerateLog;
        public static bool GenerateBackup;
        public static bool NewTemplate;
        public static string FileName;
        public static bool ParseConfiguration(string[] args)
        {
            // Defaults are reset on every call, so a repeated parse does not keep options from an
            // earlier argument list.
            GenerateLog = true;
            GenerateBackup = true;
            FileName = null;
            NewTemplate = false;

            if (args.Length == 0)
            {
                return false;
            }

            foreach (var param in args)
            {
                // Flags match exactly and case-sensitively; any other argument becomes the input
                // file name, and a second such argument makes the parse fail, e.g. "a.c b.c"
                // returns false.
                switch (param)
                {
                    case "-nb":
                        GenerateBackup = false;
                        break;
                    case "-nl":
                        GenerateLog = false;
                        break;
                    case "-newtemplate":
                        NewTemplate = true;
                        break;
                    default:
                        if (FileName == null)
                        {
                            FileName = param;
                            break;
                        }
                        return false;
                }
            }

            // Flags alone, such as just "-nb", leave FileName null and fail.
            if (FileName == null)
            {
                return false;
            }

            return true;
        }
        public static void WriteCmdLine()
        {
            Console.WriteLine("Usage: MCRGen.exe <file_path>\\<file_name.c> [-nb] [-nl] [-newtemplate]\r\n" +
                              "-nb: Do not generate backup file\r\n" +
                              "-nl: Do not make a log file when no warnings are generated\r\n" +
                              "-newtemplate: Use new template for new MCR files\r\n" +
                              "Report bugs to " +
                              "tool.support@mail.example\r\n" +
                              "The program will exit now....");
        }
    }
}
