// Stand-in, Linux build only, for the visual-state types of the LiveChartsCore release the XamlTypeInfo
// code was written against (LiveChartsCore.VisualStates); the served LiveChartsCore 2.0.0-rc5.4 has no
// such namespace. Only the types the XamlTypeInfo tables name; they hold nothing.
using System.Collections.Generic;

namespace LiveChartsCore.VisualStates
{
    public class VisualStatesDictionary : Dictionary<string, VisualStatesDictionary.DrawnPropertiesDictionary>
    {
        public class DrawnPropertiesDictionary : Dictionary<string, DrawnPropertySetter>
        {
        }
    }

    public class DrawnPropertySetter
    {
    }
}
