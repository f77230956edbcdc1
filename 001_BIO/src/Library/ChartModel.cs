using System.Collections.ObjectModel;

namespace Library
{
    /// <summary>
    /// The series a chart shows (the chart controls' DataContext).
    /// </summary>
    public class ChartModel
    {
        public ObservableCollection<ChartSeries> Series { get; } = new ObservableCollection<ChartSeries>();
    }
}
