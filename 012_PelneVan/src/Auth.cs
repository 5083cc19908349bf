/*
 * Checks a software license against a remote licensing API and keeps an encrypted per-user record
 * so the program can decide what to do when the API cannot be reached. The constructor prepares
 * the HTTP client and downloads the account-type and status lookup lists. The caller then sets
 * SoftwareName, which fixes the storage filename, and calls Validate. Validate loads machine
 * identity and the stored record through CheckStoredIvp, queries user, license and installations,
 * matches this machine to an installation, registers or updates it, and rewrites the record
 * through FinalizeToStorage. The _step counter and the shared _storageInfo and _MachineInfo
 * objects carry state between these calls, and CompOffline, once set by a network failure, makes
 * later lookups skip the network.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;

using Newtonsoft.Json;

using LicenseEntities;
using PelneVan.Data;

using System.Management;
using System.IO;
using System.IO.IsolatedStorage;



namespace PelneVan
{
    public class Auth
    {
        HttpClient _client;
        const string baseFilename = "storeInfoaaon";
        /// <summary>
        /// Progress of CheckStoredIvp: 0 means machine info has not been read, 1 means storage may
        /// be read, and 2 means a stored Ivp was accepted. From step 2 on, CheckStoredIvp returns
        /// the cached Ivp without rereading the file.
        /// </summary>
        int _step;
        string _filename = "";
        /// <summary>
        /// Storage contents with file lines joined by '|'. After ReadStorage each entry is still
        /// encrypted; FinalizeToStorage holds the plain text only until it re-reads the file.
        /// </summary>
        string _fileLines = "";
        /// <summary>
        /// Collects JSON deserialization messages that the error handlers mark as handled instead
        /// of throwing.
        /// </summary>
        List<string> errors = new List<string>();

        public Auth(){
          CompOffline = false;
          _step = 0;

          _client = new HttpClient();
          // The PELNEVAN_LICENSE_API environment variable overrides the address. Relative request
          // paths such as "GetUserIdByIvp" are resolved against it, so it needs a trailing slash
          // for them to be appended rather than replace the last segment.
          _client.BaseAddress = new Uri(Environment.GetEnvironmentVariable("PELNEVAN_LICENSE_API") ?? "https://api.licensing.example/License/api/LicenseAuth/");
          _client.DefaultRequestHeaders.Accept.Clear();
          _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
          // Makes blocking network calls during construction. On any exception CompOffline becomes
          // true and the lists stay null, so GetUserLicenseInstallInfo then returns false before
          // it would use them.
          SetAccountTypeAndStatusLists();
        }

        /// <summary>
        /// Once true, GetUserLicenseInstallInfo returns false at once. Nothing in this class sets
        /// it back to false, so the instance stays offline unless a caller resets it.
        /// </summary>
        public bool CompOffline { get; set; }

        public string FileLines {
            get { return _fileLines; }
        }

        StorageModel _storageInfo { get; set; }
        MachineInfoData _MachineInfo { get; set; }

        private List<AccountType> AccountTypeList { get; set; }
        private List<Status> StatusList { get; set; }

        private string _softwareName;

        public string SoftwareName {
            //this to be called after Instantiating to set the filename to be used when saving info to local drive
            get { return _softwareName; }
            // Must be set before anything reads or writes storage, because _filename stays empty
            // until then. For example, "Foo" gives the file "storeInfoaaon-Foo.txt".
            set { 
                _softwareName = value;
                _filename = "storeInfoaaon-" + _softwareName + ".txt";
            }
        }

        public string SoftwareVersion { get; set; }

        //nextlevel methods - actual API calling methods for validation
        public UserInfoResult Validate(string usrIvp = "", string serial = "")
        {
            // Produces the code that decides whether the program may run. The stored record is
            // loaded only while _storageInfo is null, and a non-blank usrIvp replaces the stored
            // Ivp. Every path rewrites storage before returning.
            UserInfoResult res = new UserInfoResult();
            Results.ResCode resCode = Results.ResCode.Success;

            UserLicenseInstallModel usrLicInst = new UserLicenseInstallModel();
            
            if (_storageInfo == null)
            {
                // On a first call, CheckStoredIvp runs step 0 (machine info) and step 1 (read or
                // create the record) together, and step 1 creates _storageInfo.
                CheckStoredIvp(usrIvp);
            }

            // Overwritten on every call, even with "", and this value is what FinalizeToStorage
            // persists.
            _storageInfo.SerialKey = serial;
            usrLicInst.StorageInfo = _storageInfo;

            // Watch out for usrIvp passed as a parameter.. just a convenience for first time users, MUST try reading from Storage

            usrIvp = string.IsNullOrWhiteSpace(usrIvp) ? _storageInfo.Ivp : usrIvp;
            if (!string.IsNullOrWhiteSpace(usrIvp)) _storageInfo.Ivp = usrIvp;
            
            usrLicInst.StorageInfo.Ivp = _storageInfo.Ivp;

            bool res1 = GetUserLicenseInstallInfo(usrLicInst);
            // usrLicInst.StorageInfo and _storageInfo are the same object here. For example, with
            // MaxOfflineLoads 6 and OffLineLoads 3 the run is granted from the stored account type
            // and status. With MaxOfflineLoads 0, the value in a new default record, or with
            // OffLineLoads 7, the result is OfflineMaxed.
            if (!res1)
            {
                //Get out of Dodge
                if (_storageInfo.MaxOfflineLoads == 0 || usrLicInst.StorageInfo.OffLineLoads > _storageInfo.MaxOfflineLoads)
                {
                    resCode = Results.ResCode.OfflineMaxed;
                }
                else if (usrLicInst.StorageInfo.OffLineLoads <= _storageInfo.MaxOfflineLoads)
                {
                    //Grant user based on previous known conditions.
                    resCode = Results.ResCode.Success;

                    res.Ivp = usrLicInst.StorageInfo.Ivp;
                    res.SerialNo = serial;
                    res.AccountType = usrLicInst.StorageInfo.AccountType;
                    res.Status = usrLicInst.StorageInfo.Status;
                }

                // Replaces whichever code was chosen above whenever this call downloaded neither
                // an account type nor a license.
                if (usrLicInst.AccountType == null && usrLicInst.License == null)
                {//offline but no machine count
                    resCode = Results.ResCode.BadCredential;
                }

                // Saves the record, including any OffLineLoads increment from the failed lookup,
                // before returning.
                FinalizeToStorage();

                res.ResultCode = resCode;
                return res;
            }

            int cnt = 1;
            int found = 0;
            // Checks every installation, so when several match, the last one's Id ends up in
            // InstallId. A blank PCUid counts as a match, which lets this machine take over an
            // empty slot. The Contains test also matches a stored PCUid that holds this machine's
            // id inside a longer value.
            foreach (Installation inst in usrLicInst.LicenseInstallations)
            {

                // Re-reads machine info when PCUid is empty and puts the same object into both
                // storage models.
                if (string.IsNullOrEmpty(_MachineInfo.PCUid)) {
                    GetUserMachineInfo();
                    usrLicInst.StorageInfo.MachineInfo = _storageInfo.MachineInfo = _MachineInfo;
                }//just in case the PcUid assignment didnt happen b4, very unlikely to have to, but alwaays good to keep in mind.

                if (string.IsNullOrWhiteSpace(inst.PCUid) || (inst.PCUid.Contains(usrLicInst.StorageInfo.MachineInfo.PCUid)))
                {//found or blank
                    found = 1;
                    usrLicInst.InstallId = inst.Id;
                }

                cnt++;

            }

            //no match - NEW
            if (found == 0 && usrLicInst.LicenseInstallations.Count == usrLicInst.License.AllowedInstallations)
                found = -1;

            if (found == 0)
            {
                // InsertNewInstallation is async void, so this call returns before the POST
                // completes and its outcome never changes resCode.
                InsertNewInstallation(usrLicInst.License.Id);
            }
            else if (found == 1)
            {
                // For a known installation, the license verification update runs first. Only a 200
                // response there stamps LastValidation, which FinalizeToStorage then writes.
                Installation instRow = usrLicInst.LicenseInstallations.FirstOrDefault(f => f.Id == usrLicInst.InstallId);
                InstallDbModel machInst = new InstallDbModel
                {
                    InstallId = instRow.Id,
                    Licenseid = instRow.LicenseId,
                    SoftwareVersion = usrLicInst.StorageInfo.SoftwareVersion,
                    PcUids = _MachineInfo.PCUid,
                    PcName = _MachineInfo.PcName,
                    PcUserDomain = _MachineInfo.PcUserDomain,
                    PcUserName = _MachineInfo.PcUser,
                    PcOs = _MachineInfo.PcOs,
                    SerialKeyUsed = _storageInfo.SerialKey
                };
                UpdateLicenseInfo(machInst); //include machInst
                UpdateInstallationInfo(machInst);
            }
            else
                resCode = Results.ResCode.MaxInstallReached;

            // Server values fill only empty stored fields, so a previously stored AccountType or
            // Status is kept. The result built below always carries the server values.
            if (string.IsNullOrEmpty(_storageInfo.AccountType)) _storageInfo.AccountType = usrLicInst.AccountType;
            if (string.IsNullOrEmpty(_storageInfo.Status)) _storageInfo.Status = usrLicInst.License.Status1.Description;
            FinalizeToStorage();

            res.Ivp = usrLicInst.StorageInfo.Ivp;
            res.SerialNo = serial;
            res.AccountType = usrLicInst.AccountType;
            res.Status = usrLicInst.License.Status1.Description;
            res.ResultCode = resCode;
            return res;

        }

        public UserLicenseInstallModel ValidateByUserCredentials(string usrName, string usrPass)
        {
            UserLicenseInstallModel usrLicInst = new UserLicenseInstallModel();
            return usrLicInst;
        }

        /// <summary>
        /// Runs only the API lookups for the given Ivp and returns the populated model, without
        /// matching installations or writing storage. When _storageInfo is null it builds it
        /// straight from FileLines, so FileLines must already hold a stored record.
        /// </summary>
        public UserLicenseInstallModel TestValidate(string usrIvp)
        {
            if (_storageInfo == null) {
                _storageInfo = new StorageModel();
                _storageInfo.Ivp = usrIvp;
                CopyFileInfoToModel();
            }

            UserLicenseInstallModel usrLicInst = new UserLicenseInstallModel();
            usrLicInst.StorageInfo = _storageInfo;

            if (!string.IsNullOrWhiteSpace(usrIvp)) _storageInfo.Ivp = usrIvp;

            usrLicInst.StorageInfo.Ivp = _storageInfo.Ivp;

            GetUserLicenseInstallInfo(usrLicInst);

            return usrLicInst;

        }

        /// <summary>
        /// Returns the Ivp to use, or "" when there is none. An empty storage file is replaced by a
        /// default record, which is loaded into _storageInfo, and "" is returned.
        /// </summary>
        public string CheckStoredIvp(string ivp = "")
        {
            //********** Step 0 Verification
            //reads info on storeInfo.txt file, create it if not there with default data

            if (_step == 0)
            {
                GetUserMachineInfo();
            }

            if (_step == 1)
            {
                ReadStorage();

                //defaultfile
                if (string.IsNullOrWhiteSpace(FileLines))
                {
                    //set default values and write it to storage

                    CreateStorageDefault(); 
                    CopyFileInfoToModel();
                    return "";
                }

                //tofile
                CopyFileInfoToModel();

                //let's just override it here if passed in
                _storageInfo.Ivp = !string.IsNullOrEmpty(ivp) ? ivp : _storageInfo.Ivp;

                // Returning "" here, and for "---" with no stored UserName below, leaves _step at
                // 1, so the next call reads storage again.
                if (_storageInfo.Ivp == "") return "";

                if (_storageInfo.Ivp == "---" && _storageInfo.UserName == "") return "";

                // From here on, calls return the cached Ivp without touching the file.
                _step = 2;
            }

            return _storageInfo.Ivp;
        }



        //Updated to write to Storage
        private void FinalizeToStorage()
        {
            //don't show ancient date from validation
            _fileLines = "";
            // Serializes _storageInfo as key=value fields joined by '|', encrypts each field on
            // its own, writes one field per line and re-reads, so _fileLines ends up encrypted.
            // Values must not contain '|' or '=', because reading splits on them. The 01/01/1901
            // placeholder from CreateStorageDefault is replaced by the current time; the check
            // compares against the text "1/1/1901", so it depends on the current culture's short
            // date format.
            DateTime LastValidationInput = _storageInfo.LastValidation.ToShortDateString() == "1/1/1901" ? DateTime.Now : _storageInfo.LastValidation;

            _fileLines = "Ivp=" + _storageInfo.Ivp + "|";
            _fileLines += "SerialKey=" + _storageInfo.SerialKey + "|";
            _fileLines += "UserName=" + _storageInfo.UserName + "|";
            _fileLines += "UserPass=" + _storageInfo.UserPass + "|";
            _fileLines += $"OffLineLoads={_storageInfo.OffLineLoads}|";
            _fileLines += $"MaxOfflineLoads={_storageInfo.MaxOfflineLoads}|";
            _fileLines += $"LastValidation={LastValidationInput}|";
            _fileLines += "PCUid=" + _storageInfo.MachineInfo.PCUid + "|";
            _fileLines += "PcName=" + _storageInfo.MachineInfo.PcName + "|";
            _fileLines += "PcUser=" + _storageInfo.MachineInfo.PcUser + "|";
            _fileLines += "PcUserDomain=" + _storageInfo.MachineInfo.PcUserDomain + "|";
            _fileLines += "PcOS=" + _storageInfo.MachineInfo.PcOs + "|";
            _fileLines += "AccountType=" + _storageInfo.AccountType + "|";
            _fileLines += "Status=" + _storageInfo.Status;

            string encLines = "";

            // The last field has no trailing '|', so encLines ends with '|' and WriteToStorage
            // writes a final empty line.
            foreach (string str in _fileLines.Split('|'))
            {
                encLines = encLines + Crypto.Encrypt(str) + "|";
            }


            WriteToStorage(encLines);
            ReadStorage();

        }

        /// <summary>
        /// Writes a demo record with fixed values and this machine's info, either plain or
        /// encrypted, then re-reads it. CopyFileInfoToModel decrypts every field, so only the
        /// encrypted form can be loaded back. The record has no AccountType or Status, which the
        /// loader treats as optional.
        /// </summary>
        public void TestFileInfo(bool encrypt = false)
        {
            StorageModel storeDemo = new StorageModel
            {
                Ivp = "IVP_PLACEHOLDER",
                OffLineLoads = 0,
                MaxOfflineLoads = 6,
                LastValidation = DateTime.Now.AddDays(-3)
            };

            this.GetUserMachineInfo();

            _fileLines = "";
            _fileLines = "Ivp=" + storeDemo.Ivp + "|";
            _fileLines += "SerialKey=|";
            _fileLines += "UserName=|";
            _fileLines += "UserPass=|";
            _fileLines += $"OffLineLoads={storeDemo.OffLineLoads}|";
            _fileLines += $"MaxOfflineLoads={storeDemo.MaxOfflineLoads}|";
            _fileLines += $"LastValidation={storeDemo.LastValidation}|";
            _fileLines += "PCUid=" + _MachineInfo.PCUid + "|";
            _fileLines += "PcName=" + _MachineInfo.PcName + "|";
            _fileLines += "PcUser=" + _MachineInfo.PcUser + "|";
            _fileLines += "PcUserDomain=" + _MachineInfo.PcUserDomain + "|";
            _fileLines += "PcOS=" + _MachineInfo.PcOs;

            if (encrypt)
            {
                string encLines = "";
                foreach (string str in _fileLines.Split('|'))
                {
                    encLines = encLines + Crypto.Encrypt(str) + "|";
                }
                WriteToStorage(encLines);
            }else
            {
                WriteToStorage(_fileLines);
            }

            ReadStorage();

        }

        public void TestReadFile() {
            ReadStorage();
        }

        /// <summary>
        /// Leaves the file holding one empty line, so the next CheckStoredIvp, which now starts
        /// again at step 0, finds blank FileLines and writes the default record. Validate calls
        /// CheckStoredIvp only while _storageInfo is null, and this method does not reset it.
        /// </summary>
        public void ClearFileInfo() {
            _fileLines = "";
            this.WriteToStorage(_fileLines);
            _step = 0;
        }
        

        //private methods based on steps
        private void GetUserMachineInfo()
        {
            // Reads machine identity through WMI, so it needs Windows. PCUid is the concatenated
            // UUID of every win32_ComputerSystemProduct instance. Setting _step to 1 at the end
            // lets CheckStoredIvp go on to reading storage.
            if (_MachineInfo == null) _MachineInfo = new MachineInfoData();
            //Get Processor
            ManagementClass mc = new ManagementClass("win32_processor");
            ManagementObjectCollection moc = mc.GetInstances();
            string Id = "";
            foreach (ManagementObject mo in moc)
            {
                Id += mo["ProcessorId"].ToString();
            }

            //Get Motherboard
            ManagementClass mos = new ManagementClass("win32_ComputerSystemProduct");

            ManagementObjectCollection mocs = mos.GetInstances();
            string Uid = "";
            foreach (ManagementObject mo in mocs)
            {
                Uid += mo["UUID"].ToString();
            }

            _MachineInfo.PCUid = Uid;
            _MachineInfo.PcName = System.Environment.MachineName;
            _MachineInfo.PcUser = System.Environment.UserName;
            _MachineInfo.PcUserDomain = System.Environment.UserDomainName;
            _MachineInfo.PcOs = SimplifyOs(System.Environment.OSVersion);

            _step = 1;
        }
        
        /// <summary>
        /// Chains the lookups Ivp, user id, user, license, then installations. It returns false
        /// when offline, when the Ivp lookup returns a non-success status, or on any exception.
        /// Non-success responses after the Ivp lookup do not fail the call, and the affected model
        /// fields stay as they were.
        /// </summary>
        bool GetUserLicenseInstallInfo(UserLicenseInstallModel mod)
        {
            if (CompOffline) return false;

            //Retrieving info from database to decide what actions to take
            UserAccount usrAct = new UserAccount();
            License lic = new License();
            List<Installation> lstInst = new List<Installation>();
            bool secOk = true;//false results determine revert to previous info from local drive
            
            try
            {

                //Get IVP Information
                HttpResponseMessage responseIvp = _client.GetAsync("GetUserIdByIvp?ivp=" + mod.StorageInfo.Ivp).Result;
                if (responseIvp.IsSuccessStatusCode)
                {
                    string ivpStr = responseIvp.Content.ReadAsStringAsync().Result;
                    // A response that is not an integer makes int.Parse throw, and the catch below
                    // then counts it as a failed connection.
                    HttpResponseMessage responseUser = _client.GetAsync("GetUserById?id=" + int.Parse(ivpStr)).Result;

                    string docusr = responseUser.Content.ReadAsStringAsync().Result;
                    if (responseUser.IsSuccessStatusCode)
                    {
                        usrAct = JsonConvert.DeserializeObject<UserAccount>(docusr
                        , new JsonSerializerSettings
                        {
                            Error = (sender, args) =>
                            {
                                errors.Add(args.ErrorContext.Error.Message);
                                args.ErrorContext.Handled = true;
                            }
                        });

                        mod.Userid = usrAct.Id;
                        mod.StorageInfo.UserName = usrAct.Username;
                        // First throws when AccountTypeList is null or has no matching id, and
                        // that exception is also handled as a connection failure.
                        mod.AccountType = AccountTypeList.First(f => f.Id == usrAct.AccountType).Description;
                    }
                }
                else
                {
                    return false;
                }

                //  we got to this point because we are online BUT if any of the next requests fails we set the number of loads as in an offline failure
                // but we dont "assume" anything from the local drive, we rely on the current settings downloaded on the first localStorage failure thereafter
                HttpResponseMessage responseLic = _client.GetAsync("GetUserLicense?usrid=" + usrAct.Id).Result;
                if (responseLic.IsSuccessStatusCode)
                {
                    string licStr = responseLic.Content.ReadAsStringAsync().Result;
                    lic = JsonConvert.DeserializeObject<License>(licStr);
                    mod.License = lic;
                    mod.License.Status1 = StatusList.First(f => f.Id == lic.Status);
                    mod.StorageInfo.MaxOfflineLoads = lic.MaxOffline;

                    // A successful license download resets the offline counter in both models. In
                    // Validate these are the same object.
                    mod.StorageInfo.OffLineLoads = 0;
                    _storageInfo.OffLineLoads = 0;

                }

                HttpResponseMessage responseInst = _client.GetAsync("GetLicenseInstallations?licid=" + lic.Id).Result;
                if (responseInst.IsSuccessStatusCode)
                {
                    string instStr = responseInst.Content.ReadAsStringAsync().Result;
                    lstInst = JsonConvert.DeserializeObject<List<Installation>>(instStr);
                    mod.LicenseInstallations = lstInst;
                    foreach (Installation inst in mod.LicenseInstallations)
                    {
                        inst.License = lic;
                    }

                }
            }
            catch (Exception err)
            {
                string errmessage = err.Message;
                // Each failed connection adds one offline load, which Validate compares with
                // MaxOfflineLoads.
                mod.StorageInfo.OffLineLoads++;
                CompOffline = true;
                return false;//There is an error in Connection
            }

            return secOk;
            
        }

        /// <summary>
        /// Posts a new installation for this machine with the current serial key. The success flag
        /// is read but not acted on, and because the method is async void, exceptions are not
        /// observed by Validate.
        /// </summary>
        async void InsertNewInstallation(int licId)
        {
            InstallDbModel instModel = new InstallDbModel
            {
                Licenseid = licId,
                PcUids = _MachineInfo.PCUid,
                PcName = _MachineInfo.PcName,
                PcUserName = _MachineInfo.PcUser,
                PcUserDomain = _MachineInfo.PcUserDomain,
                PcOs = _MachineInfo.PcOs,
                username = "Ecat",
                SerialKeyUsed = _storageInfo.SerialKey
            };

            HttpResponseMessage responseAdd = await _client.PostAsJsonAsync($"AddNewInstallation", instModel);
            var sumfin = responseAdd.IsSuccessStatusCode;
        }

        /// <summary>
        /// Sends the installation snapshot to UpdateLicenseVerification for its license. Only an
        /// HTTP 200 sets LastValidation to now, which FinalizeToStorage later saves. It overwrites
        /// username with SoftwareName.
        /// </summary>
        void UpdateLicenseInfo(InstallDbModel instModel)
        {
            instModel.username = SoftwareName;
            HttpResponseMessage response = _client.PutAsJsonAsync($"UpdateLicenseVerification/{instModel.Licenseid}", instModel).Result;
            var httpCode = response.StatusCode;

            if (httpCode == System.Net.HttpStatusCode.OK) _storageInfo.LastValidation = DateTime.Now;
        }

        /// <summary>
        /// Sends the same snapshot to UpdateInstallationInfo for the matched installation. The
        /// returned status is not acted on.
        /// </summary>
        void UpdateInstallationInfo(InstallDbModel instModel)
        {
            instModel.username = SoftwareName;
            HttpResponseMessage response = _client.PutAsJsonAsync($"UpdateInstallationInfo/{instModel.InstallId}", instModel).Result;
            var httpCode = response.StatusCode;
        }

        /// <summary>
        /// Loads the lists that GetUserLicenseInstallInfo uses to turn account type and status ids
        /// into descriptions. A non-success response leaves that list null, and an exception marks
        /// the instance offline.
        /// </summary>
        void SetAccountTypeAndStatusLists()
        {
            try
            {
                HttpResponseMessage accountTypesResponse = _client.GetAsync("GetAccountTypes").Result;
                if (accountTypesResponse.IsSuccessStatusCode)
                {
                    string docstr = accountTypesResponse.Content.ReadAsStringAsync().Result;
                    AccountTypeList = JsonConvert.DeserializeObject<List<AccountType>>(docstr
                    , new JsonSerializerSettings
                    {
                        Error = (sender, args) =>
                        {
                            errors.Add(args.ErrorContext.Error.Message);
                            args.ErrorContext.Handled = true;
                        }
                    });
                }

                HttpResponseMessage statusResponse = _client.GetAsync("GetStatusAll").Result;
                if (statusResponse.IsSuccessStatusCode)
                {
                    string docstr = statusResponse.Content.ReadAsStringAsync().Result;
                    StatusList = JsonConvert.DeserializeObject<List<Status>>(docstr);
                }
            }
            catch (Exception err)
            {
                string errmessage = err.Message;
                CompOffline = true;
            }
            

        }

        /// <summary>
        /// Reads the per-user isolated storage file line by line and joins the lines with '|',
        /// undoing the split done in WriteToStorage. A missing file leaves _fileLines as "". Read
        /// errors go only to debug output, and _fileLines may then hold part of the file.
        /// </summary>
        void ReadStorage()
        {
            IsolatedStorageFile userStore = IsolatedStorageFile.GetUserStoreForDomain();
            try
            {
                _fileLines = "";

                if (userStore.GetFileNames(_filename).GetLength(0) != 0)
                {
                    using (IsolatedStorageFileStream userStream = new IsolatedStorageFileStream(_filename, FileMode.Open, userStore))
                    using (StreamReader reader = new StreamReader(userStream))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            _fileLines += string.IsNullOrEmpty(_fileLines) ? line : "|" + line;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("Cannot read " + _filename + " - " + e.ToString());
            }

        }

        /// <summary>
        /// Replaces the file contents, creating the file if it is missing and truncating it
        /// otherwise. Input containing '|' is written one field per line, and other input as a
        /// single line; for example, "" from ClearFileInfo becomes one empty line.
        /// </summary>
        void WriteToStorage(string input)
        {
            IsolatedStorageFile userStore = IsolatedStorageFile.GetUserStoreForDomain();
            StreamWriter outputStream = null;

            try
            {
                bool isnew = false;
                if ((userStore.GetFileNames(_filename)).GetLength(0) == 0)
                {//file not found - create it
                    isnew = true;
                }

                IsolatedStorageFileStream userStream = isnew ?
                    new IsolatedStorageFileStream(_filename, FileMode.OpenOrCreate, userStore) :
                    new IsolatedStorageFileStream(_filename, FileMode.Truncate, userStore);

                isnew = false;  //reset to same say it was found
                outputStream = new StreamWriter(userStream);

                //if info was passed as a line with separator
                if (input.Contains('|')) {
                    foreach (string line in input.Split('|')) {
                        outputStream.WriteLine(line);
                    }
                }else {
                    outputStream.WriteLine(input);
                }

            }
            catch (Exception e)
            {
                Debug.WriteLine("Cannot write " + _filename + " - " + e.ToString());
            }
            finally
            {
                outputStream.Close();
            }


        }

        /// <summary>
        /// Decrypts each '|'-separated entry and splits it at '='. Ivp, SerialKey, UserName,
        /// UserPass, LastValidation, OffLineLoads and MaxOfflineLoads must be present or the
        /// indexers throw KeyNotFoundException. SoftwareVersion, AccountType and Status are
        /// optional, and a duplicate key makes Add throw.
        /// </summary>
        void CopyFileInfoToModel()
        {
            if (_storageInfo == null) _storageInfo = new StorageModel();
            Dictionary<string, string> lstKeys = new Dictionary<string, string>();
            foreach (string line in FileLines.Split('|'))
            {
                var keyVal = Crypto.Decrypt(line).Split('=');
                if (string.IsNullOrEmpty(keyVal[0])) {
                    continue;
                }

                    lstKeys.Add(keyVal[0], string.IsNullOrWhiteSpace(keyVal[1]) ? "" : keyVal[1]);
            }

            var keys = lstKeys.Keys;

            //lets take info from file first, then overwrite if passed
            _storageInfo.Ivp = string.IsNullOrEmpty(lstKeys["Ivp"]) ? _storageInfo.Ivp : lstKeys["Ivp"];//file val first
            _storageInfo.SerialKey = string.IsNullOrEmpty(lstKeys["SerialKey"]) ? "" : lstKeys["SerialKey"];
            _storageInfo.SoftwareVersion = string.IsNullOrEmpty(SoftwareVersion) ? (lstKeys.ContainsKey("SoftwareVersion") ? lstKeys["SoftwareVersion"] : "") : SoftwareVersion;//passed val first
            _storageInfo.UserName = lstKeys["UserName"];
            _storageInfo.UserPass = lstKeys["UserPass"];
            // Parsed with the current culture, matching how FinalizeToStorage formats it.
            _storageInfo.LastValidation = DateTime.Parse(lstKeys["LastValidation"]);
            _storageInfo.OffLineLoads = string.IsNullOrEmpty(lstKeys["OffLineLoads"]) ? 0 : int.Parse(lstKeys["OffLineLoads"]);
            _storageInfo.MaxOfflineLoads = string.IsNullOrEmpty(lstKeys["MaxOfflineLoads"]) ? 0 : int.Parse(lstKeys["MaxOfflineLoads"]);
            // Machine details always come from this run's WMI read; the PC fields stored in the
            // file are never read back.
            _storageInfo.MachineInfo = _MachineInfo;
            _storageInfo.AccountType = !lstKeys.ContainsKey("AccountType") ? "" : lstKeys["AccountType"];
            _storageInfo.Status = !lstKeys.ContainsKey("Status") ? "" : lstKeys["Status"];
        }

        /// <summary>
        /// Writes a fresh encrypted record with empty credentials, MaxOfflineLoads 0 and the
        /// 01/01/1901 placeholder. Offline runs are therefore refused until a license download sets
        /// a limit. It sets _fileLines directly to the text ReadStorage would produce, trailing '|'
        /// included.
        /// </summary>
        void CreateStorageDefault()
        {
            string defaultLines = "";
            defaultLines = "Ivp=|";
            defaultLines += "SerialKey=|";
            defaultLines += "OffLineLoads=0|";
            defaultLines += "MaxOfflineLoads=0|";
            defaultLines += "LastValidation=01/01/1901|";
            defaultLines += "UserName=|";
            defaultLines += "UserPass=|";
            defaultLines += "PCUid=" + _MachineInfo.PCUid + "|";
            defaultLines += "PcName=" + _MachineInfo.PcName + "|";
            defaultLines += "PcUser=" + _MachineInfo.PcUser + "|";
            defaultLines += "PcUserDomain=" + _MachineInfo.PcUserDomain + "|";
            defaultLines += "PcOS=" + _MachineInfo.PcOs + "|";
            defaultLines += "AccountType=|";
            defaultLines += "Status=";


            string encLines = "";

            foreach (string str in defaultLines.Split('|'))
            {
                encLines = encLines + Crypto.Encrypt(str) + "|";
            }

            WriteToStorage(encLines);

            _fileLines = encLines;
        }

        /// <summary>
        /// Maps the NT version number in Environment.OSVersion to a display name, checking in order
        /// and returning "not found" for anything else. For example, "Microsoft Windows NT
        /// 10.0.19045.0" gives "Windows 10".
        /// </summary>
        private string SimplifyOs(OperatingSystem os)
        {
            if (os.VersionString.Contains("Windows NT 5.1") ||
                os.VersionString.Contains("Windows NT 5.2")) return "Windows XP";

            if (os.VersionString.Contains("Windows NT 6.0")) return "Windows Vista";

            if (os.VersionString.Contains("Windows NT 6.1")) return "Windows 7";

            if (os.VersionString.Contains("Windows NT 6.2")) return "Windows 10 (8)";

            if (os.VersionString.Contains("Windows NT 6.3")) return "Windows 10 (8.1)";

            if (os.VersionString.Contains("Windows NT 10")) return "Windows 10";

            return "not found";
        }
    } //end class

}//end namespace
