namespace Protocol.Device {
    using Protocol.Enumerations;

    // The device classes' store: for each field, the last value the device read or wrote,
    // its status and its time (the args' Time, seconds since the device started).
    // LAST_FIELD (and anything past it) is never stored.
    public class DataBase {
        /// <summary>
        /// One slot for each DataField below LAST_FIELD, indexed by the enum's integer value. The
        /// array is never reassigned, which is why it can serve as the lock for every method.
        /// </summary>
        private DataBaseArgs[] Fields = new DataBaseArgs[(int)DataField.LAST_FIELD];

        public DataBase() {
            this.Initialize();
        }

        /// <summary>
        /// Puts a fresh InValid entry in every slot. Calling it again discards all stored values
        /// and times. It always returns true.
        /// </summary>
        public bool Initialize() {
            lock (this.Fields) {
                for (int i = 0; i < this.Fields.Length; i++) {
                    this.Fields[i] = new DataBaseArgs { field = (DataField)i, status = DataStatus.InValid };
                }
            }
            return true;
        }

        // Fills value, status and time of args.field; true when the field holds a valid value.
        public bool Select(ref DataBaseArgs args) {
            bool ret = false;
            // For a field outside the stored range, args is left untouched and the result is
            // false.
            if (IsStored(args.field)) {
                lock (this.Fields) {
                    DataBaseArgs entry = this.Fields[(int)args.field];
                    args.value = entry.value;
                    args.status = entry.status;
                    args.time = entry.time;
                    // Value, status and time are copied even for an InValid entry, so only the
                    // return value says whether the value can be used.
                    ret = (DataStatus.Valid == entry.status);
                }
            }
            return ret;
        }

        /// <summary>
        /// A field outside the stored range is dropped without error, and the caller gets no sign
        /// that nothing was kept.
        /// </summary>
        public void Update(DataField field, uint value, DataStatus status, int time) {
            if (IsStored(field)) {
                lock (this.Fields) {
                    DataBaseArgs entry = this.Fields[(int)field];
                    entry.value = value;
                    entry.status = status;
                    // A negative time wraps on this cast: -1 is stored as 4294967295.
                    entry.time = (uint)time;
                }
            }
        }

        /// <summary>
        /// Changes only the status; the stored value and time stay as they were.
        /// </summary>
        public void UpdateStatus(DataField field, DataStatus status) {
            if (IsStored(field)) {
                lock (this.Fields) {
                    this.Fields[(int)field].status = status;
                }
            }
        }

        // The configuration word goes to the CONFIGURATION field.
        public void UpdateConfiguration(uint value, DataStatus status, int time) {
            this.Update(DataField.CONFIGURATION, value, status, time);
        }

        /// <summary>
        /// The bounds check shared by every accessor: from 0 up to, but not including, LAST_FIELD.
        /// </summary>
        private static bool IsStored(DataField field) {
            return (0 <= field) && (DataField.LAST_FIELD > field);
        }
    }
}
