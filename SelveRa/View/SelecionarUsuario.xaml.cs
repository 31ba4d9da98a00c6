/*
 * Builds the page, shows a development-mode notice when the shared base URL mentions "dev", then
 * binds a fresh view model.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SelveRa.ViewModel;

namespace SelveRa.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelecionarUsuario
    {
        public SelecionarUsuario()
        {
            InitializeComponent();
            // This is a plain substring check, so any base URL containing "dev" anywhere triggers
            // the notice.
            if (ViewModelBase.URL.Contains("dev"))
                verificadorModoDev.Text = "Você está em modo de desenvolvimento!";
            BindingContext = new SelecionarUsuarioViewModel();
        }
    }
}
