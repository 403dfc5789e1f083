/*
 * Renders a clickable tile with a title, a description, their opacities and an optional image. A
 * click on the inner WrapButton first runs ClickCommand, if it can execute, and then raises the
 * tile's own Click event. Changing Image refreshes the compiled bindings and then creates, updates
 * or removes one RenderDemonstrationControl inside ImageControl. _imageRender tracks that single
 * renderer child, so there is never more than one.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Interop;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Input;
using System.Collections.Generic;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Windows.Input;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Storage.Streams;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace BRALEREX.ElneRa.Components.Controls
{
    public sealed partial class FlowTileControl : UserControl
    {
        /// <summary>
        /// Holds the image renderer child. It is null whenever there is no image, and it is created
        /// only when an image first appears.
        /// </summary>
        private RenderDemonstrationControl _imageRender;

        public FlowTileControl()
        {
            InitializeComponent();
            // Wired in the constructor so every inner button click reaches the command and the
            // Click event.
            WrapButton.Click += WrapButton_Click;
        }

        private void WrapButton_Click(object sender, RoutedEventArgs e)
        {
            // The "== true" comparison makes a null command count as not executable. Click is
            // raised afterwards whether or not the command ran.
            if (ClickCommand?.CanExecute(ClickCommandParameter) == true)
            {
                ClickCommand.Execute(ClickCommandParameter);
            }
            // The sender is this tile, not the inner button, and fresh event args are passed.
            Click?.Invoke(this, new RoutedEventArgs());
        }

        public event RoutedEventHandler Click;

        public static readonly DependencyProperty ClickCommandProperty =
            DependencyProperty.Register(nameof(ClickCommand), typeof(ICommand), typeof(FlowTileControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ClickCommandParameterProperty =
            DependencyProperty.Register(nameof(ClickCommandParameter), typeof(object), typeof(FlowTileControl), new PropertyMetadata(null));

        public ICommand ClickCommand
        {
            get => (ICommand)GetValue(ClickCommandProperty);
            set => SetValue(ClickCommandProperty, value);
        }

        public object ClickCommandParameter
        {
            get => GetValue(ClickCommandParameterProperty);
            set => SetValue(ClickCommandParameterProperty, value);
        }

        /// <summary>
        /// The default is null, so a new tile has no renderer until Image is set to a non-blank
        /// string.
        /// </summary>
        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register(
                nameof(Image),
                typeof(string),
                typeof(FlowTileControl),
                new PropertyMetadata(null, OnImageChanged));

        public string Image
        {
            get => (string)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        /// <summary>
        /// Whitespace counts as no image, so "  " gives false. This is a plain property, so
        /// bindings that read it see a change only after Bindings.Update runs.
        /// </summary>
        public bool HasImage => !string.IsNullOrWhiteSpace(Image);

        private static void OnImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (FlowTileControl)d;
            // Refreshes the compiled bindings first so that anything bound to HasImage reflects
            // the new Image value before the renderer changes.
            control.Bindings.Update();
            control.UpdateImageRender();
        }

        private void UpdateImageRender()
        {
            if (!HasImage)
            {
                // Clearing the image removes the renderer from the panel and drops the reference,
                // so a later image builds a new one.
                if (_imageRender is not null)
                {
                    ImageControl.Children.Remove(_imageRender);
                    _imageRender = null;
                }
                return;
            }
            else
            {
                if (_imageRender is null)
                {
                    // Hit testing is turned off so the renderer never takes pointer input from the
                    // tile.
                    _imageRender = new RenderDemonstrationControl() { IsHitTestVisible = false, HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch };
                    // Index 0 places the renderer first in ImageControl's children, so the other
                    // children draw above it.
                    ImageControl.Children.Insert(0, _imageRender);
                }
                // Runs on every change, including when the renderer already existed, so it always
                // shows the current path.
                _imageRender.Image = Image;
            }
        }

        public object Title
        {
            get => GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public object Description
        {
            get => GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        public double HeaderOpacity
        {
            get => (double)GetValue(HeaderOpacityProperty);
            set => SetValue(HeaderOpacityProperty, value);
        }

        public double DescriptionOpacity
        {
            get => (double)GetValue(DescriptionOpacityProperty);
            set => SetValue(DescriptionOpacityProperty, value);
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(object), typeof(FlowTileControl), new PropertyMetadata(null));

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register(nameof(Description), typeof(object), typeof(FlowTileControl), new PropertyMetadata(null));

        /// <summary>
        /// Defaults are 1.0 for the header and 0.6 for the description, so the description draws
        /// fainter unless the tile sets otherwise.
        /// </summary>
        public static readonly DependencyProperty HeaderOpacityProperty =
           DependencyProperty.Register(nameof(HeaderOpacity), typeof(double), typeof(FlowTileControl), new PropertyMetadata(1.0));

        public static readonly DependencyProperty DescriptionOpacityProperty =
            DependencyProperty.Register(nameof(DescriptionOpacity), typeof(double), typeof(FlowTileControl), new PropertyMetadata(0.6));
    }
}
