using SelveRa;
using SelveRa.Helpers;
using SelveRa.View;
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
}
