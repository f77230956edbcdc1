/*
 * Declares a contract of thirteen Get methods and thirteen Set methods, one of each for every
 * LLDevice data type listed. Every method returns void, so values pass only through the ref
 * argument. The interface itself imposes no order between the calls.
 */
using System.Windows;
using System.Windows.Controls;
using Library;

namespace LP_FieldSetup.Controls
{
    public interface IDataControl
    {
        /// <summary>
        /// Because the parameter is ref rather than out, the caller must assign the variable before
        /// calling. An implementation may read its prior contents or replace them.
        /// </summary>
        void GetConfigurationData(ref LLDevice.ConfigurationData data);
        void GetCurrentConfigData(ref LLDevice.CurrentConfigData data);
        void GetCurrentData(ref LLDevice.CurrentData data);
        void GetFaultData(ref LLDevice.FaultData data);
        void GetAlarmData(ref LLDevice.AlarmData data);
        void GetLevelData(ref LLDevice.LevelData data);
        void GetPositionData(ref LLDevice.PositionData data);
        void GetSignalData(ref LLDevice.SignalData data);
        void GetTemperatureData(ref LLDevice.TemperatureData data);
        void GetTempSettingsData(ref LLDevice.TempSettingsData data);
        void GetVolumeConfigData(ref LLDevice.VolumeConfigData data);
        void GetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data);
        void GetVolumeData(ref LLDevice.VolumeData data);
        /// <summary>
        /// A Set receives the caller's variable by reference, so any change the implementation
        /// makes to it is visible to the caller afterwards.
        /// </summary>
        void SetConfigurationData(ref LLDevice.ConfigurationData data);
        void SetCurrentConfigData(ref LLDevice.CurrentConfigData data);
        void SetCurrentData(ref LLDevice.CurrentData data);
        void SetFaultData(ref LLDevice.FaultData data);
        void SetLevelData(ref LLDevice.LevelData data);
        void SetPositionData(ref LLDevice.PositionData data);
        void SetSignalData(ref LLDevice.SignalData data);
        void SetTemperatureData(ref LLDevice.TemperatureData data);
        void SetTempSettingsData(ref LLDevice.TempSettingsData data);
        void SetVolumeConfigData(ref LLDevice.VolumeConfigData data);
        void SetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data);
        void SetVolumeData(ref LLDevice.VolumeData data);
        /// <summary>
        /// SetAlarmData sits apart from GetAlarmData, but member order in an interface has no
        /// effect, so implementers only need to match the signature.
        /// </summary>
        void SetAlarmData(ref LLDevice.AlarmData data);
    }
}
