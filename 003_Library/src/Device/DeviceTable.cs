/*
 * Holds device entries in a list and serializes every access by locking on that list, handing
 * readers a copied array or a count rather than the live list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Protocol.Device
{
    public class DeviceTable
    {
        /// <summary>
        /// Also the lock object for every method.
        /// </summary>
        private List<DeviceTableEntry> Entries;
        public DeviceTable()
        {
            this.Entries = new List<DeviceTableEntry>();
        }
        public void Clear()
        {
            lock (Entries)
            {
                Entries.Clear();
            }
        }
        /// <summary>
        /// The returned array is a snapshot that later inserts or removals do not change.
        /// </summary>
        public DeviceTableEntry[] GetEntryArray()
        {
            DeviceTableEntry[] Result = null;
            lock (Entries)
            {
                Result = Entries.ToArray();
            }
            return Result;
        }
        public uint GetNumberEntries()
        {
            uint Result = 0;
            lock (Entries)
            {
                Result = (uint)Entries.Count;
            }
            return Result;
        }
        /// <summary>
        /// Nulls are rejected with false; duplicates are accepted.
        /// </summary>
        public bool Insert(DeviceTableEntry entry)
        {
            bool Result = false;
            if (entry != null)
            {
                lock (Entries)
                {
                    Entries.Add(entry);
                }
                Result = true;
            }
            return Result;
        }
        public void Remove(DeviceTableEntry entry)
        {
            if (entry != null)
            {
                lock (Entries)
                {
                    // Removes only the first match; with none, FirstOrDefault yields null, which
                    // Remove never finds because Insert refuses nulls.
                    Entries.Remove(Entries.FirstOrDefault(e => e == entry));
                }
            }
        }
    }
}
