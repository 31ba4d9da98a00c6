/*
 * Hosts a web view and filters its navigation: library links, off-portal URLs and document URLs
 * are cancelled and sent to the device browser or a PdfViewer page, while other portal pages load
 * in place. Each finished load closes all popups, and the back button is swallowed.
 */
using System;
using System.IO;
using SelveRa.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFComponents.Ext;

namespace SelveRa.View
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WebView : ContentPage
	{
		private readonly PopupManager _popupManager;

		public WebView ()
		{
			InitializeComponent ();
			BindingContext = new WebViewModel();
			_popupManager = DependencyService.Get<PopupManager>();
		}

		protected override bool OnBackButtonPressed()
		{
			// Returning true consumes the press, so the hardware back button never leaves this
			// page.
			return true;
		}

		private void WebViewUi_Navigating(object sender, WebNavigatingEventArgs e)
		{
			var extensao = Path.GetExtension(e.Url);
			// This check runs first, so any URL containing "biblioteca" opens the fixed library
			// page, whatever its extension.
			if (e.Url.Contains("biblioteca"))
			{
				e.Cancel = true;

				AbrirPaginaNoNavegador("https://www.portalhost.example/valrozo/biblioteca/");
				return;
			}

			// Office files and any URL outside portalhost are intercepted, unless the URL contains
			// "navigation.to".
			if (extensao == ".pdf" || extensao == ".doc" || extensao == ".docx" || extensao == ".ppt" ||
				extensao == ".pptx" || extensao == ".xls" || extensao == ".xlsx" || !e.Url.Contains("portalhost"))
			{
				if (!e.Url.Contains("navigation.to"))
				{
					e.Cancel = true;
					// Example: a portalhost .docx opens in PdfViewer, while a portalhost .pdf or
					// any off-portal URL opens in the external browser.
					if (e.Url.Contains("portalhost") && (extensao != ".mp3" && extensao != ".mp4" && extensao != ".ogg" &&
						extensao != ".avi" && extensao != ".mov" && extensao != ".pdf"))
					{
						Navigation.PushAsync(new PdfViewer(e.Url));
					}
					else
					{
						AbrirPaginaNoNavegador(e.Url);
					}
				}
			}
		}

		private void WebViewUi_OnNavigated(object sender, WebNavigatedEventArgs e)
		{
			_popupManager.CloseAllPopup();
		}

		private async void AbrirPaginaNoNavegador(string url)
		{
			Device.OpenUri(new Uri(url));
		}
	}
}
