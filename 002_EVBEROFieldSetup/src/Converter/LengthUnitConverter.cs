/*
 * Maps a numeric length-unit code to a unit name and converts lengths between millimeters, the
 * base unit, and the unit for that code. Codes 0 to 6 are mm, cm, m, km, in, ft and yd, and code 8
 * is a second code for feet. Each method falls back to a default for any other code, including 7.
 * ConvertToBase and ConvertFromBase use reciprocal factors, in float and double forms, so a length
 * kept in millimeters can be shown in the user's unit and an entered value brought back.
 */
using System;
using Library;

namespace LP_FieldSetup.Converter
{
    public static class LengthUnitConverter
    {
        /// <summary>
        /// Returns the long unit name for a code, or an empty string when no case matches.
        /// </summary>
        public static string Convert(uint units)
        {
            string returnString = "";
            switch (units)
            {
                case 0:
                    returnString = "millimeters";
                    break;
                case 1:
                    returnString = "centimeters";
                    break;
                case 2:
                    returnString = "meters";
                    break;
                case 3:
                    returnString = "kilometers";
                    break;
                case 4:
                    returnString = "inches";
                    break;
                case 5:
                case 8:
                    returnString = "feet";
                    break;
                case 6:
                    returnString = "yards";
                    break;
            }
            return returnString;
        }

        /// <summary>
        /// Uses the same code table as Convert but returns the abbreviation, so the two switches
        /// must be edited together to stay in step.
        /// </summary>
        public static string ConvertShort(uint units)
        {
            string returnString = "";
            switch (units)
            {
                case 0:
                    returnString = "mm";
                    break;
                case 1:
                    returnString = "cm";
                    break;
                case 2:
                    returnString = "m";
                    break;
                case 3:
                    returnString = "km";
                    break;
                case 4:
                    returnString = "in";
                    break;
                case 5:
                case 8:
                    returnString = "ft";
                    break;
                case 6:
                    returnString = "yd";
                    break;
            }
            return returnString;
        }

        /// <summary>
        /// Converts millimeters to the coded unit and formats the result with "N5": five decimals
        /// plus the current culture's group separators. For example, 1000 mm with code 2 gives 1000
        /// * 0.001 = 1, shown as "1.00000" in an English culture. An unlisted code returns the
        /// literal "0" with no decimals. The float factors carry about seven significant digits, so
        /// the last places can differ from the double overload.
        /// </summary>
        public static string ConvertFromBase(float theValue, byte units)
        {
            string returnValue = "0";
            switch(units)
            {
                case 0:
                    returnValue = theValue.ToString("N5");
                    break;
                case 1:
                    returnValue = (theValue * 0.1F).ToString("N5");
                    break;
                case 2:
                    returnValue = (theValue * 0.001F).ToString("N5");
                    break;
                case 3:
                    returnValue = (theValue * 0.000001F).ToString("N5");
                    break;
                case 4:
                    // Inches per millimeter, the reciprocal of the 25.4 used in ConvertToBase.
                    returnValue = (theValue * 0.03937008F).ToString("N5");
                    break;
                case 5:
                case 8:
                    // Feet per millimeter (1 / 304.8), shared by codes 5 and 8.
                    returnValue = (theValue * 0.00328084F).ToString("N5");
                    break;
                case 6:
                    returnValue = (theValue * 0.001093613F).ToString("N5");
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Double-precision twin of the float overload, with the same codes, factors and "N5"
        /// formatting; for example, 304.8 mm with code 5 gives 304.8 * 0.00328084 ≈ 1.00000 ft.
        /// </summary>
        public static string ConvertFromBase(double theValue, byte units)
        {
            string returnValue = "0";
            switch (units)
            {
                case 0:
                    returnValue = theValue.ToString("N5");
                    break;
                case 1:
                    returnValue = (theValue * 0.1).ToString("N5");
                    break;
                case 2:
                    returnValue = (theValue * 0.001).ToString("N5");
                    break;
                case 3:
                    returnValue = (theValue * 0.000001).ToString("N5");
                    break;
                case 4:
                    returnValue = (theValue * 0.039370079).ToString("N5");
                    break;
                case 5:
                case 8:
                    returnValue = (theValue * 0.00328084).ToString("N5");
                    break;
                case 6:
                    returnValue = (theValue * 0.001093613).ToString("N5");
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Converts a value in the coded unit back to millimeters by the inverse factor; for
        /// example, 12 in with code 4 gives 12 * 25.4 = 304.8 mm. An unlisted code returns 0 rather
        /// than the input, so the caller cannot tell it from a real zero length.
        /// </summary>
        public static float ConvertToBase(float theValue, byte units)
        {
            float returnValue = 0F;
            switch(units)
            {
                case 0:
                    returnValue = theValue;
                    break;
                case 1:
                    returnValue = theValue * 10F;
                    break;
                case 2:
                    returnValue = theValue * 1000F;
                    break;
                case 3:
                    returnValue = theValue * 1000000F;
                    break;
                case 4:
                    returnValue = theValue * 25.4F;
                    break;
                case 5:
                case 8:
                    returnValue = theValue * 304.8F;
                    break;
                case 6:
                    returnValue = theValue * 914.4F;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Double overload of ConvertToBase with the same codes and factors; a kilometer value
        /// becomes theValue * 1000000 millimeters.
        /// </summary>
        public static double ConvertToBase(double theValue, byte units)
        {
            double returnValue = 0D;
            switch (units)
            {
                case 0:
                    returnValue = theValue;
                    break;
                case 1:
                    returnValue = theValue * 10;
                    break;
                case 2:
                    returnValue = theValue * 1000;
                    break;
                case 3:
                    returnValue = theValue * 1000000;
                    break;
                case 4:
                    returnValue = theValue * 25.4;
                    break;
                case 5:
                case 8:
                    returnValue = theValue * 304.8;
                    break;
                case 6:
                    returnValue = theValue * 914.4;
                    break;
            }
            return returnValue;
        }
    }
}
