using Xamarin.Forms;

namespace Syncfusion.XForms.RichTextEditor
{
    /// <summary>
    /// Provides functionality to load content to be edited.
    /// </summary>
    public class SfRichTextEditorView : View
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SfRichTextEditorView"/> class.
        /// </summary>
        /// <param name="parent">Parent of SfRichTextEditorView.</param>
        public SfRichTextEditorView(SfRichTextEditor parent)
        {
            // The size requests are copied once at construction; later changes on the parent are
            // not mirrored.
            this.WidthRequest = parent.WidthRequest;
            this.HeightRequest = parent.HeightRequest;
            this.SfRichTextEditor = parent;
        }

        #endregion

        #region Fields

        /// <summary>
        /// For calling the action in native
        /// </summary>
        private System.Action<string> action;

        #endregion

        /// <summary>
        /// The display density for UWP.
        /// </summary>
        internal double displayDensity = 1;

        #region Properties

        /// <summary>
        /// Gets or sets the class which creates Native class.
        /// </summary>
        internal object NativeObject { get; set; }

        /// <summary>
        /// Gets or sets SfRichTextEditor.
        /// </summary>
        internal SfRichTextEditor SfRichTextEditor { get; set; }

        /// <summary>
        /// Gets the html content source.
        /// </summary>
        internal string Uri
        {
            get
            {
                // Android loads the page as an embedded resource by its full name, while other
                // platforms use a bundled file name.
                if (Device.RuntimePlatform != "Android")
                    return "richtexteditor.html";
                else
                    return "Syncfusion.XForms.Android.RichTextEditor.Resources.richtexteditor.html";
            }
        }         

        #endregion

        #region Internal Methods

        /// <summary>
        /// To register the call of JS in native.
        /// </summary>
        /// <param name="callback">callback Method.</param>
        internal void RegisterAction(System.Action<string> callback)
        {
            this.action = callback;
        }

        /// <summary>
        /// To clean up the callback if it is still have.
        /// </summary>
        internal void Cleanup()
        {
            this.action = null;
        }

        /// <summary>
        /// To make the call from native.
        /// </summary>
        /// <param name="data">data to callback.</param>
        internal void InvokeAction(string data)
        {
            // Calls are dropped when no callback is registered or after Cleanup. Null data is
            // never forwarded.
            if (this.action == null || data == null)
            {
                return;
            }

            this.action.Invoke(data);
        }

        #endregion
    }
}
