/*
 * Holds one special-info entry for an order line: descriptive text, an optional add or deduct
 * amount, module and model strings, keyword and feature text, and creation, expiry and sync dates.
 * It links to the order and line by GUID strings and to a job and unit by number. The OrderDetail
 * reference is left out of mapping. Every stored property writes through the base class Set helper
 * rather than assigning its field, and LeadTime also clamps negative input to zero.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class SpecialInfo : DomainObject
    {
        /// <summary>
        /// Nullable, so an entry need not belong to a job, whereas _unitID is a plain long that
        /// reads 0 until set.
        /// </summary>
        private long? _jobID;
        private string _specialInfoGUID;
        private string _orderGUID;
        private string _orderDetailGUID;
        private long _unitID;
        private string _desc;
        /// <summary>
        /// Nullable, so "no amount" stays distinct from an amount of 0.
        /// </summary>
        private double? _addDeduct;
        private string _sba;
        private string _moduleID;
        private string _moduleTP;
        private string _saved;
        private string _titleType;
        private string _model;
        private string _status;
        private string _site;
        private string _disclaimer;
        private string _unitType;
        private string _controlString;
        /// <summary>
        /// Nullable dates. This class never fills them, since it has only the implicit constructor.
        /// </summary>
        private long? _createdOn;
        private long? _expiresOn;
        private string _createdBy;
        private string _webEcatCode;
        private string _features;
        private string _keywords;
        private string _keywordCodes;
        private string _notes;
        private string _soiText;

        private string _spaType;
        private long? _lastUploadedDate;
        private long? _lastModifiedDate;
        /// <summary>
        /// _isDeleted and _leadTime both start at 0, so a fresh instance is neither marked deleted
        /// nor given a lead time.
        /// </summary>
        private int? _isDeleted = 0;
        private int _leadTime = 0;

        /// <summary>
        /// Each stored property passes its field and the new value to the base class Set helper
        /// instead of assigning directly. Whatever Set does therefore applies to every property.
        /// </summary>
        public long? JobID 
        {
            get => _jobID;
            set => Set(ref _jobID, value);
        }

        public string SpecialInfoGUID 
        {
            get => _specialInfoGUID;
            set => Set(ref _specialInfoGUID, value);
        }

        public string OrderGUID 
        {
            get => _orderGUID;
            set => Set(ref _orderGUID, value);
        }
        
        public string OrderDetailGUID 
        {
            get => _orderDetailGUID;
            set => Set(ref _orderDetailGUID, value);
        }
        
        public long UnitID 
        {
            get => _unitID;
            set => Set(ref _unitID, value);
        }

        /// <summary>
        /// Not mapped; it is null unless the caller attaches the loaded line.
        /// </summary>
        [NotMapped]
        public OrderDetail OrderDetail { get; set; }

        public string Desc 
        {
            get => _desc;
            set => Set(ref _desc, value);
        }
        
        public double? AddDeduct 
        {
            get => _addDeduct;
            set => Set(ref _addDeduct, value);
        }
        
        public string SBA 
        {
            get => _sba;
            set => Set(ref _sba, value);
        }
        
        public string ModuleID 
        {
            get => _moduleID;
            set => Set(ref _moduleID, value);
        }
        
        public string ModuleTP 
        {
            get => _moduleTP;
            set => Set(ref _moduleTP, value);
        }
        
        public string Saved 
        {
            get => _saved;
            set => Set(ref _saved, value);
        }
        
        public string TitleType 
        {
            get => _titleType;
            set => Set(ref _titleType, value);
        }
        
        public string Model 
        {
            get => _model;
            set => Set(ref _model, value);
        }
        
        /// <summary>
        /// A plain string here, unlike OrderStatus, which points at a Status object.
        /// </summary>
        public string Status 
        {
            get => _status;
            set => Set(ref _status, value);
        }
        
        public string Site 
        {
            get => _site;
            set => Set(ref _site, value);
        }
        
        public string Disclaimer 
        {
            get => _disclaimer;
            set => Set(ref _disclaimer, value);
        }
        
        public string UnitType 
        {
            get => _unitType;
            set => Set(ref _unitType, value);
        }
        
        public string ControlString 
        {
            get => _controlString;
            set => Set(ref _controlString, value);
        }

        public long? CreatedOn 
        {
            get => _createdOn;
            set => Set(ref _createdOn, value);
        }
        
        public long? ExpiresOn 
        {
            get => _expiresOn;
            set => Set(ref _expiresOn, value);
        }
        
        public string CreatedBy 
        {
            get => _createdBy;
            set => Set(ref _createdBy, value);
        }
        
        public string WebEcatCode 
        {
            get => _webEcatCode;
            set => Set(ref _webEcatCode, value);
        }

        public string Features 
        {
            get => _features;
            set => Set(ref _features, value);
        }

        public string Keywords 
        {
            get => _keywords;
            set => Set(ref _keywords, value);
        }
        
        public string KeywordCodes 
        {
            get => _keywordCodes;
            set => Set(ref _keywordCodes, value);
        }
        
        public string Notes 
        {
            get => _notes;
            set => Set(ref _notes, value);
        }
        
        public string SoiText 
        {
            get => _soiText;
            set => Set(ref _soiText, value);
        }
        
     

        public string SpaType 
        {
            get => _spaType;
            set => Set(ref _spaType, value);
        }

        public long? LastUploadedDate 
        {
            get => _lastUploadedDate;
            set => Set(ref _lastUploadedDate, value);
        }

        public long? LastModifiedDate 
        {
            get => _lastModifiedDate;
            set => Set(ref _lastModifiedDate, value);
        }

        public int? IsDeleted 
        {
            get => _isDeleted;
            set => Set(ref _isDeleted, value);
        }
        /// <summary>
        /// The only property that changes its input before storing it.
        /// </summary>
        public int LeadTime 
        {
            get => _leadTime;
            // Negative values clamp to 0: setting -3 stores 0, while 0 and 5 pass through
            // unchanged.
            set => Set(ref _leadTime, value < 0 ? 0 : value);
        }
    }
}
