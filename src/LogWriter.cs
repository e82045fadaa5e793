/*
 * Keeps a per-program XML log. The constructor creates a file named after the entry assembly,
 * holding an empty resLog root, then loads it and adds Name and Datetime elements. The public
 * setters append more elements to that root in call order, and write saves the whole document over
 * the file.
 */
using System;
using System.Text;
using System.Xml;
using System.Reflection;

namespace Logging
{
    public class LogWriter
    {
        static string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
        static string logLocation = appData + @"\MellaDor\IXVEVO Support Framework\Resources\";
        private XmlNode root;
        private String resultMessage = "";
        private String errorCode = "";
        private String resName = Assembly.GetEntryAssembly().GetName().Name;
        private XmlDocument xmlDoc = new XmlDocument();

        public LogWriter()
        {

            // Creates the file, replacing any earlier log of the same name, so each new instance
            // starts from an empty root.
            XmlTextWriter writer = new XmlTextWriter(logLocation + resName + ".xml", System.Text.Encoding.UTF8);
            writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
            writer.WriteStartElement("resLog");
            writer.Close();
            //Assigning to Node object
            xmlDoc.Load(logLocation + resName + ".xml");
            this.root = xmlDoc.DocumentElement;

            setName();
            setDate();

        }

        public void write()
        {
            // Rewrites the whole file from memory, so it can be called again after more elements
            // are added.
            xmlDoc.Save(logLocation + resName + ".xml");
        }

        private void setName()
        {
            XmlNode child = xmlDoc.CreateElement("Name");
            child.InnerText = resName;
            root.AppendChild(child);
        }

        private void setDate()
        {
            // The pattern gives 12 digits on the 24-hour clock: 15:04:09 on 7 Mar 2024
            // becomes 240307150409.
            String date = DateTime.Now.ToString("yyMMddHHmmss");
            XmlNode child = xmlDoc.CreateElement("Datetime");
            child.InnerText = date;
            root.AppendChild(child);
        }

        public void setWarranty(string wid)
        {
            XmlNode child = xmlDoc.CreateElement("WarrantyID");
            child.InnerText = wid;
            root.AppendChild(child);
        }

        public void setErrorCode(string code)
        {
            // Each call appends another element rather than replacing one, while the field keeps
            // only the latest code.
            errorCode = code;
            XmlNode child = xmlDoc.CreateElement("Error");
            child.InnerText = errorCode;
            root.AppendChild(child);
        }

        public void setResult(string result)
        {
            resultMessage = result;
            XmlNode child = xmlDoc.CreateElement("Result");
            child.InnerText = resultMessage;
            root.AppendChild(child);
        }

        public void addInfo(XmlNode additionalInfo)
        {
            // A node from another document must be imported before it can be appended. The deep
            // copy brings its children along and leaves the caller's node untouched.
            root.AppendChild(xmlDoc.ImportNode(additionalInfo, true));
        }
    }

}
