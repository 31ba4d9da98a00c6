// Stand-in for the phone, where Xamarin.Forms has no platform on this machine. Forms.Init() does what
// an Android head's Forms.Init does for the shared code. Nothing is drawn: an alert is written to the
// console and answered with its cancel button, and a URI that the app opens is written to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static List<string> Alertas { get; } = new List<string>();

        public static List<Uri> UrisAbertas { get; } = new List<Uri>();

        private static bool _iniciado;

        public static void Init()
        {
            if (_iniciado)
                return;
            _iniciado = true;
            Device.PlatformServices = new Telefone();
            DependencyService.Register<ISystemResourcesProvider, RecursosDoSistema>();
            MessagingCenter.Subscribe<Page, AlertArguments>(Alertas, Page.AlertSignalName, (pagina, alerta) =>
            {
                var texto = $"{alerta.Title}: {alerta.Message}";
                Console.WriteLine($"[alerta] {texto}");
                Alertas.Add(texto);
                alerta.SetResult(false);
            });
        }

        private class RecursosDoSistema : ISystemResourcesProvider
        {
            // Asked for by each Application as its first page is set; from then on the screen shows
            // its MainPage, so that page's alerts reach the console.
            public IResourceDictionary GetSystemResources()
            {
                var app = Application.Current;
                app.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == nameof(Application.MainPage))
                        app.MainPage.IsPlatformEnabled = true;
                };
                return new ResourceDictionary();
            }
        }

        // The app's private storage (Xamarin.Forms keeps its image cache there), in the local data folder.
        private class Armazenamento : IIsolatedStorageFile
        {
            private static string Caminho(string path) =>
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), path);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Caminho(path)));

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Caminho(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Caminho(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) =>
                Task.FromResult<DateTimeOffset>(File.GetLastWriteTime(Caminho(path)));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) =>
                Task.FromResult<Stream>(File.Open(Caminho(path), mode, access));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
                Task.FromResult<Stream>(File.Open(Caminho(path), mode, access, share));
        }

        private class Telefone : IPlatformServices
        {
            public bool IsInvokeRequired => false;

            public string RuntimePlatform => Device.Android;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action) => action();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
                size == NamedSize.Large ? 22 : size == NamedSize.Medium ? 18 : 14;

            public Color GetNamedColor(string name) => Color.Default;

            public void OpenUriAction(Uri uri)
            {
                Console.WriteLine($"[abrir] {uri}");
                UrisAbertas.Add(uri);
            }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => { if (!callback()) timer.Dispose(); }, null, interval, interval);
            }

            public Ticker CreateTicker() => throw new NotSupportedException();

            public string GetHash(string input) => throw new NotSupportedException();

            public string GetMD5Hash(string input) => throw new NotSupportedException();

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

            public IIsolatedStorageFile GetUserStoreForApplication() => new Armazenamento();

            public void QuitApplication() => throw new NotSupportedException();

            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
                new SizeRequest();
        }
    }
}
