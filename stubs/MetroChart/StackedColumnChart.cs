// Stand-in for the stacked column chart of the third-party De.TorstenMandelkow.MetroChart library
// (StackedColumnChart, ChartSeries, ResourceDictionaryCollection): it holds the series, their values
// and the palette with the members the program's XAML and code use; it draws nothing.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace De.TorstenMandelkow.MetroChart
{
    public class ResourceDictionaryCollection : ObservableCollection<ResourceDictionary>
    {
    }

    public class ChartSeries : ItemsControl
    {
        public static readonly DependencyProperty SeriesTitleProperty =
            DependencyProperty.Register("SeriesTitle", typeof(string), typeof(ChartSeries));
        public static readonly DependencyProperty DisplayMemberProperty =
            DependencyProperty.Register("DisplayMember", typeof(string), typeof(ChartSeries));
        public static readonly DependencyProperty ValueMemberProperty =
            DependencyProperty.Register("ValueMember", typeof(string), typeof(ChartSeries));

        public string SeriesTitle
        {
            get { return (string)GetValue(SeriesTitleProperty); }
            set { SetValue(SeriesTitleProperty, value); }
        }

        public string DisplayMember
        {
            get { return (string)GetValue(DisplayMemberProperty); }
            set { SetValue(DisplayMemberProperty, value); }
        }

        public string ValueMember
        {
            get { return (string)GetValue(ValueMemberProperty); }
            set { SetValue(ValueMemberProperty, value); }
        }
    }

    public class StackedColumnChart : Control
    {
        public static readonly DependencyProperty ChartTitleProperty =
            DependencyProperty.Register("ChartTitle", typeof(string), typeof(StackedColumnChart));
        public static readonly DependencyProperty SeriesSourceProperty =
            DependencyProperty.Register("SeriesSource", typeof(IEnumerable), typeof(StackedColumnChart));
        public static readonly DependencyProperty SeriesTemplateProperty =
            DependencyProperty.Register("SeriesTemplate", typeof(DataTemplate), typeof(StackedColumnChart));
        public static readonly DependencyProperty PaletteProperty =
            DependencyProperty.Register("Palette", typeof(ResourceDictionaryCollection), typeof(StackedColumnChart));

        public string ChartTitle
        {
            get { return (string)GetValue(ChartTitleProperty); }
            set { SetValue(ChartTitleProperty, value); }
        }

        public IEnumerable SeriesSource
        {
            get { return (IEnumerable)GetValue(SeriesSourceProperty); }
            set { SetValue(SeriesSourceProperty, value); }
        }

        public DataTemplate SeriesTemplate
        {
            get { return (DataTemplate)GetValue(SeriesTemplateProperty); }
            set { SetValue(SeriesTemplateProperty, value); }
        }

        public ResourceDictionaryCollection Palette
        {
            get { return (ResourceDictionaryCollection)GetValue(PaletteProperty); }
            set { SetValue(PaletteProperty, value); }
        }
    }
}
