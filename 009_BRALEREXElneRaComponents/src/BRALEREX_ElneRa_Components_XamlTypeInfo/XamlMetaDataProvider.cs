using System;
using Microsoft.UI.Xaml.Markup;

namespace BRALEREX.ElneRa.Components.BRALEREX_ElneRa_Components_XamlTypeInfo
{
    /// <summary>
    /// Linux build only: the XAML type provider of the Components assembly, which the application's
    /// XamlTypeInfo lists among its other providers. On Windows the XAML compiler writes it from
    /// this assembly's .xaml files; here no XAML is compiled or loaded, so it knows no types.
    /// </summary>
    public sealed class XamlMetaDataProvider : IXamlMetadataProvider
    {
        public IXamlType GetXamlType(Type type) => null!;

        public IXamlType GetXamlType(string fullName) => null!;

        public XmlnsDefinition[] GetXmlnsDefinitions() => Array.Empty<XmlnsDefinition>();
    }
}
