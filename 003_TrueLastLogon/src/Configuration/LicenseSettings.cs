using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace TrueLastLogon.Configuration
{
    /// <summary>
    /// Deontes the user license settings.
    /// </summary>
    [Serializable]
    public class LicenseSettings
    {
        private string _filePath;

        /// <summary>
        /// Gets or sets the license signature.
        /// </summary>
        /// <value>The license signature.</value>
        public string Signature { get; set; }

        /// <summary>
        /// Loads license settings from the specified file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns></returns>
        public static LicenseSettings Load(string fileName)
        {
            LicenseSettings settings;
            using (XmlReader reader = XmlReader.Create(fileName))
            {
                // deserializaiton
                XmlSerializer serializer = new XmlSerializer(typeof(LicenseSettings));
                settings = (LicenseSettings)serializer.Deserialize(reader);

                // close the reader
                reader.Close();
            }

            // file path
            settings._filePath = fileName;

            return settings;
        }

        /// <summary>
        /// Saves the license settings to the same file.
        /// </summary>
        public void Save()
        {
            // configure xml writer's setting
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.NewLineHandling = NewLineHandling.Entitize;
            settings.Indent = true;

            // serialize
            using (XmlWriter writer = XmlWriter.Create(_filePath, settings))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(LicenseSettings));
                serializer.Serialize(writer, this);

                // close the file
                writer.Close();
            }
        }
    }
}
