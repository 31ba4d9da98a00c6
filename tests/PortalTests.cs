/*
 * Exercises the main screen after a login. A menu tap loads that entry's portal page with the
 * session and title, and its loading popup closes once the web view reports navigation. Opening
 * notifications switches the icon. Links are either let through or cancelled, and a cancelled link
 * is shown in PdfViewer or handed to the device.
 */
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Rg.Plugins.Popup;
using SelveRa.Helpers;
using SelveRa.View;
using SelveRa.ViewModel;
using Xamarin.Forms;
using Xunit;

public class PortalTests : TesteDoApp
{
    /// <summary>
    /// These are re-read on each use, so they follow pushes such as PdfViewer.
    /// </summary>
    private MasterPageView Principal => (MasterPageView)App.MainPage;

    private Page Atual => ((NavigationPage)Principal.Detail).CurrentPage;

    private Xamarin.Forms.WebView Web => Atual.FindByName<Xamarin.Forms.WebView>("WebViewUi");

    [Fact]
    public async Task MenuAbreAPaginaDoUsuarioNoPortal()
    {
        await EntrarNoPortal();
        var menu = (MenuViewModel)Principal.Master.BindingContext;
        Assert.Equal("Ana Souza", menu.Usuario.Nome);
        Assert.Equal(new[] { "Boletim", "Agenda" }, menu.Menu.Select(i => i.Nome));

        Principal.IsPresented = true;
        // Runs the list's bound command directly, as a tap would through ItemTapped.
        Principal.Master.FindByName<XFComponents.Ext.ListView>("ListaMenu").ItemTappedCommand.Execute(menu.Menu[0]);
        await Esperar(() => !Principal.IsPresented);

        var url = ((UrlWebViewSource)Web.Source).Url;
        // The entry's Url is added to the portal base with the live session, as
        // WebViewModel.AbrirPagina builds it.
        Assert.Equal(Portal + "boletim?session=" + DependencyService.Get<HttpClientHelper>().Session, url);
        Assert.Equal("Boletim", Atual.Title);
        Assert.Contains("Ana Souza", await new HttpClient().GetStringAsync(url));
        // The loading popup from MenuViewModel stays until the web view reports Navigated.
        Assert.Single(PopupNavigation.PopupStack);
        Web.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, null, url, WebNavigationResult.Success));
        Assert.Empty(PopupNavigation.PopupStack);
    }

    [Fact]
    public async Task NotificacoesLimpamOIcone()
    {
        await EntrarNoPortal();
        var web = (WebViewModel)Atual.BindingContext;
        Assert.Equal("notificacao_nova.png", web.IconeNotification);

        web.CmdOpenNotifications.Execute(null);

        Assert.StartsWith(Portal + "notificacoes?session=", web.Url);
        Assert.Equal("notificacao.png", web.IconeNotification);
    }

    [Fact]
    public async Task LinksAbremNoVisualizadorNoTelefoneOuNaPropriaPagina()
    {
        await EntrarNoPortal();
        // Captured before the first link pushes PdfViewer; after that push, Web would search the
        // viewer page instead.
        var web = Web;
        bool Navegar(string url)
        {
            var e = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, null, url);
            web.SendNavigating(e);
            return e.Cancel;
        }

        Assert.True(Navegar("https://www.portalhost.example/aula.docx"));
        Assert.IsType<PdfViewer>(Atual);
        Assert.True(Navegar("https://www.portalhost.example/prova.pdf"));
        Assert.True(Navegar("https://outro.example/"));
        Assert.False(Navegar("https://outro.example/navigation.to"));
        Assert.True(Navegar("https://www.portalhost.example/biblioteca"));
        // The docx link went to PdfViewer instead, so only the other three cancelled links reach
        // the device, the last one under another path.
        Assert.Equal(new[] { "https://www.portalhost.example/prova.pdf", "https://outro.example/", "https://www.portalhost.example/valrozo/biblioteca/" },
            Forms.UrisAbertas.Select(u => u.ToString()));
    }
}
