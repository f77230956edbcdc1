/*
 * Turns a temperature-unit code into its name, 0 for Celsius and 1 for Fahrenheit, in full or as
 * the single letter from ConvertShort; any other code gives an empty string, and no temperature
 * value is converted here.
 */
using System;

namespace LP_FieldSetup.Converter
{
    public static class TemperatureUnitConverter
    {
        public static string Convert(uint units)
        {
            string returnString = "";
            switch (units)
            {
                case 0:
                    returnString = "Celsius";
                    break;
                case 1:
                    returnString = "Fahrenheit";
                    break;
            }
            return returnString;
        }

        public static string ConvertShort(uint units)
        {
            string returnString = "";
            switch (units)
            {
                case 0:
                    returnString = "C";
                    break;
                case 1:
                    returnString = "F";
                    break;
            }
            return returnString;
        }
    }
}
