using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using System.Windows.Input;
using BRALEREX.ElneRa.Communication.Helpers;

namespace BRALEREX.ElneRa.Components.Controls
{
    /// <summary>
    /// A control with a Title and a Description, to create a Tile, where the user can select links to different funcionality.
    /// </summary>
    /// <remarks>
    /// <para>The <b>TileControl</b> is a <see cref="UserControl"/>, and can be used anywhere inside .xaml files like a Button.</para>
    /// <para>
    /// Properties:<br/>
    /// - <see cref="Theme"/>: theme selection, default is a null value (no changes re: design).<br/>
    /// - <see cref="ClickCommand"/>: commands the control executes when tapped.<br/>
    /// - <see cref="ClickCommandParameter"/>: additional parameter that can be set for the <see cref="ClickCommand"/>.<br/>
    /// - <see cref="Image"/>: path of the image displayed as background.<br/>
    /// - <see cref="Title"/>: object/content displayed as main title of the tile.<br/>
    /// - <see cref="Description"/>: object/content displayed as main description (under the title).
    /// </para>
    /// <para>
    /// Events:
    /// - <see cref="Click"/>: Raised when the user taps the control.
    /// </para>
    /// </remarks>
    /// <seealso cref="DialogControl"/>
    public sealed partial class TileControl : UserControl
    {
        private RenderDemonstrationControl _imageBackgroundRender;
        private RenderDemonstrationControl _imageRender;

        public TileControl()
        {
            InitializeComponent();

            // Enter and exit events on the outer grid switch the CommonStates group between
            // PointerOver and Normal. The state names must match the VisualState names in the
            // XAML.
            WrapGrid.PointerEntered += (_, __) =>
            {
                VisualStateManager.GoToState(this, "PointerOver", true);
            };

            WrapGrid.PointerExited += (_, __) =>
            {
                VisualStateManager.GoToState(this, "Normal", true);
            };

            WrapGrid.Tapped += (_, __) =>
            {
                // A non-null Theme is applied on every tap with a null dictionary argument,
                // separately from the per-control theme set in the Theme callback. An empty string
                // is not null, so it still reaches SetTheme here.
                if (Theme != null)
                {
                    AppControl.SetTheme(Theme, null);
                }

                // The command runs only when it is set and CanExecute returns true for the current
                // parameter. A null command or a refusal skips it without error.
                if (ClickCommand?.CanExecute(ClickCommandParameter) ?? false)
                {
                    ClickCommand.Execute(ClickCommandParameter);
                }

                // Click is raised after the theme and command steps whether or not the command
                // ran, so handlers see the state those steps left behind.
                Click?.Invoke(this, new RoutedEventArgs());
            };
        }

        #region Theme

        /// <summary>
        /// Identifies the <see cref="Theme"/> dependency property.
        /// </summary>
        /// <remarks>
        /// Controled by the <see cref="Theme"/> property.
        /// </remarks>
        public static readonly DependencyProperty ThemeProperty =
            DependencyProperty.Register(
                nameof(Theme),          // Property name
                typeof(string),         // Property type
                typeof(TileControl),    // Owner type
                new PropertyMetadata(   // Metadata with default value and change callback
                    defaultValue: null, // Initial Value
                    propertyChangedCallback: (DependencyObject s, DependencyPropertyChangedEventArgs _) =>
                    {
                        // A non-empty Theme applies that theme into this control's own merged
                        // dictionaries. Null or an empty string restores the default into the same
                        // dictionaries instead.
                        if (s is TileControl controlElement)
                        {
                            var themeResources = controlElement.Resources.MergedDictionaries;
                            if (!string.IsNullOrEmpty(controlElement.Theme))
                            {
                                AppControl.SetTheme(controlElement.Theme, themeResources);
                            }
                            else
                            {
                                // The literal 1 is passed as given to RestoreDefaultTheme together
                                // with this control's merged dictionaries.
                                AppControl.RestoreDefaultTheme(themeResources, 1);
                            }
                        }
                    }
                )
            );

        /// <summary>
        /// Controls the theme applied to this tile.
        /// </summary>
        /// <remarks>
        /// Controled by the <see cref="ThemeProperty"/>.
        /// </remarks>
        public string Theme
        {
            get
            {
                return (string)GetValue(ThemeProperty);
            }
            set
            {
                SetValue(ThemeProperty, value);
            }
        }

        #endregion //Theme

        /// <summary>
        /// Occurs when the tile is tapped, after the <see cref="ClickCommand"/> has run.
        /// </summary>
        public event RoutedEventHandler Click;

        #region ClickCommand

        /// <summary>
        /// Identifies the <see cref="ClickCommand"/> dependency property.
        /// </summary>
        /// <remarks>
        /// Controles the <see cref="ClickCommand"/> property.
        /// </remarks>
        public static readonly DependencyProperty ClickCommandProperty =
            DependencyProperty.Register(
                nameof(ClickCommand),   // Property name
                typeof(ICommand),       // Property type
                typeof(TileControl),    // Owner type
                new PropertyMetadata(   // Metadata without default value and change callback
                    defaultValue: null  // Initial Value
                )
            );

        /// <summary>
        /// Controls the Command executed when the tile is clicked.
        /// </summary>
        /// <remarks>
        /// Controled by the <see cref="ClickCommandProperty"/>.
        /// </remarks>
        public ICommand ClickCommand
        {
            get
            {
                return (ICommand)GetValue(ClickCommandProperty);
            }
            set
            {
                SetValue(ClickCommandProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="ClickCommandParameter"/> dependency property.
        /// </summary>
        /// <remarks>
        /// Controles the <see cref="ClickCommandParameter"/> property.
        /// </remarks>
        public static readonly DependencyProperty ClickCommandParameterProperty =
            DependencyProperty.Register(
                nameof(ClickCommandParameter),  // Property name
                typeof(object),                 // Property type
                typeof(TileControl),            // Owner type
                new PropertyMetadata(           // Metadata without default value and change callback
                    defaultValue: null          // Initial Value
                )
            );

        /// <summary>
        /// Controls the parameter of the Command invoked when the tile is clicked.
        /// </summary>
        /// <remarks>
        /// Controled by the <see cref="ClickCommandParameterProperty"/>.
        /// </remarks>
        public object ClickCommandParameter
        {
            get
            {
                return GetValue(ClickCommandParameterProperty);
            }
            set
            {
                SetValue(ClickCommandParameterProperty, value);
            }
        }

        #endregion //Click

        #region Image

        /// <summary>
        /// Identifies the <see cref="Image"/> dependency property.
        /// </summary>
        /// <remarks>
        /// Controls the <see cref="Image"/> property.
        /// </remarks>
        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register(
                nameof(Image),              // Property name
                typeof(string),             // Property type
                typeof(TileControl),        // Owner type
                new PropertyMetadata(       // Metadata without default value and with change callback
                    defaultValue: null,     // Initial Value
                    propertyChangedCallback: OnImageChanged
                )
            );

        /// <summary>
        /// Controls the path to an Image displayed as the tile's background.
        /// </summary>
        /// <remarks>
        /// Controled by the <see cref="ImageProperty"/>.
        /// </remarks>
        public string Image
        {
            get
            {
                return (string)GetValue(ImageProperty);
            }
            set
            {
                SetValue(ImageProperty, value);
            }
        }

        /// <summary>
        /// Gets whether or not an image is assigned to the tile.
        /// </summary>
        /// <remarks>
        /// Getter-Only property
        /// </remarks>
        public bool HasImage => !string.IsNullOrWhiteSpace(Image);

        /// <summary>
        /// This method keeps both renderers in step with Image. Either both exist and show the same
        /// path, or neither exists when HasImage is false.
        /// </summary>
        private void UpdateImageRenderers()
        {
            if (!HasImage)
            {
                // Clearing Image to null, empty or whitespace removes both renderers from their
                // grids and drops the references. A later non-empty Image then builds fresh ones
                // through the ??= calls below.
                if (_imageBackgroundRender is not null) { ImageControlBackground.Children.Remove(_imageBackgroundRender); _imageBackgroundRender = null; }
                if (_imageRender is not null) { ImageControl.Children.Remove(_imageRender); _imageRender = null; }
                return;
            }

            // The image is rendered twice: once in the background grid and once in the
            // image grid displayed over it.
            _imageBackgroundRender ??= CreateImageRenderer(ImageControlBackground);
            // The ??= keeps one renderer per grid. Repeated Image changes only reassign Image on
            // the existing renderers instead of stacking new children into the grids.
            _imageRender ??= CreateImageRenderer(ImageControl);

            // Position is applied after both renderers exist and before their Image is assigned.
            // The early return in ApplyImagePosition would otherwise skip the margins and sizes on
            // the first image.
            ApplyImagePosition();

            _imageBackgroundRender.Image = Image;
            _imageRender.Image = Image;
        }

        /// <summary>
        /// Each new renderer is centred and added as a child of the given grid. ApplyImagePosition
        /// later overrides the alignment and size for the chosen position.
        /// </summary>
        private static RenderDemonstrationControl CreateImageRenderer(Grid parent)
        {
            var renderer = new RenderDemonstrationControl
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
            };
            parent.Children.Add(renderer);
            return renderer;
        }

        private void ApplyImagePosition()
        {
            // The image always sits in the first row; with OverlapsText the text is moved
            // into the same row, on top of the image.
            Grid.SetRow(ImageControl, 0);
            // OverlapsText puts the text grid in row 0, so it shares the star row with the image
            // and draws above it because TextControl is declared later. Every other position
            // leaves the text in the Auto row 1, below the image.
            Grid.SetRow(TextControl, ImagePosition == ImagePosition.OverlapsText ? 0 : 1);

            // ApplyImagePosition also runs from the ImagePosition callback, which can fire before
            // any image is set and so before the renderers exist. The row assignment above still
            // applies in that case, and the margins and sizes are applied later from
            // UpdateImageRenderers once both renderers have been created.
            if (_imageRender is null || _imageBackgroundRender is null)
            {
                return;
            }

            if (ImagePosition == ImagePosition.OverlapsWrap)
            {
                // Extend past the wrap grid so the image bleeds beyond the tile.
                var bleed = new Thickness(-26);
                _imageRender.Margin = bleed;
                _imageBackgroundRender.Margin = bleed;

                // NaN clears any fixed size left over from TopLeft, so the renderer goes back to
                // auto sizing within its margins.
                _imageRender.Width = double.NaN;
                _imageRender.Height = double.NaN;
                _imageRender.HorizontalAlignment = HorizontalAlignment.Center;
                _imageRender.VerticalAlignment = VerticalAlignment.Center;
                _imageBackgroundRender.Width = double.NaN;
                _imageBackgroundRender.Height = double.NaN;
                _imageBackgroundRender.HorizontalAlignment = HorizontalAlignment.Center;
                _imageBackgroundRender.VerticalAlignment = VerticalAlignment.Center;
                return;
            }

            if (ImagePosition == ImagePosition.TopLeft)
            {
                _imageRender.Margin = new Thickness(0);
                _imageBackgroundRender.Margin = new Thickness(0);

                // In TopLeft both renderers are pinned to a fixed 48 by 48 square at the top-left
                // corner of their grids, with no bleed margin.
                const double cornerImageSize = 48d;
                _imageRender.Width = cornerImageSize;
                _imageRender.Height = cornerImageSize;
                _imageRender.HorizontalAlignment = HorizontalAlignment.Left;
                _imageRender.VerticalAlignment = VerticalAlignment.Top;
                _imageBackgroundRender.Width = cornerImageSize;
                _imageBackgroundRender.Height = cornerImageSize;
                _imageBackgroundRender.HorizontalAlignment = HorizontalAlignment.Left;
                _imageBackgroundRender.VerticalAlignment = VerticalAlignment.Top;
                return;
            }

            // This is the fallback for SelfContained and any other value. It resets margin, size
            // and alignment so that switching away from OverlapsWrap or TopLeft leaves no leftover
            // bleed or fixed size.
            _imageRender.Margin = new Thickness(0);
            _imageBackgroundRender.Margin = new Thickness(0);
            _imageRender.Width = double.NaN;
            _imageRender.Height = double.NaN;
            _imageRender.HorizontalAlignment = HorizontalAlignment.Center;
            _imageRender.VerticalAlignment = VerticalAlignment.Center;
            _imageBackgroundRender.Width = double.NaN;
            _imageBackgroundRender.Height = double.NaN;
            _imageBackgroundRender.HorizontalAlignment = HorizontalAlignment.Center;
            _imageBackgroundRender.VerticalAlignment = VerticalAlignment.Center;
        }

        private static void OnImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The "as" cast gives null if the callback is raised for anything but a TileControl.
            // The next line would then throw, since only TileControl registers this callback.
            TileControl tile = d as TileControl;

            // Bindings.Update re-evaluates the x:Bind expressions that depend on Image, namely the
            // wrap grid height converter and the two visibility converters. It runs before the
            // renderers are updated so the grids are shown or hidden to match the new value.
            tile.Bindings.Update();
            tile.UpdateImageRenderers();
        }

        #endregion Image

        #region Title

        /// <summary>
        /// Identifies the <see cref="Title"/> dependency property.
        /// </summary>
        /// <remarks>
        /// Controls the <see cref="Title"/> property.
        /// </remarks>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(
                nameof(Title),          // Property name
                typeof(object),         // Property type
                typeof(TileControl),    // Owner type
                new PropertyMetadata(   // Metadata without default value and change callback
                    defaultValue: null  // Initial Value
                )
            );

        /// <summary>
        /// Controls the main Title displayed for this tile.
        /// </summary>
        /// <remarks>
        /// Controled by the <see cref="TitleProperty"/>.
        /// </remarks>
        public object Title
        {
            get
            {
                return GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
            }
        }

        #endregion //Title

        #region Description

        /// <summary>
        /// Identifies the <see cref="Description"/> dependency property.
        /// </summary>
        /// <remarks>
        /// Controls the <see cref="Description"/> property.
        /// </remarks>
        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register(
                nameof(Description),    // Property name
                typeof(object),         // Property type
                typeof(TileControl),    // Owner type
                new PropertyMetadata(   // Metadata without default value and change callback
                    defaultValue: null  // Initial Value
                )
            );

        /// <summary>
        /// Controls the main description displayed for this tile, below the <see cref="Title"/>.
        /// </summary>
        /// <remarks>
        /// Controled by the <see cref="DescriptionProperty"/>.
        /// </remarks>
        public object Description
        {
            get
            {
                return GetValue(DescriptionProperty);
            }
            set
            {
                SetValue(DescriptionProperty, value);
            }
        }

        #endregion //Description

        #region ImagePosition

        /// <summary>
        /// Identifies the <see cref="ImagePosition"/> dependency property.
        /// </summary>
        /// <remarks>
        /// Controls the <see cref="ImagePosition"/> property.
        /// </remarks>
        public static readonly DependencyProperty ImagePositionProperty =
            DependencyProperty.Register(
                nameof(ImagePosition),     // Property name
                typeof(ImagePosition),     // Property type
                typeof(TileControl),       // Owner type
                new PropertyMetadata(      // Metadata with default value and change callback
                    defaultValue: ImagePosition.SelfContained, // Initial Value
                    propertyChangedCallback: (DependencyObject obj, DependencyPropertyChangedEventArgs args) =>
                    {
                        // The position is reapplied straight away on change, so the text row moves
                        // even when no image is set yet.
                        if (obj is TileControl tile)
                        {
                            tile.ApplyImagePosition();
                        }
                    }
                )
            );

        /// <summary>
        /// Controls where the <see cref="Image"/> sits inside the tile.
        /// </summary>
        /// <remarks>
        /// Controled by the <see cref="ImagePositionProperty"/>. The default is
        /// <see cref="ImagePosition.SelfContained"/>.
        /// </remarks>
        public ImagePosition ImagePosition
        {
            get
            {
                return (ImagePosition)GetValue(ImagePositionProperty);
            }
            set
            {
                SetValue(ImagePositionProperty, value);
            }
        }

        #endregion //ImagePosition
    }
}
