/*
 * Drives the main web page. Url first points at the portal's start page. It then points at each
 * menu entry's path sent through MessagingCenter, or at the notifications page, always with the
 * current session appended. Opening notifications zeroes the shared user's count and raises
 * IconeNotification so the bound icon switches.
 */
using System.Windows.Input;
using SelveRa.Helpers;
using SelveRa.Models;
using SelveRa.Util;
using Xamarin.Forms;

namespace SelveRa.ViewModel
{
    public class WebViewModel : ViewModelBase
    {
        private readonly HttpClientHelper _httpClientHelper = DependencyService.Get<HttpClientHelper>();
        private string _title = GlobalSettings.AppName;
        private string _url;

        public WebViewModel()
        {
            AbrirPagina("");
            MessagingCenter.Subscribe<MenuViewModel, MenuModel>(this, Mensagens.AbrirPagina, (menu, item) =>
            {
                Title = item.Nome;
                AbrirPagina(item.Url);
            });
            CmdOpenNotifications = new Command(() =>
            {
                AbrirPagina("notificacoes");
                // This changes the object that HttpClientHelper holds, so every other reader of
                // Usuario sees the zero too.
                _httpClientHelper.Usuario.Notificacoes = 0;
                OnPropertyChanged(nameof(IconeNotification));
            });
        }

        public string Title
        {
            get => _title;
            set { _title = value; OnPropertyChanged(); }
        }

        public string Url
        {
            get => _url;
            set { _url = value; OnPropertyChanged(); }
        }

        public string IconeNotification =>
            _httpClientHelper.Usuario.Notificacoes > 0 ? "notificacao_nova.png" : "notificacao.png";

        public ICommand CmdOpenNotifications { get; }

        private void AbrirPagina(string pagina)
        {
            // With base B and session S, "boletim" gives Bboletim?session=S, and the start page ""
            // gives B?session=S.
            Url = URL + pagina + "?session=" + _httpClientHelper.Session;
        }
    }
}
