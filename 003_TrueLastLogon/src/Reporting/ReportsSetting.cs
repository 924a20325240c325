/*
 * Holds the list of report definitions and loads or saves it as XML with XmlSerializer. Load
 * builds a new instance from a file, and Save writes this instance out. Each Report becomes one
 * element whose type, name, column IDs and filter are XML attributes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace TrueLastLogon.Reporting
{
    [Serializable]
    public class ReportsSetting
    {
        public List<Report> Reports { get; set; }

        public ReportsSetting()
        {
            // Starting with an empty list means a new instance, or a file with no Reports element,
            // gives an empty list rather than null.
            Reports = new List<Report>();
        }

        public static ReportsSetting Load(String fileName)
        {
            ReportsSetting settings;
            // OpenRead throws if the file is missing, and the exception reaches the caller.
            using (FileStream file = File.OpenRead(fileName))
            {
                var serializer = new XmlSerializer(typeof(ReportsSetting));
                settings = (ReportsSetting)serializer.Deserialize(file);
                file.Close();
            }
            return settings;
        }

        public void Save(String fileName)
        {
            // FileMode.Create truncates an existing file, so the new XML fully replaces it.
            using (FileStream file = new FileStream(fileName, FileMode.Create))
            {
                var serializer = new XmlSerializer(typeof(ReportsSetting));
                serializer.Serialize(file, this);
                file.Close();
            }
        }
    }

    [Serializable]
    public class Report
    {
        [XmlAttribute]
        public ReportType Type { get; set; }
        [XmlAttribute]
        public String Name { get; set; }
        [XmlAttribute]
        public String DefaultColumnsIDs { get; set; }
        [XmlAttribute]
        public String Filter { get; set; }
    }
}
