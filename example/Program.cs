// The start: plays the Android head's part on the phone stand-in and writes which page the app shows.
using System;
using SelveRa;
using SelveRa.ViewModel;
using Xamarin.Forms;

Forms.Init();
if (args.Length > 0)
    ViewModelBase.URL = args[0];
var app = new App();
app.SendStart();
Console.WriteLine($"Página exibida: {app.MainPage.GetType().Name}");
if (app.MainPage.BindingContext is SelecionarUsuarioViewModel tela)
    foreach (var usuario in tela.ListaUsuariosCadastrados)
        Console.WriteLine($"  {usuario.Nome} ({usuario.Tipo}), {usuario.Badge} notificações");
