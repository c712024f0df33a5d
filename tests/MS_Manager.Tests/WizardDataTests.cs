/*
 * Checks that WizardData written to a file and read back keeps every field, including the user
 * names in Cyrillic.
 */
using System.IO;
using SharpLib;
using Xunit;

namespace MS_Manager.Tests
{
    public class WizardDataTests
    {
        [Fact]
        public void SavedAndLoadedKeepsEveryField()
        {
            var data = new WizardData
            {
                DeviceTyp = StelsDeviceTyp.Unknow,
                Serial = 9000,
                RazdelCount = 3,
                Ident = 2,
                UserName1 = "Иванов",
                UserPhone1 = "555010",
                UserName2 = "Петров",
                UserPhone2 = "555020"
            };
            // GetTempFileName creates an empty file, so Save overwrites an existing file.
            string fileName = Path.GetTempFileName();

            try
            {
                data.Save(fileName);
                WizardData loaded = WizardData.Load(fileName);

                Assert.Equal(StelsDeviceTyp.Unknow, loaded.DeviceTyp);
                Assert.Equal(9000, loaded.Serial);
                Assert.Equal(3, loaded.RazdelCount);
                Assert.Equal(2, loaded.Ident);
                Assert.Equal("Иванов", loaded.UserName1);
                Assert.Equal("555010", loaded.UserPhone1);
                Assert.Equal("Петров", loaded.UserName2);
                Assert.Equal("555020", loaded.UserPhone2);
            }
            finally
            {
                // The temp file is deleted in finally so a failed assertion does not leave it
                // behind.
                File.Delete(fileName);
            }
        }
    }
}
