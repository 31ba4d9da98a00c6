/*
 * Checks the first start: it opens the saved-user list, creates the saved-login table and sets a
 * non-empty app UUID, which a second App start keeps. It also checks that, with ViewModelBase.URL
 * set to a development address, both login pages show the development-mode warning.
 */
using SelveRa;
using SelveRa.Helpers;
using SelveRa.View;
using SelveRa.ViewModel;
using Xamarin.Forms;
using Xunit;

public class InicioTests : TesteDoApp
{
    [Fact]
    public void AbreSelecionarUsuarioComATabelaEOUuidQueFica()
    {
        Assert.IsType<SelecionarUsuario>(App.MainPage);
        Assert.NotEmpty(DatabaseHelper.GetConnection().GetTableInfo("UsuarioLoginModel"));
        var uuid = SettingsKeys.UuidApp;
        Assert.NotEqual("", uuid);

        new App().SendStart();

        Assert.Equal(uuid, SettingsKeys.UuidApp);
    }

    [Fact]
    public void EnderecoDeDesenvolvimentoMostraOAvisoNasDuasTelasDeLogin()
    {
        ViewModelBase.URL = "http://dev.portal.example/";

        foreach (var tela in new Page[] { new SelecionarUsuario(), new Login() })
            Assert.Equal("Você está em modo de desenvolvimento!", tela.FindByName<Label>("verificadorModoDev").Text);
    }
}
