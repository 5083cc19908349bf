using PelneVan;
using QUANOTO.DataAccess.Repository.Models.MessagingService;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QUANOTO.DataAccess.Repository.Helpers
{
    public class FileHelper
    {
        /// <summary>
        /// The queue folder sits under the user's roaming application data.
        /// </summary>
        private static string _path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EcatQueueService");

        public FileHelper()
        {
        }

        /// <summary>
        /// Writes one queued task per file with a random GUID name, so files never collide and
        /// queue order depends only on creation time. The content is a single encrypted line of
        /// JSON.
        /// </summary>
        public static void CreateFile(PostTask postTask)
        {
            CreateHiddenFolders();
            var path = Path.Combine(_path, Guid.NewGuid().ToString() + ".ecatQueue");
            using (StreamWriter sw = new StreamWriter(path))
            {
                var serialized = Crypto.Encrypt(JsonConvert.SerializeObject(postTask));
                sw.WriteLine(serialized);
                sw.Close();
            }
        }

        /// <summary>
        /// Deletes the first (oldest) created file
        /// </summary>
        public static void DeleteTheFirstFile()
        {
            // The oldest file by creation time is removed. An existing but empty folder makes
            // First throw.
            if (Directory.Exists(_path))
            {
                var datas = Directory.GetFiles(_path);
                var firstFile = datas.OrderBy(f => new FileInfo(f).CreationTime).First();
                File.Delete(firstFile);
            }
        }

        /// <summary>
        /// Reads the oldest created file and returns its content
        /// </summary>
        /// <returns></returns>
        public static PostTask ReadLastFile()
        {
            // The list is sorted oldest first as DeleteTheFirstFile sorts it, so First is the same
            // file that it removes, also among files of the same creation time. Reading then
            // deleting pops the queue head. An empty folder makes First throw.
            if (Directory.Exists(_path))
            {
                var datas = Directory.GetFiles(_path);
                var modifiedDate = datas.OrderBy(f => new FileInfo(f).CreationTime);
                var lastFile = modifiedDate.First();
                using (StreamReader sr = new StreamReader(lastFile))
                {
                    // Only the first line is read, matching the single line that CreateFile
                    // writes.
                    string line = sr.ReadLine();
                    var decryptedData = Crypto.Decrypt(line);
                    var postInvite = JsonConvert.DeserializeObject<PostTask>(decryptedData);
                    return postInvite;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns every queued task in the order the file system lists them, not by creation time;
        /// a missing folder gives an empty list.
        /// </summary>
        public static List<PostTask> ReadFiles()
        {
            List<PostTask> invites = new List<PostTask>();
            if (Directory.Exists(_path))
            {
                var datas = Directory.GetFiles(_path);
                foreach (var fileName in datas)
                {
                    using (StreamReader sr = new StreamReader(fileName))
                    {
                        string line = sr.ReadLine();
                        var decryptedData = Crypto.Decrypt(line);
                        var postInvite = JsonConvert.DeserializeObject<PostTask>(decryptedData);
                        invites.Add(postInvite);
                    }
                }
            }
            return invites;
        }

        public static void CreateHiddenFolders()
        {
            // The hidden attribute is set only when this call creates the folder; an already
            // existing folder is left as it is.
            if (!Directory.Exists(_path))
            {
                Directory.CreateDirectory(_path);
                DirectoryInfo myDirInfo = new DirectoryInfo(_path);
                myDirInfo.Attributes = FileAttributes.Hidden | FileAttributes.Directory;
            }
        }

        internal static bool Exist()
        {
            // CreateDirectory also creates the folder if it is missing, without hiding it, so this
            // check can leave a visible queue folder.
            var newDir = Directory.CreateDirectory(_path);
            var files = newDir.GetFiles();
            return files.Length != 0;
        }
    }
}
