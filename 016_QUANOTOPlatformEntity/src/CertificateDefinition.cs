/*
 * Database entity for a certificate document with a type, description and storage location;
 * assigning FileName accepts only PDF names and sets FileType from the extension.
 */
using QUANOTO.Platform.Domain;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;

namespace QUANOTO.Platform.Entity
{
    [Table(TableName)]
    public class CertificateDefinition : BaseEntity
    {
        internal const string TableName = "Certificate";

        [Required]
        [StringLength(250)]
        public string Description { get; set; }

        [Required]
        [StringLength(250)]
        public string StorageLocation { get; set; }

        /// <summary>
        /// Set only by the FileName setter; not a table column.
        /// </summary>
        [NotMapped]
        public PlatformFileType FileType { get; private set; }

        private string _FileName;
        [Required]
        [StringLength(250)]
        public string FileName
        {
            get { return _FileName; }
            // The name is stored before the checks. ".PDF" is accepted because the extension is
            // lowercased first.
            set
            {
                _FileName = value;
                string extension = Path.GetExtension(value).ToLower();
                // "cert", which has no extension, throws InvalidDataException; "cert.docx" throws
                // NotSupportedException.
                if (string.IsNullOrWhiteSpace(extension))
                    throw new InvalidDataException($"Received invalid filename '{value}' (file has no file extension)");
                FileType =
                    extension switch
                    {
                        ".pdf" => PlatformFileType.PDF,
                        _ => throw new NotSupportedException($"Received invalid file extension '{extension}'. The only Valid file extension is '.pdf'"),
                    };
            }
        }

        public CertificateType Type { get; set; }
    }
}
