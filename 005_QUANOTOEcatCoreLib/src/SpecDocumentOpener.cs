/*
 * Opens a specification document stored in the SpecDocs folder under the local application data
 * root. The actual opening is left to Auxiliary.OpenDocumentType.
 */
using QUANOTO.Ecat.CoreLib.Helpers;

namespace QUANOTO.Ecat.CoreLib
{
    public class SpecDocumentOpener
    {
        private static string SaveRootFolderPath
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StaticData.RootDirectory + "\\SpecDocs";
            }
        }

        /// <summary>
        /// The extension defaults to empty and is passed on as given.
        /// </summary>
        public static void OpenDocument(string fileName, string ext = "")
        {
            Auxiliary.OpenDocumentType(SaveRootFolderPath, fileName, ext);
        }
    }
}
