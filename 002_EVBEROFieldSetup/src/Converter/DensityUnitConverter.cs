/*
 * Maps a density unit code from the device to a display name, spelled out by Convert or
 * abbreviated by ConvertShort; both methods share the same codes 0 to 8 in the same order.
 */
using System;

namespace LP_FieldSetup.Converter
{
    public static class DensityUnitConverter
    {
        /// <summary>
        /// Codes outside 0 to 8 reach the default branch and return an empty string; the cast to
        /// Int32 turns codes above Int32.MaxValue negative, which also ends in the default.
        /// </summary>
        public static string Convert(UInt32 units)
        {
            string result = "";

            switch ((Int32)units)
            {
                case (0):
                    result = "grams per milliliter";
                    break;
                case (1):
                    result = "grams per liter";
                    break;
                case (2):
                    result = "kilograms per cubic meter";
                    break;
                case (3):
                    result = "kilograms per liter";
                    break;
                case (4):
                    result = "pounds per cubic inch";
                    break;
                case (5):
                    result = "pounds per cubic foot";
                    break;
                case (6):
                    result = "pounds per gallon";
                    break;
                case (7):
                    result = "tonnes per cubic meter";
                    break;
                case (8):
                    result = "tons per cubic yard";
                    break;
                default:
                    break;
            }

            return (result);
        }

        /// <summary>
        /// Uses the same codes as Convert, so code 2 gives "kilograms per cubic meter" there and
        /// "Kg/m3" here; unknown codes give an empty string.
        /// </summary>
        public static string ConvertShort(UInt32 units)
        {
            string result = "";

            switch ((Int32)units)
            {

                case (0):
                    result = "g/mL";
                    break;
                case (1):
                    result = "g/L";
                    break;
                case (2):
                    result = "Kg/m3";
                    break;
                case (3):
                    result = "Kg/L";
                    break;
                case (4):
                    result = "lbs/i3";
                    break;
                case (5):
                    result = "lbs/ft3";
                    break;
                case (6):
                    result = "lbs/Gal";
                    break;
                case (7):
                    result = "T/m3";
                    break;
                case (8):
                    result = "t/yd3";
                    break;
                default:
                    break;
            }

            return (result);

        }
    }
}
