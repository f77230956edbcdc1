/*
 * Turns a Protocol.Enumerations.DataField value into a readable label. A switch covers named
 * fields one by one and gives shared labels to groups of related members, numbering the
 * temperature sensor groups by their distance from the first member of each group. After the
 * switch, two range checks on the enum's values label strapping table positions and volumes,
 * overwriting whatever the switch chose. A field matched by neither returns an empty string.
 */
using System;
using System.Windows;

namespace LP_FieldSetup.Converter
{
    public static class FieldStringConverter
    {
        /// <summary>
        /// Callers get an empty string for any field that neither the switch nor the range checks
        /// cover, so an empty result means no label rather than an error.
        /// </summary>
        public static string Convert(Protocol.Enumerations.DataField field)
        {
            string result = "";

            switch (field)
            {
                // Each case assigns one fixed label and breaks; cases stacked without a body share
                // the label of the next case that has one.
                case Protocol.Enumerations.DataField.SW_REVISION:
                    result = "software revision";
                    break;
                case Protocol.Enumerations.DataField.HW_REVISION:
                    result = "hardware revision";
                    break;
                case Protocol.Enumerations.DataField.SERIAL_NUM:
                    result = "serial number";
                    break;
                case Protocol.Enumerations.DataField.CONFIGURATION:
                    result = "configuration word";
                    break;
                // The ROOF members are shown as "HI limit" throughout this method, in the
                // calibration, magnet and both alarm groups, so no label uses the word in the enum
                // name.
                case Protocol.Enumerations.DataField.PRODUCT_CAL:
                    result = "product calibration";
                    break;
                case Protocol.Enumerations.DataField.INTERFACE_CAL:
                    result = "interface calibration";
                    break;
                case Protocol.Enumerations.DataField.ROOF_CAL:
                    result = "HI limit calibration";
                    break;
                case Protocol.Enumerations.DataField.NUM_FLOATS:
                    result = "number of floats";
                    break;
                case Protocol.Enumerations.DataField.BAUD_RATE:
                    result = "baud rate";
                    break;
                // FAULTS and ALARMS get plain plural labels, while the individual alarm limits
                // further down get labels of their own.
                case Protocol.Enumerations.DataField.FAULTS:
                    result = "faults";
                    break;
                case Protocol.Enumerations.DataField.ALARMS:
                    result = "alarms";
                    break;
                case Protocol.Enumerations.DataField.ADDRESS:
                    result = "device address";
                    break;
                case Protocol.Enumerations.DataField.PRODUCT_MAG:
                    result = "product magnet";
                    break;
                case Protocol.Enumerations.DataField.INTERFACE_MAG:
                    result = "interface magnet";
                    break;
                case Protocol.Enumerations.DataField.ROOF_MAG:
                    result = "HI limit magnet";
                    break;
                // Each TRIG_LVL member shares its case with the matching TRIG_LVL_SET member, so
                // both produce the same "trigger" text and the label alone cannot tell them apart.
                case Protocol.Enumerations.DataField.TRIG_LVL_0:
                case Protocol.Enumerations.DataField.TRIG_LVL_SET_0:
                    result = "trigger 0";
                    break;
                case Protocol.Enumerations.DataField.TRIG_LVL_1:
                case Protocol.Enumerations.DataField.TRIG_LVL_SET_1:
                    result = "trigger 1";
                    break;
                case Protocol.Enumerations.DataField.TRIG_LVL_2:
                case Protocol.Enumerations.DataField.TRIG_LVL_SET_2:
                    result = "trigger 2";
                    break;
                case Protocol.Enumerations.DataField.TRIG_LVL_3:
                case Protocol.Enumerations.DataField.TRIG_LVL_SET_3:
                    result = "trigger 3";
                    break;
                case Protocol.Enumerations.DataField.GRADIENT:
                    result = "gradient";
                    break;
                case Protocol.Enumerations.DataField.SIGNAL_GAIN:
                    result = "gain";
                    break;
                case Protocol.Enumerations.DataField.MIN_TRIG:
                    result = "minimum trigger";
                    break;
                case Protocol.Enumerations.DataField.SARA_BLANKING:
                    result = "sara blanking";
                    break;
                case Protocol.Enumerations.DataField.MAG_BLANKING:
                    result = "magnet blanking";
                    break;
                // Offsets and position deltas carry their number 0 to 3 directly in the fixed
                // text, matching the enum suffix; unlike the temperature groups below, no
                // arithmetic is involved.
                case Protocol.Enumerations.DataField.OFFSET_0:
                    result = "offset 0";
                    break;
                case Protocol.Enumerations.DataField.OFFSET_1:
                    result = "offset 1";
                    break;
                case Protocol.Enumerations.DataField.OFFSET_2:
                    result = "offset 2";
                    break;
                case Protocol.Enumerations.DataField.OFFSET_3:
                    result = "offset 3";
                    break;
                case Protocol.Enumerations.DataField.POS_DELTA_0:
                    result = "position delta 0";
                    break;
                case Protocol.Enumerations.DataField.POS_DELTA_1:
                    result = "position delta 1";
                    break;
                case Protocol.Enumerations.DataField.POS_DELTA_2:
                    result = "position delta 2";
                    break;
                case Protocol.Enumerations.DataField.POS_DELTA_3:
                    result = "position delta 3";
                    break;
                case Protocol.Enumerations.DataField.BLANKING_REF:
                    result = "blanking reference magnet";
                    break;
                case Protocol.Enumerations.DataField.THRESH_DELTA:
                    result = "threshold delta";
                    break;
                case Protocol.Enumerations.DataField.THRESH_PERCENT:
                    result = "threshold percentage";
                    break;
                case Protocol.Enumerations.DataField.BACKUP:
                    result = "factory backup";
                    break;
                case Protocol.Enumerations.DataField.DEFAULT:
                    result = "default values";
                    break;
                case Protocol.Enumerations.DataField.REBOOT:
                    result = "device reboot";
                    break;
                case Protocol.Enumerations.DataField.RESTORE:
                    result = "factory restore";
                    break;
                case Protocol.Enumerations.DataField.CRC:
                    result = "flash CRC";
                    break;
                case Protocol.Enumerations.DataField.TYPE:
                    result = "device type";
                    break;
                // These alarm labels match those of the ALARM_ cases further down word for word;
                // TEMP_HIGH and TEMP_LOW have no ALARM_ counterpart in this method.
                case Protocol.Enumerations.DataField.PRODUCT_HIGH:
                    result = "product high alarm";
                    break;
                case Protocol.Enumerations.DataField.PRODUCT_LOW:
                    result = "product low alarm";
                    break;
                case Protocol.Enumerations.DataField.INTERFACE_HIGH:
                    result = "interface high alarm";
                    break;
                case Protocol.Enumerations.DataField.INTERFACE_LOW:
                    result = "interface low alarm";
                    break;
                case Protocol.Enumerations.DataField.ROOF_HIGH:
                    result = "HI limit high alarm";
                    break;
                case Protocol.Enumerations.DataField.ROOF_LOW:
                    result = "HI limit low alarm";
                    break;
                case Protocol.Enumerations.DataField.TEMP_HIGH:
                    result = "temperature high alarm";
                    break;
                case Protocol.Enumerations.DataField.TEMP_LOW:
                    result = "temperature low alarm";
                    break;
                // The five unit fields get "units" labels; the unit codes they carry are not
                // interpreted here.
                case Protocol.Enumerations.DataField.VOL_UNIT:
                    result = "volume units";
                    break;
                case Protocol.Enumerations.DataField.DEN_UNIT:
                    result = "density units";
                    break;
                case Protocol.Enumerations.DataField.LEN_UNIT:
                    result = "length units";
                    break;
                case Protocol.Enumerations.DataField.TEMP_UNIT:
                    result = "temperature units";
                    break;
                case Protocol.Enumerations.DataField.MASS_UNIT:
                    result = "mass units";
                    break;
                // The five volume readings keep their acronyms unchanged, the same names
                // VolumeControl uses for its chart categories, while MASS is written out in
                // lowercase.
                case Protocol.Enumerations.DataField.GOVP:
                    result = "GOVP";
                    break;
                case Protocol.Enumerations.DataField.GOVI:
                    result = "GOVI";
                    break;
                case Protocol.Enumerations.DataField.GOVT:
                    result = "GOVT";
                    break;
                case Protocol.Enumerations.DataField.GOVU:
                    result = "GOVU";
                    break;
                case Protocol.Enumerations.DataField.NSVP:
                    result = "NSVP";
                    break;
                case Protocol.Enumerations.DataField.MASS:
                    result = "mass";
                    break;
                case Protocol.Enumerations.DataField.CORRECT_METH:
                    result = "temperature correction method";
                    break;
                case Protocol.Enumerations.DataField.API_GRAVITY:
                    result = "API gravity";
                    break;
                case Protocol.Enumerations.DataField.WORKING_CAP:
                    result = "working capacity";
                    break;
                case Protocol.Enumerations.DataField.TEC:
                    result = "TEC";
                    break;
                case Protocol.Enumerations.DataField.DENSITY:
                    result = "density";
                    break;
                case Protocol.Enumerations.DataField.REF_TEMP:
                    result = "reference temperature";
                    break;
                case Protocol.Enumerations.DataField.SPHERE_RADIUS:
                    result = "sphere radius";
                    break;
                case Protocol.Enumerations.DataField.SPHERE_OFFSET:
                    result = "sphere offset";
                    break;
                case Protocol.Enumerations.DataField.CALC_MODE:
                    result = "calculation mode";
                    break;
                case Protocol.Enumerations.DataField.AVERAGE_INTERVAL:
                    result = "average interval";
                    break;
                // This labels only the count; the strapping entries themselves are labelled by the
                // range checks after the switch.
                case Protocol.Enumerations.DataField.NUM_STRAP_ENTRIES:
                    result = "number of strapping entries";
                    break;
                // NUM_TEMPS and NUM_TEMP_AVGS label counts; individual sensors are labelled by the
                // TEMP_ groups below.
                case Protocol.Enumerations.DataField.NUM_TEMPS:
                    result = "number of temperature sensors";
                    break;
                case Protocol.Enumerations.DataField.NUM_TEMP_AVGS:
                    result = "number of temperature averages";
                    break;
                case Protocol.Enumerations.DataField.PV_ASSIGNMENT:
                    result = "primary variable assignment";
                    break;
                case Protocol.Enumerations.DataField.SV_ASSIGNMENT:
                    result = "secondary variable assignment";
                    break;
                case Protocol.Enumerations.DataField.TV_ASSIGNMENT:
                    result = "tertiary variable assignment";
                    break;
                // Zero, span and, further down, damping each exist for product, temperature and
                // interface, with one label per measurement.
                case Protocol.Enumerations.DataField.PRODUCT_ZERO:
                    result = "product zero";
                    break;
                case Protocol.Enumerations.DataField.TEMP_ZERO:
                    result = "temperature zero";
                    break;
                case Protocol.Enumerations.DataField.INTERFACE_ZERO:
                    result = "interface zero";
                    break;
                case Protocol.Enumerations.DataField.PRODUCT_SPAN:
                    result = "product span";
                    break;
                case Protocol.Enumerations.DataField.TEMP_SPAN:
                    result = "temperature span";
                    break;
                case Protocol.Enumerations.DataField.INTERFACE_SPAN:
                    result = "interface span";
                    break;
                // All 25 TEMP_ members share one label built by subtraction: field minus TEMP_1 is
                // the distance between their underlying values, cast to UInt16. TEMP_1 itself
                // gives "temperature sensor 0", and if the members are numbered consecutively,
                // TEMP_25 gives "temperature sensor 24"; a gap or reordering in the enum would
                // shift these numbers.
                case Protocol.Enumerations.DataField.TEMP_1:
                case Protocol.Enumerations.DataField.TEMP_2:
                case Protocol.Enumerations.DataField.TEMP_3:
                case Protocol.Enumerations.DataField.TEMP_4:
                case Protocol.Enumerations.DataField.TEMP_5:
                case Protocol.Enumerations.DataField.TEMP_6:
                case Protocol.Enumerations.DataField.TEMP_7:
                case Protocol.Enumerations.DataField.TEMP_8:
                case Protocol.Enumerations.DataField.TEMP_9:
                case Protocol.Enumerations.DataField.TEMP_10:
                case Protocol.Enumerations.DataField.TEMP_11:
                case Protocol.Enumerations.DataField.TEMP_12:
                case Protocol.Enumerations.DataField.TEMP_13:
                case Protocol.Enumerations.DataField.TEMP_14:
                case Protocol.Enumerations.DataField.TEMP_15:
                case Protocol.Enumerations.DataField.TEMP_16:
                case Protocol.Enumerations.DataField.TEMP_17:
                case Protocol.Enumerations.DataField.TEMP_18:
                case Protocol.Enumerations.DataField.TEMP_19:
                case Protocol.Enumerations.DataField.TEMP_20:
                case Protocol.Enumerations.DataField.TEMP_21:
                case Protocol.Enumerations.DataField.TEMP_22:
                case Protocol.Enumerations.DataField.TEMP_23:
                case Protocol.Enumerations.DataField.TEMP_24:
                case Protocol.Enumerations.DataField.TEMP_25:
                    result = "temperature sensor " + ((UInt16)(field - Protocol.Enumerations.DataField.TEMP_1)).ToString();
                    break;
                // TEMP_AVG gets a label of its own and is not numbered with the sensors.
                case Protocol.Enumerations.DataField.TEMP_AVG:
                    result = "average temperature";
                    break;
                // Same subtraction, against TEMP_POS_1, with " position" appended, so TEMP_POS_1
                // reads "temperature sensor 0 position"; numbering starts at 0 in every sensor
                // group.
                case Protocol.Enumerations.DataField.TEMP_POS_1:
                case Protocol.Enumerations.DataField.TEMP_POS_2:
                case Protocol.Enumerations.DataField.TEMP_POS_3:
                case Protocol.Enumerations.DataField.TEMP_POS_4:
                case Protocol.Enumerations.DataField.TEMP_POS_5:
                case Protocol.Enumerations.DataField.TEMP_POS_6:
                case Protocol.Enumerations.DataField.TEMP_POS_7:
                case Protocol.Enumerations.DataField.TEMP_POS_8:
                case Protocol.Enumerations.DataField.TEMP_POS_9:
                case Protocol.Enumerations.DataField.TEMP_POS_10:
                case Protocol.Enumerations.DataField.TEMP_POS_11:
                case Protocol.Enumerations.DataField.TEMP_POS_12:
                case Protocol.Enumerations.DataField.TEMP_POS_13:
                case Protocol.Enumerations.DataField.TEMP_POS_14:
                case Protocol.Enumerations.DataField.TEMP_POS_15:
                case Protocol.Enumerations.DataField.TEMP_POS_16:
                case Protocol.Enumerations.DataField.TEMP_POS_17:
                case Protocol.Enumerations.DataField.TEMP_POS_18:
                case Protocol.Enumerations.DataField.TEMP_POS_19:
                case Protocol.Enumerations.DataField.TEMP_POS_20:
                case Protocol.Enumerations.DataField.TEMP_POS_21:
                case Protocol.Enumerations.DataField.TEMP_POS_22:
                case Protocol.Enumerations.DataField.TEMP_POS_23:
                case Protocol.Enumerations.DataField.TEMP_POS_24:
                case Protocol.Enumerations.DataField.TEMP_POS_25:
                    result = "temperature sensor " + ((UInt16)(field - Protocol.Enumerations.DataField.TEMP_POS_1)).ToString() + " position";
                    break;
                // Intercept labels follow the same scheme counted from TEMP_INT_1, e.g. TEMP_INT_1
                // gives "temperature sensor 0 intercept".
                case Protocol.Enumerations.DataField.TEMP_INT_1:
                case Protocol.Enumerations.DataField.TEMP_INT_2:
                case Protocol.Enumerations.DataField.TEMP_INT_3:
                case Protocol.Enumerations.DataField.TEMP_INT_4:
                case Protocol.Enumerations.DataField.TEMP_INT_5:
                case Protocol.Enumerations.DataField.TEMP_INT_6:
                case Protocol.Enumerations.DataField.TEMP_INT_7:
                case Protocol.Enumerations.DataField.TEMP_INT_8:
                case Protocol.Enumerations.DataField.TEMP_INT_9:
                case Protocol.Enumerations.DataField.TEMP_INT_10:
                case Protocol.Enumerations.DataField.TEMP_INT_11:
                case Protocol.Enumerations.DataField.TEMP_INT_12:
                case Protocol.Enumerations.DataField.TEMP_INT_13:
                case Protocol.Enumerations.DataField.TEMP_INT_14:
                case Protocol.Enumerations.DataField.TEMP_INT_15:
                case Protocol.Enumerations.DataField.TEMP_INT_16:
                case Protocol.Enumerations.DataField.TEMP_INT_17:
                case Protocol.Enumerations.DataField.TEMP_INT_18:
                case Protocol.Enumerations.DataField.TEMP_INT_19:
                case Protocol.Enumerations.DataField.TEMP_INT_20:
                case Protocol.Enumerations.DataField.TEMP_INT_21:
                case Protocol.Enumerations.DataField.TEMP_INT_22:
                case Protocol.Enumerations.DataField.TEMP_INT_23:
                case Protocol.Enumerations.DataField.TEMP_INT_24:
                case Protocol.Enumerations.DataField.TEMP_INT_25:
                    result = "temperature sensor " + ((UInt16)(field - Protocol.Enumerations.DataField.TEMP_INT_1)).ToString() + " intercept";
                    break;
                // Slope labels count from TEMP_SLP_1, e.g. TEMP_SLP_1 gives "temperature sensor 0
                // slope".
                case Protocol.Enumerations.DataField.TEMP_SLP_1:
                case Protocol.Enumerations.DataField.TEMP_SLP_2:
                case Protocol.Enumerations.DataField.TEMP_SLP_3:
                case Protocol.Enumerations.DataField.TEMP_SLP_4:
                case Protocol.Enumerations.DataField.TEMP_SLP_5:
                case Protocol.Enumerations.DataField.TEMP_SLP_6:
                case Protocol.Enumerations.DataField.TEMP_SLP_7:
                case Protocol.Enumerations.DataField.TEMP_SLP_8:
                case Protocol.Enumerations.DataField.TEMP_SLP_9:
                case Protocol.Enumerations.DataField.TEMP_SLP_10:
                case Protocol.Enumerations.DataField.TEMP_SLP_11:
                case Protocol.Enumerations.DataField.TEMP_SLP_12:
                case Protocol.Enumerations.DataField.TEMP_SLP_13:
                case Protocol.Enumerations.DataField.TEMP_SLP_14:
                case Protocol.Enumerations.DataField.TEMP_SLP_15:
                case Protocol.Enumerations.DataField.TEMP_SLP_16:
                case Protocol.Enumerations.DataField.TEMP_SLP_17:
                case Protocol.Enumerations.DataField.TEMP_SLP_18:
                case Protocol.Enumerations.DataField.TEMP_SLP_19:
                case Protocol.Enumerations.DataField.TEMP_SLP_20:
                case Protocol.Enumerations.DataField.TEMP_SLP_21:
                case Protocol.Enumerations.DataField.TEMP_SLP_22:
                case Protocol.Enumerations.DataField.TEMP_SLP_23:
                case Protocol.Enumerations.DataField.TEMP_SLP_24:
                case Protocol.Enumerations.DataField.TEMP_SLP_25:
                    result = "temperature sensor " + ((UInt16)(field - Protocol.Enumerations.DataField.TEMP_SLP_1)).ToString() + " slope";
                    break;
                // ALARM_UNITS gets its own label, apart from the five unit fields above.
                case Protocol.Enumerations.DataField.ALARM_UNITS:
                    result = "alarm units";
                    break;
                // These limit labels repeat the wording of the PRODUCT_HIGH to ROOF_LOW cases
                // above, so a label alone does not show which of the two field sets it came from.
                case Protocol.Enumerations.DataField.ALARM_INTF_HIGH:
                    result = "interface high alarm";
                    break;
                case Protocol.Enumerations.DataField.ALARM_INTF_LOW:
                    result = "interface low alarm";
                    break;
                case Protocol.Enumerations.DataField.ALARM_PROD_HIGH:
                    result = "product high alarm";
                    break;
                case Protocol.Enumerations.DataField.ALARM_PROD_LOW:
                    result = "product low alarm";
                    break;
                case Protocol.Enumerations.DataField.ALARM_ROOF_HIGH:
                    result = "HI limit high alarm";
                    break;
                case Protocol.Enumerations.DataField.ALARM_ROOF_LOW:
                    result = "HI limit low alarm";
                    break;
                case Protocol.Enumerations.DataField.PRODUCT_DAMPING:
                    result = "product damping";
                    break;
                case Protocol.Enumerations.DataField.INTERFACE_DAMPING:
                    result = "interface damping";
                    break;
                case Protocol.Enumerations.DataField.TEMP_DAMPING:
                    result = "temperature damping";
                    break;
                // Fields not listed keep the empty string set at the start, unless a range check
                // below applies.
                default:
                    break;
            }

            // Strapping fields have no cases of their own: any value from STRAP_POSITION1 up to
            // but not including STRAP_VOLUME1 counts as a position, numbered from 0, e.g.
            // STRAP_POSITION1 + 3 gives "strapping position 3". These checks run after the switch
            // and overwrite its result, so a named case inside either range would lose its label.
            if (field >= Protocol.Enumerations.DataField.STRAP_POSITION1 && field < Protocol.Enumerations.DataField.STRAP_VOLUME1)
            {
                result = "strapping position " + ((UInt16)(field - Protocol.Enumerations.DataField.STRAP_POSITION1)).ToString();
            }
            else if (field >= Protocol.Enumerations.DataField.STRAP_VOLUME1 && field < Protocol.Enumerations.DataField.STRAP_VOLUME1 + 200)
            {
                // Volumes occupy the 200 values starting at STRAP_VOLUME1, so STRAP_VOLUME1 + 199
                // gives "strapping volume 199", while STRAP_VOLUME1 + 200 lies outside and keeps
                // whatever the switch produced.
                result = "strapping volume " + ((UInt16)(field - Protocol.Enumerations.DataField.STRAP_VOLUME1)).ToString();
            }

            return (result);
        }
    }
}
