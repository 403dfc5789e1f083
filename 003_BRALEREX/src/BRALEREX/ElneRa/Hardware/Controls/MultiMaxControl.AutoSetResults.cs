/*
 * Declares private result records nested in the MultiMaxControl user control, so only that class
 * can use them; the polarity record is declared partial, so its members may be split across
 * several declarations.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Http;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Maths;
using BRALEREX.ElneRa.Shared;
using BRALEREX.ElneRa.Shared.ViewModels;
using System.Threading.Channels;
using System.Buffers;
using System.Buffers.Text;
using Windows.Media.Protection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace BRALEREX.ElneRa.Hardware.Controls;

public sealed partial class MultiMaxControl : UserControl
{
    private sealed partial record PolaritySelectionResult;

    /// <summary>
    /// Pairs a success flag with diagnostic text; as a positional record it gets value equality
    /// over both fields.
    /// </summary>
    private sealed record RangePreparationResult(
        bool Success,
        string Diagnostics);
}
