namespace BRALEREX.ElneRa.Components.BRALEREX_ElneRa_Components_XamlTypeInfo
{
    /// <summary>
    /// Linux build only: the type tables InitTypeTables fills. The XAML compiler declares them in
    /// the part of the provider the first commit does not hold; on Windows it writes the whole
    /// provider anew.
    /// </summary>
    internal partial class XamlTypeInfoProvider
    {
        private string[] _typeNameTable;
        private global::System.Type[] _typeTable;
    }
}
