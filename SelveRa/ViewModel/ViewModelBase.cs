using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using SelveRa.Helpers;
using SelveRa.Models;
using SelveRa.View;
using Xamarin.Forms;

namespace SelveRa.ViewModel
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        // The portal's base address; the head may point it elsewhere before the app starts.
        public static string URL = GlobalSettings.WebServerUrl;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // The login shared by Login and SelecionarUsuario: on success it saves the user and opens
        // the main screen; otherwise it shows the portal's message. Returns whether it logged in.
        protected async Task<bool> Logar(string usuario, string senha)
        {
            var httpClientHelper = DependencyService.Get<HttpClientHelper>();
            var status = await httpClientHelper.Login(usuario, senha);
            if (status != HttpStatusCode.OK)
            {
                await Application.Current.MainPage.DisplayAlert(GlobalSettings.AppName, httpClientHelper.Mensagem, "OK");
                if (status == HttpStatusCode.UpgradeRequired)
                    Device.OpenUri(GlobalSettings.StoreLink);
                return false;
            }
            var u = httpClientHelper.Usuario;
            DatabaseHelper.GetConnection().InsertOrReplace(new UsuarioLoginModel
            {
                Usuario = usuario,
                Senha = senha,
                Nome = u.Nome,
                Tipo = u.Tipo,
                FullPathFoto = u.Foto,
                Badge = u.Notificacoes
            });
            SettingsKeys.Usuario = usuario;
            SettingsKeys.Senha = senha;
            Application.Current.MainPage = new MasterPageView();
            return true;
        }
    }
}
