/*
 * Reads update metadata from a static file layout under one base URL and decides how a newer
 * version should be offered. Each fetch method issues a single GET against a path relative to the
 * shared base URI and returns null when the status is unsuccessful or the body does not parse. The
 * exclusions file is the exception: 404 yields an empty string, other failures yield null. The
 * caller feeds that text and the parsed versions into UpdatePromptExclusionPolicy.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace BRALEREX.ElneRa.Http.Clients
{
    public class MsixUpdateServerApi : IMsixUpdateServerApi
    {
        private readonly Uri _baseUri;

        private HttpClient _httpClient { get; set; }

        public MsixUpdateServerApi(string baseUrl, HttpClient httpClient)
        {
            _baseUri = new Uri(baseUrl.EndsWith('/') ? baseUrl : baseUrl + "/");
            _httpClient = httpClient;
        }

        /// <summary>
        /// Gets a newline-separated file of four-part versions that should not be offered automatically.
        /// </summary>
        /// <returns>The file contents, an empty string when absent, or null when the server reports an error.</returns>
        public async Task<string> GetPromptExcludesAsync()
        {
            var response = await _httpClient.GetAsync(new Uri(_baseUri, "prompt-excludes/excludes.txt"));

            // A missing file means no exclusions (empty string), but any other error returns null,
            // which ShouldSuppressAutomaticUpdate treats as a reason to suppress.
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return string.Empty;
            }

            if (!response.IsSuccessStatusCode)
            {
                return null;
            }

            return await response.Content.ReadAsStringAsync();
        }

        public async Task<MajorVersion> GetLatestMajorVersionAsync()
        {
            var latestMajorVersionUri = new Uri(_baseUri, "major-versions/latest.txt");
            var latestMajorVersionResponse = await _httpClient.GetAsync(latestMajorVersionUri);

            if (!latestMajorVersionResponse.IsSuccessStatusCode)
            {
                return null;
            }

            var contents = await latestMajorVersionResponse.Content.ReadAsStringAsync();

            // With default integer parsing, surrounding whitespace is allowed, so a body like
            // "5\n" still yields 5. Other text yields null, which callers see the same as an HTTP
            // failure.
            if (int.TryParse(contents, out var majorVersion))
            {
                return new MajorVersion { Major = majorVersion };
            }

            return null;
        }

        public async Task<MajorVersionInfo> GetMajorVersionInfoAsync(int majorVersion)
        {
            var latestMajorVersionInfoUri = new Uri(_baseUri, $"major-versions/{majorVersion}.json");
            var latestMajorVersionInfoResponse = await _httpClient.GetAsync(latestMajorVersionInfoUri);

            if (!latestMajorVersionInfoResponse.IsSuccessStatusCode)
            {
                return null;
            }

            // Case-insensitive matching lets camelCase JSON keys such as "packageUrl" bind to the
            // PascalCase properties.
            return await latestMajorVersionInfoResponse.Content.ReadFromJsonAsync<MajorVersionInfo>(new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            });
        }

        public async Task<MajorVersion> GetMinMajorVersionAsync()
        {
            var minMajorVersionUri = new Uri(_baseUri, "major-versions/min.txt");
            var minMajorVersionResponse = await _httpClient.GetAsync(minMajorVersionUri);

            if (!minMajorVersionResponse.IsSuccessStatusCode)
            {
                return null;
            }

            var contents = await minMajorVersionResponse.Content.ReadAsStringAsync();

            if (int.TryParse(contents, out var majorVersion))
            {
                return new MajorVersion { Major = majorVersion };
            }

            return null;
        }
    }

    public class MajorVersion
    {
        public int Major { get; set; }
    }

    public class MajorVersionInfo
    {
        public string Version { get; set; }
        public Uri PackageUrl { get; set; }
    }

    public static class UpdatePromptExclusionPolicy
    {
        public static bool ShouldSuppressAutomaticUpdate(Version latestVersion, string contents)
        {
            // Only null contents suppress unconditionally. Empty or whitespace-only contents fall
            // through to IsLatestVersionExcluded, which returns false for them.
            return contents == null || IsLatestVersionExcluded(latestVersion, contents);
        }

        public static bool IsLatestVersionExcluded(Version latestVersion, string contents)
        {
            ArgumentNullException.ThrowIfNull(latestVersion);

            if (string.IsNullOrWhiteSpace(contents))
            {
                return false;
            }

            // Splitting on both CR and LF handles CRLF and LF files alike; RemoveEmptyEntries
            // drops the blank pieces between CR and LF.
            var entries = contents.Split(['\r', '\n'], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

            foreach (var rawEntry in entries)
            {
                // A byte order mark can lead the first line and is not removed by the trimming in
                // Split, so it is stripped here before parsing.
                var entry = rawEntry.TrimStart('\uFEFF').Trim();
                var parts = entry.Split('.');

                // Entries with any other number of dot-separated parts are skipped, even when
                // Version.TryParse would accept them (for example "2.1").
                if (parts.Length is not (3 or 4)) continue;
                if (!Version.TryParse(entry, out var excludedVersion)) continue; // Invalid versions have no effect
                if (excludedVersion.Major != latestVersion.Major || excludedVersion.Minor != latestVersion.Minor || excludedVersion.Build != latestVersion.Build) continue;
                if (parts.Length == 3 || excludedVersion.Revision == latestVersion.Revision) return true;
            }

            return false;
        }

        public static UpdateOfferKind ClassifyLatestVersion(Version currentVersion, Version latestVersion, int minimumMajorVersion)
        {
            ArgumentNullException.ThrowIfNull(currentVersion);
            ArgumentNullException.ThrowIfNull(latestVersion);

            if (latestVersion <= currentVersion) return UpdateOfferKind.None;
            if (currentVersion.Major < minimumMajorVersion) return UpdateOfferKind.Forced;
            if (currentVersion.Major != latestVersion.Major) return UpdateOfferKind.Optional;
            return UpdateOfferKind.Normal;
        }
    }
}
