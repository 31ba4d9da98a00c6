/*
 * Sets up the app: it creates the local table for login records, opens the user selection page and
 * gets the HTTP and popup services. On start it stores a new GUID when the saved app identifier is
 * empty. On resume from the master page it validates the session behind a loading popup and
 * returns to user selection when validation yields 0.
 */
using Rg.Plugins.Popup;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using SelveRa.Helpers;
using SelveRa.Models;
using SelveRa.View;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFComponents.Ext;

namespace SelveRa
{
    public partial class App : Application
    {
        private readonly HttpClientHelper _httpClientHelper;
        private readonly PopupManager _popupManager;
        public App()
        {
            InitializeComponent();
            StartDatabases();

            MainPage = new SelecionarUsuario() ;
            _httpClientHelper = DependencyService.Get<HttpClientHelper>();
            _popupManager = DependencyService.Get<PopupManager>();
            
        }
        private void StartDatabases()
        {
            // CreateTable runs on every launch, before any page is shown.
            var conn = DatabaseHelper.GetConnection();
            conn.CreateTable<UsuarioLoginModel>();
        }
        protected override void OnStart()
        {
            if (SettingsKeys.UuidApp == "")
            {
                SettingsKeys.UuidApp = Guid.NewGuid().ToString();
            }
        }

        protected override async void OnResume()
        {
            // Resuming from any other page, such as user selection, skips validation.
            if (MainPage.GetType() == typeof(MasterPageView))
            {
                await _popupManager.LoadingPopup("Carregando...");
                await CheckLogin();
                _popupManager.ClosePopup();
            }
        }
        private async Task CheckLogin()
        {
            var ret = await _httpClientHelper.ValidarSession();
            
            // A result of 0 ends the session: the app goes back to user selection and clears the
            // stored session string.
            if (ret.Equals(0))
            {
                MainPage = new SelecionarUsuario();
                _httpClientHelper.Session = "";
            }
        }
    }
}
