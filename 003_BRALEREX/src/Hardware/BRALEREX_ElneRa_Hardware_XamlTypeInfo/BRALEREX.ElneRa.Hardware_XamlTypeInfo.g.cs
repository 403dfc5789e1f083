#pragma warning disable 1591

namespace Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::Microsoft.UI.Xaml;
    using global::Microsoft.UI.Xaml.Data;
    using global::Microsoft.UI.Xaml.Input;
    using global::Microsoft.UI.Xaml.Interop;
    using global::Microsoft.UI.Xaml.Media;
    using global::Microsoft.UI.Xaml.Controls;
    using global::Microsoft.UI.Xaml.Controls.Primitives;
    using global::Microsoft.UI.Xaml.Input;
    using global::Microsoft.UI.Xaml.Markup;
    using global::Microsoft.UI.Xaml.Media.Animation;
    using global::Microsoft.UI.Xaml.Media.Imaging;
    using global::Microsoft.UI.Xaml.Shapes;
    using global::Microsoft.UI.Xaml.Documents;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2606")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal partial class XamlTypeInfoProvider
    {
        private global::System.Type[] _typeTable;
        private string[] _typeNameTable;

        public global::Microsoft.UI.Xaml.Markup.IXamlType GetXamlTypeByType(global::System.Type type)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType returnValue = null;
            lock (_xamlTypeCacheByType)
            {
                if (_xamlTypeCacheByType.TryGetValue(type, out returnValue))
                {
                    return returnValue;
                }

                int typeIndex = LookupTypeIndexByType(type);
                if (typeIndex != -1)
                {
                    returnValue = CreateXamlType(typeIndex);
                }

                // returnValue null check added by XamlTypeInfoGenerator
                // - Or just we don't find it
                // - Or it's in the map as a stub and is not defined in this assembly, so prefer
                // the other metadata provider which could return this type as constructible.
                global::Microsoft.UI.Xaml.Markup.XamlUserType xamlUserType = returnValue as global::Microsoft.UI.Xaml.Markup.XamlUserType;
                if (returnValue == null || (xamlUserType != null && xamlUserType.IsReturnTypeStub && xamlUserType.IsLocalType == false))
                {
                    global::Microsoft.UI.Xaml.Markup.IXamlType otherReturnValue = CheckOtherMetadataProvidersForType(type);
                    if (otherReturnValue != null)
                    {
                        // note - the check here for otherProviders returning the stub is covering for cases where the current assembly metadata can be bypassed.
                        // Example - we need are returning a construction-supporting IXamlType even in cases when we only know there's a collection type, so that CreateFromString can still be used with it.
                        if (otherReturnValue.IsConstructible || returnValue == null)
                        {
                            returnValue = otherReturnValue;
                        }
                    }
                }

                if (returnValue != null)
                {                    
                    _xamlTypeCacheByName.Add(returnValue.FullName, returnValue);
                    _xamlTypeCacheByType.Add(returnValue.UnderlyingType, returnValue);
                }

            }
            return returnValue;
        }

        public global::Microsoft.UI.Xaml.Markup.IXamlType GetXamlTypeByName(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }

            global::Microsoft.UI.Xaml.Markup.IXamlType returnValue = null;
            lock (_xamlTypeCacheByType)
            {
                if (_xamlTypeCacheByName.TryGetValue(typeName, out returnValue))
                {
                    return returnValue;
                }

                int typeIndex = LookupTypeIndexByName(typeName);
                if (typeIndex != -1)
                {
                    returnValue = CreateXamlType(typeIndex);
                }

                // returnValue null check added by XamlTypeInfoGenerator
                // - Or just we don't find it. 
                // - Or it's in the map as a stub and is not defined in this assembly, so prefer
                // the other metadata provider which could return this type as constructible.
                global::Microsoft.UI.Xaml.Markup.XamlUserType xamlUserType = returnValue as global::Microsoft.UI.Xaml.Markup.XamlUserType;
                if (returnValue == null || (xamlUserType != null && xamlUserType.IsReturnTypeStub && xamlUserType.IsLocalType == false))
                {
                    global::Microsoft.UI.Xaml.Markup.IXamlType otherReturnValue = CheckOtherMetadataProvidersForName(typeName);
                    if (otherReturnValue != null)
                    {
                        if (otherReturnValue.IsConstructible || returnValue == null)
                        {
                            returnValue = otherReturnValue;
                        }
                    }
                }

                if (returnValue != null)
                {
                    _xamlTypeCacheByName.Add(returnValue.FullName, returnValue);
                    _xamlTypeCacheByType.Add(returnValue.UnderlyingType, returnValue);
                }
                
            }
            return returnValue;
        }

        public global::Microsoft.UI.Xaml.Markup.IXamlMember GetMemberByLongName(string longMemberName)
        {
            if (string.IsNullOrEmpty(longMemberName))
            {
                return null;
            }

            global::Microsoft.UI.Xaml.Markup.IXamlMember returnValue = null;
            lock (_xamlMembers)
            {
                if (_xamlMembers.TryGetValue(longMemberName, out returnValue))
                {
                    return returnValue;
                }

                returnValue = CreateXamlMember(longMemberName);

                if (returnValue != null)
                {
                    _xamlMembers.Add(longMemberName, returnValue);
                }
            }

            return returnValue;
        }

        private global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> _otherProviders = new global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider>();
    }
}

#pragma warning restore 1591
