/*
 * Plays short UI sounds from a pool holding one MediaPlayer per effect, all built in the
 * constructor from asset URIs. StartPlay reads the matching config switch on every call, so a
 * changed setting applies at once, then plays the pooled player if one exists.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using NLog;
using Visualizer.Resources;
using Visualizer.Settings;
using Windows.Media.Core;
using Windows.Media.Playback;

namespace Visualizer.Helpers;

public class SoundEffectPlayer
{
    public enum SoundEffect
    {
        FocusBegin,
        FocusEnd,
        Shutter,
    }

    private readonly ICommonConfig config;

    /// <summary>
    /// Filled in the order FocusBegin, FocusEnd, Shutter. If creating one throws, it and the ones
    /// after it are missing, and StartPlay then does nothing for them.
    /// </summary>
    private readonly Dictionary<SoundEffect, MediaPlayer> soundPool = [];

    public SoundEffectPlayer(ICommonConfig config)
    {
        this.config = config;
        InitEffect();
    }

    private void InitEffect()
    {
        try
        {
            soundPool[SoundEffect.FocusBegin] = new MediaPlayer { Source = MediaSource.CreateFromUri(new Uri(AssetsUri.SoundFocusBegin)) };
            soundPool[SoundEffect.FocusEnd] = new MediaPlayer { Source = MediaSource.CreateFromUri(new Uri(AssetsUri.SoundFocusEnd)) };
            soundPool[SoundEffect.Shutter] = new MediaPlayer { Source = MediaSource.CreateFromUri(new Uri(AssetsUri.SoundCamShutter)) };
        }
        catch (Exception ex)
        {
            LogManager.GetCurrentClassLogger().Error(ex);
        }
    }

    public void StartPlay(SoundEffect effect)
    {
        switch (effect)
        {
            case SoundEffect.FocusBegin or SoundEffect.FocusEnd:
                {
                    if (!config.IsSoundFocusEnabled) return;
                    break;
                }
            case SoundEffect.Shutter:
                {
                    if (!config.IsSoundSnapshotEnabled) return;
                    break;
                }
            // Handles values outside the three members, such as an int cast to SoundEffect.
            default: return;
        }
        if (soundPool.TryGetValue(effect, out var player))
        {
            player.Play();
        }
    }
}
