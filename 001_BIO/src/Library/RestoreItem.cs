using Library.Enumeration;

namespace Library
{
    /// <summary>
    /// One setting of the settings backup (restoration) file.
    /// </summary>
    public class RestoreItem
    {
        public BackupKeys Key { get; private set; }
        public string Value { get; private set; }

        public RestoreItem(BackupKeys key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
