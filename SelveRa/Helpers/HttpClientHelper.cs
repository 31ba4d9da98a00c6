using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SelveRa.Helpers;
using SelveRa.Models;
using SelveRa.ViewModel;
using Xamarin.Forms;

[assembly: Dependency(typeof(HttpClientHelper))]

namespace SelveRa.Helpers
{
    public class HttpClientHelper
    {
        private static readonly HttpClient Client = new HttpClient();

        public string Session { get; set; } = "";

        // The logged-in user as the portal answered the last login.
        public UsuarioModel Usuario { get; private set; }

        // The portal's message when it refused the last login.
        public string Mensagem { get; private set; }

        // OK on success, Unauthorized when refused, UpgradeRequired when the app's version is outdated.
        public async Task<HttpStatusCode> Login(string usuario, string senha)
        {
            var formulario = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["usuario"] = usuario,
                ["senha"] = senha,
                ["cliente"] = GlobalSettings.cliente,
                ["versao"] = GlobalSettings.versao.ToString(),
                ["uuid"] = SettingsKeys.UuidApp,
                ["notificationId"] = SettingsKeys.NotificationId
            });
            var resposta = await Client.PostAsync(ViewModelBase.URL + "api/login", formulario);
            var corpo = await resposta.Content.ReadAsStringAsync();
            if (resposta.StatusCode == HttpStatusCode.OK)
            {
                Usuario = JsonConvert.DeserializeObject<UsuarioModel>(corpo);
                Session = Usuario.Session;
            }
            else
            {
                Mensagem = corpo;
            }
            return resposta.StatusCode;
        }

        // 1 while the portal knows the session, 0 when it has expired.
        public async Task<int> ValidarSession()
        {
            var resposta = await Client.GetStringAsync(ViewModelBase.URL + "api/sessao?session=" + WebUtility.UrlEncode(Session));
            return int.Parse(resposta);
        }
    }
}
