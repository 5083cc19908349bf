/*
 * Holds one row of an import list for data binding: an id, a status text, a file name, error text
 * and a status colour. Each of these raises change notifications through ObservableObject. Setting
 * a file name also derives IsAEF from its extension. Two nested exception types are declared for
 * import validation.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public class ImportDataItem : ObservableObject
    {
        /// <summary>
        /// These are hex colour strings in "#rrggbb" form that callers assign to StatusColor. A new
        /// item starts with STATUS_PENDING.
        /// </summary>
        public const string STATUS_OK = "#32a852";
        public const string STATUS_PENDING = "#327da8";
        public const string STATUS_ERROR = "#a83232";

        private string _statusColor = STATUS_PENDING;
        private string _status;
        private string _fileName;
        private string _errors;
        private bool _isAEF;

        public long Id { get; set; }

        public string Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        public string FileName
        {
            get => _fileName;
            set
            {
                if (SetProperty(ref _fileName, value))
                {
                    // Only a changed, non-empty name updates IsAEF, so setting null or an empty
                    // string keeps the previous flag. The check ignores case: "Data.AEF" gives
                    // true and "data.csv" gives false.
                    if (!string.IsNullOrEmpty(_fileName))
                    {
                        IsAEF = _fileName.ToLower().EndsWith(".aef");
                    }
                }
            }
        }

        public string Errors
        {
            get => _errors;
            set => SetProperty(ref _errors, value);
        }

        public string StatusColor
        {
            get => _statusColor;
            set => SetProperty(ref _statusColor, value);
        }

        public bool IsAEF
        {
            get => _isAEF;
            set => SetProperty(ref _isAEF, value);
        }

        public ImportDataItem() { }

        /// <summary>
        /// Values are assigned through the properties rather than the fields, so FileName also sets
        /// IsAEF here.
        /// </summary>
        public ImportDataItem(long id, string status, string fileName, string errors)
        {
            Id = id;
            Status = status;
            FileName = fileName;
            Errors = errors;
        }


        #region ImportValidationExceptions
        internal class ImportVersionException : Exception
        {
            public ImportVersionException() : base() { }
            public ImportVersionException(string message) : base(message) { }
        }

        internal class ImportDuplicationException : Exception
        {
            public ImportDuplicationException() : base() { }
            public ImportDuplicationException(string message) : base(message) { }
        }
        #endregion ImportValidationExceptions

    }
}
