/*
 * Declares what a view must provide: showing and hiding modal, port and settings dialogs,
 * displaying running, service and update state, and setting boot time, status, file size,
 * operation text, progress and controls.
 */
using Library.Enumeration;
using System;

namespace Library.Interface
{
    public interface IView
    {
        void HideDialog();
        void HidePortDialog();
        void HideSettingsPanel();
        void ShowRunningState(bool isRunning);
        void ShowServiceState(bool position, bool temperature, bool volume, bool analog);
        void ShowControls();
        /// <summary>
        /// Callers that omit the content argument get ModalDlgContent.OkOnly.
        /// </summary>
        void ShowDialog(string message, ModalDlgContent content = ModalDlgContent.OkOnly);
        void ShowPortDialog(string message);
        void ShowSettings();
        void ShowSettingsPanel(SettingsType settings);
        void ShowUpdate(bool update);
        void SetBootTime(TimeSpan time);
        void SetBootStatus(float size, float count);
        void SetBootFileSize(float size);
        void SetBootOperation(string str);
        void SetBootProgress(double value);
        void SetBootControls(bool setting);
    }
}
