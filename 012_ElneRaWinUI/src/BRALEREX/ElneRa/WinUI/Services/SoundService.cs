/*
 * Plays short UI sound effects through one cached MediaPlayer per sound, with the assets
 * registered in SoundAssets. Players are created eagerly in the constructor and, if that failed,
 * again on the first Play. A player whose playback throws is replaced by a fresh one, and the
 * fresh one is kept only if it plays. Play and Dispose hold _sync while they touch the cache, and
 * after Dispose, Play does nothing.
 */
using Windows.Media.Core;
using Windows.Media.Playback;
using ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Components.Services;

namespace BRALEREX.ElneRa.WinUI.Services;

public sealed class SoundService : ISoundService, IDisposable
{
    /// <summary>
    /// The paths are relative to the install folder; CreatePlayer combines them with it.
    /// </summary>
    private static readonly IReadOnlyDictionary<AppSound, string> SoundAssets =
        new Dictionary<AppSound, string>
        {
            [AppSound.RfidScan] = Path.Combine("Assets", "beep.mp3")
        };

    private readonly object _sync = new();
    private readonly Dictionary<AppSound, MediaPlayer> _players = new();
    private bool _disposed;

    public SoundService()
    {
        foreach (var sound in SoundAssets)
        {
            TryCreatePlayer(sound.Key, sound.Value);
        }
    }

    public void Play(AppSound sound)
    {
        lock (_sync)
        {
            if (_disposed)
            {
                return;
            }

            // This check comes after the disposed test, so a disposed service ignores even
            // unregistered sounds instead of throwing.
            if (!SoundAssets.TryGetValue(sound, out var assetPath))
            {
                throw new ArgumentOutOfRangeException(nameof(sound), sound, "No asset is registered for this sound.");
            }

            if (!_players.TryGetValue(sound, out var player))
            {
                player = TryCreatePlayer(sound, assetPath);
                if (player is null)
                {
                    return;
                }
            }

            try
            {
                PlayFromStart(player);
            }
            catch (Exception)
            {
                ReplaceAndPlay(sound, assetPath, player);
            }
        }
    }

    public void Dispose()
    {
        lock (_sync)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            foreach (var player in _players.Values)
            {
                DisposePlayer(player);
            }

            _players.Clear();
        }
    }

    private MediaPlayer? TryCreatePlayer(AppSound sound, string assetPath)
    {
        try
        {
            var player = CreatePlayer(assetPath);
            _players[sound] = player;
            return player;
        }
        catch (Exception)
        {
            return null;
        }
    }

    private void ReplaceAndPlay(AppSound sound, string assetPath, MediaPlayer failedPlayer)
    {
        MediaPlayer? replacement = null;

        try
        {
            replacement = CreatePlayer(assetPath);
            PlayFromStart(replacement);

            // The replacement is cached only after it starts playing. If it fails, it is disposed,
            // the failing player stays cached, and the sound is skipped silently.
            _players[sound] = replacement;
            DisposePlayer(failedPlayer);
        }
        catch (Exception)
        {
            DisposePlayer(replacement);
        }
    }

    private static MediaPlayer CreatePlayer(string assetPath)
    {
        // AutoPlay off keeps the sound from playing when the source loads. Disabling
        // CommandManager keeps these effects out of the system media transport controls.
        return new MediaPlayer
        {
            AutoPlay = false,
            AudioCategory = MediaPlayerAudioCategory.SoundEffects,
            Source = MediaSource.CreateFromUri(new Uri(Path.Combine(Installation.GetInstallPath(), assetPath))),
            CommandManager =
            {
                IsEnabled = false
            }
        };
    }

    private static void PlayFromStart(MediaPlayer player)
    {
        // Rewinding lets a repeated call restart the sound rather than carry on from where it
        // ended.
        if (player.PlaybackSession.CanSeek)
        {
            player.PlaybackSession.Position = TimeSpan.Zero;
        }

        player.Play();
    }

    private static void DisposePlayer(MediaPlayer? player)
    {
        if (player is null)
        {
            return;
        }

        // Each step is guarded on its own, so a failure in one still lets the later steps run.
        try
        {
            player.Pause();
        }
        catch
        {
        }

        try
        {
            player.Source = null;
        }
        catch
        {
        }

        try
        {
            player.Dispose();
        }
        catch
        {
        }
    }
}
