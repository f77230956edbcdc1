using System;
using System.Windows;

namespace LP_FieldSetup.Converter
{
    public static class FieldStringConverter
    {
        public static string Convert(Protocol.Enumerations.DataField field)
        {
            string result = "";

            switch (field)
            {
                case Protocol.Enumerations.DataField.SoftwareRevision:
                    result = "software revision";
                    break;
                case Protocol.Enumerations.DataField.HardwareRevision:
                    result = "hardware revision";
                    break;
                case Protocol.Enumerations.DataField.SerialNumber:
                    result = "serial number";
                    break;
                case Protocol.Enumerations.DataField.ConfigReg:
                    result = "configuration word";
                    break;
                case Protocol.Enumerations.DataField.ProductCalibration:
                    result = "product calibration";
                    break;
                case Protocol.Enumerations.DataField.InterfaceCalibration:
                    result = "interface calibration";
                    break;
                case Protocol.Enumerations.DataField.HilimitCalibration:
                    result = "HI limit calibration";
                    break;
                case Protocol.Enumerations.DataField.NumberOfFloats:
                    result = "number of floats";
                    break;
                case Protocol.Enumerations.DataField.BaudRate:
                    result = "baud rate";
                    break;
                case Protocol.Enumerations.DataField.Faults:
                    result = "faults";
                    break;
                case Protocol.Enumerations.DataField.Alarms:
                    result = "alarms";
                    break;
                case Protocol.Enumerations.DataField.Address:
                    result = "device address";
                    break;
                case Protocol.Enumerations.DataField.ProductMagnet:
                    result = "product magnet";
                    break;
                case Protocol.Enumerations.DataField.InterfaceMagnet:
                    result = "interface magnet";
                    break;
                case Protocol.Enumerations.DataField.HilimitMagnet:
                    result = "HI limit magnet";
                    break;
                case Protocol.Enumerations.DataField.Trigger0:
                case Protocol.Enumerations.DataField.ProductTrigger:
                    result = "trigger 0";
                    break;
                case Protocol.Enumerations.DataField.Trigger1:
                case Protocol.Enumerations.DataField.InterfaceTrigger:
                    result = "trigger 1";
                    break;
                case Protocol.Enumerations.DataField.Trigger2:
                case Protocol.Enumerations.DataField.HiLimitTrigger:
                    result = "trigger 2";
                    break;
                case Protocol.Enumerations.DataField.Trigger3:
                case Protocol.Enumerations.DataField.SpareTrigger:
                    result = "trigger 3";
                    break;
                case Protocol.Enumerations.DataField.Gradient:
                    result = "gradient";
                    break;
                case Protocol.Enumerations.DataField.Gain:
                    result = "gain";
                    break;
                case Protocol.Enumerations.DataField.MinimumTrigger:
                    result = "minimum trigger";
                    break;
                case Protocol.Enumerations.DataField.SaraBlanking:
                    result = "sara blanking";
                    break;
                case Protocol.Enumerations.DataField.MagnetBlanking:
                    result = "magnet blanking";
                    break;
                case Protocol.Enumerations.DataField.Offset0:
                    result = "offset 0";
                    break;
                case Protocol.Enumerations.DataField.Offset1:
                    result = "offset 1";
                    break;
                case Protocol.Enumerations.DataField.Offset2:
                    result = "offset 2";
                    break;
                case Protocol.Enumerations.DataField.Offset3:
                    result = "offset 3";
                    break;
                case Protocol.Enumerations.DataField.PositionDelta0:
                    result = "position delta 0";
                    break;
                case Protocol.Enumerations.DataField.PositionDelta1:
                    result = "position delta 1";
                    break;
                case Protocol.Enumerations.DataField.PositionDelta2:
                    result = "position delta 2";
                    break;
                case Protocol.Enumerations.DataField.PositionDelta3:
                    result = "position delta 3";
                    break;
                case Protocol.Enumerations.DataField.FixedBlankingRefMagPosn:
                    result = "blanking reference magnet";
                    break;
                case Protocol.Enumerations.DataField.ThresholdDelta:
                    result = "threshold delta";
                    break;
                case Protocol.Enumerations.DataField.ThresholdPercentage:
                    result = "threshold percentage";
                    break;
                case Protocol.Enumerations.DataField.FactoryBackup:
                    result = "factory backup";
                    break;
                case Protocol.Enumerations.DataField.DefaultValues:
                    result = "default values";
                    break;
                case Protocol.Enumerations.DataField.DeviceReboot:
                    result = "device reboot";
                    break;
                case Protocol.Enumerations.DataField.FactoryRestore:
                    result = "factory restore";
                    break;
                case Protocol.Enumerations.DataField.FlashCrc:
                    result = "flash CRC";
                    break;
                case Protocol.Enumerations.DataField.DeviceType:
                    result = "device type";
                    break;
                case Protocol.Enumerations.DataField.ProductHighAlarm:
                    result = "product high alarm";
                    break;
                case Protocol.Enumerations.DataField.ProductLowAlarm:
                    result = "product low alarm";
                    break;
                case Protocol.Enumerations.DataField.InterfaceHighAlarm:
                    result = "interface high alarm";
                    break;
                case Protocol.Enumerations.DataField.InterfaceLowAlarm:
                    result = "interface low alarm";
                    break;
                case Protocol.Enumerations.DataField.HiLimitHighAlarm:
                    result = "HI limit high alarm";
                    break;
                case Protocol.Enumerations.DataField.HiLimitLowAlarm:
                    result = "HI limit low alarm";
                    break;
                case Protocol.Enumerations.DataField.TemperatureHighAlarm:
                    result = "temperature high alarm";
                    break;
                case Protocol.Enumerations.DataField.TemperatureLowAlarm:
                    result = "temperature low alarm";
                    break;
                case Protocol.Enumerations.DataField.VolumeUnits:
                    result = "volume units";
                    break;
                case Protocol.Enumerations.DataField.DenistyUnits:
                    result = "density units";
                    break;
                case Protocol.Enumerations.DataField.LengthUnits:
                    result = "length units";
                    break;
                case Protocol.Enumerations.DataField.TemperatureUnits:
                    result = "temperature units";
                    break;
                case Protocol.Enumerations.DataField.MassUnits:
                    result = "mass units";
                    break;
                case Protocol.Enumerations.DataField.Gov:
                    result = "GOVP";
                    break;
                case Protocol.Enumerations.DataField.Goi:
                    result = "GOVI";
                    break;
                case Protocol.Enumerations.DataField.Got:
                    result = "GOVT";
                    break;
                case Protocol.Enumerations.DataField.Gou:
                    result = "GOVU";
                    break;
                case Protocol.Enumerations.DataField.Nsv:
                    result = "NSVP";
                    break;
                case Protocol.Enumerations.DataField.Mass:
                    result = "mass";
                    break;
                case Protocol.Enumerations.DataField.TecMethod:
                    result = "temperature correction method";
                    break;
                case Protocol.Enumerations.DataField.ApiGravity:
                    result = "API gravity";
                    break;
                case Protocol.Enumerations.DataField.TankWorkingCapacity:
                    result = "working capacity";
                    break;
                case Protocol.Enumerations.DataField.Tec:
                    result = "TEC";
                    break;
                case Protocol.Enumerations.DataField.Density:
                    result = "density";
                    break;
                case Protocol.Enumerations.DataField.ReferenceTemperature:
                    result = "reference temperature";
                    break;
                case Protocol.Enumerations.DataField.SphereRadius:
                    result = "sphere radius";
                    break;
                case Protocol.Enumerations.DataField.SphereOffset:
                    result = "sphere offset";
                    break;
                case Protocol.Enumerations.DataField.CalculationMode:
                    result = "calculation mode";
                    break;
                case Protocol.Enumerations.DataField.AverageInterval:
                    result = "average interval";
                    break;
                case Protocol.Enumerations.DataField.NumberOfStrappingEntries:
                    result = "number of strapping entries";
                    break;
                case Protocol.Enumerations.DataField.NumberOfTemperatures:
                    result = "number of temperature sensors";
                    break;
                case Protocol.Enumerations.DataField.NumberOfTemperatureAverages:
                    result = "number of temperature averages";
                    break;
                case Protocol.Enumerations.DataField.PrimaryAssignment:
                    result = "primary variable assignment";
                    break;
                case Protocol.Enumerations.DataField.SecondaryAssignment:
                    result = "secondary variable assignment";
                    break;
                case Protocol.Enumerations.DataField.TertiaryAssignment:
                    result = "tertiary variable assignment";
                    break;
                case Protocol.Enumerations.DataField.ProductZero:
                    result = "product zero";
                    break;
                case Protocol.Enumerations.DataField.TemperatureZero:
                    result = "temperature zero";
                    break;
                case Protocol.Enumerations.DataField.InterfaceZero:
                    result = "interface zero";
                    break;
                case Protocol.Enumerations.DataField.ProductSpan:
                    result = "product span";
                    break;
                case Protocol.Enumerations.DataField.TemperatureSpan:
                    result = "temperature span";
                    break;
                case Protocol.Enumerations.DataField.InterfaceSpan:
                    result = "interface span";
                    break;
                case Protocol.Enumerations.DataField.Temperature1:
                case Protocol.Enumerations.DataField.Temperature2:
                case Protocol.Enumerations.DataField.Temperature3:
                case Protocol.Enumerations.DataField.Temperature4:
                case Protocol.Enumerations.DataField.Temperature5:
                case Protocol.Enumerations.DataField.Temperature6:
                case Protocol.Enumerations.DataField.Temperature7:
                case Protocol.Enumerations.DataField.Temperature8:
                case Protocol.Enumerations.DataField.Temperature9:
                case Protocol.Enumerations.DataField.Temperature10:
                case Protocol.Enumerations.DataField.Temperature11:
                case Protocol.Enumerations.DataField.Temperature12:
                case Protocol.Enumerations.DataField.Temperature13:
                case Protocol.Enumerations.DataField.Temperature14:
                case Protocol.Enumerations.DataField.Temperature15:
                case Protocol.Enumerations.DataField.Temperature16:
                case Protocol.Enumerations.DataField.Temperature17:
                case Protocol.Enumerations.DataField.Temperature18:
                case Protocol.Enumerations.DataField.Temperature19:
                case Protocol.Enumerations.DataField.Temperature20:
                case Protocol.Enumerations.DataField.Temperature21:
                case Protocol.Enumerations.DataField.Temperature22:
                case Protocol.Enumerations.DataField.Temperature23:
                case Protocol.Enumerations.DataField.Temperature24:
                case Protocol.Enumerations.DataField.Temperature25:
                    result = "temperature sensor " + ((UInt16)(field - Protocol.Enumerations.DataField.Temperature1)).ToString();
                    break;
                case Protocol.Enumerations.DataField.AverageTemperature:
                    result = "average temperature";
                    break;
                case Protocol.Enumerations.DataField.TemperaturePosition1:
                case Protocol.Enumerations.DataField.TemperaturePosition2:
                case Protocol.Enumerations.DataField.TemperaturePosition3:
                case Protocol.Enumerations.DataField.TemperaturePosition4:
                case Protocol.Enumerations.DataField.TemperaturePosition5:
                case Protocol.Enumerations.DataField.TemperaturePosition6:
                case Protocol.Enumerations.DataField.TemperaturePosition7:
                case Protocol.Enumerations.DataField.TemperaturePosition8:
                case Protocol.Enumerations.DataField.TemperaturePosition9:
                case Protocol.Enumerations.DataField.TemperaturePosition10:
                case Protocol.Enumerations.DataField.TemperaturePosition11:
                case Protocol.Enumerations.DataField.TemperaturePosition12:
                case Protocol.Enumerations.DataField.TemperaturePosition13:
                case Protocol.Enumerations.DataField.TemperaturePosition14:
                case Protocol.Enumerations.DataField.TemperaturePosition15:
                case Protocol.Enumerations.DataField.TemperaturePosition16:
                case Protocol.Enumerations.DataField.TemperaturePosition17:
                case Protocol.Enumerations.DataField.TemperaturePosition18:
                case Protocol.Enumerations.DataField.TemperaturePosition19:
                case Protocol.Enumerations.DataField.TemperaturePosition20:
                case Protocol.Enumerations.DataField.TemperaturePosition21:
                case Protocol.Enumerations.DataField.TemperaturePosition22:
                case Protocol.Enumerations.DataField.TemperaturePosition23:
                case Protocol.Enumerations.DataField.TemperaturePosition24:
                case Protocol.Enumerations.DataField.TemperaturePosition25:
                    result = "temperature sensor " + ((UInt16)(field - Protocol.Enumerations.DataField.TemperaturePosition1)).ToString() + " position";
                    break;
                case Protocol.Enumerations.DataField.Intercept1:
                case Protocol.Enumerations.DataField.Intercept2:
                case Protocol.Enumerations.DataField.Intercept3:
                case Protocol.Enumerations.DataField.Intercept4:
                case Protocol.Enumerations.DataField.Intercept5:
                case Protocol.Enumerations.DataField.Intercept6:
                case Protocol.Enumerations.DataField.Intercept7:
                case Protocol.Enumerations.DataField.Intercept8:
                case Protocol.Enumerations.DataField.Intercept9:
                case Protocol.Enumerations.DataField.Intercept10:
                case Protocol.Enumerations.DataField.Intercept11:
                case Protocol.Enumerations.DataField.Intercept12:
                case Protocol.Enumerations.DataField.Intercept13:
                case Protocol.Enumerations.DataField.Intercept14:
                case Protocol.Enumerations.DataField.Intercept15:
                case Protocol.Enumerations.DataField.Intercept16:
                case Protocol.Enumerations.DataField.Intercept17:
                case Protocol.Enumerations.DataField.Intercept18:
                case Protocol.Enumerations.DataField.Intercept19:
                case Protocol.Enumerations.DataField.Intercept20:
                case Protocol.Enumerations.DataField.Intercept21:
                case Protocol.Enumerations.DataField.Intercept22:
                case Protocol.Enumerations.DataField.Intercept23:
                case Protocol.Enumerations.DataField.Intercept24:
                case Protocol.Enumerations.DataField.Intercept25:
                    result = "temperature sensor " + ((UInt16)(field - Protocol.Enumerations.DataField.Intercept1)).ToString() + " intercept";
                    break;
                case Protocol.Enumerations.DataField.Slope1:
                case Protocol.Enumerations.DataField.Slope2:
                case Protocol.Enumerations.DataField.Slope3:
                case Protocol.Enumerations.DataField.Slope4:
                case Protocol.Enumerations.DataField.Slope5:
                case Protocol.Enumerations.DataField.Slope6:
                case Protocol.Enumerations.DataField.Slope7:
                case Protocol.Enumerations.DataField.Slope8:
                case Protocol.Enumerations.DataField.Slope9:
                case Protocol.Enumerations.DataField.Slope10:
                case Protocol.Enumerations.DataField.Slope11:
                case Protocol.Enumerations.DataField.Slope12:
                case Protocol.Enumerations.DataField.Slope13:
                case Protocol.Enumerations.DataField.Slope14:
                case Protocol.Enumerations.DataField.Slope15:
                case Protocol.Enumerations.DataField.Slope16:
                case Protocol.Enumerations.DataField.Slope17:
                case Protocol.Enumerations.DataField.Slope18:
                case Protocol.Enumerations.DataField.Slope19:
                case Protocol.Enumerations.DataField.Slope20:
                case Protocol.Enumerations.DataField.Slope21:
                case Protocol.Enumerations.DataField.Slope22:
                case Protocol.Enumerations.DataField.Slope23:
                case Protocol.Enumerations.DataField.Slope24:
                case Protocol.Enumerations.DataField.Slope25:
                    result = "temperature sensor " + ((UInt16)(field - Protocol.Enumerations.DataField.Slope1)).ToString() + " slope";
                    break;
                case Protocol.Enumerations.DataField.AlarmUnits:
                    result = "alarm units";
                    break;
                case Protocol.Enumerations.DataField.AlarmInterfaceHighAlarm:
                    result = "interface high alarm";
                    break;
                case Protocol.Enumerations.DataField.AlarmInterfaceLowAlarm:
                    result = "interface low alarm";
                    break;
                case Protocol.Enumerations.DataField.AlarmProductHighAlarm:
                    result = "product high alarm";
                    break;
                case Protocol.Enumerations.DataField.AlarmProductLowAlarm:
                    result = "product low alarm";
                    break;
                case Protocol.Enumerations.DataField.AlarmHighLevelHighAlarm:
                    result = "HI limit high alarm";
                    break;
                case Protocol.Enumerations.DataField.AlarmHighLevelLowAlarm:
                    result = "HI limit low alarm";
                    break;
                case Protocol.Enumerations.DataField.ProductDamping:
                    result = "product damping";
                    break;
                case Protocol.Enumerations.DataField.InterfaceDamping:
                    result = "interface damping";
                    break;
                case Protocol.Enumerations.DataField.TemperatureDamping:
                    result = "temperature damping";
                    break;
                default:
                    break;
            }

            if (field >= Protocol.Enumerations.DataField.StrappingPosition1 && field < Protocol.Enumerations.DataField.StrappingVolume1)
            {
                result = "strapping position " + ((UInt16)(field - Protocol.Enumerations.DataField.StrappingPosition1)).ToString();
            }
            else if (field >= Protocol.Enumerations.DataField.StrappingVolume1 && field < Protocol.Enumerations.DataField.DeviceAddress)
            {
                result = "strapping volume " + ((UInt16)(field - Protocol.Enumerations.DataField.StrappingVolume1)).ToString();
            }

            return (result);
        }
    }
}
