/*
 * Tests the saved-user selection screen. Logging in twice stores two users, and the reopened
 * screen lists them with their badges; tapping one goes straight to the master page. A stored
 * password the portal rejects leaves the screen in place with one alert, and deleting a user
 * removes it from the list and from storage. Reabrir replaces MainPage so that each new screen
 * reloads the list.
 */
using System.Linq;
using System.Threading.Tasks;
using SelveRa.Helpers;
using SelveRa.Models;
using SelveRa.View;
using SelveRa.ViewModel;
using Xamarin.Forms;
using Xunit;

public class SelecionarUsuarioTests : TesteDoApp
{
    // The screen as it opens after logins saved users.
    private SelecionarUsuarioViewModel Reabrir()
    {
        App.MainPage = new SelecionarUsuario();
        return Contexto<SelecionarUsuarioViewModel>();
    }

    /// <summary>
    /// Runs the list's tap command directly with the chosen user, the same as a real tap on that
    /// row.
    /// </summary>
    private void Tocar(UsuarioLoginModel usuario) =>
        App.MainPage.FindByName<XFComponents.Ext.ListView>("ListaMenu").ItemTappedCommand.Execute(usuario);

    [Fact]
    public async Task ListaOsSalvosETocarUmAbreOPortal()
    {
        await EntrarNoPortal();
        // Entrar reads SelecionarUsuarioViewModel from MainPage, so the selection screen must be
        // shown again before the second login.
        Reabrir();
        await EntrarNoPortal("carlos", "abcd");
        var lista = Reabrir().ListaUsuariosCadastrados;

        Assert.Equal(new[] { ("Ana Souza", 2), ("Carlos Lima", 0) }, lista.Select(u => (u.Nome, u.Badge)));
        Tocar(lista[0]);
        await Esperar(() => App.MainPage is MasterPageView);
    }

    [Fact]
    public async Task SenhaQueOPortalNaoAceitaMaisMostraAMensagem()
    {
        await EntrarNoPortal();
        // Every stored password is overwritten, so the saved credentials no longer match the
        // portal's.
        DatabaseHelper.GetConnection().Execute("UPDATE UsuarioLoginModel SET Senha = ?", "antiga");
        var tela = Reabrir();
        Tocar(tela.ListaUsuariosCadastrados[0]);
        // The login runs asynchronously, so the test waits for IsLogando to clear before checking
        // the alert.
        await Esperar(() => !tela.IsLogando);

        Assert.Equal("CampusApp: Usuário ou senha inválidos.", Forms.Alertas.Single());
        Assert.IsType<SelecionarUsuario>(App.MainPage);
    }

    [Fact]
    public async Task ApagarTiraOUsuarioDaListaEDoBanco()
    {
        await EntrarNoPortal();
        var tela = Reabrir();
        tela.ApagarUsuarioCommand.Execute(tela.ListaUsuariosCadastrados[0]);

        Assert.Empty(tela.ListaUsuariosCadastrados);
        // A fresh screen reads from storage, which shows the deletion was saved and not only
        // removed from the list.
        Assert.Empty(Reabrir().ListaUsuariosCadastrados);
    }
}
