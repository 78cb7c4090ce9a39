/*
 * Code-behind for the notification window. It places the window in the bottom-right corner of the
 * desktop work area and keeps it on top. Mouse enter and leave events mirror the pointer state
 * into an attached IsMouseOver flag.
 */
namespace ProductUpdater
{
    using System.Windows;
    using System.Windows.Input;

    using Point = System.Windows.Point;

    public partial class ProductUpdateView
    {
        /// <summary>
        /// Attached flag registered with Window as owner type and false as default; the mouse
        /// handlers below keep it in sync with the pointer.
        /// </summary>
        public static readonly DependencyProperty IsMouseOverProperty =
          DependencyProperty.RegisterAttached("IsMouseOver", typeof(bool), typeof(Window), new PropertyMetadata(false));

        public static void SetIsMouseOver(UIElement element, bool value)
        {
            element.SetValue(IsMouseOverProperty, value);
        }
        public static bool GetIsMouseOver(UIElement element)
        {
            return (bool)element.GetValue(IsMouseOverProperty);
        }

        private int _widthMargin = 10;
        private int _heightMargin = 10;
        public ProductUpdateView()
        {
            InitializeComponent();

            var workingArea = SystemParameters.WorkArea;
            // The work area offset is added so the window follows a left or top taskbar. A
            // 1920x1040 work area at 0,0 with a 400x200 window gives Left 1510 and Top 830.
            Left = workingArea.Width - Width - _widthMargin + SystemParameters.WorkArea.Left;
            Top = workingArea.Height - Height - _heightMargin + SystemParameters.WorkArea.Top;

            this.Topmost = true;
        }

        private void MainWindow_OnMouseEnter(object sender, MouseEventArgs e)
        {
            ProductUpdateView.SetIsMouseOver(this, true);
        }

        private void MainWindow_OnMouseLeave(object sender, MouseEventArgs e)
        {
            ProductUpdateView.SetIsMouseOver(this, false);
        }
    }
}
