/*
 * Code-behind of the unsubscribe offer window, an IView placed 10 units in from the bottom-right
 * corner of the work area.
 */
namespace ProductUpdater
{
    using System.Windows;

    using ProductUpdater.Views;

    public partial class UnsubscribeOfferView : IView
    {
        public UnsubscribeOfferView()
        {
            InitializeComponent();

            var workingArea = SystemParameters.WorkArea;
            Left = workingArea.Right - Width - 10;
            Top = workingArea.Bottom - Height - 10;
        }
    }
}
