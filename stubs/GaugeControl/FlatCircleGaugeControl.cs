// Stand-in for FlatCircleGaugeControl of the third-party GaugeControl library (a flat circular
// percentage gauge): it holds the value, colour and sizes the program sets; it draws nothing.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GaugeControl
{
    public class FlatCircleGaugeControl : UserControl
    {
        public static readonly DependencyProperty DisplayValueProperty =
            DependencyProperty.Register("DisplayValue", typeof(int), typeof(FlatCircleGaugeControl));
        public static readonly DependencyProperty GaugeForegroundProperty =
            DependencyProperty.Register("GaugeForeground", typeof(Color), typeof(FlatCircleGaugeControl));
        public static readonly DependencyProperty OuterDiameterProperty =
            DependencyProperty.Register("OuterDiameter", typeof(double), typeof(FlatCircleGaugeControl));
        public static readonly DependencyProperty GaugeThicknessProperty =
            DependencyProperty.Register("GaugeThickness", typeof(double), typeof(FlatCircleGaugeControl));

        public int DisplayValue
        {
            get { return (int)GetValue(DisplayValueProperty); }
            set { SetValue(DisplayValueProperty, value); }
        }

        public Color GaugeForeground
        {
            get { return (Color)GetValue(GaugeForegroundProperty); }
            set { SetValue(GaugeForegroundProperty, value); }
        }

        public double OuterDiameter
        {
            get { return (double)GetValue(OuterDiameterProperty); }
            set { SetValue(OuterDiameterProperty, value); }
        }

        public double GaugeThickness
        {
            get { return (double)GetValue(GaugeThicknessProperty); }
            set { SetValue(GaugeThicknessProperty, value); }
        }
    }
}
