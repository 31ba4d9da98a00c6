/*
 * Menu page code-behind that loads its compiled XAML layout and binds it to a view model.
 */
using SelveRa.Util;
using SelveRa.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelveRa.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterMenu : ContentPage
    {
        public MasterMenu()
        {
            InitializeComponent();
            // Each page instance creates its own MenuViewModel rather than sharing one.
            BindingContext = new MenuViewModel();
        }
    }
}
