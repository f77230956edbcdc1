/*
 * Checks that ConvertPrecision gives the number of decimals a backup key's value carries: three
 * for a position step and none for the device address.
 */
using Library;
using Library.Enumeration;
using Xunit;

namespace Tests
{
    public class BackupKeyConverterTests
    {
        [Fact]
        public void KeyCarriesItsPrecision()
        {
            Assert.Equal(3, BackupKeyConverter.ConvertPrecision(BackupKeys.STEP_DT_POS3));
            Assert.Equal(0, BackupKeyConverter.ConvertPrecision(BackupKeys.STEP_DEV_ADDRESS));
        }
    }
}
