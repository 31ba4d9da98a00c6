/*
 * Drives logins against the portal server. An accepted login saves the user's row and name. A
 * wrong password shows the portal's message and leaves the Login page with its inputs back. An
 * outdated version opens the store link. Resuming with an unknown session returns to the
 * saved-user list with the session cleared.
 */
using System.Threading.Tasks;
using Rg.Plugins.Popup;
using SelveRa;
using SelveRa.Helpers;
using SelveRa.Models;
using SelveRa.View;
using SelveRa.ViewModel;
using Xamarin.Forms;
using Xunit;

public class LoginTests : TesteDoApp
{
    [Fact]
    public async Task LoginAceitoAbreOPortalESalvaOUsuario()
    {
        await EntrarNoPortal();

        var salvo = DatabaseHelper.GetConnection().Get<UsuarioLoginModel>("ana");
        // Badge 2 is the portal's Notificacoes for ana, copied into the row by Logar.
        Assert.Equal(("1234", "Ana Souza", "Aluno", 2), (salvo.Senha, salvo.Nome, salvo.Tipo, salvo.Badge));
        Assert.Equal(Portal + "fotos/ana.jpg", salvo.FullPathFoto);
        Assert.Equal("ana", SettingsKeys.Usuario);
    }

    [Fact]
    public async Task SenhaErradaMostraAMensagemEOsCamposDeNovo()
    {
        var login = Entrar("ana", "errada");
        await Esperar(() => Forms.Alertas.Count == 1);

        Assert.Equal("CampusApp: Usuário ou senha inválidos.", Forms.Alertas[0]);
        Assert.IsType<Login>(App.MainPage);
        Assert.True(login.IsHiddenInputs);
        Assert.False(login.IsLogando);

        login.CmdFechar.Execute(null);
        Assert.IsType<SelecionarUsuario>(App.MainPage);
    }

    [Fact]
    public async Task VersaoDesatualizadaAbreALoja()
    {
        // A portal whose lowest version is 4 answers 426, which is HttpStatusCode.UpgradeRequired,
        // so Logar opens the store link after the alert.
        ViewModelBase.URL = IniciarPortal("--VersaoMinima", "4");
        Entrar("ana", "1234");
        await Esperar(() => Forms.UrisAbertas.Count == 1);

        Assert.Contains("não é mais aceita", Forms.Alertas[0]);
        Assert.Equal(GlobalSettings.StoreLink, Forms.UrisAbertas[0]);
        Assert.IsType<Login>(App.MainPage);
    }

    [Fact]
    public async Task AoVoltarASessaoEValidada()
    {
        await EntrarNoPortal();
        App.SendResume();
        // A fixed wait, since a valid session leaves nothing observable to poll for.
        await Task.Delay(1000);
        Assert.IsType<MasterPageView>(App.MainPage);

        var http = DependencyService.Get<HttpClientHelper>();
        http.Session = "desconhecida";
        App.SendResume();
        await Esperar(() => PopupNavigation.PopupStack.Count == 0);
        Assert.IsType<SelecionarUsuario>(App.MainPage);
        Assert.Equal("", http.Session);
    }
}
