/*
 * Round-trips settings and strapping tables through FileManager using temporary files, checking
 * both the exact text written and the items read back. Settings go one per line as the key's name
 * without its STEP_ prefix, an equals sign and the value kept as text, so 12.500 keeps its zeros.
 * Strapping table lines are position,volume with a point as the decimal mark. Each test deletes
 * its file in finally, even when an assertion fails.
 */
using System.Collections.Generic;
using System.IO;
using Library;
using Library.Enumeration;
using Xunit;

namespace Tests
{
    public class FileManagerTests
    {
        [Fact]
        public void SettingsFileGivesBackTheSavedItems()
        {
            string path = Path.GetTempFileName();
            try
            {
                List<RestoreItem> saved = new List<RestoreItem>
                {
                    new RestoreItem(BackupKeys.STEP_SERIAL_NUMBER, "A1234"),
                    new RestoreItem(BackupKeys.STEP_DT_POS3, "12.500")
                };
                Assert.True(FileManager.SaveRestorationFile(path, saved));
                // Lines follow the list's order, and each key is written without its STEP_ prefix.
                Assert.Equal(new[] { "SERIAL_NUMBER=A1234", "DT_POS3=12.500" }, File.ReadAllLines(path));

                // Import gives the items back in file order, with the keys parsed from those
                // names.
                List<RestoreItem> read = FileManager.ImportRestorationFile(path);
                Assert.Equal(2, read.Count);
                Assert.Equal(BackupKeys.STEP_SERIAL_NUMBER, read[0].Key);
                Assert.Equal("A1234", read[0].Value);
                Assert.Equal(BackupKeys.STEP_DT_POS3, read[1].Key);
                Assert.Equal("12.500", read[1].Value);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SettingsLineWithAnUnknownNameIsSkipped()
        {
            string path = Path.GetTempFileName();
            try
            {
                // Names are matched without STEP_, so GAIN maps to STEP_GAIN. NO_SUCH_KEY matches
                // no key and is dropped without failing the import.
                File.WriteAllLines(path, new[] { "NO_SUCH_KEY=5", "GAIN=7" });

                List<RestoreItem> read = FileManager.ImportRestorationFile(path);
                Assert.Single(read);
                Assert.Equal(BackupKeys.STEP_GAIN, read[0].Key);
                Assert.Equal("7", read[0].Value);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void StrappingTableGivesBackTheExportedEntries()
        {
            string path = Path.GetTempFileName();
            try
            {
                List<StrappingTableEntry> saved = new List<StrappingTableEntry>
                {
                    new StrappingTableEntry(0.0, 0.0),
                    new StrappingTableEntry(254.5, 1234.125)
                };
                Assert.True(FileManager.ExportStrappingTableFile(path, saved));
                // 0.0 is written as plain 0, and each value keeps only the decimals it needs.
                Assert.Equal(new[] { "0,0", "254.5,1234.125" }, File.ReadAllLines(path));

                List<StrappingTableEntry> read = FileManager.ImportStrappingTableFile(path);
                Assert.Equal(2, read.Count);
                // Exact equality holds because 254.5 and 1234.125 are both exact binary fractions.
                Assert.Equal(254.5, read[1].Position);
                Assert.Equal(1234.125, read[1].Volume);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
