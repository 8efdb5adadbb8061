using Syncfusion.XForms.RichTextEditor;
using Xamarin.Forms;
using Xunit;

// The platform services and the application are global to Xamarin.Forms, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RichTextEditor.Tests
{
    /// <summary>
    /// Does the host's part: starts the stand-in platform and shows an editor on an application's page.
    /// </summary>
    internal static class Host
    {
        internal static SfRichTextEditor Start(string platform)
        {
            StubPlatform.Forms.Init(platform);
            var application = new Application();
            var editor = new SfRichTextEditor();
            application.MainPage = new ContentPage { Content = editor };
            StubPlatform.Forms.LoadApplication(application);
            return editor;
        }
    }
}
