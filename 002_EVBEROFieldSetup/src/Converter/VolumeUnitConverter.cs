/*
 * Maps a volume-unit code to a unit name and converts volumes between liters, the base unit, and
 * the unit for that code. Codes 0 to 8 are liters, mm3, m3, in3, ft3, gallons, barrels, dm3 and
 * cm3. Codes 0 and 7 both pass values through unchanged, because a cubic decimeter equals a liter.
 * ConvertToBase multiplies by liters per unit and ConvertFromBase by the reciprocal, each in float
 * and double forms, and an unlisted code gives "0" or 0.
 */
using System;
using Library;

namespace LP_FieldSetup.Converter
{
    public static class VolumeUnitConverter
    {
        /// <summary>
        /// Returns the long unit name for a code; every code from 0 to 8 is used, and any higher
        /// code gives an empty string.
        /// </summary>
        public static string Convert(uint units)
        {
            string returnString = "";
            switch (units)
            {
                case 0:
                    returnString = "liters";
                    break;
                case 1:
                    returnString = "cubic millimeters";
                    break;
                case 2:
                    returnString = "cubic meters";
                    break;
                case 3:
                    returnString = "cubic inches";
                    break;
                case 4:
                    returnString = "cubic feet";
                    break;
                case 5:
                    returnString = "gallons";
                    break;
                case 6:
                    returnString = "barrels";
                    break;
                case 7:
                    returnString = "cubic decimeters";
                    break;
                case 8:
                    returnString = "cubic centimeters";
                    break;
            }
            return returnString;
        }

        /// <summary>
        /// Returns abbreviations that match Convert code for code, with exponents written as plain
        /// digits such as "m3".
        /// </summary>
        public static string ConvertShort(uint units)
        {
            string returnString = "";
            switch (units)
            {
                case 0:
                    returnString = "l";
                    break;
                case 1:
                    returnString = "mm3";
                    break;
                case 2:
                    returnString = "m3";
                    break;
                case 3:
                    returnString = "in3";
                    break;
                case 4:
                    returnString = "ft3";
                    break;
                case 5:
                    returnString = "gal";
                    break;
                case 6:
                    returnString = "bbl";
                    break;
                case 7:
                    returnString = "dm3";
                    break;
                case 8:
                    returnString = "cm3";
                    break;
            }
            return returnString;
        }

        /// <summary>
        /// Converts liters to the coded unit and formats with "N0", which rounds to a whole number
        /// with group separators. For example, 1234 l with code 2 gives 1.234 m3, shown as "1", so
        /// small volumes in large units lose their whole fraction. An unlisted code gives "0".
        /// </summary>
        public static string ConvertFromBase(float theValue, byte units)
        {
            string returnValue = "0";
            switch (units)
            {
                case 0:
                    returnValue = theValue.ToString("N0");
                    break;
                case 1:
                    // One liter is a million cubic millimeters; the int literal is promoted to
                    // float, so large results keep only about seven significant digits before
                    // formatting.
                    returnValue = (theValue * 1000000).ToString("N0");
                    break;
                case 2:
                    returnValue = (theValue * 0.001F).ToString("N0");
                    break;
                case 3:
                    // Cubic inches per liter, the reciprocal of the 0.016387064 used in
                    // ConvertToBase.
                    returnValue = (theValue * 61.023743F).ToString("N0");
                    break;
                case 4:
                    returnValue = (theValue * 0.035314668F).ToString("N0");
                    break;
                case 5:
                    // Gallons per liter, the reciprocal of the 3.7854118 used in ConvertToBase;
                    // for example, 378.54118 l gives 100 gal.
                    returnValue = (theValue * 0.26417205F).ToString("N0");
                    break;
                case 6:
                    // Barrels per liter, the reciprocal of the 158.98729 used in ConvertToBase.
                    returnValue = (theValue * 0.006289811F).ToString("N0");
                    break;
                case 7:
                    returnValue = theValue.ToString("N0");
                    break; ;
                case 8:
                    returnValue = (theValue * 1000).ToString("N0");
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Double twin with the same codes and more digits in the factors, but the same
        /// whole-number "N0" formatting, so the extra precision rarely shows in the returned
        /// string.
        /// </summary>
        public static string ConvertFromBase(double theValue, byte units)
        {
            string returnValue = "0";
            switch (units)
            {
                case 0:
                    returnValue = theValue.ToString("N0");
                    break;
                case 1:
                    returnValue = (theValue * 1000000).ToString("N0");
                    break;
                case 2:
                    returnValue = (theValue * 0.001).ToString("N0");
                    break;
                case 3:
                    returnValue = (theValue * 61.02374409).ToString("N0");
                    break;
                case 4:
                    returnValue = (theValue * 0.03531466672).ToString("N0");
                    break;
                case 5:
                    returnValue = (theValue * 0.2641720524).ToString("N0");
                    break;
                case 6:
                    returnValue = (theValue * 0.006289811).ToString("N0");
                    break;
                case 7:
                    returnValue = theValue.ToString("N0");
                    break; ;
                case 8:
                    returnValue = (theValue * 1000.0).ToString("N0");
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Converts a value in the coded unit back to liters. For example, 100 gal with code 5
        /// gives 100 * 3.7854118 = 378.54118 l, and 2 m3 with code 2 gives 2000 l. An unlisted code
        /// returns 0, not the input.
        /// </summary>
        public static float ConvertToBase(float theValue, byte units)
        {
            float returnValue = 0F;
            switch (units)
            {
                case 0:
                    returnValue = theValue;
                    break;
                case 1:
                    returnValue = theValue * 0.000001F;
                    break;
                case 2:
                    returnValue = theValue * 1000F;
                    break;
                case 3:
                    returnValue = theValue * 0.016387064F;
                    break;
                case 4:
                    returnValue = theValue * 28.316847F;
                    break;
                case 5:
                    returnValue = theValue * 3.7854118F;
                    break;
                case 6:
                    returnValue = theValue * 158.98729F;
                    break;
                case 7:
                    returnValue = theValue;
                    break;
                case 8:
                    returnValue = theValue * 0.001F;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Double overload of ConvertToBase with the same codes; factors such as 28.316846592 l per
        /// cubic foot carry more digits than in the float version.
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
                    returnValue = theValue * 0.000001;
                    break;
                case 2:
                    returnValue = theValue * 1000;
                    break;
                case 3:
                    returnValue = theValue * 0.016387064;
                    break;
                case 4:
                    returnValue = theValue * 28.316846592;
                    break;
                case 5:
                    returnValue = theValue * 3.785411784;
                    break;
                case 6:
                    returnValue = theValue * 158.987294928;
                    break;
                case 7:
                    returnValue = theValue;
                    break;
                case 8:
                    returnValue = theValue * 0.001;
                    break;
            }
            return returnValue;
        }
    }
}
