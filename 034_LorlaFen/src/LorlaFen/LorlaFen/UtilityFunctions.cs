using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

namespace LorlaFen.LorlaFen
{
    /// <summary>
    /// Utility functions for plate data management and storage
    /// </summary>
    public class UtilityFunctions
    {
        #region Data Retrieval Functions

        /// <summary>
        /// Deserialize plate data from XML file
        /// </summary>
        public PlatesCollection GetPlates(string fileLocation)
        {
            // The file path is the caller's location with the catalogue suffix appended as-is, so
            // fileLocation must already end with any separator the suffix needs.
            string filePath = fileLocation + Strings.StringResources.GetPlatesFileSuffix();
            
            if (File.Exists(filePath))
            {
                using (FileStream fileStream = new FileStream(Path.GetFullPath(filePath), FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(PlatesCollection));
                    return (PlatesCollection)serializer.Deserialize(fileStream);
                }
            }
            // A missing file yields null rather than an exception; callers must check for it.
            return null;
        }

        /// <summary>
        /// Get list of plate models from data file
        /// </summary>
        public ArrayList GetModelsList(string fileLocation)
        {
            PlatesCollection plates = GetPlates(fileLocation);
            ArrayList modelsList = new ArrayList();
            
            // GetPlates returns null when the file is absent, so the loop is skipped
            // in that case and an empty list is returned.
            if (plates != null)
            foreach (Plate plate in plates.PlateArrayList)
            {
                modelsList.Add(plate.Model);
            }
            
            return modelsList;
        }

        #endregion

        #region Configuration Data Storage

        /// <summary>
        /// Static method to save configuration data to XML file
        /// </summary>
        public static bool SaveConfigData(string CONFIG_FNAME, object config, Type type)
        {
            try
            {
                // FileMode.Create truncates an existing file, so a serialization failure part way
                // can leave a partial file behind.
                using (FileStream fileStream = new FileStream(Path.GetFullPath(CONFIG_FNAME), FileMode.Create))
                {
                    // The serializer is built from the type argument rather than config's runtime
                    // type, so config must be assignable to it.
                    XmlSerializer serializer = new XmlSerializer(type);
                    serializer.Serialize(fileStream, config);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
