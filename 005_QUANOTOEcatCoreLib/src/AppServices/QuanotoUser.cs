/*
 * Describes the signed-in user through one shared instance. The account type decides which role
 * flags report true, and an optional override can replace that type for internal users. A
 * key/value map of user overrides can force the two unit-enabled flags for developers. Several
 * flags are derived from the stored account type on each read rather than stored, so they follow
 * whatever value the setter finally kept.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;
using QUANOTO.DataAccess.Repository;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.Ecat.CoreLib.Interfaces;

namespace QUANOTO.Ecat.CoreLib.AppServices
{
    public class QuanotoUser : IQuanotoUser, IServiceProvider
    {
        static QuanotoUser _quanotoUser;

        public string Username { get; set; }
        private string _accountType;

        public string AccountType
        {
            get { return _accountType; }
            set
            {
                _accountType = value;             
                // A null value leaves IsInternal false without reading StaticData; any other value
                // needs StaticData.UserContactRecord and its AccessLevel to be set, or this line
                // throws NullReferenceException.
                IsInternal = 
                    _accountType != null &&
                    (StaticData.UserContactRecord.AccessLevel.Equals("Power User", StringComparison.OrdinalIgnoreCase) ||
                    (_accountType.Equals("Developer Mode", StringComparison.OrdinalIgnoreCase) ||
                     _accountType.Equals("God Mode", StringComparison.OrdinalIgnoreCase)));
                // IsInternal is decided from the incoming value first, and then the override may
                // replace the stored type. Setting "Developer Mode" with override "Engineering"
                // keeps IsInternal true but stores "Engineering", so IsDeveloper turns false and
                // IsEngineer true. For a non-internal user the override is cleared instead.
                if (!string.IsNullOrEmpty(AccountTypeOverride) && 
                    _accountType != AccountTypeOverride)
                {
                    if (IsInternal)
                    {
                        _accountType = AccountTypeOverride;
                    }
                    else
                    {
                        AccountTypeOverride = null;
                    }
                }
            }
        }

        public string Status { get; set; }

        public bool IsAuthenticated { get; set; }


        public bool IsDeveloper
        {
            get
            {
                // Computed from the stored type, which may already be the override.
                return _accountType != null &&
                       (_accountType.Equals("Developer Mode", StringComparison.OrdinalIgnoreCase) ||
                        _accountType.Equals("God Mode", StringComparison.OrdinalIgnoreCase));
            }
        }
 
        /// <summary>
        /// This is pulled from the account type and gives the user engineering features
        /// </summary>
        public bool IsEngineer
        {
            get
            {
                return _accountType != null &&
                       _accountType.Equals("Engineering", StringComparison.OrdinalIgnoreCase);
            }
        }

        public bool IsForeCaster { get; set; }
        public bool IsRegionalSalesManager { get; set; }
        public bool IsDirectorOfSales { get; set; }
        public bool IsSalesOfficeManager { get; set; }


        bool _isInternal;

        public bool IsInternal
        {
            get { return _isInternal; }
            private set
            {
                _isInternal = value;
            }
        }

        public bool IsPricingUser
        {
            get
            {
                // A null account type gives false; every other type except Engineering, in any
                // letter case, gives true.
                return _accountType != null &&
                       !_accountType.Equals("Engineering", StringComparison.OrdinalIgnoreCase);              
            }
        }

        public DateTime ExpireDate { get; set; }

        AuthedInfo _authedInfo;
        public AuthedInfo AuthedInfo
        {
            get { return _authedInfo; }
            set { _authedInfo = value; }
        }

        public bool NoTokenExpire { get; set; }

        public string AccountTypeOverride { get; set; }

        /// <summary>
        /// Starts as an empty list, so readers need no null check unless something assigns null.
        /// </summary>
        public List<string> SystemOptions { get; set; } = new();

        private readonly Dictionary<string, object> _userOverrides = new();

        public bool NoEncryption { get; set; }

        private bool _isQuanotoUnitEnabled;

        public bool IsQuanotoUnitEnabled
        {
            get => _isQuanotoUnitEnabled;
            set
            {
                _isQuanotoUnitEnabled = value;
                // If developer and override exists, respect override
                if (IsDeveloper && _userOverrides.TryGetValue(nameof(IsQuanotoUnitEnabled), out object overrideValue))
                {
                    // Reached only if IsDeveloper holds when the setter runs, so the account type
                    // and the override must be set first; a stored value that is not a bool makes
                    // this cast throw InvalidCastException.
                    _isQuanotoUnitEnabled = (bool)overrideValue;
                }
            }
        }

        private bool _isRalritoUnitEnabled;

        public bool IsRalritoUnitEnabled
        {
            get => _isRalritoUnitEnabled;
            set
            {
                // Same override rule as IsQuanotoUnitEnabled.
                _isRalritoUnitEnabled = value;
                // If developer and override exists, respect override
                if (IsDeveloper && _userOverrides.TryGetValue(nameof(IsRalritoUnitEnabled), out object overrideValue))
                {
                    _isRalritoUnitEnabled = (bool)overrideValue;
                }
            }
        }

        public object GetUserOverride(string key)
        {
            object value = null;
            // A missing key and a key stored with null both give null.
            if (_userOverrides.TryGetValue(key, out var v))
            {
                value = v;
            }
            return value;
        }

        public void SetUserOverride(string key, object value)
        {
            // TryAdd fails only for an existing key, which is then overwritten, so the method adds
            // or replaces.
            if (!_userOverrides.TryAdd(key, value))
            {
                _userOverrides[key] = value;
            }
        }

        public static IQuanotoUser GetInstance()
        {
            // Creates the shared instance on the first call and returns that same object
            // afterwards.
            if (_quanotoUser == null)
            {
                _quanotoUser = new QuanotoUser();
            }
            return _quanotoUser;
        }


        /// <summary>
        /// Answers IQuanotoUser with the shared instance, not necessarily this object.
        /// </summary>
        public object GetService(Type serviceType)
        {
            object ret = null;
            if (serviceType == typeof(IQuanotoUser))
            {
                ret = GetInstance();
            }
            return ret;
        }
    }
}
