/*
 * Builds a tank view whose constructor loads the XAML layout, then adds one 50 by 50 light-blue
 * outlined rectangle to myCanvas, 20 units from its left and top.
 */
namespace LP_FieldSetup.Controls {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// Interaction logic for TankControl.xaml
    /// </summary>
    public partial class TankControl : UserControl {
        private Rectangle intfc;

        /// <summary>
        /// Default constructor
        /// </summary>
        public TankControl() {
            InitializeComponent();

            // instantiate an Interface marker
            intfc = new Rectangle() {
                Stroke = Brushes.LightBlue,
                StrokeThickness = 2,
                Width = 50, Height = 50
            };

            myCanvas.Children.Add( intfc );
            // Canvas attached positions place the marker; without them it would sit at the canvas
            // origin.
            Canvas.SetLeft( intfc, 20 );
            Canvas.SetTop( intfc, 20 );
        }
    }
}
