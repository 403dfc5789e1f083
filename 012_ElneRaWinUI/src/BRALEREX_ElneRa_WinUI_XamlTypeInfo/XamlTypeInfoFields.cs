namespace ElneRa.WinUI.BRALEREX_ElneRa_WinUI_XamlTypeInfo
{
    /// <summary>
    /// Linux build only: the list OtherProviders fills. It is declared in
    /// BRALEREX.ElneRa.WinUI_XamlTypeInfo.g.cs, the provider's lookup part, which does not build
    /// here (the provider core it uses is not in the first commit); on Windows the XAML compiler
    /// writes the whole provider anew.
    /// </summary>
    internal partial class XamlTypeInfoProvider
    {
        private global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider>? _otherProviders;
    }
}
