/*
 * Initialises StubPlatform.Forms for Android, sets a single SfRichTextEditor as the content of the
 * application's main page and loads the application. It then attaches console printers to
 * TextChanged and FormatChanged, sets marked-up text and applies bold, a font colour, a heading,
 * centring and a bullet list in turn. Last, it prints the raw and the HTML strings.
 */
using System;
using Syncfusion.XForms.RichTextEditor;
using Xamarin.Forms;

namespace Example
{
    /// <summary>
    /// Does the host's part on the stand-in platform: shows an editor on an application's page,
    /// loads content into it and formats it, printing what the editor reports.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            StubPlatform.Forms.Init("Android");
            var application = new Application();
            var editor = new SfRichTextEditor();
            application.MainPage = new ContentPage { Content = editor };
            StubPlatform.Forms.LoadApplication(application);

            // Handlers are attached before Text is set, so the change from that assignment is
            // printed too.
            editor.TextChanged += (sender, e) => Console.WriteLine("TextChanged: " + e.Text);
            editor.FormatChanged += (sender, e) => Console.WriteLine(
                "FormatChanged: bold={0} italic={1} underline={2} fontcolor={3} backgroundcolor={4} fontsize={5} alignments={6} orderedlist={7} unorderedlist={8} formats={9}",
                e.Formats.bold, e.Formats.italic, e.Formats.underline, e.Formats.fontcolor, e.Formats.backgroundcolor, e.Formats.fontsize, e.Formats.alignments, e.Formats.orderedlist, e.Formats.unorderedlist, e.Formats.formats);

            editor.Text = "Hello, <b>world</b>";
            // Each formatting call acts on the editor as the calls before it left it.
            editor.ToggleBold();
            editor.SetFontColor("#E00009");
            editor.SetParagraphFormat("h1");
            editor.AlignCenter();
            editor.ToggleBulletList();

            // GetRawString gives the content's markup, and GetHtmlString gives the full HTML.
            Console.WriteLine("GetRawString: " + editor.GetRawString());
            Console.WriteLine("GetHtmlString: " + editor.GetHtmlString());
        }
    }
}
