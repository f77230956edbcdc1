namespace LLDevice
{
    // The data link ComDevice.Initialize opens; each one is spoken by one device class (see ComDevice.Initialize).
    public enum DeviceProtocol
    {
        LP3ACS,         // DemoDevice (no port)
        LP3AAS,         // DDADevice
        LP3MBS,         // ModbusDevice
        LP3ACSTCP,      // USTDDevice
        LP3B02S,        // HartDevice
        LP3B07S,        // SILDevice
        DEFAULT         // BootDevice (boot loader)
    }

    // The groups of gauge data, passed by ref and copied. Lengths, temperatures and volumes are in the
    // gauge's units (Units fields); alarm limits are kept at ten times the shown value, as the controls expect.
    public struct PositionData
    {
        public float Product, Interface, Roof;
        public uint Units;
    }

    public struct TemperatureData
    {
        public uint Number, Units;
        public float Average;
        public float Temperature1, Temperature2, Temperature3, Temperature4, Temperature5, Temperature6, Temperature7, Temperature8,
            Temperature9, Temperature10, Temperature11, Temperature12, Temperature13, Temperature14, Temperature15, Temperature16;
    }

    public struct VolumeData
    {
        public float GOVP, GOVI, GOVT, GOVU, NSVP, Mass;
        public uint VolumeUnits, MassUnits;
    }

    public struct CurrentData
    {
        public float LoopCurrent1, LoopCurrent2, LoopPercent1, LoopPercent2;
    }

    public struct FaultData
    {
        public uint Flags;
    }

    public struct AlarmData
    {
        public uint Flags;
    }

    public struct LevelData
    {
        public uint Units, Averages, AlarmUnits;
        public uint Mode;                   // 0 = write the offsets, 1 = calibrate to the current level
        public uint WriteUnits;             // 1 = write the units first
        public uint WriteOffsets;           // bits 1, 2, 4: which offset (or calibration) to write
        public float Level1Offset, Level2Offset, Level3Offset, Level1Delta, Level2Delta, Level3Delta;
        public float ProductCalibration, InterfaceCalibration, RoofCalibration;
        public float ProductHighAlarm, ProductLowAlarm, InterfaceHighAlarm, InterfaceLowAlarm, RoofHighAlarm, RoofLowAlarm;
    }

    public struct SignalData
    {
        public float Gradient;
        public uint Gain, MinTrigger, SaraBlanking, MagnetBlanking, ThresholdDelta, TriggerPercent, ReferenceMagnet;
    }

    public struct TempSettingsData
    {
        public uint Units, Number, NumberAverages, WriteUnits;
        public float AvgTempHighAlarm, AvgTempLowAlarm;
        public float Position1, Position2, Position3, Position4, Position5, Position6, Position7, Position8,
            Position9, Position10, Position11, Position12, Position13, Position14, Position15, Position16;
        public float Slope1, Slope2, Slope3, Slope4, Slope5, Slope6, Slope7, Slope8,
            Slope9, Slope10, Slope11, Slope12, Slope13, Slope14, Slope15, Slope16;
        public float Intercept1, Intercept2, Intercept3, Intercept4, Intercept5, Intercept6, Intercept7, Intercept8,
            Intercept9, Intercept10, Intercept11, Intercept12, Intercept13, Intercept14, Intercept15, Intercept16;
    }

    public struct VolumeConfigData
    {
        public uint VolumeUnits, DensityUnits, MassUnits, CorrectMethod, CalcMode, WriteUnits;
        public float APIGravity, WorkingCapacity, TEC, Density, ReferenceTemp, SphereRadius, SphereOffset;
    }

    public unsafe struct VolumeStrappingTableData
    {
        public const int MaxEntries = 200;
        public uint Number;
        public uint WriteTable;             // 1 = write the entries too
        public fixed double Position[MaxEntries];
        public fixed double Volume[MaxEntries];
    }

    public struct ConfigurationData
    {
        public uint Configuration, Baud, Address, SerialNumber;
        public float SWRevision;

        // the serial number as text
        public override string ToString()
        {
            return SerialNumber.ToString();
        }

        // sets the serial number from its text
        public void ToArray(string serial)
        {
            uint number;
            if (uint.TryParse(serial, out number))
            {
                SerialNumber = number;
            }
        }
    }

    public struct CurrentConfigData
    {
        public float ProductZero, ProductSpan, InterfaceZero, InterfaceSpan, TemperatureZero, TemperatureSpan;
        public float ProductDamping, InterfaceDamping, TemperatureDamping;
        public uint PrimaryVariable, SecondaryVariable, TertiaryVariable;
        public uint ProductUnits, InterfaceUnits, TemperatureUnits;
    }

    // All the gauge's data in one place (a struct, so a control's copy is never null).
    public struct DeviceDataModel
    {
        public PositionData positionData;
        public TemperatureData temperatureData;
        public VolumeData volumeData;
        public CurrentData currentData;
        public FaultData faultData;
        public AlarmData alarmData;
        public LevelData levelData;
        public SignalData signalData;
        public TempSettingsData tempSettingsData;
        public VolumeConfigData volumeConfigData;
        public VolumeStrappingTableData volumeStrappingTableData;
        public ConfigurationData configurationData;
        public CurrentConfigData currentConfigData;
    }
}
