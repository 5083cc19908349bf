using System.IO.IsolatedStorage;
using LicensingApi;
using PelneVan;
using Xunit;

namespace QUANOTO.Tests.EcatBase;

// 012 PelneVan: licence client against the refusing licensing API stand-in, and Crypto.
public class LicenceClientTests
{
    [Fact]
    public void Crypto_RoundTripsAndHidesText()
    {
        string enc = Crypto.Encrypt("Ivp=ABC|Status=Active");
        Assert.NotEqual("Ivp=ABC|Status=Active", enc);
        Assert.Equal("Ivp=ABC|Status=Active", Crypto.Decrypt(enc));
        Assert.Equal(Crypto.Encrypt("x"), Crypto.Encrypt("x"));
    }

    [Fact]
    public void Auth_AgainstRefusingServer_GetsNoLicence()
    {
        using var server = new RefusingLicenseServer();
        Environment.SetEnvironmentVariable("PELNEVAN_LICENSE_API", server.BaseUrl);
        try
        {
            var auth = new Auth { SoftwareName = "EcatBaseTest" };
            // The server answered (refused), so the client is not offline.
            Assert.False(auth.CompOffline);
            if (OperatingSystem.IsWindows())
            {
                Assert.Equal(Results.ResCode.BadCredential, auth.Validate("ABC").ResultCode);
                return;
            }
            // Off Windows the WMI machine fingerprint that Validate reads first is not supported.
            Assert.Throws<PlatformNotSupportedException>(() => auth.Validate("ABC"));

            // The stored state the client keeps (encrypted lines), read back through TestValidate.
            string lines = "Ivp=ABC|SerialKey=|UserName=|UserPass=|OffLineLoads=0|MaxOfflineLoads=0|LastValidation=01/01/2024";
            var store = IsolatedStorageFile.GetUserStoreForDomain();
            using (var w = new StreamWriter(new IsolatedStorageFileStream("storeInfoaaon-EcatBaseTest.txt", FileMode.Create, store)))
                foreach (var line in lines.Split('|')) w.WriteLine(Crypto.Encrypt(line));
            auth.TestReadFile();
            var model = auth.TestValidate("ABC");
            Assert.Equal("ABC", model.StorageInfo.Ivp);
            Assert.Null(model.License);
            Assert.Null(model.AccountType);
            Assert.False(auth.CompOffline);
            auth.ClearFileInfo();
        }
        finally
        {
            Environment.SetEnvironmentVariable("PELNEVAN_LICENSE_API", null);
        }
    }
}
