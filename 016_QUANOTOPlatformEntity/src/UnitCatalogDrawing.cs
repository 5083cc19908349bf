/*
 * Describes a catalog drawing row in the UnitCatalogDrawing table. Assigning FileName also works
 * out the unmapped FileType from the name's extension. FileType has a private setter and no
 * column, so it changes only through that setter.
 */
using QUANOTO.Platform.Domain.Enum;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;

namespace QUANOTO.Platform.Entity
{
    [Table("UnitCatalogDrawing")]
    public sealed class UnitCatalogDrawing : BaseEntity
    {
        internal const string TableName = "UnitCatalogDrawing";

        [StringLength(250)]
        public string Description { get; set; }

        [Required]
        [StringLength(250)]
        public string FileName
        {
            get { return _fileName; }
            set
            {
                // The field is stored before the extension is checked, so a name that is rejected
                // below still stays in _fileName while FileType keeps its earlier value.
                _fileName = value;

                // Lowering makes the match case-insensitive: 'Plan.DXF' gives '.dxf'. A null name
                // makes GetExtension return null, so ToLower throws before the whitespace check
                // runs.
                string ext = Path.GetExtension(value).ToLower();
                // Names such as 'drawing' or 'drawing.' give an empty extension and throw
                // InvalidDataException.
                if (string.IsNullOrWhiteSpace(ext)) throw new InvalidDataException($"Received invalid filename '{value}' (file has no file extension)");
                // Only .dxf, .dwg and .pdf map to a type; any other extension, for example '.png',
                // throws NotSupportedException.
                FileType = ext switch
                {
                    ".dxf" => PlatformFileType.DXF,
                    ".dwg" => PlatformFileType.DWG,
                    ".pdf" => PlatformFileType.PDF,
                    _ => throw new NotSupportedException($"Received invalid file extension '{ext}'. Valid file extensions are '.dxf', '.dwg', and '.pdf'"),
                };
            }
        }

        [Required]
        [StringLength(250)]
        public string StorageLocation { get; set; }

        public DrawingTypes DrawingType { get; set; }

        public bool IsLandscape { get; set; }

        [StringLength(500)]
        public string OldText { get; set; }

        [StringLength(500)]
        public string NewText { get; set; }

        /// <summary>
        /// This is not a column, and only the FileName setter assigns it.
        /// </summary>
        [NotMapped]
        public PlatformFileType FileType { get; private set; }

        #region Private data

        private string _fileName;

        #endregion
    }
}
