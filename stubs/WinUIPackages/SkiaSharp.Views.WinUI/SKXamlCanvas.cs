// Stand-in, Linux build only, for the SkiaSharp.Views.WinUI package (namespace SkiaSharp.Views.Windows):
// the canvas and its paint event as the project uses them. It draws nothing and never raises PaintSurface.
using System;
using Microsoft.UI.Xaml.Controls;

namespace SkiaSharp.Views.Windows
{
    public class SKXamlCanvas : Canvas
    {
#pragma warning disable CS0067 // never raised: nothing is drawn
        public event EventHandler<SKPaintSurfaceEventArgs>? PaintSurface;
#pragma warning restore CS0067

        public void Invalidate()
        {
        }
    }

    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }

        public SKImageInfo Info { get; }
    }
}
