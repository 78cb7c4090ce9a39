/*
 * Window-like abstraction with owner, data context, Show and Close, through which UnsubscribeOffer
 * drives its popup.
 */
using System.Windows;

namespace ProductUpdater.Views
{
    public interface IView
    {
        Window Owner { get; set; }
        object DataContext { get; set; }

        void Show();

        void Close();
    }
}
