/*
 * Code-behind of the tray offer window, placed 10 units in from the bottom-right of the work area.
 */
namespace ProductUpdater
{
    using System.Windows;

    public partial class TrayPushOfferView
    {
        public TrayPushOfferView()
        {
            InitializeComponent();

            var workingArea = SystemParameters.WorkArea;
            Left = workingArea.Right - Width - 10;
            Top = workingArea.Bottom - Height - 10;
        }
    }
}
