/*
 * Feeds the side menu from the user of the last login. Tapping an entry shows a loading popup,
 * sends the entry to WebViewModel through MessagingCenter and closes the menu.
 */
using System.Collections.Generic;
using System.Windows.Input;
using SelveRa.Helpers;
using SelveRa.Models;
using SelveRa.Util;
using Xamarin.Forms;
using XFComponents.Ext;

namespace SelveRa.ViewModel
{
    public class MenuViewModel : ViewModelBase
    {
        public MenuViewModel()
        {
            // Read once here, so a later login needs a new MenuViewModel to show its user and
            // menu.
            Usuario = DependencyService.Get<HttpClientHelper>().Usuario;
            CmdOpenPage = new Command<MenuModel>(async item =>
            {
                await DependencyService.Get<PopupManager>().LoadingPopup("Carregando...");
                MessagingCenter.Send(this, Mensagens.AbrirPagina, item);
                ((MasterDetailPage)Application.Current.MainPage).IsPresented = false;
            });
        }

        public UsuarioModel Usuario { get; }

        public List<MenuModel> Menu => Usuario.Menu;

        public ICommand CmdOpenPage { get; }
    }
}
