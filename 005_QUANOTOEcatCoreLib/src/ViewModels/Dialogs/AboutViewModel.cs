/*
 * Builds the read-only content of an About dialog. The constructor fills every value once: the
 * application name and support address from static settings, user details from an IQuanotoUser
 * resolved through the application's service provider, a third-party list read from a text file,
 * and a version summary from VersionHelper. Later writes through the properties raise change
 * notifications via SetProperty. Dispose deactivates the model, drops its messenger subscriptions
 * and clears the license list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Interfaces;

using CommunityToolkit.Mvvm.Input;

using Microsoft.Extensions.DependencyInjection;

using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    /// <summary>
    /// One entry in the third-party list, holding a name and a URL taken from one line of the
    /// license file.
    /// </summary>
    public class ThirdParty
    {
        public string? PartyName { get; set; }
        public string? PartyURL { get;set; }
        public ThirdParty()
        {
            
        }
    }
    public class AboutViewModel : DialogViewModelBase
    {
        #region Fields

        private string _appName;
        private string _version;
        private List<ThirdParty> _thirdPartyLicenses;        
        private string _fullName;
        private string _userName;
        private string _valvovanRoles;
        private string _supportEmailAddress;

        #endregion // Fields

        #region Properties
        public string AppName
        {
            get
            {
                return _appName;
            }
            set
            {
                SetProperty(ref _appName, value, nameof(AppName));
            }
        }

        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                SetProperty(ref _version, value, nameof(Version));
            }
        }
        public List<ThirdParty> ThirdPartyLicenses
        {
            get
            {
                return _thirdPartyLicenses;
            }
            set
            {
                SetProperty(ref _thirdPartyLicenses, value, nameof(ThirdPartyLicenses));
            }
        }

        public string FullName
        {
            get
            {
                return _fullName;
            }
            set
            {
                SetProperty(ref _fullName, value, nameof(FullName));
            }
        }
        public string UserName
        { 
            get
            {
                return _userName;
            }
            set
            {
                SetProperty(ref _userName, value, nameof(UserName));
            }
        }

        public string ValvovanRoles
        {
            get
            {
                return _valvovanRoles;
            }
            set
            {
                SetProperty(ref _valvovanRoles, value, nameof(ValvovanRoles));
            }
        }

        public string SupportEmailAddress
        {
            get
            {
                return _supportEmailAddress;
            }
            set
            {
                SetProperty(ref _supportEmailAddress, value, nameof(SupportEmailAddress));
            }
        }
        #endregion // Properties
        /// <summary>
        /// Writes the backing fields directly, so no change notifications are raised during
        /// construction.
        /// </summary>
        public AboutViewModel()
        {
            // User must be assigned before the Token and AssignedValvovanRoles helpers below run,
            // because each of them reads it.
            User = (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser));
                    
            OkCmd = new RelayCommand(() => OK());

            _appName = AppSettings.ProgramName;
            _supportEmailAddress = StaticData.SupportEmailAddress;
            _thirdPartyLicenses = AddThirdPartyLicenseList().ToList();
            _fullName = TokenFullName();
            _userName = TokenUserName();
            _valvovanRoles = AssignedValvovanRoles();
            VersionHelper vh = new VersionHelper();
            // Each file adds one "Name: Version" line ending in a newline, so two files give "A:
            // 1.0\nB: 2.0\n" with a trailing newline. With no files the text stays empty.
            _version = string.Empty;
            foreach (AboutFileInfo file in vh.Files)
            {
                _version += $"{file.Name}: {file.Version}\n";
            }
        }
        /// <summary>
        /// The finalizer only writes a debug log entry and releases nothing.
        /// </summary>
        ~AboutViewModel()
        {
            Log.Debug("[AboutViewModel] Destructor");
        }
        protected override void Dispose(bool disposing)
        {
            // The cleanup below runs only on an explicit Dispose call, not from the finalizer.
            if (disposing)
            {
                // deactivate the view model
                IsActive = false;

                // this will remove ALL subscriptions for this recipient
                Messenger.UnregisterAll(this);

                ThirdPartyLicenses = null!;                                            
            }

            base.Dispose(disposing);
        }
        private List<ThirdParty> AddThirdPartyLicenseList()
        {
            List<ThirdParty> tpl = new List<ThirdParty>();
            // Reads the file by a relative path, so it is resolved against the current working
            // directory. Lines are sorted only by their first character, and OrderBy is stable, so
            // lines with the same first character keep their file order. An empty line makes x[0]
            // throw.
            foreach(string line in File.ReadAllLines("ThirdPartyLicenses.txt").OrderBy(x => x[0]).ToArray())
            {
                ThirdParty party = new ThirdParty();
                // A null separator array splits on whitespace. A line like "Name   Url extra"
                // gives PartyName "Name" and PartyURL "Url", and further tokens are ignored. A
                // line with one token makes words[1] throw.
                string[] words = line.Split((char[])null!, System.StringSplitOptions.RemoveEmptyEntries);
                party.PartyName = words[0].Trim();
                party.PartyURL = words[1].Trim();
                tpl.Add(party);
            }
            return tpl;
        }
        private string TokenFullName()
        {
            // Returns the user's Username, which is shown as FullName.
            return User.Username;
        }
        private string TokenUserName()
        {
            // Returns the authenticated email address, which is shown as UserName.
            return User.AuthedInfo.Email;
        }
        private string AssignedValvovanRoles()
        {
            return User.AccountType;
        }
    }
}
