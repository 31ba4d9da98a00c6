/*
 * Login page code-behind: it flags development mode when the shared ViewModelBase.URL contains
 * "dev", binds a new LoginViewModel, and sends the forgot-password tap to the matching portal's
 * recovery page.
 */
using SelveRa.ViewModel;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelveRa.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login : ContentPage
    {
        public Login()
        {
            InitializeComponent();
            // This runs after InitializeComponent, which creates the verificadorModoDev label.
            if(ViewModelBase.URL.Contains("dev"))
            {
                verificadorModoDev.Text = "Você está em modo de desenvolvimento!";
            }
            this.BindingContext = new LoginViewModel();
        }

        async void EsqueciMinhaSenhaTapped(object sender, EventArgs e)
        {
            
            // The same substring test as the constructor keeps the recovery link on the
            // environment the label reports.
            if(ViewModelBase.URL.Contains("dev"))
            {
                await Browser.OpenAsync("https://dev.portal.example/escola/portal/#!/recuperarSenha");
            }
            else
            {
                await Browser.OpenAsync("https://www.portal.example/escola/portal/#!/recuperarSenha");
            }
        }
    }
}
