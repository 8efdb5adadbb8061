// Stand-in for the Xamarin.Forms platform (Android, iOS or UWP), none of which runs here: Init plays
// the part of Forms.Init and LoadApplication the part that a platform's LoadApplication plays on a
// device, where the renderers put a native editor behind each SfRichTextEditorView.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Syncfusion.XForms.RichTextEditor;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace StubPlatform
{
    /// <summary>
    /// Starts the stand-in platform and loads an application on it.
    /// </summary>
    public static class Forms
    {
        /// <summary>
        /// Sets up the platform services and the platform's registrations with the dependency
        /// service, as Forms.Init does on a device.
        /// </summary>
        /// <param name="runtimePlatform">"Android", "iOS" or "UWP".</param>
        public static void Init(string runtimePlatform)
        {
            Device.PlatformServices = new PlatformServices(runtimePlatform);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            DependencyService.Register<IResource, Resource>();
            DependencyService.Register<IFormatter, Formatter>();
        }

        /// <summary>
        /// Renders each element of the application's pages, now and whenever one is added, as the
        /// platform's renderers do.
        /// </summary>
        /// <param name="application">The application to show.</param>
        public static void LoadApplication(Application application)
        {
            foreach (var element in application.Descendants())
            {
                Render(element);
            }

            application.DescendantAdded += (sender, e) => Render(e.Element);
        }

        /// <summary>
        /// Lets the platform measure a view, and puts a native editor behind the view of an editor,
        /// which then loads the content that the editor already holds.
        /// </summary>
        private static void Render(Element element)
        {
            if (element is VisualElement visualElement)
            {
                visualElement.IsPlatformEnabled = true;
            }

            if (element is SfRichTextEditorView view && view.NativeObject == null)
            {
                var native = new NativeRichTextEditor(view);
                view.NativeObject = native;
                if (view.SfRichTextEditor.Text != null)
                {
                    native.LoadData(view.SfRichTextEditor.Text);
                }
            }
        }

        /// <summary>
        /// The platform services: the chosen platform, a main thread that is the caller's, and
        /// text measured from its length and font size.
        /// </summary>
        private class PlatformServices : IPlatformServices
        {
            public PlatformServices(string runtimePlatform)
            {
                this.RuntimePlatform = runtimePlatform;
            }

            public string RuntimePlatform { get; }

            public bool IsInvokeRequired => false;

            public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

            public void BeginInvokeOnMainThread(Action action)
            {
                action();
            }

            public Assembly[] GetAssemblies()
            {
                return AppDomain.CurrentDomain.GetAssemblies();
            }

            /// <summary>
            /// Every named font size is the platform's body size, which a control without a font
            /// size of its own takes.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                return 14;
            }

            /// <summary>
            /// A label or a button is as wide as its longest line, at 0.6 of the font size a
            /// character, and as high as its lines at 1.25 of the font size, plus a button's
            /// padding; other views have no size of their own.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            {
                var label = view as Label;
                var button = view as Button;
                var text = label?.Text ?? button?.Text;
                if (text == null)
                {
                    return new SizeRequest(Size.Zero);
                }

                var fontSize = label?.FontSize ?? button.FontSize;
                var padding = button?.Padding ?? new Thickness(0);
                var lines = text.Split('\n');
                return new SizeRequest(new Size(
                    (lines.Max(line => line.Length) * fontSize * 0.6) + padding.HorizontalThickness,
                    (lines.Length * fontSize * 1.25) + padding.VerticalThickness));
            }

            public Ticker CreateTicker() => throw new NotSupportedException();

            public string GetHash(string input) => throw new NotSupportedException();

            public string GetMD5Hash(string input) => throw new NotSupportedException();

            public Color GetNamedColor(string name) => throw new NotSupportedException();

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

            public void OpenUriAction(Uri uri) => throw new NotSupportedException();

            public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

            public void QuitApplication() => throw new NotSupportedException();
        }

        /// <summary>
        /// The system resources that an application asks the platform for: none.
        /// </summary>
        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                return new ResourceDictionary();
            }
        }

        /// <summary>
        /// The device's culture: the current UI culture.
        /// </summary>
        private class Resource : IResource
        {
            public CultureInfo GetCulture()
            {
                return CultureInfo.CurrentUICulture;
            }
        }
    }
}
