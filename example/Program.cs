/*
 * Fills one log from four command-line arguments, writes it, then prints the written XML file back
 * to the console.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Logging;

namespace Example
{
    class Program
    {
        // Arguments: warranty ID, error code, result, extra-info text.
        static void Main(string[] args)
        {
            LogWriter log = new LogWriter();
            log.setWarranty(args[0]);
            log.setErrorCode(args[1]);
            log.setResult(args[2]);
            XmlDocument doc = new XmlDocument();
            XmlNode info = doc.CreateElement("Info");
            // InnerText escapes markup, so the fourth argument is stored as text inside Info, not
            // parsed as XML.
            info.InnerText = args[3];
            log.addInfo(info);
            log.write();
            Console.WriteLine(File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                + @"\MellaDor\IXVEVO Support Framework\Resources\" + Assembly.GetEntryAssembly().GetName().Name + ".xml"));
        }
    }
}
