/*
 * Entities for database updates. A Patch carries release, major and minor version numbers with
 * release and upload dates. Each PatchFile ties a patch to a FileDefinition by PatchId and
 * FileDefinitionId and holds a file URL and zip password. A FileDefinition names a file and its
 * local path.
 */
using QUANOTO.DataAccess.Models;
using System;

namespace QUANOTO.DBUpdateContracts.Models
{
    public class Patch
    {
        public int Id { get; set; }
        public int ReleaseVersion { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public DateTime ReleaseDate { get; set; }
        public DateTime UploadDate { get; set; }
    }

    public class PatchFile : EntityBase
    {
        public int Id { get; set; }
        public int PatchId { get; set; }
        public int FileDefinitionId { get; set; }
        public string ZipPassword { get; set; }
        public string FileUrl { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
    }

    public class FileDefinition : EntityBase
    {
        public int Id { get; set; }
        public string FileName { get; set; }
        public string LocalPath { get; set; }
    }
}
