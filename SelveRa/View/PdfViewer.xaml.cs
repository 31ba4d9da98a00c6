using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelveRa.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdfViewer : ContentPage
    {
        // Shows the portal's document at url inside the app.
        public PdfViewer(string url)
        {
            InitializeComponent();
            WebViewDocumento.Source = url;
        }
    }
}
