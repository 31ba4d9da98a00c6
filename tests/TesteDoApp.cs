/*
 * Shared base for the app tests. One portal server is started once for all test classes. Each
 * constructor gives its test a fresh temporary data folder, clears the recorded alerts, opened
 * URIs and popup stack, points ViewModelBase.URL at the portal, and then creates and starts App.
 * The helpers drive the login screen and poll for results. Parallel runs are disabled because this
 * state is global.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup;
using SelveRa;
using SelveRa.View;
using SelveRa.ViewModel;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the app as example/ does, on the phone stand-in, against the portal stand-in,
// with its own local data folder.
public abstract class TesteDoApp
{
    protected static readonly string Portal = IniciarPortal();

    protected readonly App App;

    protected TesteDoApp()
    {
        // A new temporary folder for each test keeps saved users from leaking between tests. It is
        // set before App is created.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
        Forms.Init();
        ViewModelBase.URL = Portal;
        Forms.Alertas.Clear();
        Forms.UrisAbertas.Clear();
        PopupNavigation.PopupStack.Clear();
        App = new App();
        App.SendStart();
    }

    protected static string IniciarPortal(params string[] args)
    {
        // Port 0 lets the system pick a free port; Urls.First() then returns the address actually
        // bound, with a slash appended.
        var portal = global::Portal.Servidor.Criar(args.Concat(new[] { "--urls", "http://127.0.0.1:0" }).ToArray());
        portal.StartAsync().Wait();
        return portal.Urls.First() + "/";
    }

    /// <summary>
    /// Throws InvalidCastException if the current page's BindingContext is not a T.
    /// </summary>
    protected T Contexto<T>() => (T)App.MainPage.BindingContext;

    // "Entrar com outro usuário", then the login screen's fields and button.
    protected LoginViewModel Entrar(string usuario, string senha)
    {
        // Requires the selection screen to be MainPage; otherwise the cast in Contexto fails.
        Contexto<SelecionarUsuarioViewModel>().NovoLoginCommand.Execute(null);
        var login = Contexto<LoginViewModel>();
        login.Usuario = usuario;
        login.Senha = senha;
        login.CmdLogar.Execute(null);
        return login;
    }

    protected async Task EntrarNoPortal(string usuario = "ana", string senha = "1234")
    {
        Entrar(usuario, senha);
        // Entrar returns as soon as the command fires, so this waits for navigation to the master
        // page.
        await Esperar(() => App.MainPage is MasterPageView);
    }

    protected static async Task Esperar(Func<bool> condicao)
    {
        // Checks at most 100 times, 100 ms apart (about 10 seconds). The final assert re-checks so
        // that a timeout fails the test.
        for (var i = 0; i < 100 && !condicao(); i++)
            await Task.Delay(100);
        Assert.True(condicao());
    }
}
