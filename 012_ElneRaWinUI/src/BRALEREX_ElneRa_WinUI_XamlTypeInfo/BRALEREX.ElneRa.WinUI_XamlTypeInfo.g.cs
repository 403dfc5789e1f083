namespace ElneRa.WinUI.BRALEREX_ElneRa_WinUI_XamlTypeInfo
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class XamlTypeInfoProvider
    {
        private string[]? _typeNameTable;
        private global::System.Type[]? _typeTable;
        private global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider>? _otherProviders;

        public global::Microsoft.UI.Xaml.Markup.IXamlType? GetXamlTypeByType(global::System.Type type)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType? result;
            lock (_xamlTypeCacheByType)
            {
                if (_xamlTypeCacheByType.TryGetValue(type, out result))
                {
                    return result;
                }
                int typeIndex = LookupTypeIndexByType(type);
                if (typeIndex != -1)
                {
                    result = CreateXamlType(typeIndex);
                }

                if (result == null || (result is XamlUserType userType && userType.IsReturnTypeStub && !userType.IsLocalType))
                {
                    global::Microsoft.UI.Xaml.Markup.IXamlType otherProviderXamlType = CheckOtherMetadataProvidersForType(type);
                    if (otherProviderXamlType != null)
                    {
                        if (otherProviderXamlType.IsConstructible ||
                            result == null)
                        {
                            result = otherProviderXamlType;
                        }
                    }
                }

                if (result != null)
                {
                    _xamlTypeCacheByName.Add(result.FullName, result);
                    _xamlTypeCacheByType.Add(result.UnderlyingType, result);
                }
            }
            return result;
        }

        public global::Microsoft.UI.Xaml.Markup.IXamlType? GetXamlTypeByName(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }

            global::Microsoft.UI.Xaml.Markup.IXamlType? result;
            lock (_xamlTypeCacheByType)
            {
                if (_xamlTypeCacheByName.TryGetValue(typeName, out result))
                {
                    return result;
                }
                int typeIndex = LookupTypeIndexByName(typeName);
                if (typeIndex != -1)
                {
                    result = CreateXamlType(typeIndex);
                }

                if (result == null || (result is XamlUserType userType && userType.IsReturnTypeStub && !userType.IsLocalType))
                {
                    global::Microsoft.UI.Xaml.Markup.IXamlType otherProviderXamlType = CheckOtherMetadataProvidersForName(typeName);
                    if (otherProviderXamlType != null)
                    {
                        if (otherProviderXamlType.IsConstructible ||
                            result == null)
                        {
                            result = otherProviderXamlType;
                        }
                    }
                }

                if (result != null)
                {
                    _xamlTypeCacheByName.Add(result.FullName, result);
                    _xamlTypeCacheByType.Add(result.UnderlyingType, result);
                }
            }

            return result;
        }

        public global::Microsoft.UI.Xaml.Markup.IXamlMember? GetMemberByLongName(string longMemberName)
        {
            if (string.IsNullOrEmpty(longMemberName))
            {
                return null;
            }

            global::Microsoft.UI.Xaml.Markup.IXamlMember? result;
            lock (_xamlMembers)
            {
                if (_xamlMembers.TryGetValue(longMemberName, out result))
                {
                    return result;
                }
                result = this.CreateXamlMember(longMemberName);
                if (result != null)
                {
                    _xamlMembers.Add(longMemberName, result);
                }
            }

            return result;
        }
    }
}
