/*
 * Database entity for an accessory drawing; assigning FileName checks the extension and sets
 * FileType from it, so FileType can only change through FileName.
 */
using QUANOTO.Platform.Domain;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;

namespace QUANOTO.Platform.Entity
{
    [Table(TableName)]
    public class AccessoryDrawing
    {
        internal const string TableName = "AccessoryDrawing";

        public int Id { get; set; }

        public AccessoryDrawingType Type { get; set; }

        [Required]
        [StringLength(50)]
        public string PartNumber { get; set; }

        [Required]
        [StringLength(250)]
        public string Description { get; set; }

        /// <summary>
        /// Not a table column; derived from FileName and set only by its setter.
        /// </summary>
        [NotMapped]
        public PlatformFileType FileType { get; private set; }

        private string _FileName;
        [Required]
        [StringLength(250)]
        public string FileName
        {
            get { return _FileName; }
            // The raw name is stored before the checks, so it stays set even when one of them
            // throws. Extension matching ignores case, so "Part.DXF" gives DXF.
            set
            {
                _FileName = value;
                string extension = Path.GetExtension(value).ToLower();
                // A name with no extension, such as "drawing", throws InvalidDataException, while
                // an unsupported one, such as ".png", throws NotSupportedException in the switch
                // below.
                if (string.IsNullOrWhiteSpace(extension))
                    throw new InvalidDataException($"Received invalid filename '{value}' (file has no file extension)");
                FileType =
                    extension switch
                    {
                        ".dxf" => PlatformFileType.DXF,
                        ".dwg" => PlatformFileType.DWG,
                        ".pdf" => PlatformFileType.PDF,
                        _ => throw new NotSupportedException($"Received invalid file extension '{extension}'. Valid file extensions are '.dxf', '.dwg', and '.pdf'"),
                    };
            }
        }

        [Required]
        [StringLength(250)]
        public string StorageLocation { get; set; }
    }
}
