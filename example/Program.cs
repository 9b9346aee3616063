/*
 * Command-line demo that loads the settings file named by the first argument into a SenseInfo,
 * prints the public fields of its application and settings parts, and writes the loaded values to
 * the second path when one is given. Exit code 2 means too few arguments, 1 a malformed XML file
 * and 0 success.
 */
using System;
using System.Xml;
using Syrevex;

namespace Example
{
    /// <summary>
    /// Reads a SenseConfiguration file, prints every setting, and writes them to OUT.xml when given.
    /// Usage: dotnet run --project example -- SETTINGS.xml [OUT.xml]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- SETTINGS.xml [OUT.xml]");
                return 2;
            }

            SenseInfo senseInfo = new SenseInfo();
            // Only XmlException is caught, so a FormatException, which the tests expect for a
            // non-numeric LastScanTip, ends the program unhandled.
            try
            {
                senseInfo.ReadXML(args[0]);
            }
            catch (XmlException e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }

            Print(senseInfo.applicationInfo);
            Print(senseInfo.settingsInfo);

            if (args.Length > 1)
            {
                senseInfo.WriteXML(args[1]);
            }
            return 0;
        }

        private static void Print(object info)
        {
            foreach (var field in info.GetType().GetFields())
            {
                Console.WriteLine(field.Name + " = " + field.GetValue(info));
            }
        }
    }
}
