/*
 * Holds one bar's category and value and raises PropertyChanged with the property's name after
 * each assignment, so a bound chart can redraw the bar; the event fires even when the new value
 * equals the old.
 */
using System.ComponentModel;

namespace Library
{
    /// <summary>
    /// One bar of a chart: its category name and its value.
    /// </summary>
    public class ChartData : INotifyPropertyChanged
    {
        private string category;
        private float number;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Category
        {
            get { return category; }
            set { category = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Category")); }
        }

        public float Number
        {
            get { return number; }
            set { number = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Number")); }
        }
    }
}
