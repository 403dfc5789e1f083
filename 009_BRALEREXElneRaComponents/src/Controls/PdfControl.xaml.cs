/*
 * Shows a PDF given as Base64 text inside the WebView2 named PdfView. Setting Base64Content to
 * non-blank text calls ShowPdfFromBase64Async. That method decodes the bytes into a new temporary
 * folder, writes an HTML page that embeds the PDF next to them, and points the view at that page's
 * file path.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace BRALEREX.ElneRa.Components.Controls
{
    public sealed partial class PdfControl : UserControl
    {
        public PdfControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Defaults to empty. Blank or whitespace values are ignored, so clearing the property
        /// leaves the last document on screen.
        /// </summary>
        public static readonly DependencyProperty Base64ContentProperty =
            DependencyProperty.Register(
                nameof(Base64Content),
                typeof(string),
                typeof(PdfControl),
                new PropertyMetadata(string.Empty, async (sender, args) =>
                {
                    PdfControl control = (PdfControl)sender;

                    if (!string.IsNullOrWhiteSpace(control.Base64Content))
                    {
                        await control.ShowPdfFromBase64Async(control.Base64Content);
                    }
                }));


        public string Base64Content
        {
            get => (string)GetValue(Base64ContentProperty);
            set => SetValue(Base64ContentProperty, value);
        }


        /// <summary>
        /// Public, so callers can also show a PDF directly without going through the property.
        /// </summary>
        public async Task ShowPdfFromBase64Async(string base64Pdf)
        {
            // The WebView2 core must exist before content can be shown.
            await PdfView.EnsureCoreWebView2Async();

            // Each call gets a new folder named by a GUID in "N" format (32 hex digits, no
            // hyphens), so repeated calls never overwrite each other's files.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Convert.FromBase64String throws FormatException on invalid Base64. That happens
            // before any HTML is written or any navigation takes place.
            await File.WriteAllBytesAsync(Path.Combine(folder, "document.pdf"), Convert.FromBase64String(base64Pdf));

            // The PDF is written to a temporary file and embedded inside a full-size page; the fragment hides the
            // viewer toolbar and navigation panes and fits the page width.
            string html =
                $@"
                <!doctype html>
                <html>
                  <head>
                    <meta name='viewport' content='width=device-width, initial-scale=1' />
                    <style>
                      html, body {{
                        margin: 0;
                        padding: 0;
                        width: 100%;
                        height: 100%;
                        overflow: hidden;
                      }}
                      embed {{
                        display: block;
                        width: 100%;
                        height: 100%;
                        border: 0;
                      }}
                    </style>
                  </head>
                  <body>
                    <embed
                      type='application/pdf'
                      src='document.pdf#toolbar=0&amp;navpanes=0&amp;view=FitH' />
                  </body>
                </html>";

            // The page is written to the same folder, so the embed's relative src resolves to
            // document.pdf.
            string htmlPath = Path.Combine(folder, "index.html");
            await File.WriteAllTextAsync(htmlPath, html);
            // A Uri built from an absolute local path is a file URI, and the WebView2 loads the
            // page from disk.
            PdfView.Source = new Uri(htmlPath);
        }
    }
}
