using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// Shows one dot per entered character, so the PIN length is visible but not its digits.
/// </summary>
public class PasswordMaskConverter : IValueConverter
{
    private const char MaskCharacter = '\u25CF';

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return new string(MaskCharacter, (value as string)?.Length ?? 0);
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotSupportedException();
    }
}
