/*
 * Builds a master-detail page with a MasterMenu as the menu side and a WebView as the detail side,
 * shown inside a colored navigation bar.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelveRa.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterPageView : MasterDetailPage
    {
        
        public MasterPageView()
        {
            // Wrapping the WebView in a NavigationPage gives the detail side a navigation bar with
            // the bar colors set here.
            NavigationPage detalhe = new NavigationPage(
                new WebView())
            {
                BarBackgroundColor = Color.FromHex("#8F343B"),
                BarTextColor = Color.White,

            };

            Master = new MasterMenu();
            Detail = detalhe;

            InitializeComponent();
            
        }
    }
}
