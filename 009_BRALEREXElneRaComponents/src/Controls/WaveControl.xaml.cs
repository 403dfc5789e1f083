/*
 * Draws an animated SkiaSharp wave of small hardware shapes, colored from the brushes of two of
 * the control's own elements. While the control is loaded, every CompositionTarget.Rendering tick
 * invalidates PaintCanvas. OnPaintSurface then redraws the whole frame from elapsed stopwatch
 * time: it rotates the canvas, walks columns of five shapes across three control widths, pulses
 * their positions and alphas with sines, and can mask the edges to transparent. Per-column
 * palettes are cached in a list that theme or system color changes clear, so the next frame
 * rebuilds them. Rotation and AnimationSpeed changes also request a repaint.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using SkiaSharp;
using SkiaSharp.Views.Windows;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Windows.Foundation.Metadata;
using Windows.UI.ViewManagement;

namespace BRALEREX.ElneRa.Components.Controls
{

    /// <summary>
    /// Selects which of the four Draw methods DrawShape uses for every shape in the wave.
    /// </summary>
    public enum ShapeType
    {
        Bolt,
        ScrewHead,
        ScrewSide,
        WingNut
    }

    public sealed partial class WaveControl : UserControl
    {
        private readonly UISettings _uiSettings;
        private bool _themeEventsHooked;
        public bool IsEnabled = true;

        public WaveControl()
        {
            if (IsEnabled)
            {
                this.InitializeComponent();
                this.Loaded += WaveControl_Loaded;
                this.Unloaded += WaveControl_Unloaded;
                _uiSettings = new UISettings();
                // Theme events are hooked here and again on Loaded; the _themeEventsHooked flag
                // makes the second call do nothing, and it lets a reload after Unloaded subscribe
                // again.
                HookThemeEvents();
            }
        }

        private void WaveControl_Loaded(object sender, RoutedEventArgs e)
        {
            HookThemeEvents();
            // Per-frame invalidation runs only between Loaded and Unloaded, so an unloaded control
            // stops redrawing.
            CompositionTarget.Rendering += OnRendering;
        }

        private void WaveControl_Unloaded(object sender, RoutedEventArgs e)
        {
            CompositionTarget.Rendering -= OnRendering;
            UnhookThemeEvents();
        }

        private void HookThemeEvents()
        {
            if (_themeEventsHooked) return;
            this.ActualThemeChanged += OnActualThemeChanged;
            _uiSettings.ColorValuesChanged += OnSystemColorValuesChanged;
            _themeEventsHooked = true;
        }

        private void UnhookThemeEvents()
        {
            if (!_themeEventsHooked) return;
            this.ActualThemeChanged -= OnActualThemeChanged;
            _uiSettings.ColorValuesChanged -= OnSystemColorValuesChanged;
            _themeEventsHooked = false;
        }

        private void OnActualThemeChanged(FrameworkElement sender, object args)
        {
            // Dropping the cached palettes makes the next paint rebuild them from the brushes'
            // current colors.
            _palettes.Clear();
            PaintCanvas?.Invalidate();
        }

        private void OnSystemColorValuesChanged(UISettings sender, object args)
        {
            // ColorValuesChanged can arrive off the UI thread, so the clear and the invalidate are
            // moved onto this control's dispatcher queue.
            this.DispatcherQueue.TryEnqueue(() =>
            {
                _palettes.Clear();
                PaintCanvas?.Invalidate();
            });
        }

        public static readonly DependencyProperty ShapeProperty =
            DependencyProperty.Register(nameof(Shape), typeof(ShapeType), typeof(WaveControl),
                new PropertyMetadata(ShapeType.Bolt));

        public ShapeType Shape
        {
            get => (ShapeType)GetValue(ShapeProperty);
            set => SetValue(ShapeProperty, value);
        }

        /// <summary>
        /// Size in pixels of each main shape. It also sets the vertical gap between shape rows, the
        /// horizontal step between columns and the width of the edge fade.
        /// </summary>
        public static readonly DependencyProperty ShapeSizeProperty =
            DependencyProperty.Register(nameof(ShapeSize), typeof(double), typeof(WaveControl),
                new PropertyMetadata(80.0));

        public double ShapeSize
        {
            get => (double)GetValue(ShapeSizeProperty);
            set => SetValue(ShapeSizeProperty, value);
        }

        public static readonly DependencyProperty FadeEdgesProperty =
            DependencyProperty.Register(nameof(FadeEdges), typeof(bool), typeof(WaveControl),
                new PropertyMetadata(true));

        public bool FadeEdges
        {
            get => (bool)GetValue(FadeEdgesProperty);
            set => SetValue(FadeEdgesProperty, value);
        }
        //ShapeSpacing
        public static readonly DependencyProperty ShapeSpacingProperty =
            DependencyProperty.Register(nameof(ShapeSpacing), typeof(double), typeof(WaveControl),
                new PropertyMetadata(0.0));

        /// <summary>
        /// Extra pixels added to both the row gap and the column step; the default is 0.
        /// </summary>
        public double ShapeSpacing
        {
            get => (double)GetValue(ShapeSpacingProperty);
            set => SetValue(ShapeSpacingProperty, value);
        }

        /// <summary>
        /// Passed as both the x and y sigma of the blur filter applied to every wave shape.
        /// </summary>
        public static readonly DependencyProperty BlurProperty =
            DependencyProperty.Register(nameof(Blur), typeof(int), typeof(WaveControl),
                new PropertyMetadata(2));

        public int Blur
        {
            get => (int)GetValue(BlurProperty);
            set => SetValue(BlurProperty, value);
        }

        /// <summary>
        /// Degrees by which the whole wave is turned about the canvas centre. The edge fade is
        /// drawn after the turn is undone, so it stays aligned to the control.
        /// </summary>
        public static readonly DependencyProperty RotationProperty =
            DependencyProperty.Register(nameof(Rotation), typeof(double), typeof(WaveControl),
                new PropertyMetadata(8.0, OnRotationChanged));

        public double Rotation
        {
            get => (double)GetValue(RotationProperty);
            set => SetValue(RotationProperty, value);
        }

        /// <summary>
        /// Multiplies elapsed seconds to give the phase used in every sine; at 0.1, ten seconds of
        /// wall time advance the wave by one radian.
        /// </summary>
        public static readonly DependencyProperty AnimationSpeedProperty =
            DependencyProperty.Register(nameof(AnimationSpeed), typeof(double), typeof(WaveControl),
                new PropertyMetadata(0.1, (d, e) => (d as WaveControl)?.PaintCanvas?.Invalidate()));

        public double AnimationSpeed
        {
            get => (double)GetValue(AnimationSpeedProperty);
            set => SetValue(AnimationSpeedProperty, value);
        }

        private static void OnRotationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is WaveControl wc)
                wc.PaintCanvas?.Invalidate();
        }

        // Palette for each group of shapes along the wave
        private class CirclePalette
        {
            /// <summary>
            /// Main is created with alpha 70, the inner upper and lower shapes with 50 and the
            /// outer pair with 30; these base alphas feed ModulateAlpha every frame.
            /// </summary>
            public SKColor Main { get; set; }
            public SKColor Upper1 { get; set; }
            public SKColor Upper2 { get; set; }
            public SKColor Lower1 { get; set; }
            public SKColor Lower2 { get; set; }
        }

        private readonly Stopwatch _stopwatch = Stopwatch.StartNew();
        private readonly Random _random = new Random();
        /// <summary>
        /// Grows to the largest column count needed so far and is cleared only by theme changes, so
        /// each column keeps its colors across frames and resizes.
        /// </summary>
        private readonly List<CirclePalette> _palettes = new List<CirclePalette>();

        private SKColor HighlightColor(byte alpha = 255)
        {
            // Copies the color of the MainHighlightColor element's Foreground, so that foreground
            // must be a SolidColorBrush.
            var brush = MainHighlightColor.Foreground as SolidColorBrush;
            return new SKColor(brush.Color.R, brush.Color.G, brush.Color.B, alpha);
        }

        private SKColor MainColor(byte alpha = 255)
        {
            var brush = MainTextColor.Foreground as SolidColorBrush;
            return new SKColor(brush.Color.R, brush.Color.G, brush.Color.B, alpha);
        }


        // Random color with the given alpha
        private SKColor RandomColor(byte alpha)
        {
            // About 96 percent of palette entries take the highlight color; the rest take the main
            // text color.
            return _random.NextDouble() < 0.96 ? HighlightColor(alpha) : MainColor(alpha);
        }

        // Adjust alpha slightly with a sine wave
        private byte ModulateAlpha(byte baseAlpha, double time, double phase)
        {
            // Example: base 70 with a sine of 1 gives 130, while base 30 with a sine of -1 gives
            // -30, clamped to 0. So the 50 and 30 shapes fade fully out for part of each cycle,
            // while main shapes only dip to 10.
            double alphaFactor = 60 * Math.Sin(time + phase);
            int newAlpha = baseAlpha + (int)alphaFactor;
            newAlpha = Math.Min(255, Math.Max(0, newAlpha));
            return (byte)newAlpha;
        }

        // Force invalidate each rendering event
        private void OnRendering(object sender, object e)
        {
            PaintCanvas.Invalidate();
        }

        private void OnPaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            try
            {
                SKCanvas canvas = e.Surface.Canvas;
                // Cleared each frame because every frame is rebuilt from time alone.
                canvas.Clear(SKColors.Transparent);

                int width = e.Info.Width;
                int height = e.Info.Height;

                // The rotation is scoped between Save and Restore so the edge fade below is drawn
                // in unrotated coordinates.
                canvas.Save();
                canvas.RotateDegrees((float)Rotation, width / 2f, height / 2f);

                double time = _stopwatch.Elapsed.TotalSeconds * AnimationSpeed;
                float yoffset = height / 2f;
                float waveheight = 30;
                float w = 100;
                var shapeSize = Convert.ToSingle(ShapeSize);
                float shapespacing = shapeSize * 1.1f + Convert.ToSingle(ShapeSpacing);
                // maxmove is the horizontal step between columns and shapespacing is the vertical
                // gap between rows; with ShapeSize 80 and ShapeSpacing 0 they are 81.1 and 88.
                float maxmove = shapeSize + 1.1f + Convert.ToSingle(ShapeSpacing);
                float deadzone = width;
                float pulseDepth = 5;

                // Example: width 800 and a step of 81.1 give ceil(29.6) + 1 = 31 palettes, while
                // the loop from -800 to 1600 visits 30 columns, so circleIndex stays inside the
                // list.
                int neededCircles = (int)Math.Ceiling((3 * width / maxmove)) + 1;
                while (_palettes.Count < neededCircles)
                {
                    _palettes.Add(new CirclePalette
                    {
                        Main = RandomColor(70),
                        Upper1 = RandomColor(50),
                        Upper2 = RandomColor(30),
                        Lower1 = RandomColor(50),
                        Lower2 = RandomColor(30)
                    });
                }

                using (var paint = new SKPaint { IsAntialias = true })
                {
                    // One blur filter is built per frame and shared by every shape drawn with this
                    // paint.
                    paint.ImageFilter = SKImageFilter.CreateBlur(Blur, Blur);
                    int circleIndex = 0;

                    for (float cx = -deadzone; cx <= width + deadzone; cx += maxmove)
                    {
                        CirclePalette colors = _palettes[circleIndex];
                        // The wave line has an amplitude of 30 pixels and a period of about 628
                        // pixels; as time grows the crests move toward smaller x.
                        float newwaveheight = (float)(waveheight * Math.Sin(cx / w + time));
                        float waveY = yoffset + newwaveheight;
                        // Alpha phases depend on x and on a fixed offset per row, so neighbouring
                        // columns and rows brighten at different moments.
                        byte mainAlpha = ModulateAlpha(colors.Main.Alpha, time, cx / 100.0);
                        byte upper1Alpha = ModulateAlpha(colors.Upper1.Alpha, time, cx / 100.0 + Math.PI / 4);
                        byte upper2Alpha = ModulateAlpha(colors.Upper2.Alpha, time, cx / 100.0 + Math.PI / 2);
                        byte lower1Alpha = ModulateAlpha(colors.Lower1.Alpha, time, cx / 100.0 + Math.PI);
                        byte lower2Alpha = ModulateAlpha(colors.Lower2.Alpha, time, cx / 100.0 + 3.0 * Math.PI / 4);

                        // Main circle
                        paint.Color = colors.Main.WithAlpha(mainAlpha);
                        DrawShape(canvas, paint, cx, waveY, shapeSize, shapeSize);

                        // Calculate pulse offsets for non-main shapes
                        float pulseOffset1 = (float)(Math.Sin(time + cx / 30.0) * pulseDepth);
                        // The four row offsets are a quarter cycle apart, and each shifts its
                        // shape sideways by up to 5 pixels.
                        float pulseOffset2 = (float)(Math.Sin(time + cx / 30.0 + Math.PI / 2) * pulseDepth);
                        float pulseOffset3 = (float)(Math.Sin(time + cx / 30.0 + Math.PI) * pulseDepth);
                        float pulseOffset4 = (float)(Math.Sin(time + cx / 30.0 + 3.0 * Math.PI / 2) * pulseDepth);

                        // Inner rows use half the main size and outer rows 70 percent of that;
                        // with ShapeSize 80 they are 40 and 28 pixels across.
                        float radius2 = shapeSize / 2;
                        // Upper circles with individual pulsing
                        paint.Color = colors.Upper1.WithAlpha(upper1Alpha);
                        DrawShape(canvas, paint, cx + pulseOffset1, waveY - shapespacing, radius2, radius2);

                        paint.Color = colors.Upper2.WithAlpha(upper2Alpha);
                        // Outer rows sit 1.6 row gaps from the wave line, for example 140.8 pixels
                        // with a gap of 88.
                        DrawShape(canvas, paint, cx + pulseOffset2, waveY - shapespacing * 1.6f, radius2 * 0.7f, radius2 * 0.7f);

                        // Lower circles with individual pulsing
                        paint.Color = colors.Lower1.WithAlpha(lower1Alpha);
                        DrawShape(canvas, paint, cx + pulseOffset3, waveY + shapespacing, radius2, radius2);

                        paint.Color = colors.Lower2.WithAlpha(lower2Alpha);
                        DrawShape(canvas, paint, cx + pulseOffset4, waveY + shapespacing * 1.6f, radius2 * 0.7f, radius2 * 0.7f);

                        circleIndex++;
                    }
                }

                canvas.Restore();

                // Edge fade with a gradient rectangle per side
                if (FadeEdges)
                {
                    float fadeDistance = shapeSize;
                    // Fade bands are √2·ShapeSize/2 wide, for example about 56.6 pixels for
                    // ShapeSize 80.
                    float diagonal = (float)(Math.Sqrt(2) * fadeDistance / 2);

                    // DstIn scales the pixels already drawn by this paint's alpha. Each band,
                    // running from alpha 0 at the border to 255 inside, erases the outer edge and
                    // leaves the interior alone; corners pass through two bands and fade twice.
                    using (var fadePaint = new SKPaint { BlendMode = SKBlendMode.DstIn, IsAntialias = true })
                    {
                        // Left
                        fadePaint.Shader = SKShader.CreateLinearGradient(
                            new SKPoint(0, 0), new SKPoint(diagonal, 0),
                            new[] { new SKColor(0, 0, 0, 0), new SKColor(0, 0, 0, 255) },
                            new[] { 0f, 1f }, SKShaderTileMode.Clamp);
                        canvas.DrawRect(new SKRect(0, 0, diagonal, height), fadePaint);

                        // Right
                        fadePaint.Shader = SKShader.CreateLinearGradient(
                            new SKPoint(width, 0), new SKPoint(width - diagonal, 0),
                            new[] { new SKColor(0, 0, 0, 0), new SKColor(0, 0, 0, 255) },
                            new[] { 0f, 1f }, SKShaderTileMode.Clamp);
                        canvas.DrawRect(new SKRect(width - diagonal, 0, width, height), fadePaint);

                        // Top
                        fadePaint.Shader = SKShader.CreateLinearGradient(
                            new SKPoint(0, 0), new SKPoint(0, diagonal),
                            new[] { new SKColor(0, 0, 0, 0), new SKColor(0, 0, 0, 255) },
                            new[] { 0f, 1f }, SKShaderTileMode.Clamp);
                        canvas.DrawRect(new SKRect(0, 0, width, diagonal), fadePaint);

                        // Bottom
                        fadePaint.Shader = SKShader.CreateLinearGradient(
                            new SKPoint(0, height), new SKPoint(0, height - diagonal),
                            new[] { new SKColor(0, 0, 0, 0), new SKColor(0, 0, 0, 255) },
                            new[] { 0f, 1f }, SKShaderTileMode.Clamp);
                        canvas.DrawRect(new SKRect(0, height - diagonal, width, height), fadePaint);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception while drawing stops per-frame invalidation until Loaded subscribes
                // it again.
                CompositionTarget.Rendering -= OnRendering;
            }
        }

        // Draws the selected shape at the given center
        private void DrawShape(SKCanvas canvas, SKPaint paint, float centerX, float centerY, float shapeWidth, float shapeHeight)
        {
            // A value outside the four enum members draws nothing.
            if (Shape == ShapeType.Bolt)
            {
                DrawBolt(canvas, paint, centerX, centerY, shapeWidth, shapeHeight);
            }
            else if (Shape == ShapeType.ScrewHead)
            {
                DrawScrewHead(canvas, paint, centerX, centerY, shapeWidth, shapeHeight);
            }
            else if (Shape == ShapeType.ScrewSide)
            {
                DrawScrewSide(canvas, paint, centerX, centerY, shapeWidth, shapeHeight);
            }
            else if (Shape == ShapeType.WingNut)
            {
                DrawWingNut(canvas, paint, centerX, centerY, shapeWidth, shapeHeight);
            }
        }

        private void DrawBolt(SKCanvas canvas, SKPaint paint, float centerX, float centerY, float boltWidth, float boltHeight)
        {
            using var path = new SKPath();
            // Sized from the smaller of width and height so the hexagon stays regular; a size of
            // 80 gives a circumradius of 40 and a hole radius of 16.
            float halfLargest = Math.Min(boltWidth, boltHeight) / 2;
            // start at top (-90°), step by 60° for all six sides of the bolt
            for (int i = 0; i < 6; i++)
            {
                float theta = (-90 + i * 60) * ((float)Math.PI / 180f);
                float x = centerX + halfLargest * (float)Math.Cos(theta);
                float y = centerY + halfLargest * (float)Math.Sin(theta);
                if (i == 0) path.MoveTo(x, y);
                else path.LineTo(x, y);
            }
            path.Close();

            // drill circle in the center
            float drillRadius = halfLargest * 0.4f;
            path.AddCircle(centerX, centerY, drillRadius);
            // carve only the drill hole
            path.FillType = SKPathFillType.EvenOdd;
            canvas.DrawPath(path, paint);
        }


        /// <summary>
        /// The oval spans the full width and height, while the slot is half as wide and a fifth as
        /// tall; EvenOdd turns the slot's overlap with the oval into a hole.
        /// </summary>
        private void DrawScrewHead(SKCanvas canvas, SKPaint paint, float centerX, float centerY, float screwWidth, float screwHeight)
        {
            using var path = new SKPath();
            // big circle head
            path.AddOval(new SKRect(
                centerX - screwWidth / 2, centerY - screwHeight / 2,
                centerX + screwWidth / 2, centerY + screwHeight / 2
            ));

            // draw a horizontal slot across the head
            float slotWidth = screwWidth * 0.5f;
            float slotHeight = screwHeight * 0.2f;
            var slotRect = new SKRect(
                centerX - slotWidth / 2, centerY - slotHeight / 2,
                centerX + slotWidth / 2, centerY + slotHeight / 2
            );
            path.AddRect(slotRect);
            // carve the slot out
            path.FillType = SKPathFillType.EvenOdd;
            canvas.DrawPath(path, paint);
        }

        /// <summary>
        /// This path keeps the default nonzero fill, so the 2-pixel overlap of head and shank stays
        /// filled instead of cancelling out. With a size of 80 the head is 32 wide and 96 tall, and
        /// the shank is 50 long.
        /// </summary>
        private void DrawScrewSide(SKCanvas canvas, SKPaint paint, float centerX, float centerY, float screwLength, float screwThickness)
        {
            // overall horizontal span
            float leftX = centerX - screwLength / 2;
            float rightX = centerX + screwLength / 2;

            // proportions
            const float headRatio = 0.4f;            // 40% of length is head
            float headWidth = screwLength * headRatio;
            float headHeight = screwThickness * 1.2f; // a little taller than shank
            float shankThickness = screwThickness;

            using SKPath p = new SKPath();

            // HEAD: a stretched‐out circle (oval) on the left
            var headRect = new SKRect(
                leftX,
                centerY - headHeight / 2,
                leftX + headWidth,
                centerY + headHeight / 2
            );
            p.AddOval(headRect);

            // SHANK: a long rounded rectangle
            var shankRect = new SKRect(
                leftX + headWidth - 2, // tweak for overlap
                centerY - shankThickness / 2,
                rightX,
                centerY + shankThickness / 2
            );
            float cornerR = shankThickness / 2;
            p.AddRoundRect(shankRect, cornerR, cornerR);

            canvas.DrawPath(p, paint);

            // threads: two faint slashes across the shank
            // use the same color, semi-transparent
            using var threadPaint = new SKPaint
            {
                IsAntialias = true,
                Color = paint.Color.WithAlpha(100), // fainter than the main color
                StrokeWidth = 1f,
                Style = SKPaintStyle.Stroke
            };

            // draw a pair of diagonal lines along the shank
            float crossInset = 3f;  // inset of the lines from the shank edges
            // The first slash spans the left half of the shank and the second the right half. Each
            // is inset 3 pixels from the top and bottom and from its outer end.
            float seamX = leftX + headWidth - 2 + crossInset;
            float seamY = centerY - shankThickness / 2 + crossInset;
            float endX = leftX + headWidth - 2 + shankRect.Width * 0.5f;
            float endY = centerY + shankThickness / 2 - crossInset;
            // first diagonal (top-left to bottom-right)
            canvas.DrawLine(seamX, seamY, endX, endY, threadPaint);
            // second diagonal (top-left to bottom-right, further along the shank)
            float seamX2 = leftX + headWidth - 2 + shankRect.Width * 0.5f;
            float seamY2 = centerY - shankThickness / 2 + crossInset;
            float endX2 = rightX - crossInset;
            float endY2 = centerY + shankThickness / 2 - crossInset;
            canvas.DrawLine(seamX2, seamY2, endX2, endY2, threadPaint);
        }

        private void DrawWingNut(SKCanvas canvas, SKPaint paint, float centerX, float centerY, float width, float height)
        {
            // The hexagon starts at 0°, so its vertices point left and right, and each wing slab
            // starts exactly at those vertices. Wings are 0.8 and 0.6 of the radius, and the hole
            // is 0.4.
            float radius = Math.Min(width, height) / 2;
            using SKPath path = new SKPath();

            // central hex
            for (int i = 0; i < 6; i++)
            {
                double angle = i * 60 * Math.PI / 180;
                float x = centerX + radius * (float)Math.Cos(angle);
                float y = centerY + radius * (float)Math.Sin(angle);
                if (i == 0) path.MoveTo(x, y);
                else path.LineTo(x, y);
            }
            path.Close();

            // left wing slab
            float wingWidth = radius * 0.8f;
            float wingHeight = radius * 0.6f;
            var leftRect = new SKRect(
                centerX - radius - wingWidth,
                centerY - wingHeight / 2,
                centerX - radius,
                centerY + wingHeight / 2);
            path.AddRect(leftRect);

            // right wing slab
            var rightRect = new SKRect(
                centerX + radius,
                centerY - wingHeight / 2,
                centerX + radius + wingWidth,
                centerY + wingHeight / 2);
            path.AddRect(rightRect);

            // central hole
            float boltRadius = radius * 0.4f;
            path.AddCircle(centerX, centerY, boltRadius);

            // carve out hole
            path.FillType = SKPathFillType.EvenOdd;
            // The wings only touch the hexagon at its side vertices, so EvenOdd leaves them solid
            // and cuts only the centre hole.
            canvas.DrawPath(path, paint);
        }
    }
}
