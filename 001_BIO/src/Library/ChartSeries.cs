/*
 * Pairs a series name with its bars and raises PropertyChanged with the property's name after
 * either property is set, even when it is set to the same value.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Library
{
    /// <summary>
    /// A named series of chart bars.
    /// </summary>
    public class ChartSeries : INotifyPropertyChanged
    {
        private string displayName;
        private ObservableCollection<ChartData> items;

        public event PropertyChangedEventHandler PropertyChanged;

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("DisplayName")); }
        }

        public ObservableCollection<ChartData> Items
        {
            get { return items; }
            // Only replacing the whole collection raises Items here; bars added to or removed from
            // the collection are reported by the ObservableCollection's own events instead.
            set { items = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Items")); }
        }
    }
}
