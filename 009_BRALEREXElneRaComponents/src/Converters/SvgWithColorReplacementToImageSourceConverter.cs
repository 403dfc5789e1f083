using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.Storage.Streams;

namespace BRALEREX.ElneRa.Components.Converters;

public class SvgWithColorReplacementToImageSourceConverter : IValueConverter
{
    #region Private Members

    /// <summary>
    /// Specifies the location where bot image assets are stored.
    /// </summary>
    private readonly string AssetLocation = string.Concat(global::ElneRa.Shared.Helpers.Installation.GetInstallPath(), "\\Assets\\");

    private readonly Dictionary<Image, (SvgImageSource Svg, string Xml)> _states = new();

    private int MaxSizeChanges = 5;

    #endregion

    #region Public Members

    /// <summary>
    /// Specifies a reference to an Image control that will be used for suspplementary size-based rasterization.
    /// This is mainly useful for quickly loading svg images without the need for a full image instance context.
    /// </summary>
    public Image ImageReference { get; set; }

    /// <summary>
    /// Specifies the default set of color replacement settings to
    /// rasterize the source svg with.
    /// 
    /// Replacement is based on a dictionary where the key is a color or other string
    /// to search for, and the value is the value to replace it with.
    /// 
    /// For example, to replace #BBB with rgb(100%,15%,200%) you can do this:
    /// 
    /// converter.DefaultColorReplacements.Add("#BBB","rgb(100%,15%,200%)")
    /// or
    /// converter.DefaultColorReplacements.Add("#BBB","Red")
    /// </summary>
    public Dictionary<string, string> DefaultColorReplacements { get; set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    #endregion

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // --- Normalize input ---
        if (value is not string filename || string.IsNullOrWhiteSpace(filename))
            return null;

        // Names that start with "http" or already carry the asset folder are used as given;
        // anything else is treated as relative to the asset folder.
        if (!filename.StartsWith("http", StringComparison.OrdinalIgnoreCase) &&
            !filename.StartsWith(AssetLocation, StringComparison.OrdinalIgnoreCase))
        {
            filename = Path.Combine(AssetLocation, filename);
        }

        // Read the SVG text from the file
        string svgXml;
        // An unreadable or missing file yields no image rather than an exception during binding.
        try { svgXml = File.ReadAllText(filename); } catch { return null; }

        // --- Apply color replacements ---
        if (DefaultColorReplacements is { Count: > 0 })
        {
            // The replacements run one after another, so a later entry can also match text
            // inserted by an earlier one.
            foreach (var kv in DefaultColorReplacements)
                svgXml = svgXml.Replace(kv.Key, kv.Value, StringComparison.OrdinalIgnoreCase);
        }

        // --- Create the SVG source ---
        var svg = new SvgImageSource();

        // If an Image is supplied (via parameter or ImageReference) use it for deterministic sizing
        Image img = parameter as Image ?? ImageReference;
        if (img is not null)
        {
            // Hook sizing so we can re-rasterize when the image size changes
            if (!_states.ContainsKey(img))
            {
                img.SizeChanged += OnImageSizeChanged;
                img.Unloaded += OnImageUnloaded;
            }

            _states[img] = (svg, svgXml);

            // If we already have a size, rasterize immediately
            TryApplySize(img, svg);
        }

        // --- Load the SVG from string ASAP (async, fire and forget) ---
        _ = LoadFromStringAsync(svg, svgXml);

        return svg;
    }

    private void OnImageSizeChanged(object sender, SizeChangedEventArgs e)
    {
        // The budget is shared by every Image this converter instance is attached to, not kept per
        // image; after five size changes in total, no further re-rasterization happens for any of
        // them.
        MaxSizeChanges--;

        if (MaxSizeChanges <= 0)
        {
            return;
        }

        if (sender is not Image img)
            return;

        if (!_states.TryGetValue(img, out var state))
            return;

        var svg = state.Svg;

        if (TryApplySize(img, svg))
        {
            _ = LoadFromStringAsync(svg, state.Xml);
        }
    }

    private void OnImageUnloaded(object sender, RoutedEventArgs e)
    {
        if (sender is not Image img)
            return;

        img.SizeChanged -= OnImageSizeChanged;
        img.Unloaded -= OnImageUnloaded;
        // Removing the entry drops the converter's reference to the unloaded Image and its SVG
        // text.
        _states.Remove(img);
    }

    private static bool TryApplySize(Image img, SvgImageSource svg)
    {
        // ActualWidth and ActualHeight are in device-independent units; scaling by the XamlRoot
        // factor gives physical pixels, for example 100 x 1.5 = 150. Without a XamlRoot the factor
        // falls back to 1.0.
        var scale = img.XamlRoot?.RasterizationScale ?? 1.0;

        int wPx = (int)Math.Ceiling(img.ActualWidth * scale);
        int hPx = (int)Math.Ceiling(img.ActualHeight * scale);

        // A zero size means layout has not run yet, so the rasterize size is left unset until a
        // later size change.
        if (wPx <= 0 || hPx <= 0)
            return false;

        // Reporting no change lets the size handler skip reloading the source when the pixel size
        // is the same.
        bool changed = !(svg.RasterizePixelWidth == wPx && svg.RasterizePixelHeight == hPx);
        if (changed)
        {
            svg.RasterizePixelWidth = wPx;
            svg.RasterizePixelHeight = hPx;
        }

        return changed;
    }

    private static async System.Threading.Tasks.Task LoadFromStringAsync(SvgImageSource svgSource, string svgXml)
    {
        var mem = new InMemoryRandomAccessStream();

        try
        {
            using (var dw = new DataWriter(mem))
            {
                dw.WriteString(svgXml);
                await dw.StoreAsync().AsTask().ConfigureAwait(true);
                // Detaching before the writer is disposed keeps the stream open, so it can still
                // be rewound and handed to the SVG source.
                dw.DetachStream();
            }

            // The writer leaves the position at the end of the stream; without rewinding, the SVG
            // source would read no data.
            mem.Seek(0);

            await svgSource.SetSourceAsync(mem).AsTask().ConfigureAwait(false);
        }
        finally
        {
               ((IDisposable)mem)?.Dispose();
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotSupportedException();
    }
}
