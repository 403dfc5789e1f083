/*
 * Plays an AppSound on request; implementations are disposable and need releasing.
 */
using System;

namespace BRALEREX.ElneRa.Components.Services;

public enum AppSound
{
    RfidScan
}

public interface ISoundService : IDisposable
{
    void Play(AppSound sound);
}
