using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using TrueLastLogon.Scheduling;

namespace TrueLastLogon.Configuration
{
    [Serializable]
    public class SchedulerSettings
    {
        /// <summary>
        /// Gets or sets the email settings.
        /// </summary>
        /// <value>The email settings.</value>
        public EmailSettings EmailSettings { get; set; }

        /// <summary>
        /// Gets the configured schedules.
        /// </summary>
        /// <value>The schedules.</value>
        public List<Schedule> Schedules { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SchedulerSettings"/> class.
        /// </summary>
        public SchedulerSettings()
        {
            this.EmailSettings = new EmailSettings();
            this.Schedules = new List<Schedule>();
        }

        /// <summary>
        /// Loads the specified file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public static SchedulerSettings Load(string fileName)
        {
            SchedulerSettings settings;
            using (FileStream fs = File.OpenRead(fileName))
            {
                // deserialization
                XmlSerializer serializer = new XmlSerializer(typeof(SchedulerSettings));
                settings = (SchedulerSettings)serializer.Deserialize(fs);

                // close the file
                fs.Close();
            }

            return settings;
        }

        /// <summary>
        /// Saves contents to the specified file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void Save(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                // serialize
                XmlSerializer serializer = new XmlSerializer(typeof(SchedulerSettings));
                serializer.Serialize(fs, this);

                // close the file
                fs.Close();
            }
        }
    }
}
