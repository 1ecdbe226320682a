/*
 * Plays the focus-begin, focus-end and shutter sounds, each gated by a user setting. Each sound
 * gets one MediaPlayer, created in the constructor and kept in a dictionary for every later play.
 */
using NLog;
using System;
using System.Collections.Generic;
using Visualizer.Resources;
using Visualizer.Settings;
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
    /// Holds one player per effect. An effect with no entry is skipped quietly when played.
    /// </summary>
    private readonly Dictionary<SoundEffect, MediaPlayer> soundPool = [];

    /// <summary>
    /// Players are built in enum order. If one throws, the ones after it are never added, and
    /// StartPlay then silently skips those effects.
    /// </summary>
    private void InitEffect()
    {
        try
        {
            soundPool[SoundEffect.FocusBegin] = new MediaPlayer
            {
                Source = Windows.Media.Core.MediaSource.CreateFromUri(new Uri(AssetsUri.SoundFocusBegin)),
            };

            soundPool[SoundEffect.FocusEnd] = new MediaPlayer
            {
                Source = Windows.Media.Core.MediaSource.CreateFromUri(new Uri(AssetsUri.SoundFocusEnd)),
            };

            soundPool[SoundEffect.Shutter] = new MediaPlayer
            {
                Source = Windows.Media.Core.MediaSource.CreateFromUri(new Uri(AssetsUri.SoundCamShutter)),
            };
        }
        catch (Exception ex)
        {
            LogManager.GetCurrentClassLogger().Error(ex);
        }
    }

    public SoundEffectPlayer(ICommonConfig config)
    {
        this.config = config;
        InitEffect();
    }

    public void StartPlay(SoundEffectPlayer.SoundEffect effect)
    {
        // Both focus sounds share IsSoundFocusEnabled, while the shutter uses
        // IsSoundSnapshotEnabled. The setting is read on every call, so a change takes effect at
        // the next play.
        if (effect == SoundEffectPlayer.SoundEffect.FocusBegin && !config.IsSoundFocusEnabled)
            return;
        else if (effect == SoundEffectPlayer.SoundEffect.FocusEnd && !config.IsSoundFocusEnabled)
            return;
        else if (effect == SoundEffectPlayer.SoundEffect.Shutter && !config.IsSoundSnapshotEnabled)
            return;

        // TryGetValue covers effects whose player failed to build in InitEffect.
        if (soundPool.TryGetValue(effect, out var player))
        {
            player.Play();
        }
    }
}
