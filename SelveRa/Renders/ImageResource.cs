using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelveRa.Renders
{
    // Loads an image embedded in this assembly, by its resource name.
    [ContentProperty(nameof(Source))]
    public class ImageResource : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider) =>
            ImageSource.FromResource(Source, typeof(ImageResource).GetTypeInfo().Assembly);
    }
}
