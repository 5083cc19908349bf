-- The cache database in its plainest working form: the tables SqlQUANOTOCacheRepository creates
-- and one sign-in row per service and one row per environment, pointing at the stand-in server
-- (stubs/EcatCloudServer) on loopback port 5080.
CREATE TABLE IF NOT EXISTS Version (Id INTEGER PRIMARY KEY, MajorVersion INT NOT NULL, MinorVersion INT NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS AuthenticationService (ServiceName TEXT, ClientId TEXT, ClientSecret TEXT, TenantId TEXT, Authority TEXT, RedirectUri TEXT, Scope TEXT, ModifiedDate TEXT);
CREATE TABLE IF NOT EXISTS Environment (EnvironmentName TEXT, BaseUrl TEXT, EcatCloudUrl TEXT, EcatServiceBusUrl TEXT, DataHubUrl TEXT, ModifiedDate TEXT);
CREATE TABLE IF NOT EXISTS RepFirms (Id INTEGER PRIMARY KEY, Name TEXT, RepNumber TEXT, AccountNumber TEXT, AccountId TEXT UNIQUE NOT NULL, Zipcode TEXT, ModifiedDate TEXT);
CREATE TABLE IF NOT EXISTS Contacts (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, EmailAddress TEXT, AccessLevel TEXT, Systemtype TEXT, ContactId TEXT, AccountId TEXT, AccountNumber TEXT, Product TEXT, ManagedAccountIds TEXT, SystemOptionNames TEXT, ModifiedDate TEXT, FOREIGN KEY (AccountId) REFERENCES RepFirms(AccountId) ON DELETE CASCADE);
CREATE TABLE IF NOT EXISTS NationalAccounts (Id INTEGER, AccountName TEXT, NationalAccountId INTEGER, IsActive INTEGER, RepName TEXT, RepEmail TEXT, ModifiedDate TEXT);
CREATE TABLE IF NOT EXISTS RegionalManagerAccountIds (Id INTEGER, AccountIdsCSV TEXT, RegionalManagerEmail TEXT, RegionalManagerName TEXT, RegionName TEXT, ModifiedDate TEXT);
CREATE TABLE IF NOT EXISTS LeadTimeDefinition (Id INTEGER NOT NULL PRIMARY KEY, Description TEXT NOT NULL, FsType TEXT, Gen TEXT, Condition TEXT, BaseLeadTime INTEGER, AdditionalLeadTime INTEGER, ModifiedDate TEXT);
INSERT INTO Version (MajorVersion, MinorVersion) VALUES (1, 0);
INSERT INTO AuthenticationService (ServiceName, ClientId, ClientSecret, TenantId, Authority, RedirectUri, Scope) VALUES
  ('CRM', 'crm-client', 'crm-secret', 'local', 'http://127.0.0.1:5080/oauth2/token', 'http://localhost', 'crm/.default'),
  ('ECatCloud', 'ecat-client', 'ecat-secret', 'local', 'http://127.0.0.1:5080/oauth2/token', 'http://localhost', 'ecat/.default'),
  ('External', 'external-client', 'external-secret', 'local', 'http://127.0.0.1:5080/oauth2/token', 'http://localhost', 'external/.default'),
  ('DataHub', 'datahub-client', 'datahub-secret', 'local', 'http://127.0.0.1:5080/oauth2/token', 'http://localhost', 'datahub/.default');
INSERT INTO Environment (EnvironmentName, BaseUrl, EcatCloudUrl, EcatServiceBusUrl, DataHubUrl) VALUES
  ('dev', 'http://127.0.0.1:5080/', 'http://127.0.0.1:5080/', 'loopback://localhost/', 'http://127.0.0.1:5080/'),
  ('prod', 'http://127.0.0.1:5080/', 'http://127.0.0.1:5080/', 'loopback://localhost/', 'http://127.0.0.1:5080/'),
  ('Production', 'http://127.0.0.1:5080/', 'http://127.0.0.1:5080/', 'loopback://localhost/', 'http://127.0.0.1:5080/');
