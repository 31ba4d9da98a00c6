/*
 * Backs the typed-login page. CmdLogar hides the inputs, shows the busy state and runs the shared
 * Logar. It restores the inputs only on failure, because on success Logar has already replaced the
 * main page. CmdFechar goes back to the saved-user list.
 */
using System.Windows.Input;
using SelveRa.View;
using Xamarin.Forms;

namespace SelveRa.ViewModel
{
    public class LoginViewModel : ViewModelBase
    {
        private bool _isLogando;
        private bool _isHiddenInputs = true;

        public LoginViewModel()
        {
            CmdLogar = new Command(async () =>
            {
                IsLogando = true;
                IsHiddenInputs = false;
                // Usuario and Senha raise no change notification, so they hold whatever the bound
                // fields last wrote.
                if (!await Logar(Usuario, Senha))
                {
                    IsLogando = false;
                    IsHiddenInputs = true;
                }
            });
            CmdFechar = new Command(() => Application.Current.MainPage = new SelecionarUsuario());
        }

        public string Usuario { get; set; }

        public string Senha { get; set; }

        public bool IsLogando
        {
            get => _isLogando;
            set { _isLogando = value; OnPropertyChanged(); }
        }

        // True while the fields and buttons are shown.
        public bool IsHiddenInputs
        {
            get => _isHiddenInputs;
            set { _isHiddenInputs = value; OnPropertyChanged(); }
        }

        public ICommand CmdLogar { get; }

        public ICommand CmdFechar { get; }
    }
}
