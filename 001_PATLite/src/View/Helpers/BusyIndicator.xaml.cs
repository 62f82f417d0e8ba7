/*
 * Overlay that adds itself to a given grid and, through IsActive, shows or hides itself while
 * starting the enable or disable storyboard on that grid.
 */
using System.Windows.Controls;

namespace PATLite.View.Helpers
{
    /// <summary>
    /// Defines busy indicator animation
    /// </summary>
	public partial class BusyIndicator : UserControl
	{
        private Grid _busyIndicatorGrid;
        private bool _isActive;


		public BusyIndicator(Grid busyIndicatorGrid)
		{
            this.InitializeComponent();
            _busyIndicatorGrid = busyIndicatorGrid;
            this.Visibility = System.Windows.Visibility.Hidden;

            // Starts hidden; only setting IsActive to true makes it visible.
            busyIndicatorGrid.Children.Add(this);
        }

        public string Description 
        {
            get
            {
                return descriptionLabel.Content.ToString();
            }
            set 
            {
                descriptionLabel.Content = value;
            }
        }


        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                _isActive = value;
                // On true the control becomes visible before the enable storyboard starts. On
                // false the disable storyboard is started and the control is hidden straight
                // after.
                if (value)
                {
                    this.Visibility = System.Windows.Visibility.Visible;
                    ((System.Windows.Media.Animation.Storyboard)FindResource("EnableBusyIndicator")).Begin(_busyIndicatorGrid);
                }
                else
                {
                    ((System.Windows.Media.Animation.Storyboard)FindResource("DisableBusyIndicator")).Begin(_busyIndicatorGrid);
                    this.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }
    }
}
