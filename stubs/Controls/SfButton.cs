// Stand-in for the outside button control SfButton, which no registry serves: a Xamarin.Forms.Button
// that adds a checked state and a corner radius given as a double.
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    /// <summary>
    /// A button that can be checkable; a checkable button goes to the visual state "Checked" or
    /// "Unchecked" whenever IsChecked changes.
    /// </summary>
    public class SfButton : Button
    {
        /// <summary>
        /// Identifies the <see cref="IsChecked"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(SfButton), false, BindingMode.TwoWay, null, OnIsCheckedChanged);

        /// <summary>
        /// Gets or sets a value indicating whether the button keeps a checked state.
        /// </summary>
        public bool IsCheckable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the button is checked.
        /// </summary>
        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the corner radius; the underlying button takes it rounded to whole units.
        /// </summary>
        public new double CornerRadius
        {
            get { return base.CornerRadius; }
            set { base.CornerRadius = (int)System.Math.Round(value); }
        }

        /// <summary>
        /// Moves a checkable button to the visual state that matches its new checked value.
        /// </summary>
        private static void OnIsCheckedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var button = bindable as SfButton;
            if (button.IsCheckable)
            {
                VisualStateManager.GoToState(button, (bool)newValue ? "Checked" : "Unchecked");
            }
        }
    }
}
