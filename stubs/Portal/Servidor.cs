// Stand-in for the school portal's server, which can't be had here: login, the session check and a
// plain page for every other path. Its users, their menus and the lowest accepted app version are in
// dados.json; --VersaoMinima N starts it with another lowest version.
using System.Collections.Concurrent;
using System.Net;
using System.Text.Json;

namespace Portal;

public record Conta(string Cliente, string Usuario, string Senha, string Nome, string Tipo, int Notificacoes);

public record ItemMenu(string Nome, string Url);

public record Dados(int VersaoMinima, List<Conta> Contas, Dictionary<string, List<ItemMenu>> Menus);

public static class Servidor
{
    public static void Main(string[] args) => Criar(args).Run();

    public static WebApplication Criar(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var dados = JsonSerializer.Deserialize<Dados>(
            File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "dados.json")), JsonSerializerOptions.Web)!;
        var versaoMinima = app.Configuration.GetValue("VersaoMinima", dados.VersaoMinima);
        var sessoes = new ConcurrentDictionary<string, Conta>();

        app.MapPost("api/login", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            if (!int.TryParse(form["versao"], out var versao) || versao < versaoMinima)
                return Results.Text("Esta versão do aplicativo não é mais aceita. Atualize-o na loja.", statusCode: 426);
            var conta = dados.Contas.FirstOrDefault(c =>
                c.Cliente == form["cliente"] && c.Usuario == form["usuario"] && c.Senha == form["senha"]);
            if (conta == null)
                return Results.Text("Usuário ou senha inválidos.", statusCode: 401);
            var session = Guid.NewGuid().ToString("N");
            sessoes[session] = conta;
            return Results.Json(new
            {
                session,
                nome = conta.Nome,
                tipo = conta.Tipo,
                foto = $"{request.Scheme}://{request.Host}{request.PathBase}/fotos/{conta.Usuario}.jpg",
                notificacoes = conta.Notificacoes,
                menu = dados.Menus[conta.Tipo]
            });
        });

        app.MapGet("api/sessao", (string? session) => sessoes.ContainsKey(session ?? "") ? "1" : "0");

        app.MapGet("{**pagina}", (string? pagina, string? session) =>
            session != null && sessoes.TryGetValue(session, out var conta)
                ? Results.Content($"<html><body><h1>{WebUtility.HtmlEncode(pagina ?? "Início")}</h1>" +
                                  $"<p>{WebUtility.HtmlEncode(conta.Nome)}</p></body></html>", "text/html; charset=utf-8")
                : Results.Unauthorized());

        return app;
    }
}
