/*
 * A button whose content is its own TextBlock label, plus properties for an identifier and a
 * programmed state. Setting LabelText copies the string into the label through a change callback.
 * The constructor creates the label and places it as the content, so the callback always has a
 * label to write to unless Label is replaced.
 */
using System.Windows;
using System.Windows.Controls;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;

namespace EnvironmentalControlApplication.Views.Controls
{
    public class ButtonControl : Button
    {
        #region Dependency Properties
        // Using a DependencyProperty as the backing store for Label. This enables animation, styling, binding, etc...
        public static readonly DependencyProperty LabelProperty = DependencyProperty.RegisterAttached("Label", typeof(TextBlock), typeof(ButtonControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, LabelChanged));

        /// <summary>
        /// A change callback forwards each new value to the label's Text.
        /// </summary>
        public static readonly DependencyProperty LabelTextProperty = DependencyProperty.Register("LabelText", typeof(string), typeof(ButtonControl), new FrameworkPropertyMetadata(LabelText_Changed));

        /// <summary>
        /// Defaults to an identifier wrapping PadButton.None until one is assigned.
        /// </summary>
        public static readonly DependencyProperty IdentifierProperty = DependencyProperty.RegisterAttached("Identifier", typeof(ButtonId), typeof(ButtonControl), new FrameworkPropertyMetadata(new ButtonId(PadButton.None)));

        /// <summary>
        /// Defaults to Unprogrammed; AffectsRender makes a change trigger a redraw, so styles keyed
        /// on this state update.
        /// </summary>
        public static readonly DependencyProperty IsProgrammedProperty = DependencyProperty.RegisterAttached("IsProgrammed", typeof(ButtonState), typeof(ButtonControl), new FrameworkPropertyMetadata(ButtonState.Unprogrammed, FrameworkPropertyMetadataOptions.AffectsRender));
        #endregion

        #region Constructor
        public ButtonControl()
        {
            // Created before any LabelText is set, so SetLabelText does not find a null label.
            Label = new TextBlock();
            Content = Label;
        }
        #endregion

        #region Properties
        // Properties
        // DependencyProperty is redefined to get type
        public ButtonId Identifier
        {
            get { return (ButtonId)GetValue(IdentifierProperty); }
            set { SetValue(IdentifierProperty, value); }
        }

        public ButtonState IsProgrammed
        {
            get { return (ButtonState)GetValue(IsProgrammedProperty); }
            set { SetValue(IsProgrammedProperty, value); }
        }

        public TextBlock Label
        {
            get { return (TextBlock)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public string LabelText
        {
            get { return (string)GetValue(LabelTextProperty); }
            set { SetValue(LabelTextProperty, value); }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Registered as the Label change callback but does nothing.
        /// </summary>
        private static void LabelChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {

        }

        private static void LabelText_Changed(DependencyObject o, DependencyPropertyChangedEventArgs args)
        {
            ((ButtonControl)o).SetLabelText();
        }
        #endregion

        private void SetLabelText()
        {
            // Reads Label at call time, so if Label has been swapped the text goes to the new
            // TextBlock.
            Label.Text = LabelText;
        }
    }
}
