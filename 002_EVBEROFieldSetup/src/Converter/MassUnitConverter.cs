/*
 * Turns a numeric mass-unit code into its long name or its abbreviation for display. Codes 0 to 5
 * are kilograms, grams, ounces, pounds, tons and tonnes, and any other code yields an empty
 * string; no mass value is converted here.
 */
using System;

namespace LP_FieldSetup.Converter
{
    public static class MassUnitConverter
    {
        public static string Convert(uint units)
        {
            string returnString = "";
            switch (units)
            {
                case 0:
                    returnString = "kilograms";
                    break;
                case 1:
                    returnString = "grams";
                    break;
                case 2:
                    returnString = "ounces";
                    break;
                case 3:
                    returnString = "pounds";
                    break;
                case 4:
                    returnString = "tons";
                    break;
                case 5:
                    returnString = "tonnes";
                    break;
            }
            return returnString;
        }

        /// <summary>
        /// Gives the abbreviation for the same codes as Convert; tons and tonnes differ only by
        /// case, "T" versus "t", so a case-insensitive comparison of these strings would mix them
        /// up.
        /// </summary>
        public static string ConvertShort(uint units)
        {
            string returnString = "";
            switch (units)
            {
                case 0:
                    returnString = "kg";
                    break;
                case 1:
                    returnString = "g";
                    break;
                case 2:
                    returnString = "oz";
                    break;
                case 3:
                    returnString = "lbs";
                    break;
                case 4:
                    returnString = "T";
                    break;
                case 5:
                    returnString = "t";
                    break;
            }
            return returnString;
        }
    }
}
