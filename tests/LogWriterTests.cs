/*
 * Tests LogWriter through the XML file it leaves on disk. Each test builds writers and calls
 * write, then reloads the file and inspects the root's children. All tests share one static file
 * path, and a new writer is expected to replace the file's earlier contents.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;
using Logging;
using Xunit;

namespace Logging.Tests
{
    public class LogWriterTests
    {
        static string logFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
            + @"\MellaDor\IXVEVO Support Framework\Resources\" + Assembly.GetEntryAssembly().GetName().Name + ".xml";

        /// <summary>
        /// Loads the file anew on each call, so assertions see what is on disk.
        /// </summary>
        private static XmlElement readLog()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(logFile);
            return doc.DocumentElement;
        }

        [Fact]
        public void NewLogReplacesEarlierLogWithNameAndStartTime()
        {
            LogWriter earlier = new LogWriter();
            earlier.setResult("Passed");
            earlier.write();

            DateTime before = DateTime.Now;
            // Drops sub-second ticks because the stamp keeps whole seconds only; 10:00:05.7
            // becomes 10:00:05, so a stamp of 10:00:05 still falls in range.
            before = before.AddTicks(-(before.Ticks % TimeSpan.TicksPerSecond));
            LogWriter log = new LogWriter();
            DateTime after = DateTime.Now;
            log.write();

            XmlElement root = readLog();
            Assert.Equal("resLog", root.Name);
            // Two children means the earlier Result entry did not survive.
            Assert.Equal(2, root.ChildNodes.Count);
            Assert.Equal("Name", root.ChildNodes[0].Name);
            Assert.Equal(Assembly.GetEntryAssembly().GetName().Name, root.ChildNodes[0].InnerText);
            Assert.Equal("Datetime", root.ChildNodes[1].Name);
            DateTime started = DateTime.ParseExact(root.ChildNodes[1].InnerText, "yyMMddHHmmss", CultureInfo.InvariantCulture);
            Assert.InRange(started, before, after);
        }

        [Fact]
        public void EntriesReachTheFileInCallOrderOnlyOnWrite()
        {
            LogWriter log = new LogWriter();
            log.setWarranty("W-100");
            log.setErrorCode("E-7");
            log.setResult("Passed");
            // An empty root before write shows that the setters only buffer entries.
            Assert.Equal("", readLog().InnerXml);

            log.write();
            // EndsWith skips the Name and Datetime children that come before the entries.
            Assert.EndsWith("<WarrantyID>W-100</WarrantyID><Error>E-7</Error><Result>Passed</Result>", readLog().InnerXml);
        }

        [Fact]
        public void AddInfoSavesAnElementFromAnotherDocument()
        {
            XmlDocument doc = new XmlDocument();
            XmlNode info = doc.CreateElement("Info");
            XmlNode fan = doc.CreateElement("Fan");
            fan.InnerText = "ok";
            info.AppendChild(fan);
            LogWriter log = new LogWriter();
            log.addInfo(info);
            log.write();

            Assert.EndsWith("<Info><Fan>ok</Fan></Info>", readLog().InnerXml);
        }
    }
}
