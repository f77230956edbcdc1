using Library;
using Library.Enumeration;
using Xunit;

namespace Tests
{
    public class BackupKeyConverterTests
    {
        [Fact]
        public void KeyNameRoundTripsAndCarriesItsPrecision()
        {
            Assert.Equal("DT_POS3", BackupKeyConverter.Convert(BackupKeys.STEP_DT_POS3));
            Assert.Equal(BackupKeys.STEP_DT_POS3, BackupKeyConverter.Convert("DT_POS3"));
            Assert.Equal(3, BackupKeyConverter.ConvertPrecision(BackupKeys.STEP_DT_POS3));
            Assert.Equal(0, BackupKeyConverter.ConvertPrecision(BackupKeys.STEP_DEV_ADDRESS));
        }

        [Fact]
        public void UnknownNameIsLastStep()
        {
            Assert.Equal(BackupKeys.LAST_STEP, BackupKeyConverter.Convert("NO_SUCH_KEY"));
        }
    }
}
