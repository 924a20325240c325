using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.ActiveDirectory.Columns;

namespace TrueLastLogon.Configuration
{
    [Serializable]
    public class ColumnsSettings
    {
        /// <summary>
        /// Gets or sets the columns definition.
        /// </summary>
        /// <value>The columns definition.</value>
        public List<Column> Columns { get; set; }

        /// <summary>
        /// Gets or sets the preset column lists.
        /// </summary>
        /// <value>The preset column lists.</value>
        public List<PresetColumnList> PresetColumnLists { get; set; }

        /// <summary>
        /// Gets the saved data filters.
        /// </summary>
        /// <value>The data filters.</value>
        public List<DataFilter> DataFilters { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnsSettings"/> class.
        /// </summary>
        public ColumnsSettings()
        {
            Columns = new List<Column>();
            PresetColumnLists = new List<PresetColumnList>();
            DataFilters = new List<DataFilter>();
        }

        /// <summary>
        /// Loads the specified file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public static ColumnsSettings Load(string fileName)
        {
            ColumnsSettings settings;
            using (FileStream fs = File.OpenRead(fileName))
            {
                // deserialization
                XmlSerializer serializer = new XmlSerializer(typeof(ColumnsSettings));
                settings = (ColumnsSettings)serializer.Deserialize(fs);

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
                XmlSerializer serializer = new XmlSerializer(typeof(ColumnsSettings));
                serializer.Serialize(fs, this);

                // close the file
                fs.Close();
            }
        }

        /// <summary>
        /// Gets the columns by the specified IDs
        /// </summary>
        /// <param name="IDs">The column IDs separated by comma.</param>
        /// <returns></returns>
        public List<Column> GetColumnsByIDs(string IDs)
        {
            return GetColumnsByIDs(IDs.Split(new char[] { ',' }));
        }

        /// <summary>
        /// Gets the columns ID string from the specified list of columns.
        /// </summary>
        /// <param name="columns">The columns list.</param>
        /// <returns></returns>
        public static string GetColumnsIDs(List<Column> columns)
        {
            return string.Join(",", columns.Select(column => (column.ID)).ToArray());
        }

        /// <summary>
        /// Gets the columns by the specified IDs
        /// </summary>
        /// <param name="IDs">The column IDs.</param>
        /// <returns></returns>
        public List<Column> GetColumnsByIDs(string[] IDs)
        {
            List<Column> list = new List<Column>();

            // loop through the input IDs
            foreach (string ID in IDs)
            {
                // get the column
                Column column = GetColumnByID(ID);

                // add the current column (if not null)
                if (column != null)
                {
                    list.Add(column);
                }
            }

            return list;
        }

        /// <summary>
        /// Gets the column by the specified ID.
        /// </summary>
        /// <param name="ID">The ID of the column to get.</param>
        /// <returns>The corresponding column.</returns>
        public Column GetColumnByID(string ID)
        {
            return Columns.SingleOrDefault(c => c.ID.ToUpper().Trim() == ID.ToUpper().Trim());
        }

        /// <summary>
        /// Gets the preset column list by its specified ID.
        /// </summary>
        /// <param name="id">The ID.</param>
        /// <returns></returns>
        public PresetColumnList GetPresetColumnListByID(string id)
        {
            return PresetColumnLists.SingleOrDefault(x => x.ID.ToUpper().Trim() == id.ToUpper().Trim());
        }

        /// <summary>
        /// Gets the default preset column list.
        /// </summary>
        /// <returns></returns>
        public PresetColumnList GetDefaultPresetColumnList()
        {
            return PresetColumnLists.FirstOrDefault(x => x.IsDefault == true);
        }

        /// <summary>
        /// Finds the preset column list that uses the same columns as the specified one.
        /// </summary>
        /// <param name="columns">The columns to find.</param>
        /// <returns></returns>
        public PresetColumnList FindPresetByColumns(List<Column> columns)
        {
            // loop through the AD preset column lists
            foreach (PresetColumnList presetColumns in this.PresetColumnLists)
            {
                List<Column> currentColumns = this.GetColumnsByIDs(presetColumns.ColumnIDs);
                if (currentColumns.Count == columns.Count)
                {
                    bool columnsMatch = true;
                    for (int j = 0; j < columns.Count; j++)
                    {
                        if (columns[j].ID.Trim().ToUpper() != currentColumns[j].ID.Trim().ToUpper())
                        {
                            columnsMatch = false;
                            break;
                        }
                    }

                    if (columnsMatch)
                    {
                        return presetColumns;
                    }
                }
            }

            return null;
        }
    }
}
