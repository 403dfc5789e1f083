/*
 * Lists the wallpaper images shipped under the install folder's Assets\Wallpapers directory and
 * returns each one as a file name plus an ms-appx URI. Only top-level .jpg, .jpeg and .png files
 * count, matched case-insensitively, and they are sorted by file name in descending order. A
 * missing folder gives an empty list. The work runs synchronously and is wrapped in a completed
 * task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace BRALEREX.ElneRa.WinUI.Services
{
    public sealed record ImageEntry(string FileName, Uri Url);

    public static class ImageService
    {
        private static readonly string PackageRoot = global::ElneRa.Shared.Helpers.Installation.GetInstallPath();
        private static readonly string ImagesLocation =
            Path.Combine(PackageRoot, "Assets", "Wallpapers");

        private static readonly HashSet<string> AllowedExtensions = new(StringComparer.OrdinalIgnoreCase)
        {
            ".jpg", ".jpeg", ".png"
        };

        public static Task<List<ImageEntry>> GetImagesAsync()
        {
            var entries = new List<ImageEntry>();

            if (!Directory.Exists(ImagesLocation))
                return Task.FromResult(entries);

            var files = Directory
                .EnumerateFiles(ImagesLocation, "*", SearchOption.TopDirectoryOnly)
                .Where(f => AllowedExtensions.Contains(Path.GetExtension(f)))
                .OrderByDescending(Path.GetFileName);

            foreach (var fullPath in files)
            {
                // Convert to forward slashes and make it relative to package root
                var relative = Path.GetRelativePath(PackageRoot, fullPath).Replace('\\', '/');

                // ms-appx URI
                var uri = new Uri("ms-appx:///" + relative);

                entries.Add(new ImageEntry(Path.GetFileName(fullPath), uri));
            }

            return Task.FromResult(entries);
        }
    }
}
