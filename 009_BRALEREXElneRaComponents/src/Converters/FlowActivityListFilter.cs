using Microsoft.UI.Xaml.Data;
using BRALEREX.ElneRa.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRALEREX.ElneRa.Components.Converters
{
    public class FlowActivityListFilter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value == null) return null;

            // The maximum number of activities to show (default to 5 if not specified)
            int maxActivities = parameter == null ? 5 : int.Parse((string)parameter);

            // Order the list by the Date property, which is of type DateTimeOffset
            var filteredList = ((IList<FlowActivity>)value).OrderBy(x => x.Date).ToList();

            // Create numbered activities list
            var numberedList = new List<NumberedFlowActivity>();
            // The number is 1-based and follows chronological position. It doesn't change when the
            // list is reversed below.
            for (int i = 0; i < filteredList.Count(); i++)
            {
                var activity = filteredList.ElementAt(i);
                var numberedActivity = new NumberedFlowActivity(i + 1, activity.Title, activity.Date);
                numberedList.Add(numberedActivity);
            }

            // Return the list ordered by the date (newest first) and limited to the maxActivities
            return numberedList.OrderByDescending(x => x.Date).Take(maxActivities);
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
