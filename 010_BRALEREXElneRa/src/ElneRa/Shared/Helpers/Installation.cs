/*
 * Works out where the app is installed, where its data lives and what version it is, based on
 * whether the process has package identity. It also supplies small file helpers. IsPackaged is the
 * switch that the install path, asset root and version all branch on. The data path is computed
 * once, so any environment override must be set before first use. DownloadFilesAsZip builds a
 * temporary zip, lets the user choose where to save it, copies it there, and removes the temporary
 * file whether or not the copy happens.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using Windows.ApplicationModel;
using Windows.Storage.Pickers;
using WinRT.Interop;

namespace ElneRa.Shared.Helpers;

public static class Installation
{
    /// <summary>
    /// Folder under local application data, used only when the override variable is unset.
    /// </summary>
    private const string _folder = "BRALEREX.ElneRa.WinUI";
    private const string AppDataPathEnvVar = "ELNERA_APPDATA_PATH";

    public static string GetInstallPath()
    {
        if (IsPackaged())
        {
            return Package.Current.InstalledLocation.Path;
        }
        return AppContext.BaseDirectory;
    }

    /// <summary>
    /// Packaged runs get the ms-appx URI root and unpackaged runs get a plain directory path, so
    /// callers must accept both forms.
    /// </summary>
    public static string GetAppxPath()
    {
        if (IsPackaged())
        {
            return "ms-appx:///";
        }
        return AppContext.BaseDirectory;
    }

    /// <summary>
    /// Set once by the static initializer, so later changes to the environment variable are not
    /// seen.
    /// </summary>
    public static string ElneRaAppDataPath { get; } = ResolveElneRaAppDataPath();

    public static bool IsPackaged()
    {
        // Off Windows (the test hosts) there is no package identity, and no WinRT to ask for one.
        if (!OperatingSystem.IsWindows())
        {
            return false;
        }

        try
        {
            // Reading a member forces Package.Current to resolve; without package identity this
            // throws, and the catch turns that into false.
            _ = Package.Current.SignatureKind;
            return true;
        }
        catch
        {
            return false;
        }
    }
    private static string ResolveElneRaAppDataPath()
    {
        var overridePath = Environment.GetEnvironmentVariable(AppDataPathEnvVar);
        // A whitespace-only value counts as unset and falls through to the default folder.
        if (!string.IsNullOrWhiteSpace(overridePath))
        {
            return overridePath;
        }

        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _folder);
    }

    public static void CreateFolderIfNotExists(string folder)
    {
        if (!Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
    }
    public static void RemoveFile(string file)
    {
        if (File.Exists(file))
        {
            File.Delete(file);
        }
    }

    public static void DownloadFilesAsZip(params string[] files)
    {
        if (files is not { Length: > 0 })
        {
            return;
        }

        // Drops blank or missing paths and keeps only one of any paths that differ just by case.
        var existingFiles = files
            .Where(file => !string.IsNullOrWhiteSpace(file) && File.Exists(file))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToArray();

        if (existingFiles.Length == 0)
        {
            return;
        }

        var tempDirectory = Path.GetTempPath();
        // The millisecond UTC timestamp keeps back-to-back exports from reusing the same temp
        // name.
        var tempZipPath = Path.Combine(
            tempDirectory,
            $"ElneRa-{DateTime.UtcNow:yyyyMMddHHmmssfff}.zip");

        // This is zero when the process has no main window, and the picker is then not tied to
        // one.
        var window = Process.GetCurrentProcess().MainWindowHandle;

        try
        {
            using (var zipStream = ZipFile.Open(tempZipPath, ZipArchiveMode.Create))
            {
                var usedEntryNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (var file in existingFiles)
                {
                    var fileName = Path.GetFileName(file);
                    var entryName = fileName;
                    var suffix = 1;

                    // Same-named files from different folders are numbered: a second "log.txt"
                    // becomes "log (1).txt" and a third becomes "log (2).txt".
                    while (!usedEntryNames.Add(entryName))
                    {
                        entryName = $"{Path.GetFileNameWithoutExtension(fileName)} ({suffix++}){Path.GetExtension(fileName)}";
                    }

                    zipStream.CreateEntryFromFile(file, entryName, CompressionLevel.Fastest);
                }
            }

            // Open file save picker
            var picker = new FileSavePicker()
            {
                SuggestedStartLocation = PickerLocationId.DocumentsLibrary,
                SuggestedFileName = $"ElneRa-{DateTime.UtcNow:yyyyMMdd-HHmmss}",
                DefaultFileExtension = ".zip"
            };

            picker.FileTypeChoices.Add(
            "Zip archive",
            new System.Collections.Generic.List<string>() { ".zip" });

            if (window != nint.Zero)
            {
                InitializeWithWindow.Initialize(picker, window);
            }

            // Blocks the calling thread until the user saves or cancels.
            var savedFile = picker.PickSaveFileAsync().AsTask().GetAwaiter().GetResult();
            // Null means the user cancelled, and the finally block still deletes the temp zip.
            if (savedFile == null)
            {
                return;
            }

            // Overwrites the chosen target if it already exists.
            File.Copy(tempZipPath, savedFile.Path, true);
        }
        finally
        {
            // Delete temp file
            RemoveFile(tempZipPath);
        }
    }

    public static void CopyFile(string file, string toFile)
    {
        if (File.Exists(file))
        {
            // Does nothing when the source is missing, and throws if toFile already exists because
            // overwrite is not requested.
            File.Copy(file, toFile);
        }
    }

    public static string GetCurrentVersion()
    {
        if (IsPackaged())
        {
            var version = Package.Current.Id.Version;
            return $"{version.Major}.{version.Minor}.{version.Build}.{version.Revision}";
        }
        // Unpackaged runs have no package version to read, so an all-zero version string is
        // returned.
        return "0.0.0.0";
    }
}
