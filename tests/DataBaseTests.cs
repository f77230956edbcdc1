using Protocol.Device;
using Protocol.Enumerations;
using Xunit;

namespace Tests
{
    public class DataBaseTests
    {
        [Fact]
        public void SelectGivesTheUpdatedFieldAndNothingValidForOneNeverUpdated()
        {
            DataBase data = new DataBase();
            data.Initialize();
            data.Update(DataField.PRODUCT, 12345, DataStatus.Valid, 7);

            DataBaseArgs updated = new DataBaseArgs { field = DataField.PRODUCT };
            Assert.True(data.Select(ref updated));
            Assert.Equal(12345u, updated.value);
            Assert.Equal(7u, updated.time);

            DataBaseArgs never = new DataBaseArgs { field = DataField.INTERFACE };
            Assert.False(data.Select(ref never));
            Assert.Equal(DataStatus.InValid, never.status);
        }

        [Fact]
        public void FailedReadMarksTheFieldInvalid()
        {
            DataBase data = new DataBase();
            data.UpdateConfiguration(0x11, DataStatus.Valid, 3);
            data.UpdateStatus(DataField.CONFIGURATION, DataStatus.InValid);

            DataBaseArgs args = new DataBaseArgs { field = DataField.CONFIGURATION };
            Assert.False(data.Select(ref args));
            Assert.Equal(0x11u, args.value);
        }
    }
}
