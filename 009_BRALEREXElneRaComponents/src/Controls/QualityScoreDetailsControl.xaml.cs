/*
 * Provides a user control that exposes five string dependency properties, a summary, a current
 * value and three texts for error, neutral and success, for its XAML to display. The code-behind
 * only registers the properties and loads the markup; it computes or checks none of the values.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Components.Controls
{
    public sealed partial class QualityScoreDetailsControl : UserControl
    {
        public static readonly DependencyProperty SummaryProperty =
            DependencyProperty.Register(nameof(Summary), typeof(string), typeof(QualityScoreDetailsControl), new PropertyMetadata(string.Empty));

        /// <summary>
        /// The shared default is a localized format string with "-" filled in, so an unset value
        /// shows a placeholder instead of empty text; it is formatted once, when the class is first
        /// used.
        /// </summary>
        public static readonly DependencyProperty CurrentValueProperty =
            DependencyProperty.Register(nameof(CurrentValue), typeof(string), typeof(QualityScoreDetailsControl), new PropertyMetadata(string.Format(Strings.quality_current_value_x, "-")));

        /// <summary>
        /// These three texts default to empty, so the markup decides how an unset text appears.
        /// </summary>
        public static readonly DependencyProperty ErrorTextProperty =
            DependencyProperty.Register(nameof(ErrorText), typeof(string), typeof(QualityScoreDetailsControl), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty NeutralTextProperty =
            DependencyProperty.Register(nameof(NeutralText), typeof(string), typeof(QualityScoreDetailsControl), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty SuccessTextProperty =
            DependencyProperty.Register(nameof(SuccessText), typeof(string), typeof(QualityScoreDetailsControl), new PropertyMetadata(string.Empty));

        public QualityScoreDetailsControl()
        {
            // Loads the compiled markup; the bindings to these properties live there.
            this.InitializeComponent();
        }

        public string Summary
        {
            get { return (string)GetValue(SummaryProperty); }
            set { SetValue(SummaryProperty, value); }
        }

        public string CurrentValue
        {
            get { return (string)GetValue(CurrentValueProperty); }
            set { SetValue(CurrentValueProperty, value); }
        }

        public string ErrorText
        {
            get { return (string)GetValue(ErrorTextProperty); }
            set { SetValue(ErrorTextProperty, value); }
        }

        public string NeutralText
        {
            get { return (string)GetValue(NeutralTextProperty); }
            set { SetValue(NeutralTextProperty, value); }
        }

        public string SuccessText
        {
            get { return (string)GetValue(SuccessTextProperty); }
            set { SetValue(SuccessTextProperty, value); }
        }
    }
}
