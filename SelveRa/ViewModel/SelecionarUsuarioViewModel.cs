/*
 * Backs the saved-user list. It loads every UsuarioLoginModel row once, at construction. A tapped
 * row logs in with its stored name and password through the shared Logar. The commands can also
 * open the typed-login page, or delete a row from both the database and the shown list.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using SelveRa.Helpers;
using SelveRa.Models;
using SelveRa.View;
using Xamarin.Forms;

namespace SelveRa.ViewModel
{
    public class SelecionarUsuarioViewModel : ViewModelBase
    {
        private bool _isLogando;

        public SelecionarUsuarioViewModel()
        {
            ListaUsuariosCadastrados = new ObservableCollection<UsuarioLoginModel>(
                DatabaseHelper.GetConnection().Table<UsuarioLoginModel>());
            FazerLoginCommand = new Command<UsuarioLoginModel>(async usuario =>
            {
                IsLogando = true;
                // On success Logar has already replaced the main page, so IsLogando is reset only
                // on failure.
                if (!await Logar(usuario.Usuario, usuario.Senha))
                    IsLogando = false;
            });
            NovoLoginCommand = new Command(() => Application.Current.MainPage = new Login());
            ApagarUsuarioCommand = new Command<UsuarioLoginModel>(usuario =>
            {
                // Delete matches the row by its primary key Usuario. Remove then compares by
                // reference, so the argument must be this list's own instance, as a tapped item
                // is.
                DatabaseHelper.GetConnection().Delete(usuario);
                ListaUsuariosCadastrados.Remove(usuario);
            });
        }

        public ObservableCollection<UsuarioLoginModel> ListaUsuariosCadastrados { get; }

        public bool IsLogando
        {
            get => _isLogando;
            set { _isLogando = value; OnPropertyChanged(); }
        }

        public ICommand FazerLoginCommand { get; }

        public ICommand NovoLoginCommand { get; }

        public ICommand ApagarUsuarioCommand { get; }
    }
}
