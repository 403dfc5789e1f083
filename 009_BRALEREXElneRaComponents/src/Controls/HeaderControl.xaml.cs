using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Documents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Windows.UI.Text;

namespace BRALEREX.ElneRa.Components.Controls {
  /// <summary>
  /// A primitive header that can set a few properties.
  /// </summary>
  public sealed partial class HeaderControl : BaseNotifyPropertyChanged {

    #region Private Methods

    /// <summary>
    /// Sets the <see cref="HeaderControl"/> with the given properties.
    /// </summary>
    /// <param name="title">The text to display</param>
    /// <param name="ignoreInBreadcrumbs">Whether to ignore the data in a breadcrumb</param>
    /// <param name="shift">Wheter to shift the text to the right</param>
    /// <param name="noTextWrap">Whether wrapping text should be enabled.</param>
    /// <param name="size">The size of the text from 1 to 18</param>
    /// <param name="colorWords">
    /// The words to color. The color to use will come from <paramref name="colorIndexes"/>.
    /// <paramref name="colorIndexes"/> must have the same number of items as these has.</param>
    /// <param name="colorIndexes">The indexes of the colors to use.</param>
    /// <param name="colorAlternatorValue">
    /// The last color index will be used as a compensation value to allow for more complex coloring operations.</param>
    public void SetHeader(string title, bool? ignoreInBreadcrumbs = null, bool? shift = null, bool? ignoreOnlyInFlow = null,
      bool? noTextWrap = null, bool? useEllipsis = null, int? size = null, string? colorWords = null,
      string? colorIndexes = null, int? colorAlternatorValue = null) {
      // Title is always replaced; each other argument left null keeps the control's current
      // setting.
      this.Title = title;
      if (ignoreInBreadcrumbs != null) this.IgnoreInBreadcrumbs = ignoreInBreadcrumbs.Value;
      if (ignoreOnlyInFlow != null) this.IgnoreOnlyInFlow = ignoreOnlyInFlow.Value;
      if (shift != null) this.Shift = shift.Value;
      if (size != null) this.Size = size.Value;
      if (colorWords != null) this.ColorWords = colorWords;
      if (useEllipsis != null) this.UseEllipsis = useEllipsis.Value;
      if (colorIndexes != null) this.ColorIndexes = colorIndexes;
      if (colorAlternatorValue != null) this.ColorAlternatorValue = colorAlternatorValue.Value;
      if (noTextWrap != null) this.NoTextWrap = noTextWrap.Value;
      // A width of 0 hides an empty header; NaN lets layout size it automatically.
      this.Width = string.IsNullOrEmpty(this.Title) ? 0 : double.NaN;

      // Earlier coloured runs are removed so repeated calls do not add to the text.
      runs.Clear();

      if (string.IsNullOrEmpty(this.ColorWords) == false) {
        var words = this.ColorWords.Split(",");
        // Non-empty ColorWords requires ColorIndexes to be set, or this line throws.
        var indexes = this.ColorIndexes!.Split(",");
        var lastIndex = 0;
        var neededWords = new SortedDictionary<int, (string Word, string Color)>();

        if (words.Length != indexes.Length) {
          throw new InvalidOperationException($"{nameof(words)} and {nameof(indexes)} must have the same number of values!");
        }

        for (var i = 0; i < words.Length; i++) {
          var word = words[i];
          var indexColor = indexes[i];
          // Each word is read as a regular expression, so characters such as '.' or '(' take their
          // regex meaning.
          var regex = new Regex(word);
          var matches = regex.Matches(this.Title);

          foreach (Match match in matches) {
            // Keyed by match position; when two words match at the same index the first listed is
            // kept.
            if (!neededWords.ContainsKey(match.Index)) neededWords.Add(match.Index, (match.Value, indexColor));
          }
        }


        var index = 0;
        var firstKey = neededWords.Count > 0 ? neededWords.Keys.First() : this.Title.Length;
        runs.Add(new Run { Text = this.Title[..firstKey] });
        // Entries are read sorted by position in the title.
        while (index < neededWords.Count) {
          var matchKeyValue = neededWords.ElementAt(index);
          var matchKey = matchKeyValue.Key;
          var matchValue = matchKeyValue.Value;
          // For the last match the next entry is the match itself, so the else branch below is
          // taken.
          var rangeMatchKeyValue = index + 1 < neededWords.Count ? neededWords.ElementAt(index + 1) : matchKeyValue;
          var rangeMatchKey = rangeMatchKeyValue.Key;

          runs.Add(new Run { Foreground = GetBrush(matchValue.Color, colorAlternatorValue ?? 0), Text = matchValue.Word });
          int end;
          if (rangeMatchKey > matchKey) {
            // Example: a 3-letter match at 0 and a match at 6 give end 6, so Title[3..6] is added
            // after the word.
            end = rangeMatchKey;
          } else {
            // When the next match lies earlier or is the same entry, the slice runs to the end of
            // the title.
            end = this.Title.Length;
          }

          // This slice begins after the match, so it holds only the plain text that follows the word.
          var range = this.Title[Math.Min(matchKey + matchValue.Word.Length, end)..end];

          runs.Add(new Run { Text = range });
          index++;
        }
      } else {
        // Without coloured words the whole title goes into the single run.
        run.Text = this.Title;
      }
    }



    #endregion

    #region Ctors and Dtors

    /// <summary>
    /// Creates a new instance of type <see cref="HeaderControl"/>.
    /// </summary>
    public HeaderControl() {
      InitializeComponent();
    }

    #endregion

  }
}
