/*
 * Checks the length and volume unit converters: the long and short names of unit codes, and
 * conversion to and from millimetres and litres.
 */
using LP_FieldSetup.Converter;
using Xunit;

namespace Tests
{
    public class ConverterTests
    {
        [Fact]
        public void LengthUnitNamesItsUnitAndConvertsToAndFromMillimeters()
        {
            Assert.Equal("inches", LengthUnitConverter.Convert(4));
            Assert.Equal("ft", LengthUnitConverter.ConvertShort(5));
            // Code 4 is inches: 2 × 25.4 = 50.8 mm. The last argument is the number of decimals
            // compared.
            Assert.Equal(50.8f, LengthUnitConverter.ConvertToBase(2f, 4), 4);
            Assert.Equal(2.0, double.Parse(LengthUnitConverter.ConvertFromBase(50.8f, 4)), 4);
            Assert.Equal(304.8f, LengthUnitConverter.ConvertToBase(1f, 8), 3);     // code 8 is named feet too
            // ConvertFromBase returns text, so it is parsed before comparing: 304.8 mm / 304.8 = 1
            // ft.
            Assert.Equal(1.0, double.Parse(LengthUnitConverter.ConvertFromBase(304.8, 8)), 4);
        }

        [Fact]
        public void VolumeUnitNamesItsUnitAndConvertsToAndFromLiters()
        {
            Assert.Equal("gallons", VolumeUnitConverter.Convert(5));
            Assert.Equal("m3", VolumeUnitConverter.ConvertShort(2));
            // Code 5 is gallons: 1 gallon = 3.7854118 L.
            Assert.Equal(3.7854118f, VolumeUnitConverter.ConvertToBase(1f, 5), 5);
            // 378.54118 L converted back is 100 gallons, written with no decimals.
            Assert.Equal("100", VolumeUnitConverter.ConvertFromBase(378.54118f, 5));
        }
    }
}
