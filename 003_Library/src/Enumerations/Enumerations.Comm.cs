/*
 * Declares the numeric codes used by the protocol code: HART frame-parsing states and command
 * numbers, bootloader commands and reply bytes, Modbus function codes, DDA delimiters, paged
 * register numbers and status codes, and a polling-period scale. Most enums give each member an
 * explicit number, so renaming or reordering those members leaves their values unchanged.
 * HartState and HartDeviceVariable are numbered implicitly and depend on declaration order
 * instead. Frequency derives later members from earlier ones, so one edit can rescale several
 * values.
 */
namespace Protocol.Enumerations
{
	/// <summary>
	/// States are numbered 0 through 8 in declaration order, from Delimiter = 0 up to Done = 8,
	/// following the order of fields in a HART frame. Inserting or moving a member shifts every
	/// later value, so any code that stores states as ints or compares them with &lt; or &gt; must
	/// be rechecked.
	/// </summary>
	public enum HartState : int
	{
		Delimiter,
		Address,
		ShortExpansionBytes,
		LongExpansionBytes,
		Command,
		ByteCount,
		Data,
		CheckByte,
		Done
	}
	/// <summary>
	/// Members are HART command numbers, and the list has gaps; for example, 0x04, 0x05 and 0x0A
	/// are absent. Casting a byte from a gap to HartCommand still succeeds but yields an unnamed
	/// value, so Enum.IsDefined is needed to tell a known command from an unknown one.
	/// </summary>
	public enum HartCommand
	{
		READ_UNIQUE_ID = 0x00,
		READ_PRIMARY_VARIABLE = 0x01,
		READ_LOOP_CUR_PCT_RANGE = 0x02,
		READ_DYN_VAR_LOOP_CUR = 0x03,
		WRITE_POLL_ADDR_SIGNALING = 0x06,
		READ_LOOP_CONFIG = 0x07,
		READ_DYN_VAR_CLASS = 0x08,
		READ_DEVICE_VAR_STATUS = 0x09,
		READ_UNIQUI_ID_TAG = 0x0B,
		READ_MSG = 0x0C,
		READ_TAG_DESC_DATE = 0x0D,
		READ_PRIMARY_VAR_INFO = 0x0E,

		READ_DEVICE_INFO = 0x0f,
		READ_FAN = 0x10,
		WRITE_MSG = 0x11,
		WRITE_TAG_DESC_DATE = 0x12,
		WRITE_FAN = 0x13,

		READ_LONG_TAG = 0x14,
		READ_UNIQUE_ID_LONG_TAG = 0x15,
		WRITE_LONG_TAG = 0x16,

		READ_DEVICE_VARS = 0x21,
		WRITE_PRIMARY_DAMPING = 0x22,
		WRITE_PRIMARY_RANGE = 0x23,
		WRITE_PRIMARY_UPPER = 0x24,
		WRITE_PRIMARY_LOWER = 0x25,
		RESET_CONFIG_CHANGED = 0x26,
		ENTER_FIXED_CUR = 0x28,
		PERFORM_SELF_TEST = 0x29,
		RESET = 0x2A,
		WRITE_PRIMARY_UNITS = 0x2C,

		TRIM_PRIMARY_ZERO = 0x2D,
		TRIM_PRIMARY_SPAN = 0x2E,
		READ_ADD_DEV_STATUS = 0x30,
		WRITE_PRIMARY_SN = 0x31,
		READ_DYN_VAR_ASSIGN = 0x32,
		WRITE_DYN_VAR_ASSIGN = 0x33,
		WRITE_DEV_VAR_UNITS = 0x35, //53
		
		READ_DEV_VAR_INFO = 0x36,		
		WRITE_DEV_VAR_DAMPING = 0x37,
		WRITE_DEV_VAR_SN = 0x38,

		WRITE_NUM_PREAMBLES = 0x3B,
		READ_ANALOG_OUTPUT = 0x3C,

		READ_ANALOG_CHANNELS = 0x3E,
		TRIM_LOOP_ZERO = 0x43,
		TRIM_LOOP_SPAN = 0x44,

		READ_DEV_VAR_TRIM_PTS = 0x50,
		READ_DEV_VAR_GUIDE = 0x51,
		WRITE_DEV_VAR_TRIM_PT = 0x52,
		RESET_DEV_VAR_TRIM = 0x53,

		WRITE_RTC = 0x59,
		READ_RTC = 0x5A,
		READ_DEV_STATS = 0x5F,
		WRITE_PRIMARY_ALARM = 0x64,

		/// <summary>
		/// From 0x80 (128) upward the numbers lie in the HART device-specific range, so their
		/// meaning comes from this device rather than from the standard.
		/// </summary>
		WRITE_INSTRUMENT_CONFIG = 0x80,
		READ_INSTRUMENT_CONFIG = 0x81,
		WRITE_FLOAT_OFFSET = 0x82,
		READ_FLOAT_OFFSET = 0x83,
		WRITE_LCD_SETTINGS = 0x84,
		READ_LCD_SETTINGS = 0x85,
		WRITE_MAG_CAL = 0x86,
		ENABLE_WRITE_PROTECT = 0x87,
		WRITE_CRC = 0x88,
		WRITE_REF_MAG = 0x89,
		WRITE_DEV_VAR_INFO = 0x8A,
		WRITE_DEV_VAR_TRIM = 0x8B,
		WRITE_MAG_OFFSET = 0x8C,
		READ_MAG_OFFSET = 0x8D,
		ENABLE_FACTORY = 0x8E,
		WRITE_BLANKING = 0x8F,
		READ_BLANKING = 0x90,
		WRITE_TEMP_SETTINGS = 0x91,
		READ_TEMP_SETTINGS = 0x92,

		WRITE_HW_REV = 0x93,
		READ_HW_REV = 0x94,
		WRITE_GAIN = 0x95,
		READ_GAIN = 0x96,
		WRITE_MAG_DELTA = 0x97,
		READ_MAG_DELTA = 0x98,
		
		WRITE_ADD_TEMP_SETTINGS = 0x99,
		READ_ADD_TEMP_SETTINGS = 0x9A,

		WRITE_TRIG_SETTINGS = 0x9B,
		READ_TRIG_SETTINGS = 0x9C,

		WRITE_DAC1_CAL = 0x9D,
		READ_DAC1_CAL = 0x9E,
		WRITE_DAC2_CAL = 0x9F,
		READ_DAC2_CAL = 0xA0,
		WRITE_IREAD_CAL = 0xA1,
		READ_IREAD_CAL = 0xA2,

		WRITE_UNIQUE_ID = 0xA3,

		WRITE_DEV_VAR_FAC_INFO = 0xA5,

		DEFAULT_RESET = 0xA6,
		FACTORY_SAVE = 0xA7,
		WRITE_ADD_CONFIG = 0xA8,
		READ_ADD_CONFIG = 0xA9,
		/// <summary>
		/// FACTORY_RESET = 0xB4 is the only value above 0xA9; no codes between them are named.
		/// </summary>
		FACTORY_RESET = 0xB4,
	}
	/// <summary>
	/// Implicitly numbered in declaration order, so PRODUCT_DV = 0, TEMPERATURE_DV = 1 and
	/// INTERFACE_DV = 2; reordering the members renumbers them.
	/// </summary>
	public enum HartDeviceVariable
	{
		PRODUCT_DV,
		TEMPERATURE_DV,
		INTERFACE_DV,
	}
	/// <summary>
	/// Only two response codes are named: SUCCESS = 0x00 and BUSY = 0x20 (32). Any other code cast
	/// to this type is an unnamed value, so a switch over it needs a default case.
	/// </summary>
	public enum HartResponse
	{
		SUCCESS = 0x00,
		BUSY = 0x20,
	}
	/// <summary>
	/// Values are explicit, so listing PRODUCT = 0x01 before CMD_GET_COMMANDS = 0x00 has no effect
	/// on numbering. No two members share a value.
	/// </summary>
	public enum BootCommand
	{
		PRODUCT =					0x01,
		CMD_GET_COMMANDS =			0x00,
		CMD_GET_ID =				0x02,
		CMD_GET_MEMORY =			0x11,
		CMD_GO =					0x21,
		CMD_SET_MEMORY =			0x31,
		CMD_SET_ERASE =				0x44,
		CMD_SET_PASSWORD =			0xA1,
		/// <summary>
		/// CMD_BOOT_ACK is 0x7F, which is not the same as BootDelimiter.ACK (0x79), so the two
		/// cannot be used in place of each other.
		/// </summary>
		CMD_BOOT_ACK = 0x7F,
	}
	/// <summary>
	/// A received byte equal to neither 0x79 nor 0x1F casts to an unnamed member, so code matching
	/// on these names meets a third case.
	/// </summary>
	public enum BootDelimiter
	{
		ACK = 0x79,
		NACK = 0x1F,
	}
	/// <summary>
	/// Members are the standard Modbus function codes; for example, 0x03 reads holding registers
	/// and 0x10 (16) writes multiple registers. No backing type is given, so the enum is int and
	/// needs a cast to fit a one-byte field.
	/// </summary>
	public enum ModbusCommand
	{
		READ_HOLDING_REG			= 0x03,
		READ_INPUT_REG				= 0x04,
		WRITE_SINGLE_REG			= 0x06,
		DIAGNOSTICS					= 0x08,
		WRITE_MULT_REG				= 0x10,
		REPORT_SLAVE_ID				= 0x11,
	}
	/// <summary>
	/// Values equal the ASCII control characters of the same names, from SOH = 0x01 to NAK = 0x15,
	/// so a received byte can be compared with them after a cast.
	/// </summary>
	public enum DDADelimiters
	{
		SOH = 0x01,
		STX = 0x02,
		ETX = 0x03,
		EOT = 0x04,
		ENQ = 0x05,
		ACK = 0x06,
		NAK = 0x15,
	}
	/// <summary>
	/// Each value packs a page and a command: the high byte is the page and the low byte is the
	/// command. Zero-page members therefore fit in 0x00–0xFF, and page 16 members start at 0x1000,
	/// because 0x10 = 16. For example, CMD_SET_ADDRESS_PTM = 0x1023 splits into page 0x10 and low
	/// byte 0x23, the same low byte as CMD_SET_ADDRESS_IN_HEX. Keeping only the low byte would lose
	/// the page, so the int backing is required.
	/// </summary>
	public enum DDARegister : int
	{
		// Zero Page, start at page 0
			CMD_GOTO_SLEEP				= 0x00,     //0x00
			CMD_GET_MODULEID			= 0x01,     //0x01
			CMD_CHANGE_ADDRESS			= 0x02,     //0x02
			CMD_GET_NUM_VCF_ENTRIES		= 0x06,     //0x06
			CMD_SET_NUM_VCF_ENTRIES		= 0x07,     //0x07
			CMD_GET_NUM_STRAP_ENTRIES	= 0x08,     //0x08
			CMD_SET_NUM_STRAP_ENTRIES	= 0x09,     //0x09
			CMD_GET_LEVEL1_1DECIMALS	= 0x0a,     //0x0A
			CMD_GET_LEVEL1_2DECIMALS	= 0x0b,     //0x0B
			CMD_GET_LEVEL1_3DECIMALS	= 0x0c,     //0x0C
			CMD_GET_LEVEL2_1DECIMALS	= 0x0d,     //0x0D
			CMD_GET_LEVEL2_2DECIMALS	= 0x0e,     //0x0E
			CMD_GET_LEVEL2_3DECIMALS	= 0x0f,     //0x0F

			CMD_GET_LEVEL1_2_1DECIMALS  = 0x10,     //0x10
			CMD_GET_LEVEL1_2_2DECIMALS  = 0x11,     //0x11
			CMD_GET_LEVEL1_2_3DECIMALS  = 0x12,     //0x12

			CMD_GET_TEMP_CORRECTION_METHOD = 0x13,  //0x13
			CMD_SET_TEMP_CORRECTION_METHOD = 0x14,  //0x14
			CMD_GET_VOL_CALC_MODE          = 0x15,  //0x15
			CMD_SET_VOL_CALC_MODE          = 0x16,  //0x16
			CMD_SET_ORDERING_NUMBER		   = 0x18,  //0x18

			CMD_GET_AVGTEMP_1_DEGREE		                   = 0x19,	//0x19
			CMD_GET_AVGTEMP_0_PT_2_DEGREE	                   = 0x1A,	//0x1A
			CMD_GET_AVGTEMP_0_PT_02_DEGREE	                   = 0x1B,	//0x1B

			CMD_GET_INDVTEMP_1_DEGREE		                   = 0x1C,	//0x1C
			CMD_GET_INDVTEMP_0_PT_2_DEGREE	                   = 0x1D,	//0x1D
			CMD_GET_INDVTEMP_0_PT_02_DEGREE	                   = 0x1E,	//0x1E

			CMD_GET_AVG_INDVTEMP_0_1_DEGREE		               = 0x1F,	//0x1F
			CMD_GET_AVG_INDVTEMP_0_PT_2_DEGREE	               = 0x20,	//0x20
			CMD_GET_AVG_INDVTEMP_0_PT_02_DEGREE	               = 0x21,	//0x21
			CMD_SET_ADDRESS_IN_HEX                             = 0x23,	//0x23
			CMD_GET_FASTAVG_INDVTEMP_0_1_DEGREE                = 0x25,	//0x25	
			CMD_SET_NOISE_REDUCTION_PARAMETERS                 = 0x26,	//0x26
			CMD_SET_MAGNET_BLANKING_TIME                       = 0x27,	//0x27
			
			CMD_GET_LEVEL1_0_PT_1_AVGTEMP_1_DEGREE             = 0x28,	//0x28
			CMD_GET_LEVEL1_0_PT_01_AVGTEMP_PT_2_DEGREE         = 0x29,	//0x29
			CMD_GET_LEVEL1_0_PT_001_AVGTEMP_PT_02_DEGREE       = 0x2A,	//0x2A
            				                   				   
			CMD_GET_LEVEL1_2_0_PT_1_AVGTEMP_1_DEGREE		   = 0x2B, //0x2B
			CMD_GET_LEVEL1_2_0_PT_01_AVGTEMP_PT_2_DEGREE	   = 0x2C, //0x2C
			CMD_GET_LEVEL1_2_0_PT_001_AVGTEMP_PT_02_DEGREE	   = 0x2D, //0x2D	

			CMD_GET_FACTORY_ZERO                               = 0x2F,	//0x2F
			CMD_GET_NOISE_REDUCTION_PARAMETERS                 = 0x30,	//0x30
			CMD_GET_MAGNET_BLANKING_TIME                       = 0x31,	//0x31
			CMD_SET_FACTORY_ZERO			                   = 0x32,	//0x32
			CMD_GET_HARDWARE_VERSION		                   = 0x33,	//0x33
			CMD_SET_HARDWARE_VERSION		                   = 0x34,	//0x34
			CMD_GET_REF_MAGNET_POS			                   = 0x35,	//0x35
			CMD_STAY_AWAKE					                   = 0x3C,	//0x3C
			CMD_SET_SERIALNUM_SOFTREV		                   = 0x3D,	//0x3D
			CMD_EEPROM_TEST					                   = 0x3F,	//0x3F
			CMD_GET_SPHERE_SETTINGS		                   = 0x41,	//0x41
			CMD_SET_SPHERE_SETTINGS		                   = 0x42,	//0x42
			CMD_GET_ALARM_UNITS     	                   = 0x43,	//0x43
			CMD_SET_ALARM_UNITS     	                   = 0x44,	//0x44
			CMD_GET_PRODUCT_ALARMS      	               = 0x45,	//0x45
			CMD_SET_PRODUCT_ALARMS      	               = 0x46,	//0x46
			CMD_GET_INTERFACE_ALARMS      		           = 0x47,	//0x47
			CMD_SET_INTERFACE_ALARMS      		           = 0x48,	//0x48
			CMD_GET_ROOF_ALARMS      					   = 0x49,	//0x49
			CMD_SET_ROOF_ALARMS      					   = 0x4A,	//0x4A  
			CMD_GET_NUM_FLOATS_RTDS                      	  = 0x4B,	//0x4B
			CMD_GET_GRADIENT							  = 0x4C,	//0x4C
			CMD_GET_ZERO_POS 						      = 0x4D,	//0x4D
			CMD_GET_RTD_POSITIONS 					      = 0x4E,	//0x4E  
			CMD_GET_SERIALNUM_SOFT_VER                    = 0x4F,	//0x4F
			CMD_GET_FIRMWARE_CONTROL_CODE 				  = 0x50,	//0x50
			CMD_GET_HWR_CONTROL_CODE 					  = 0x51,	//0x51
			CMD_SET_NUMRTD_AND_FLOATS 					  = 0x55,	//0x55  
			CMD_SET_GRADIENT 							  = 0x56,	//0x56
			CMD_SET_ZERO 						          = 0x57,	//0x57
			CMD_CALIBRATE 					              = 0x58,	//0x58
			CMD_SET_RTD_POSITIONS                        = 0x59,	//0x59 
			CMD_SET_FIRMWARE_CONTROL_CODE                = 0x5A,	//0x5A
			CMD_SET_HWR_CONTROL_CODE                     = 0x5B,	//0x5B 
			CMD_GET_STATUS                               = 0x5C,    //0x5C
			CMD_SET_REF_MAGNET_POS 					     = 0x5E,	//0x5E
			CMD_GET_LCD_SETTINGS						 = 0x5F,	//0x5F
			CMD_SET_LCD_SETTINGS                         = 0x60,	//0x60
			CMD_GET_BAUD_RATE                            = 0x61,	//0x61
			CMD_SET_BAUD_RATE                            = 0x62,	//0x62
			
			CMD_GET_EEPROM_TEST_RESULTS					 = 0x68,	//0x68
			CMD_SET_GAUGE_TYPE							 = 0x69,	//0x69
			CMD_GET_GAUGE_TYPE							 = 0x6A,	//0x6A
			CMD_GET_TRIGGER_LEVELS						 = 0x6B,	//0x6B
			CMD_GET_LEVELS_TEMPS_STATUS_TRIGGERS		 = 0x6C,	//0x6C
			CMD_GET_SOFTWARE_VERSION                     = 0x6D,	//0x6D

			CMD_GET_FIRST_LINEAR_TABLE_ENTRY_VALUE       = 0x6E,	//0x6E
			CMD_SET_LINEAR_TABLE_ENTRY_VALUE             = 0x6F,	//0x6F


			CMD_GET_NUMBER_OF_GAUGES                     = 0x71,	//0x71
			CMD_SET_NUMBER_OF_GAUGES                     = 0x72,	//0x72
			CMD_GET_TEMP_CORRECTION_FACTORS              = 0x73,	//0x73
			CMD_SET_TEMP_CORRECTION_FACTOR               = 0x74,	//0x74
			CMD_ENABLE_FILL_CHECK                        = 0x75,	//0x75
			CMD_SET_NUM_TEMPERATURE_AVERAGES             = 0x76,	//0x76
			CMD_GET_NUM_TEMPERATURE_AVERAGES			 = 0x77,	//0x77
			CMD_GET_SARA_BLANKING_WINDOW                 = 0x78,	//0x78
			CMD_SET_SARA_BLANKING_WINDOW                 = 0x79,	//0x79
			CMD_GET_MIN_TRIGGER_LEVEL                    = 0x7A,	//0x7A
			CMD_SET_MIN_TRIGGER_LEVEL                    = 0x7B,	//0x7B
			
			CMD_GET_NEXT_LINEAR_TABLE_ENTRY_VALUE        = 0x7C,	//0x7C 
			CMD_GET_NUM_LINEAR_TABLE_ENTRIES             = 0x7D,	//0x7D
			CMD_SET_NUM_LINEAR_TABLE_ENTRIES             = 0x7E,	//0x7E
			CMD_PERFORM_FILL_CHECK                       = 0x7F,	//0x7F
			
			CMD_SET_CONFIG_FLAGS                         = 0x80,	//0x80
			CMD_GET_BLANKING_REF                         = 0x81,	//0x81
			CMD_SET_BLANKING_REF                         = 0x82,	//0x82
			CMD_GET_THRESH_DELTA                         = 0x83,	//0x83
			CMD_SET_THRESH_DELTA                         = 0x84,	//0x84
			CMD_SET_TRIGGER_LEVELS                       = 0x85,	//0x85
			CMD_GET_TRIGGER_PERCENT                      = 0x86,	//0x86
			CMD_SET_TRIGGER_PERCENT                      = 0x87,	//0x87
			CMD_GET_TEMP_SETTINGS                        = 0x88,	//0x88
			CMD_SET_TEMP_SETTINGS                        = 0x89,	//0x89
			CMD_SET_ERROR_DETECTION                      = 0x8A,	//0x8A
			
			CMD_SET_PROGMODE                             = 0x90,	//0x90
			CMD_SET_REBOOT                               = 0x91,	//0x91
			CMD_GET_CONFIG_FLAGS                         = 0x92,	//0x92
			CMD_SET_EEPROM_RESET                         = 0x93,	//0x93
			CMD_GET_FAULT_FLAGS                          = 0x94,	//0x94
			CMD_SET_BACKUP                               = 0x95,	//0x95
			CMD_SET_DEFAULT_RESET                        = 0x96,	//0x96
			CMD_SET_FACTORY_RESET                       = 0x97,	//0x97

			DDA_ECKO_CMD								 = 0xC8,	//0xC8
			DDA_ECKO_DATA								 = 0xC9,	//0xC9

			/// <summary>
			/// CMD_LAST_ONE = 0xFF is the largest zero-page value, and every page 16 value is above
			/// it, so comparing a value with CMD_LAST_ONE separates the two pages.
			/// </summary>
			CMD_LAST_ONE								 = 0xFF,

		// Page 16, Start at Page 16	
			CMD_GET_DELIVERY_THRESHOLD_PTM                     = 0x1000  ,//0x1000
			CMD_GET_DELIVERY_DELAY_PTM                         = 0x1001  ,//0x1001
			CMD_GET_DATE_TIME_PTM                              = 0x1002  ,//0x1002
			CMD_GET_ADDRESS_PTM                                = 0x1003  ,//0x1003

			CMD_GET_AVG_TEMP_PT_001_PTM                        = 0x101F  ,//0x101F
			CMD_SET_DELIVERY_THRESHOLD_PTM                     = 0x1020  ,//0x1020
			CMD_SET_DELIVERY_DELAY_PTM                         = 0x1021  ,//0x1021
			CMD_SET_DATETIME_PTM                               = 0x1022  ,//0x1022
			CMD_SET_ADDRESS_PTM                                = 0x1023  ,//0x1023

			CMD_GET_DELIVERY_HISTORY_PTM                       = 0x1040  ,//0x1040 
			CMD_GET_READ_MEM_LOCATIONS_PTM                     = 0x1054  ,//0x1054 
			/// <summary>
			/// Its low byte 0x7F matches CMD_PERFORM_FILL_CHECK, the zero-page member with the same
			/// name apart from the suffix.
			/// </summary>
			CMD_PERFORM_FILL_CHECK_PTM						   = 0x107F	,//0x107F

	}
	/// <summary>
	/// Only two codes are defined, 0x00 for no error and 0x01 for a NACK. The int backing lets them
	/// be returned and compared as plain integers.
	/// </summary>
	public enum DDAStatus : int
	{
		DDA_ERR_NONE	    = 0x00,
		DDA_ERR_NACK		= 0x01,
	}
	/// <summary>
	/// Each value counts 20 ms periods: FREQ_20MS_CYCLE = 1, FREQ_100MS_CYCLE = 5, FREQ_200MS_CYCLE
	/// = 2 × 5 = 10, FREQ_1S_CYCLE = 5 × 10 = 50 (50 × 20 ms = 1 s), FREQ_2S_CYCLE = 100,
	/// FREQ_5S_CYCLE = 250 and FREQ_10S_CYCLE = 500. FREQ_0_CYCLE = 0 stands for zero periods.
	/// </summary>
	public enum Frequency:int
	{
		FREQ_0_CYCLE = 0,
		FREQ_20MS_CYCLE = 1,
		FREQ_100MS_CYCLE = 5,
		/// <summary>
		/// Derived members are constant expressions over earlier members, so changing
		/// FREQ_100MS_CYCLE rescales every member built on it, up to FREQ_10S_CYCLE.
		/// </summary>
		FREQ_200MS_CYCLE = 2 * FREQ_100MS_CYCLE,
		FREQ_1S_CYCLE = 5 * FREQ_200MS_CYCLE,
		FREQ_2S_CYCLE = 2 * FREQ_1S_CYCLE,
		FREQ_5S_CYCLE = 5 * FREQ_1S_CYCLE,
		FREQ_10S_CYCLE = 2 * FREQ_5S_CYCLE,

	};
}
