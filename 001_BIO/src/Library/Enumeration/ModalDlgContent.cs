namespace Library.Enumeration
{
    /// <summary>
    /// What the modal dialog shows: message buttons, or a boot loader page
    /// </summary>
    public enum ModalDlgContent
    {
        Indeterminate,
        OkOnly,
        OkCancel,
        CancelOnly,
        Authentication,
        Flash,
        FlashStatus
    }
}
