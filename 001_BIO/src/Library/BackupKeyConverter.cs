/*
 * Converts backup setting keys between Enumeration.BackupKeys values and text names, and gives
 * each key a small precision number. A key's text name is its enum member name without the leading
 * STEP_, so the two Convert overloads undo each other for every listed key: STEP_GAIN becomes
 * "GAIN", and "GAIN" comes back as STEP_GAIN. The class holds no state, and each method is a
 * single switch, so calls need no setup and no particular order. Inputs outside the tables get
 * sentinel results: an empty string, LAST_STEP, or the byte 255. A key added to the enumeration
 * has to be added to all three switches, or it silently gets those sentinels.
 */
using System;

namespace Library
{
    /// <summary>
    /// Holds three lookup tables written as switch statements. None of them throws, so an unknown
    /// input shows up only as a sentinel return value, which the caller has to check for.
    /// </summary>
    public static class BackupKeyConverter
    {
        /// <summary>
        /// Maps a key to its text name by dropping the STEP_ prefix from the member name, so
        /// STEP_DT_SLOPE12 yields "DT_SLOPE12". The string overload below accepts exactly this
        /// output, which is what lets a key be turned into text and back into the same key.
        /// </summary>
        public static string Convert(Enumeration.BackupKeys key)
        {
            // Stays empty for any key with no case below, such as LAST_STEP, so the caller gets ""
            // instead of an exception. Passing that "" to the string overload gives LAST_STEP
            // again, so an unmapped key also survives the round trip.
            string result = "";

            // The switch has no default branch, so unlisted keys return the initial empty string.
            switch (key)
            {
                // Each text on this side must match, character for character, the case label for
                // the same key in the string overload. A one-letter difference makes that key come
                // back as LAST_STEP after the round trip.
                case Enumeration.BackupKeys.STEP_SERIAL_NUMBER:
                    // Like every other entry, this is the member name with STEP_ cut off; no text
                    // in this table is abbreviated or reworded.
                    result = "SERIAL_NUMBER";
                    break;
                case Enumeration.BackupKeys.STEP_FLOAT_CONFIG:
                    result = "FLOAT_CONFIG";
                    break;
                case Enumeration.BackupKeys.STEP_COMM_SETUP:
                    result = "COMM_SETUP";
                    break;
                case Enumeration.BackupKeys.STEP_CONFIGURATION:
                    result = "CONFIGURATION";
                    break;
                case Enumeration.BackupKeys.STEP_DEV_ADDRESS:
                    result = "DEV_ADDRESS";
                    break;
                case Enumeration.BackupKeys.STEP_GRADIENT:
                    result = "GRADIENT";
                    break;
                case Enumeration.BackupKeys.STEP_GAIN:
                    result = "GAIN";
                    break;
                case Enumeration.BackupKeys.STEP_MIN_TRIG_LEVEL:
                    result = "MIN_TRIG_LEVEL";
                    break;
                case Enumeration.BackupKeys.STEP_SARA_BLANKING:
                    result = "SARA_BLANKING";
                    break;
                case Enumeration.BackupKeys.STEP_MAGNET_BLANKING:
                    result = "MAGNET_BLANKING";
                    break;
                case Enumeration.BackupKeys.STEP_TRIG_PERCENT:
                    result = "TRIG_PERCENT";
                    break;
                case Enumeration.BackupKeys.STEP_THRESH_DELTA:
                    result = "THRESH_DELTA";
                    break;
                case Enumeration.BackupKeys.STEP_LENGTH_UNITS:
                    result = "LENGTH_UNITS";
                    break;
                case Enumeration.BackupKeys.STEP_TANK_OFFSET:
                    result = "TANK_OFFSET";
                    break;
                case Enumeration.BackupKeys.STEP_INTERFACE_OFFSET:
                    result = "INTERFACE_OFFSET";
                    break;
                case Enumeration.BackupKeys.STEP_ROOF_OFFSET:
                    result = "ROOF_OFFSET";
                    break;
                case Enumeration.BackupKeys.STEP_TEMP_UNITS:
                    result = "TEMP_UNITS";
                    break;
                // DT_COUNT is a single key of its own and does not belong to the numbered DT_POS,
                // DT_SLOPE and DT_INT families that follow.
                case Enumeration.BackupKeys.STEP_DT_COUNT:
                    result = "DT_COUNT";
                    break;
                case Enumeration.BackupKeys.STEP_NUM_TEMP_AVGS:
                    result = "NUM_TEMP_AVGS";
                    break;
                // The DT_POS, DT_SLOPE and DT_INT families each run from 1 to 16, and the number
                // in the text is the number in the member name. STEP_DT_POS10 gives "DT_POS10",
                // not a zero-padded form, so the string overload has to be given the unpadded text
                // too.
                case Enumeration.BackupKeys.STEP_DT_POS1:
                    result = "DT_POS1";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS2:
                    result = "DT_POS2";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS3:
                    result = "DT_POS3";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS4:
                    result = "DT_POS4";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS5:
                    result = "DT_POS5";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS6:
                    result = "DT_POS6";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS7:
                    result = "DT_POS7";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS8:
                    result = "DT_POS8";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS9:
                    result = "DT_POS9";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS10:
                    result = "DT_POS10";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS11:
                    result = "DT_POS11";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS12:
                    result = "DT_POS12";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS13:
                    result = "DT_POS13";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS14:
                    result = "DT_POS14";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS15:
                    result = "DT_POS15";
                    break;
                case Enumeration.BackupKeys.STEP_DT_POS16:
                    result = "DT_POS16";
                    break;
                // DT_SLOPE entries follow the same numbering as DT_POS, 1 to 16, with the number
                // copied straight into the text.
                case Enumeration.BackupKeys.STEP_DT_SLOPE1:
                    result = "DT_SLOPE1";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE2:
                    result = "DT_SLOPE2";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE3:
                    result = "DT_SLOPE3";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE4:
                    result = "DT_SLOPE4";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE5:
                    result = "DT_SLOPE5";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE6:
                    result = "DT_SLOPE6";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE7:
                    result = "DT_SLOPE7";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE8:
                    result = "DT_SLOPE8";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE9:
                    result = "DT_SLOPE9";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE10:
                    result = "DT_SLOPE10";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE11:
                    result = "DT_SLOPE11";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE12:
                    result = "DT_SLOPE12";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE13:
                    result = "DT_SLOPE13";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE14:
                    result = "DT_SLOPE14";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE15:
                    result = "DT_SLOPE15";
                    break;
                case Enumeration.BackupKeys.STEP_DT_SLOPE16:
                    result = "DT_SLOPE16";
                    break;
                // DT_INT entries complete the three numbered families, again 1 to 16 with unpadded
                // numbers.
                case Enumeration.BackupKeys.STEP_DT_INT1:
                    result = "DT_INT1";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT2:
                    result = "DT_INT2";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT3:
                    result = "DT_INT3";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT4:
                    result = "DT_INT4";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT5:
                    result = "DT_INT5";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT6:
                    result = "DT_INT6";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT7:
                    result = "DT_INT7";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT8:
                    result = "DT_INT8";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT9:
                    result = "DT_INT9";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT10:
                    result = "DT_INT10";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT11:
                    result = "DT_INT11";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT12:
                    result = "DT_INT12";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT13:
                    result = "DT_INT13";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT14:
                    result = "DT_INT14";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT15:
                    result = "DT_INT15";
                    break;
                case Enumeration.BackupKeys.STEP_DT_INT16:
                    result = "DT_INT16";
                    break;
                // The unit keys are spread over the table and not kept together: DENSITY, VOLUME
                // and MASS units sit here, while LENGTH_UNITS and TEMP_UNITS appear earlier. A
                // search for unit keys therefore has to cover the whole switch.
                case Enumeration.BackupKeys.STEP_DENSITY_UNITS:
                    result = "DENSITY_UNITS";
                    break;
                case Enumeration.BackupKeys.STEP_VOLUME_UNITS:
                    result = "VOLUME_UNITS";
                    break;
                case Enumeration.BackupKeys.STEP_MASS_UNITS:
                    result = "MASS_UNITS";
                    break;
                case Enumeration.BackupKeys.STEP_TEMP_COR_METHOD:
                    result = "TEMP_COR_METHOD";
                    break;
                // The text keeps the API_ prefix of the member name, so the string overload must
                // receive "API_GRAVITY" and not "GRAVITY".
                case Enumeration.BackupKeys.STEP_API_GRAVITY:
                    result = "API_GRAVITY";
                    break;
                case Enumeration.BackupKeys.STEP_TEC:
                    result = "TEC";
                    break;
                case Enumeration.BackupKeys.STEP_REF_TEMP:
                    result = "REF_TEMP";
                    break;
                case Enumeration.BackupKeys.STEP_DENSITY:
                    result = "DENSITY";
                    break;
                case Enumeration.BackupKeys.STEP_VOLCALC_MODE:
                    result = "VOLCALC_MODE";
                    break;
                case Enumeration.BackupKeys.STEP_SPHERE_RADIUS:
                    result = "SPHERE_RADIUS";
                    break;
                case Enumeration.BackupKeys.STEP_SPHERE_OFFSET:
                    result = "SPHERE_OFFSET";
                    break;
                case Enumeration.BackupKeys.STEP_WORKING_CAPACITY:
                    result = "WORKING_CAPACITY";
                    break;
                // The text keeps the doubled C of the member name, VOLCCALC_AVG_READINGS, while
                // VOLCALC_MODE above has a single C. The string overload expects exactly these
                // spellings, so neither may be changed on one side alone.
                case Enumeration.BackupKeys.STEP_VOLCCALC_AVG_READINGS:
                    result = "VOLCCALC_AVG_READINGS";
                    break;
                case Enumeration.BackupKeys.STEP_PV_MAPPING:
                    result = "PV_MAPPING";
                    break;
                case Enumeration.BackupKeys.STEP_SV_MAPPING:
                    result = "SV_MAPPING";
                    break;
                case Enumeration.BackupKeys.STEP_TV_MAPPING:
                    result = "TV_MAPPING";
                    break;
                // The ZERO, SPAN and DELTA keys for product, interface, temperature and roof
                // follow, each written with its full member name minus STEP_.
                case Enumeration.BackupKeys.STEP_PRODUCT_ZERO:
                    result = "PRODUCT_ZERO";
                    break;
                case Enumeration.BackupKeys.STEP_PRODUCT_SPAN:
                    result = "PRODUCT_SPAN";
                    break;
                case Enumeration.BackupKeys.STEP_INTERFACE_ZERO:
                    result = "INTERFACE_ZERO";
                    break;
                case Enumeration.BackupKeys.STEP_INTERFACE_SPAN:
                    result = "INTERFACE_SPAN";
                    break;
                case Enumeration.BackupKeys.STEP_TEMP_ZERO:
                    result = "TEMP_ZERO";
                    break;
                case Enumeration.BackupKeys.STEP_TEMP_SPAN:
                    result = "TEMP_SPAN";
                    break;
                // ROOF has a DELTA and an OFFSET key but no ZERO or SPAN key in this table, so
                // "ROOF_ZERO" and "ROOF_SPAN" are not valid text names.
                case Enumeration.BackupKeys.STEP_PRODUCT_DELTA:
                    result = "PRODUCT_DELTA";
                    break;
                case Enumeration.BackupKeys.STEP_INTERFACE_DELTA:
                    result = "INTERFACE_DELTA";
                    break;
                case Enumeration.BackupKeys.STEP_ROOF_DELTA:
                    result = "ROOF_DELTA";
                    break;
                // This is the last mapped key. Any key not listed here, LAST_STEP among them,
                // leaves the switch with result still empty.
                case Enumeration.BackupKeys.STEP_NUM_AVERAGES:
                    result = "NUM_AVERAGES";
                    break;
            }

            // Returns either the mapped name or the empty string. A caller can test for "" to
            // detect an unmapped key, since no key maps to an empty name.
            return result;
        }

        /// <summary>
        /// Reverses the first overload: only an exact, case-sensitive match of the text selects a
        /// key. "GAIN" gives STEP_GAIN, while "gain" or "GAIN " with a trailing space gives
        /// LAST_STEP. A null string matches no case label, so it also gives LAST_STEP without
        /// throwing.
        /// </summary>
        public static Enumeration.BackupKeys Convert(string key)
        {
            // LAST_STEP is the not-found value returned for any unlisted text. The first overload
            // turns LAST_STEP into "", so a failed lookup goes from "" to LAST_STEP and back to ""
            // without error.
            Enumeration.BackupKeys result = Enumeration.BackupKeys.LAST_STEP;

            // String case labels are compared ordinally, character by character, so the current
            // culture has no effect on the match.
            switch (key)
            {
                // Each label is the STEP_-less member name that the first overload produces. A
                // text listed here but missing there, or the reverse, breaks the round trip for
                // that one key while all others keep working.
                case "SERIAL_NUMBER":
                    result = Enumeration.BackupKeys.STEP_SERIAL_NUMBER;
                    break;
                case "FLOAT_CONFIG":
                    result = Enumeration.BackupKeys.STEP_FLOAT_CONFIG;
                    break;
                case "COMM_SETUP":
                    result = Enumeration.BackupKeys.STEP_COMM_SETUP;
                    break;
                case "CONFIGURATION":
                    result = Enumeration.BackupKeys.STEP_CONFIGURATION;
                    break;
                case "DEV_ADDRESS":
                    result = Enumeration.BackupKeys.STEP_DEV_ADDRESS;
                    break;
                case "GRADIENT":
                    result = Enumeration.BackupKeys.STEP_GRADIENT;
                    break;
                case "GAIN":
                    result = Enumeration.BackupKeys.STEP_GAIN;
                    break;
                case "MIN_TRIG_LEVEL":
                    result = Enumeration.BackupKeys.STEP_MIN_TRIG_LEVEL;
                    break;
                case "SARA_BLANKING":
                    result = Enumeration.BackupKeys.STEP_SARA_BLANKING;
                    break;
                case "MAGNET_BLANKING":
                    result = Enumeration.BackupKeys.STEP_MAGNET_BLANKING;
                    break;
                case "TRIG_PERCENT":
                    result = Enumeration.BackupKeys.STEP_TRIG_PERCENT;
                    break;
                case "THRESH_DELTA":
                    result = Enumeration.BackupKeys.STEP_THRESH_DELTA;
                    break;
                case "LENGTH_UNITS":
                    result = Enumeration.BackupKeys.STEP_LENGTH_UNITS;
                    break;
                case "TANK_OFFSET":
                    result = Enumeration.BackupKeys.STEP_TANK_OFFSET;
                    break;
                case "INTERFACE_OFFSET":
                    result = Enumeration.BackupKeys.STEP_INTERFACE_OFFSET;
                    break;
                case "ROOF_OFFSET":
                    result = Enumeration.BackupKeys.STEP_ROOF_OFFSET;
                    break;
                case "TEMP_UNITS":
                    result = Enumeration.BackupKeys.STEP_TEMP_UNITS;
                    break;
                // "DT_COUNT" is matched whole, so it never selects a key from the numbered DT
                // families below.
                case "DT_COUNT":
                    result = Enumeration.BackupKeys.STEP_DT_COUNT;
                    break;
                case "NUM_TEMP_AVGS":
                    result = Enumeration.BackupKeys.STEP_NUM_TEMP_AVGS;
                    break;
                // Numbered texts are matched whole, so "DT_POS1" selects STEP_DT_POS1 and
                // "DT_POS10" selects STEP_DT_POS10, with no prefix matching between them. Each of
                // the sixteen entries in a family needs its own case.
                case "DT_POS1":
                    result = Enumeration.BackupKeys.STEP_DT_POS1;
                    break;
                case "DT_POS2":
                    result = Enumeration.BackupKeys.STEP_DT_POS2;
                    break;
                case "DT_POS3":
                    result = Enumeration.BackupKeys.STEP_DT_POS3;
                    break;
                case "DT_POS4":
                    result = Enumeration.BackupKeys.STEP_DT_POS4;
                    break;
                case "DT_POS5":
                    result = Enumeration.BackupKeys.STEP_DT_POS5;
                    break;
                case "DT_POS6":
                    result = Enumeration.BackupKeys.STEP_DT_POS6;
                    break;
                case "DT_POS7":
                    result = Enumeration.BackupKeys.STEP_DT_POS7;
                    break;
                case "DT_POS8":
                    result = Enumeration.BackupKeys.STEP_DT_POS8;
                    break;
                case "DT_POS9":
                    result = Enumeration.BackupKeys.STEP_DT_POS9;
                    break;
                case "DT_POS10":
                    result = Enumeration.BackupKeys.STEP_DT_POS10;
                    break;
                case "DT_POS11":
                    result = Enumeration.BackupKeys.STEP_DT_POS11;
                    break;
                case "DT_POS12":
                    result = Enumeration.BackupKeys.STEP_DT_POS12;
                    break;
                case "DT_POS13":
                    result = Enumeration.BackupKeys.STEP_DT_POS13;
                    break;
                case "DT_POS14":
                    result = Enumeration.BackupKeys.STEP_DT_POS14;
                    break;
                case "DT_POS15":
                    result = Enumeration.BackupKeys.STEP_DT_POS15;
                    break;
                case "DT_POS16":
                    result = Enumeration.BackupKeys.STEP_DT_POS16;
                    break;
                case "DT_SLOPE1":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE1;
                    break;
                case "DT_SLOPE2":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE2;
                    break;
                case "DT_SLOPE3":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE3;
                    break;
                case "DT_SLOPE4":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE4;
                    break;
                case "DT_SLOPE5":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE5;
                    break;
                case "DT_SLOPE6":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE6;
                    break;
                case "DT_SLOPE7":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE7;
                    break;
                case "DT_SLOPE8":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE8;
                    break;
                case "DT_SLOPE9":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE9;
                    break;
                case "DT_SLOPE10":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE10;
                    break;
                case "DT_SLOPE11":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE11;
                    break;
                case "DT_SLOPE12":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE12;
                    break;
                case "DT_SLOPE13":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE13;
                    break;
                case "DT_SLOPE14":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE14;
                    break;
                case "DT_SLOPE15":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE15;
                    break;
                case "DT_SLOPE16":
                    result = Enumeration.BackupKeys.STEP_DT_SLOPE16;
                    break;
                case "DT_INT1":
                    result = Enumeration.BackupKeys.STEP_DT_INT1;
                    break;
                case "DT_INT2":
                    result = Enumeration.BackupKeys.STEP_DT_INT2;
                    break;
                case "DT_INT3":
                    result = Enumeration.BackupKeys.STEP_DT_INT3;
                    break;
                case "DT_INT4":
                    result = Enumeration.BackupKeys.STEP_DT_INT4;
                    break;
                case "DT_INT5":
                    result = Enumeration.BackupKeys.STEP_DT_INT5;
                    break;
                case "DT_INT6":
                    result = Enumeration.BackupKeys.STEP_DT_INT6;
                    break;
                case "DT_INT7":
                    result = Enumeration.BackupKeys.STEP_DT_INT7;
                    break;
                case "DT_INT8":
                    result = Enumeration.BackupKeys.STEP_DT_INT8;
                    break;
                case "DT_INT9":
                    result = Enumeration.BackupKeys.STEP_DT_INT9;
                    break;
                case "DT_INT10":
                    result = Enumeration.BackupKeys.STEP_DT_INT10;
                    break;
                case "DT_INT11":
                    result = Enumeration.BackupKeys.STEP_DT_INT11;
                    break;
                case "DT_INT12":
                    result = Enumeration.BackupKeys.STEP_DT_INT12;
                    break;
                case "DT_INT13":
                    result = Enumeration.BackupKeys.STEP_DT_INT13;
                    break;
                case "DT_INT14":
                    result = Enumeration.BackupKeys.STEP_DT_INT14;
                    break;
                case "DT_INT15":
                    result = Enumeration.BackupKeys.STEP_DT_INT15;
                    break;
                case "DT_INT16":
                    result = Enumeration.BackupKeys.STEP_DT_INT16;
                    break;
                // The unit texts here and "LENGTH_UNITS" and "TEMP_UNITS" above are separate
                // labels. Each must appear exactly once, because C# rejects duplicate case labels
                // at compile time.
                case "DENSITY_UNITS":
                    result = Enumeration.BackupKeys.STEP_DENSITY_UNITS;
                    break;
                case "VOLUME_UNITS":
                    result = Enumeration.BackupKeys.STEP_VOLUME_UNITS;
                    break;
                case "MASS_UNITS":
                    result = Enumeration.BackupKeys.STEP_MASS_UNITS;
                    break;
                case "TEMP_COR_METHOD":
                    result = Enumeration.BackupKeys.STEP_TEMP_COR_METHOD;
                    break;
                case "API_GRAVITY":
                    result = Enumeration.BackupKeys.STEP_API_GRAVITY;
                    break;
                case "TEC":
                    result = Enumeration.BackupKeys.STEP_TEC;
                    break;
                case "REF_TEMP":
                    result = Enumeration.BackupKeys.STEP_REF_TEMP;
                    break;
                case "DENSITY":
                    result = Enumeration.BackupKeys.STEP_DENSITY;
                    break;
                case "VOLCALC_MODE":
                    result = Enumeration.BackupKeys.STEP_VOLCALC_MODE;
                    break;
                case "SPHERE_RADIUS":
                    result = Enumeration.BackupKeys.STEP_SPHERE_RADIUS;
                    break;
                case "SPHERE_OFFSET":
                    result = Enumeration.BackupKeys.STEP_SPHERE_OFFSET;
                    break;
                case "WORKING_CAPACITY":
                    result = Enumeration.BackupKeys.STEP_WORKING_CAPACITY;
                    break;
                // The doubled C here must match the text produced by the first overload for
                // STEP_VOLCCALC_AVG_READINGS; "VOLCALC_AVG_READINGS" with one C gives LAST_STEP.
                case "VOLCCALC_AVG_READINGS":
                    result = Enumeration.BackupKeys.STEP_VOLCCALC_AVG_READINGS;
                    break;
                case "PV_MAPPING":
                    result = Enumeration.BackupKeys.STEP_PV_MAPPING;
                    break;
                case "SV_MAPPING":
                    result = Enumeration.BackupKeys.STEP_SV_MAPPING;
                    break;
                case "TV_MAPPING":
                    result = Enumeration.BackupKeys.STEP_TV_MAPPING;
                    break;
                // The ZERO, SPAN and DELTA texts return the keys of the same names;
                // "PRODUCT_ZERO", for example, gives STEP_PRODUCT_ZERO.
                case "PRODUCT_ZERO":
                    result = Enumeration.BackupKeys.STEP_PRODUCT_ZERO;
                    break;
                case "PRODUCT_SPAN":
                    result = Enumeration.BackupKeys.STEP_PRODUCT_SPAN;
                    break;
                case "INTERFACE_ZERO":
                    result = Enumeration.BackupKeys.STEP_INTERFACE_ZERO;
                    break;
                case "INTERFACE_SPAN":
                    result = Enumeration.BackupKeys.STEP_INTERFACE_SPAN;
                    break;
                case "TEMP_ZERO":
                    result = Enumeration.BackupKeys.STEP_TEMP_ZERO;
                    break;
                case "TEMP_SPAN":
                    result = Enumeration.BackupKeys.STEP_TEMP_SPAN;
                    break;
                case "PRODUCT_DELTA":
                    result = Enumeration.BackupKeys.STEP_PRODUCT_DELTA;
                    break;
                case "INTERFACE_DELTA":
                    result = Enumeration.BackupKeys.STEP_INTERFACE_DELTA;
                    break;
                case "ROOF_DELTA":
                    result = Enumeration.BackupKeys.STEP_ROOF_DELTA;
                    break;
                // This is the last mapped text. Anything else falls out of the switch with result
                // still LAST_STEP.
                case "NUM_AVERAGES":
                    result = Enumeration.BackupKeys.STEP_NUM_AVERAGES;
                    break;
            }

            // To tell a real key from unknown text, a caller compares the result with LAST_STEP,
            // since no exception marks the failure.
            return result;
        }

        /// <summary>
        /// Returns the precision number for a key. Keys with the same value are grouped under
        /// shared case labels, and the values used are 0, 1, 2, 3, 6 and 7. For example,
        /// STEP_DT_POS4 yields 3, STEP_DT_SLOPE4 and STEP_DT_INT4 yield 6, and STEP_TEC yields 7.
        /// The code here does not show how callers apply the number.
        /// </summary>
        public static byte ConvertPrecision(Enumeration.BackupKeys key)
        {
            // 255 is the not-found value, kept for any key with no case below, such as LAST_STEP.
            // It differs from every value the cases assign, so callers can recognise an unmapped
            // key. Every key named by the Convert overloads sits in exactly one group here, so 255
            // comes back only for keys outside that list.
            byte result = 255;

            // Stacked case labels share the assignment that follows them. C# forbids falling from
            // one non-empty section into the next, so each group ends with its own break.
            switch (key)
            {
                // Group returning 0: SERIAL_NUMBER and DT_COUNT head a list that continues after
                // the blank line. The blank line does not split the group, so both keys still
                // reach result = 0 along with the labels below.
                case Enumeration.BackupKeys.STEP_SERIAL_NUMBER:
                case Enumeration.BackupKeys.STEP_DT_COUNT:

                // The rest of the 0 group includes the unit, mapping, mode, averaging and
                // communication keys. A key moved out of this run into another group changes only
                // its precision, not its text name.
                case Enumeration.BackupKeys.STEP_FLOAT_CONFIG:
                case Enumeration.BackupKeys.STEP_GAIN:
                case Enumeration.BackupKeys.STEP_MIN_TRIG_LEVEL:
                case Enumeration.BackupKeys.STEP_SARA_BLANKING:
                case Enumeration.BackupKeys.STEP_NUM_TEMP_AVGS:
                case Enumeration.BackupKeys.STEP_TEMP_UNITS:
                case Enumeration.BackupKeys.STEP_DENSITY_UNITS:
                case Enumeration.BackupKeys.STEP_VOLUME_UNITS:
                case Enumeration.BackupKeys.STEP_LENGTH_UNITS:
                case Enumeration.BackupKeys.STEP_MASS_UNITS:
                case Enumeration.BackupKeys.STEP_TEMP_COR_METHOD:
                case Enumeration.BackupKeys.STEP_VOLCALC_MODE:
                case Enumeration.BackupKeys.STEP_VOLCCALC_AVG_READINGS:
                case Enumeration.BackupKeys.STEP_COMM_SETUP:
                case Enumeration.BackupKeys.STEP_CONFIGURATION:
                case Enumeration.BackupKeys.STEP_DEV_ADDRESS:
                case Enumeration.BackupKeys.STEP_MAGNET_BLANKING:
                case Enumeration.BackupKeys.STEP_TRIG_PERCENT:
                case Enumeration.BackupKeys.STEP_THRESH_DELTA:
                case Enumeration.BackupKeys.STEP_PV_MAPPING:
                case Enumeration.BackupKeys.STEP_SV_MAPPING:
                case Enumeration.BackupKeys.STEP_TV_MAPPING:
                case Enumeration.BackupKeys.STEP_NUM_AVERAGES:
                    // 0 is a real precision value, distinct from the 255 not-found value.
                    result = 0;
                    break;

                // Group returning 3: all sixteen DT_POS keys, the three OFFSET keys, and the ZERO,
                // SPAN and DELTA keys. The DT_POS list is split into two runs around the offset
                // keys, so any change to DT_POS entries means checking both runs.
                case Enumeration.BackupKeys.STEP_DT_POS1:
                case Enumeration.BackupKeys.STEP_DT_POS2:
                case Enumeration.BackupKeys.STEP_DT_POS3:
                case Enumeration.BackupKeys.STEP_DT_POS4:
                case Enumeration.BackupKeys.STEP_DT_POS5:
                case Enumeration.BackupKeys.STEP_TANK_OFFSET:
                case Enumeration.BackupKeys.STEP_INTERFACE_OFFSET:
                case Enumeration.BackupKeys.STEP_ROOF_OFFSET:
                case Enumeration.BackupKeys.STEP_DT_POS6:
                case Enumeration.BackupKeys.STEP_DT_POS7:
                case Enumeration.BackupKeys.STEP_DT_POS8:
                case Enumeration.BackupKeys.STEP_DT_POS9:
                case Enumeration.BackupKeys.STEP_DT_POS10:
                case Enumeration.BackupKeys.STEP_DT_POS11:
                case Enumeration.BackupKeys.STEP_DT_POS12:
                case Enumeration.BackupKeys.STEP_DT_POS13:
                case Enumeration.BackupKeys.STEP_DT_POS14:
                case Enumeration.BackupKeys.STEP_DT_POS15:
                case Enumeration.BackupKeys.STEP_DT_POS16:
                case Enumeration.BackupKeys.STEP_PRODUCT_ZERO:
                case Enumeration.BackupKeys.STEP_PRODUCT_SPAN:
                case Enumeration.BackupKeys.STEP_INTERFACE_ZERO:
                case Enumeration.BackupKeys.STEP_INTERFACE_SPAN:
                case Enumeration.BackupKeys.STEP_TEMP_ZERO:
                case Enumeration.BackupKeys.STEP_TEMP_SPAN:
                case Enumeration.BackupKeys.STEP_PRODUCT_DELTA:
                case Enumeration.BackupKeys.STEP_INTERFACE_DELTA:
                case Enumeration.BackupKeys.STEP_ROOF_DELTA:
                    // Under this group, ConvertPrecision(STEP_INTERFACE_DELTA) returns 3, the same
                    // value as STEP_DT_POS1.
                    result = 3;
                    break;

                // Group returning 6: GRADIENT plus all sixteen DT_SLOPE and all sixteen DT_INT
                // keys. Each family is listed in two runs, 1 to 5 and then 6 to 16. A DT_SLOPE or
                // DT_INT key left out of either run would return 255.
                case Enumeration.BackupKeys.STEP_GRADIENT:
                case Enumeration.BackupKeys.STEP_DT_SLOPE1:
                case Enumeration.BackupKeys.STEP_DT_SLOPE2:
                case Enumeration.BackupKeys.STEP_DT_SLOPE3:
                case Enumeration.BackupKeys.STEP_DT_SLOPE4:
                case Enumeration.BackupKeys.STEP_DT_SLOPE5:
                case Enumeration.BackupKeys.STEP_DT_INT1:
                case Enumeration.BackupKeys.STEP_DT_INT2:
                case Enumeration.BackupKeys.STEP_DT_INT3:
                case Enumeration.BackupKeys.STEP_DT_INT4:
                case Enumeration.BackupKeys.STEP_DT_INT5:
                case Enumeration.BackupKeys.STEP_DT_SLOPE6:
                case Enumeration.BackupKeys.STEP_DT_SLOPE7:
                case Enumeration.BackupKeys.STEP_DT_SLOPE8:
                case Enumeration.BackupKeys.STEP_DT_SLOPE9:
                case Enumeration.BackupKeys.STEP_DT_SLOPE10:
                case Enumeration.BackupKeys.STEP_DT_SLOPE11:
                case Enumeration.BackupKeys.STEP_DT_SLOPE12:
                case Enumeration.BackupKeys.STEP_DT_SLOPE13:
                case Enumeration.BackupKeys.STEP_DT_SLOPE14:
                case Enumeration.BackupKeys.STEP_DT_SLOPE15:
                case Enumeration.BackupKeys.STEP_DT_SLOPE16:
                case Enumeration.BackupKeys.STEP_DT_INT6:
                case Enumeration.BackupKeys.STEP_DT_INT7:
                case Enumeration.BackupKeys.STEP_DT_INT8:
                case Enumeration.BackupKeys.STEP_DT_INT9:
                case Enumeration.BackupKeys.STEP_DT_INT10:
                case Enumeration.BackupKeys.STEP_DT_INT11:
                case Enumeration.BackupKeys.STEP_DT_INT12:
                case Enumeration.BackupKeys.STEP_DT_INT13:
                case Enumeration.BackupKeys.STEP_DT_INT14:
                case Enumeration.BackupKeys.STEP_DT_INT15:
                case Enumeration.BackupKeys.STEP_DT_INT16:
                    // 6 applies to whole families: STEP_DT_SLOPE1 and STEP_DT_INT16 both land
                    // here, unlike STEP_DT_POS1, which returns 3.
                    result = 6;
                    break;
                    
                // Group returning 2, holding only API_GRAVITY and DENSITY. DENSITY_UNITS is a
                // different key and returns 0.
                case Enumeration.BackupKeys.STEP_API_GRAVITY:
                case Enumeration.BackupKeys.STEP_DENSITY:
                    result = 2;
                    break;

                // STEP_TEC is the only key returning 7, the largest value assigned.
                case Enumeration.BackupKeys.STEP_TEC:
                    result = 7;
                    break;

                // Group returning 1: REF_TEMP, the two SPHERE keys and WORKING_CAPACITY.
                // TEMP_UNITS, TEMP_ZERO and TEMP_SPAN are different keys and sit in other groups.
                case Enumeration.BackupKeys.STEP_REF_TEMP:
                case Enumeration.BackupKeys.STEP_SPHERE_RADIUS:
                case Enumeration.BackupKeys.STEP_SPHERE_OFFSET:
                case Enumeration.BackupKeys.STEP_WORKING_CAPACITY:
                    result = 1;
                    break;
            }

            // The result is 0, 1, 2, 3, 6 or 7 for a listed key and 255 otherwise, and a byte
            // holds all of them.
            return result;
        }
    }
}
