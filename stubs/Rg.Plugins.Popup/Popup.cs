// Stand-in for Rg.Plugins.Popup, which no registry here serves: a popup page and the calls that push
// and pop it. Nothing is drawn; the open popups are kept in PopupNavigation.PopupStack.
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup
{
    public static class PopupNavigation
    {
        public static List<PopupPage> PopupStack { get; } = new List<PopupPage>();
    }
}

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page)
        {
            PopupNavigation.PopupStack.Add(page);
            return Task.CompletedTask;
        }

        public static Task PopPopupAsync(this INavigation sender)
        {
            if (PopupNavigation.PopupStack.Count > 0)
                PopupNavigation.PopupStack.RemoveAt(PopupNavigation.PopupStack.Count - 1);
            return Task.CompletedTask;
        }

        public static Task PopAllPopupAsync(this INavigation sender)
        {
            PopupNavigation.PopupStack.Clear();
            return Task.CompletedTask;
        }
    }
}
