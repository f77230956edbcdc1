using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Library.Enumeration;
using Microsoft.Win32;

namespace Library
{
    /// <summary>
    /// Files of the program: the settings backup file (.mds, one NAME=value line per setting,
    /// names from BackupKeyConverter), the strapping table (.mst, one position,volume line
    /// per entry), firmware files, and the file dialogs.
    /// </summary>
    public static class FileManager
    {
        public static bool SaveRestorationFile(string path, List<RestoreItem> list)
        {
            List<string> lines = new List<string>();
            foreach (RestoreItem item in list)
            {
                lines.Add(BackupKeyConverter.Convert(item.Key) + "=" + item.Value);
            }
            return WriteLines(path, lines);
        }

        /// <summary>
        /// Reads a settings file; lines that are not NAME=value with a name BackupKeyConverter knows are skipped.
        /// </summary>
        public static List<RestoreItem> ImportRestorationFile(string path)
        {
            List<RestoreItem> list = new List<RestoreItem>();
            foreach (string line in ReadLines(path))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    BackupKeys key = BackupKeyConverter.Convert(line.Substring(0, split));
                    if (BackupKeys.LAST_STEP != key)
                    {
                        list.Add(new RestoreItem(key, line.Substring(split + 1)));
                    }
                }
            }
            return list;
        }

        public static bool ExportStrappingTableFile(string path, List<StrappingTableEntry> list)
        {
            List<string> lines = new List<string>();
            foreach (StrappingTableEntry entry in list)
            {
                lines.Add(entry.Position.ToString("R", CultureInfo.InvariantCulture) + "," + entry.Volume.ToString("R", CultureInfo.InvariantCulture));
            }
            return WriteLines(path, lines);
        }

        /// <summary>
        /// Reads a strapping table; lines that are not two numbers are skipped.
        /// </summary>
        public static List<StrappingTableEntry> ImportStrappingTableFile(string path)
        {
            List<StrappingTableEntry> list = new List<StrappingTableEntry>();
            foreach (string line in ReadLines(path))
            {
                string[] values = line.Split(',');
                double position, volume;
                if (values.Length == 2
                    && double.TryParse(values[0], NumberStyles.Float, CultureInfo.InvariantCulture, out position)
                    && double.TryParse(values[1], NumberStyles.Float, CultureInfo.InvariantCulture, out volume))
                {
                    list.Add(new StrappingTableEntry(position, volume));
                }
            }
            return list;
        }

        public static byte[] GetFileBytes(string path)
        {
            return File.ReadAllBytes(path);
        }

        public static bool FileExists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// Asks for a file to write; null when cancelled.
        /// </summary>
        public static string GetSaveFilePath(string filter)
        {
            SaveFileDialog dialog = new SaveFileDialog { Filter = filter };
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }

        /// <summary>
        /// Asks for a file to read; null when cancelled.
        /// </summary>
        public static string GetFilePath(string filter)
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = filter };
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }

        private static bool WriteLines(string path, List<string> lines)
        {
            try
            {
                File.WriteAllLines(path, lines);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The file's lines; none when it can't be read (the importers then hand on an empty list).
        /// </summary>
        private static string[] ReadLines(string path)
        {
            try
            {
                return File.ReadAllLines(path);
            }
            catch (Exception)
            {
                return new string[0];
            }
        }
    }
}
