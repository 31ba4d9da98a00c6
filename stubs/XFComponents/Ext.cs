// Stand-in for XFComponents, which no registry here serves: the page, list, icon button, icon and
// popup manager that the app's pages use, with only the members they call.
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: Dependency(typeof(XFComponents.Ext.PopupManager))]

namespace XFComponents.Ext
{
    public class ContentPageExt : ContentPage
    {
    }

    public class ListView : Xamarin.Forms.ListView
    {
        public static readonly BindableProperty ItemTappedCommandProperty =
            BindableProperty.Create(nameof(ItemTappedCommand), typeof(ICommand), typeof(ListView));

        public ListView()
        {
            ItemTapped += (s, e) => ItemTappedCommand?.Execute(e.Item);
        }

        public ICommand ItemTappedCommand
        {
            get => (ICommand)GetValue(ItemTappedCommandProperty);
            set => SetValue(ItemTappedCommandProperty, value);
        }
    }

    public class IconButton : Image
    {
        public static readonly BindableProperty TappedCommandProperty =
            BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(IconButton));

        public static readonly BindableProperty TappedCommandParametersProperty =
            BindableProperty.Create(nameof(TappedCommandParameters), typeof(object), typeof(IconButton));

        public IconButton()
        {
            var toque = new TapGestureRecognizer();
            toque.Tapped += (s, e) => TappedCommand?.Execute(TappedCommandParameters);
            GestureRecognizers.Add(toque);
        }

        public ICommand TappedCommand
        {
            get => (ICommand)GetValue(TappedCommandProperty);
            set => SetValue(TappedCommandProperty, value);
        }

        public object TappedCommandParameters
        {
            get => GetValue(TappedCommandParametersProperty);
            set => SetValue(TappedCommandParametersProperty, value);
        }
    }

    // The icon's name drawn as a glyph in the given colour.
    public class IconExtension : IMarkupExtension<ImageSource>
    {
        public string Icon { get; set; }

        public Color Color { get; set; }

        public ImageSource ProvideValue(IServiceProvider serviceProvider) =>
            new FontImageSource { Glyph = Icon, Color = Color };

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    public class PopupManager
    {
        private static INavigation Navigation => Application.Current.MainPage.Navigation;

        public Task LoadingPopup(string texto) =>
            Navigation.PushPopupAsync(new PopupPage
            {
                Content = new StackLayout
                {
                    Children = { new ActivityIndicator { IsRunning = true }, new Label { Text = texto } }
                }
            });

        public void ClosePopup() => Navigation.PopPopupAsync();

        public void CloseAllPopup() => Navigation.PopAllPopupAsync();
    }
}
