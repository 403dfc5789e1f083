#pragma warning disable 1591

namespace Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private global::Microsoft.UI.Xaml.Markup.IXamlType CreateXamlType(int typeIndex)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType xamlType = null;
            global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType baseType;

            global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType;
            string typeName = _typeNameTable[typeIndex];
            global::System.Type type = _typeTable[typeIndex];

            switch (typeIndex)
            {
                case 0:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                userType.Activator = Activate_0_MultiMaxHardwareViewModel;
                userType.StaticInitializer = StaticInitializer_0_MultiMaxHardwareViewModel;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType0 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType0.AddMemberName("Delay");
                userType0.AddMemberName("Range");
                userType0.AddMemberName("RangeStep");
                userType0.AddMemberName("ApproxLen");
                userType0.AddMemberName("Polarity");
                userType0.AddMemberName("Gate1");
                userType0.AddMemberName("Thresh1");
                userType0.AddMemberName("Temp");
                userType0.AddMemberName("Gain");
                userType0.AddMemberName("Message");
                userType0.AddMemberName("CalMode");
                userType0.AddMemberName("CalZero");
                userType0.AddMemberName("Callen");
                userType0.AddMemberName("CalVelo");
                userType0.AddMemberName("Units");
                userType0.AddMemberName("Material");
                userType0.AddMemberName("Velocity");
                userType0.AddMemberName("Stress");
                userType0.AddMemberName("TempCoef");
                userType0.AddMemberName("Quantity");
                userType0.AddMemberName("PWidth");
                userType0.AddMemberName("PVolt");
                userType0.AddMemberName("Digitizer");
                userType0.AddMemberName("Rev");
                userType0.AddMemberName("About");
                userType0.AddMemberName("SN");
                userType0.AddMemberName("CalculatedLength");
                userType0.AddMemberName("GraphData");
                userType0.AddMemberName("MeasuredTimeInNS");
                userType0.AddMemberName("TriggerPoint");
                userType0.AddMemberName("GraphBase64");
                userType0.AddMemberName("CalculatedLengthTemp");
                userType0.AddMemberName("CalculatedPretensionForce");
                userType0.AddMemberName("SensorOffsetLengthMm");
                userType0.AddMemberName("MeasurementIsValid");
                userType0.AddMemberName("ZeroX");
                userType0.AddMemberName("RawGraphData");
                userType0.AddMemberName("OverlayThreshold");
                userType0.AddMemberName("OverlayZeroX");
                userType0.AddMemberName("OverlayStart");
                userType0.AddMemberName("OverlayStop");
                userType0.AddMemberName("OverlayFlank");
                userType0.SetIsLocalType();
                xamlType = userType0;
                break;

                case 1:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));

                userType.StaticInitializer = StaticInitializer_1_ObservableObject;
                break;

                case 2:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 3:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 4:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 5:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 6:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Array"));
                userType.SetIsReturnTypeStub();
                break;

                case 7:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));

                userType.StaticInitializer = StaticInitializer_7_Array;
                break;

                case 8:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));

                userType.StaticInitializer = StaticInitializer_8_Vector2Point;
                break;

                case 9:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));

                userType.StaticInitializer = StaticInitializer_9_ValueType;
                break;

                case 10:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 11:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Array"));
                userType.SetIsReturnTypeStub();
                break;

                case 12:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));

                userType.StaticInitializer = StaticInitializer_12_Byte;
                break;

                case 13:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_13_StringToTypeConverter;

                userType.StaticInitializer = StaticInitializer_13_StringToTypeConverter;
                break;

                case 14:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_14_DoubleFormatter;

                userType.StaticInitializer = StaticInitializer_14_DoubleFormatter;
                break;

                case 15:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_15_InvertedBoolToVisibilityConverter;

                userType.StaticInitializer = StaticInitializer_15_InvertedBoolToVisibilityConverter;
                break;

                case 16:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_16_BoolToVisibilityConverter;

                userType.StaticInitializer = StaticInitializer_16_BoolToVisibilityConverter;
                break;

                case 17:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_17_HasContentToEnabledConverter;

                userType.StaticInitializer = StaticInitializer_17_HasContentToEnabledConverter;
                break;

                case 18:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_18_ObjectNullToVisibilityConverter;

                userType.StaticInitializer = StaticInitializer_18_ObjectNullToVisibilityConverter;
                break;

                case 19:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_19_ObjectNullToBooleanConverter;

                userType.StaticInitializer = StaticInitializer_19_ObjectNullToBooleanConverter;
                break;

                case 20:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_20_MultiMaxModeTitleConverter;

                userType.StaticInitializer = StaticInitializer_20_MultiMaxModeTitleConverter;
                break;

                case 21:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_21_MatchToVisibilityConverter;

                userType.StaticInitializer = StaticInitializer_21_MatchToVisibilityConverter;
                break;

                case 22:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_22_MatchToBooleanConverter;

                userType.StaticInitializer = StaticInitializer_22_MatchToBooleanConverter;
                break;

                case 23:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_23_ListToVisibilityConverter;

                userType.StaticInitializer = StaticInitializer_23_ListToVisibilityConverter;
                break;

                case 24:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_24_ListToBoolConverter;

                userType.StaticInitializer = StaticInitializer_24_ListToBoolConverter;
                break;

                case 25:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_25_InvertSignConverter;

                userType.StaticInitializer = StaticInitializer_25_InvertSignConverter;
                break;

                case 26:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_26_UpperCaseConverter;

                userType.StaticInitializer = StaticInitializer_26_UpperCaseConverter;
                break;

                case 27:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                userType.Activator = Activate_27_OverlayControl;
                userType.StaticInitializer = StaticInitializer_27_OverlayControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType1 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType1.AddMemberName("CloseContentOnUnfocus");
                userType1.AddMemberName("IsContentOpen");
                userType1.AddMemberName("PanePlacement");
                userType1.AddMemberName("Pane");
                xamlType = userType1;
                break;

                case 28:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 29:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_29_OverlayPanePlacement;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType2 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType2.AddEnumValue("Top", global::BRALEREX.ElneRa.Components.Controls.OverlayPanePlacement.Top);
                userType2.AddEnumValue("Bottom", global::BRALEREX.ElneRa.Components.Controls.OverlayPanePlacement.Bottom);
                xamlType = userType2;
                break;

                case 30:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));

                userType.StaticInitializer = StaticInitializer_30_Enum;
                xamlType = userType;
                break;

                case 31:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_31_ContentDialogControl;
                userType.StaticInitializer = StaticInitializer_31_ContentDialogControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType3 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType3.AddMemberName("CancelText");
                userType3.AddMemberName("OkText");
                userType3.AddMemberName("DialogContent");
                userType3.AddMemberName("OkEnabled");
                userType3.AddMemberName("OkCommand");
                userType3.AddMemberName("CancelCommand");
                xamlType = userType3;
                break;

                case 32:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 33:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, null);

                userType.StaticInitializer = StaticInitializer_33_ICommand;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 34:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_34_TextAreaValueControl;
                userType.StaticInitializer = StaticInitializer_34_TextAreaValueControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType4 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType4.AddMemberName("Title");
                userType4.AddMemberName("Text");
                userType4.AddMemberName("HorizontalTitleSize");
                userType4.AddMemberName("Orientation");
                userType4.AddMemberName("Placeholder");
                userType4.AddMemberName("AutoValueSize");
                userType4.AddMemberName("MinTextAreaHeight");
                userType4.AddMemberName("MaxLength");
                xamlType = userType4;
                break;

                case 35:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));

                userType.StaticInitializer = StaticInitializer_35_GridLength;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 36:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 37:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_37_BoltDisplay;
                userType.StaticInitializer = StaticInitializer_37_BoltDisplay;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType5 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType5.AddMemberName("Bolt");
                userType5.AddMemberName("CanSelect");
                userType5.AddMemberName("ForceHideDetails");
                userType5.AddMemberName("MinTitleHeight");
                userType5.AddMemberName("ShowCollection");
                userType5.AddMemberName("ShowDescription");
                userType5.AddMemberName("ShowDetails");
                userType5.AddMemberName("TileMinWidth");
                userType5.AddMemberName("Theme");
                userType5.AddMemberName("Index");
                userType5.AddMemberName("ImageOverride");
                userType5.AddMemberName("TileImage");
                userType5.AddMemberName("DisplayLabel");
                userType5.AddMemberName("DisplayTitle");
                userType5.AddMemberName("TitlePrefix");
                userType5.AddMemberName("Label");
                userType5.AddMemberName("HideHeader");
                userType5.AddMemberName("MaxTitleHeight");
                userType5.AddMemberName("ShowDetailsChrevron");
                userType5.AddMemberName("DetailsPadding");
                userType5.AddMemberName("DetailsShownCommand");
                userType5.AddMemberName("DetailsHiddenCommand");
                xamlType = userType5;
                break;

                case 38:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));

                userType.StaticInitializer = StaticInitializer_38_BoltReadDto;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 39:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_39_TileDisplayTheme;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType6 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType6.AddEnumValue("Main", global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme.Main);
                userType6.AddEnumValue("Neutral", global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme.Neutral);
                userType6.AddEnumValue("Success", global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme.Success);
                userType6.AddEnumValue("Error", global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme.Error);
                userType6.AddEnumValue("Transparent", global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme.Transparent);
                userType6.AddEnumValue("Minimal", global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme.Minimal);
                xamlType = userType6;
                break;

                case 40:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                userType.SetBoxedType(GetXamlTypeByName("Int32"));
                userType.BoxInstance = userType.BoxType<int>;

                userType.StaticInitializer = StaticInitializer_40_Nullable;
                userType.SetIsReturnTypeStub();
                break;

                case 41:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));

                userType.StaticInitializer = StaticInitializer_41_Thickness;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 42:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_42_TileDisplayControl;
                userType.StaticInitializer = StaticInitializer_42_TileDisplayControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType7 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType7.AddMemberName("Title");
                userType7.AddMemberName("Highlight");
                userType7.AddMemberName("Image");
                userType7.AddMemberName("Label");
                userType7.AddMemberName("Theme");
                userType7.AddMemberName("Menu");
                userType7.AddMemberName("ClickCommand");
                userType7.AddMemberName("ClickCommandParameter");
                userType7.AddMemberName("MaxImageHeight");
                userType7.AddMemberName("ShowImageInTitle");
                userType7.AddMemberName("MinTitleHeight");
                userType7.AddMemberName("MaxTitleHeight");
                userType7.AddMemberName("Description");
                userType7.AddMemberName("Details");
                userType7.AddMemberName("ShowDetails");
                userType7.AddMemberName("ShowDetailsChrevron");
                userType7.AddMemberName("HeaderOpacity");
                userType7.AddMemberName("DescriptionOpacity");
                userType7.AddMemberName("DetailsOpacity");
                userType7.AddMemberName("DetailsPadding");
                userType7.AddMemberName("HideHeader");
                xamlType = userType7;
                break;

                case 43:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem>"));

                userType.StaticInitializer = StaticInitializer_43_ObservableCollection;
                userType.CollectionAdd = VectorAdd_43_ObservableCollection;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 44:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_44_Collection;
                userType.CollectionAdd = VectorAdd_44_Collection;
                userType.StaticInitializer = StaticInitializer_44_Collection;
                break;

                case 45:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userType.Activator = Activate_45_TileDisplayMenuItem;
                userType.StaticInitializer = StaticInitializer_45_TileDisplayMenuItem;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType8 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType8.AddMemberName("Title");
                userType8.AddMemberName("Icon");
                userType8.AddMemberName("Command");
                userType8.AddMemberName("CommandParameter");
                userType8.AddMemberName("IsEnabled");
                xamlType = userType8;
                break;

                case 46:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 47:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_47_LinearGradientControl;
                userType.StaticInitializer = StaticInitializer_47_LinearGradientControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType9 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType9.AddMemberName("Angle");
                userType9.AddMemberName("ColorStops");
                xamlType = userType9;
                break;

                case 48:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 49:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_49_GraphHistoryDisplay;
                userType.StaticInitializer = StaticInitializer_49_GraphHistoryDisplay;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType10 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType10.AddMemberName("Title");
                userType10.AddMemberName("Value");
                userType10.AddMemberName("FixedYAxisRange");
                userType10.AddMemberName("IgnoreZeroUntilFirstNonZeroValue");
                userType10.AddMemberName("IsActive");
                userType10.AddMemberName("Orientation");
                userType10.AddMemberName("XDisplayName");
                userType10.AddMemberName("XToolTipDisplayName");
                userType10.AddMemberName("YDisplayName");
                userType10.AddMemberName("YToolTipDisplayName");
                userType10.AddMemberName("YToolTipSuffix");
                userType10.AddMemberName("Suffix");
                userType10.AddMemberName("ShowBoxed");
                userType10.AddMemberName("ValueSize");
                userType10.AddMemberName("XToolTipSuffix");
                userType10.AddMemberName("XToolTipFractionDigits");
                userType10.AddMemberName("YToolTipFractionDigits");
                userType10.AddMemberName("XAxisLabelsAsLocalTime");
                userType10.AddMemberName("XToolTipAsLocalTime");
                userType10.AddMemberName("HistoryWindowSeconds");
                userType10.AddMemberName("SampleIntervalSeconds");
                userType10.AddMemberName("ChartContentLoaded");
                userType10.AddMemberName("ValueChanges");
                userType10.AddMemberName("XAxisMinLimit");
                userType10.AddMemberName("XAxisMaxLimit");
                userType10.AddMemberName("XAxisLocalTimeOriginTicks");
                userType10.AddMemberName("XAxisCustomSeparators");
                userType10.AddMemberName("YAxisMinLimit");
                userType10.AddMemberName("YAxisMaxLimit");
                userType10.AddMemberName("YAxisCustomSeparators");
                xamlType = userType10;
                break;

                case 50:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 51:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Array"));
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 52:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_52_QualityRulesControl;
                userType.StaticInitializer = StaticInitializer_52_QualityRulesControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType11 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType11.AddMemberName("ApproxLength");
                userType11.AddMemberName("CalculatedLength");
                userType11.AddMemberName("CanAdjustRangesAndWeights");
                userType11.AddMemberName("DelayMm");
                userType11.AddMemberName("GateMm");
                userType11.AddMemberName("Mode");
                userType11.AddMemberName("OverlayStart");
                userType11.AddMemberName("OverlayThreshold");
                userType11.AddMemberName("Polarity");
                userType11.AddMemberName("QualityControlEnabled");
                userType11.AddMemberName("RangeMm");
                userType11.AddMemberName("RawGraphData");
                userType11.AddMemberName("Threshold");
                userType11.AddMemberName("SummaryScore");
                userType11.AddMemberName("IndividualQualityScores");
                userType11.AddMemberName("IsBelowExpectations");
                userType11.AddMemberName("AdjustmentControlsOpen");
                userType11.AddMemberName("AllRulesMeetExpectations");
                userType11.SetIsLocalType();
                xamlType = userType11;
                break;

                case 53:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_53_MultiMaxMode;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType12 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType12.AddEnumValue("Detached", global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode.Detached);
                userType12.AddEnumValue("Reference", global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode.Reference);
                userType12.AddEnumValue("Elongation", global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode.Elongation);
                userType12.AddEnumValue("Calibration", global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode.Calibration);
                xamlType = userType12;
                break;

                case 54:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));

                userType.StaticInitializer = StaticInitializer_54_QualityScoreTileViewModel;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType13 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType13.AddMemberName("ScoreKey");
                userType13.AddMemberName("Title");
                userType13.AddMemberName("BaseSummary");
                userType13.AddMemberName("HasColorRange");
                userType13.AddMemberName("HasNeutralRange");
                userType13.AddMemberName("HasWeight");
                userType13.AddMemberName("Summary");
                userType13.AddMemberName("Value");
                userType13.AddMemberName("Image");
                userType13.AddMemberName("Theme");
                userType13.AddMemberName("StatusTitle");
                userType13.AddMemberName("CurrentValue");
                userType13.AddMemberName("ErrorText");
                userType13.AddMemberName("NeutralText");
                userType13.AddMemberName("SuccessText");
                userType13.AddMemberName("RedYellowThreshold");
                userType13.AddMemberName("YellowGreenThreshold");
                userType13.AddMemberName("RangeStartPercent");
                userType13.AddMemberName("RangeEndPercent");
                userType13.AddMemberName("Weight");
                userType13.AddMemberName("WeightDisplayText");
                userType13.AddMemberName("ShowAdjustmentControls");
                userType13.AddMemberName("AdjustmentControlsVisibility");
                userType13.AddMemberName("ColorRangeVisibility");
                userType13.AddMemberName("WeightVisibility");
                userType13.SetIsLocalType();
                xamlType = userType13;
                break;

                case 55:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<BRALEREX.ElneRa.Hardware.Controls.QualityScoreTileViewModel>"));

                userType.StaticInitializer = StaticInitializer_55_ObservableCollection;
                userType.CollectionAdd = VectorAdd_55_ObservableCollection;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 56:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_56_Collection;
                userType.CollectionAdd = VectorAdd_56_Collection;
                userType.StaticInitializer = StaticInitializer_56_Collection;
                break;

                case 57:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 58:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ScrollView"));
                userType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.ScrollView.Content");
                userType.Activator = Activate_58_ScrollViewWithMoreIndicators;
                userType.StaticInitializer = StaticInitializer_58_ScrollViewWithMoreIndicators;
                xamlType = userType;
                break;

                case 59:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.ScrollView.Content");
                userType.Activator = Activate_59_ScrollView;
                userType.StaticInitializer = StaticInitializer_59_ScrollView;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType14 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType14.AddMemberName("Content");
                userType14.AddMemberName("HorizontalScrollBarVisibility");
                userType14.AddMemberName("VerticalScrollBarVisibility");
                userType14.AddMemberName("ComputedHorizontalScrollBarVisibility");
                userType14.AddMemberName("ComputedHorizontalScrollMode");
                userType14.AddMemberName("ComputedVerticalScrollBarVisibility");
                userType14.AddMemberName("ComputedVerticalScrollMode");
                userType14.AddMemberName("ContentOrientation");
                userType14.AddMemberName("CurrentAnchor");
                userType14.AddMemberName("ExpressionAnimationSources");
                userType14.AddMemberName("ExtentHeight");
                userType14.AddMemberName("ExtentWidth");
                userType14.AddMemberName("HorizontalAnchorRatio");
                userType14.AddMemberName("HorizontalOffset");
                userType14.AddMemberName("HorizontalScrollChainMode");
                userType14.AddMemberName("HorizontalScrollMode");
                userType14.AddMemberName("HorizontalScrollRailMode");
                userType14.AddMemberName("IgnoredInputKinds");
                userType14.AddMemberName("MaxZoomFactor");
                userType14.AddMemberName("MinZoomFactor");
                userType14.AddMemberName("ScrollPresenter");
                userType14.AddMemberName("ScrollableHeight");
                userType14.AddMemberName("ScrollableWidth");
                userType14.AddMemberName("State");
                userType14.AddMemberName("VerticalAnchorRatio");
                userType14.AddMemberName("VerticalOffset");
                userType14.AddMemberName("VerticalScrollChainMode");
                userType14.AddMemberName("VerticalScrollMode");
                userType14.AddMemberName("VerticalScrollRailMode");
                userType14.AddMemberName("ViewportHeight");
                userType14.AddMemberName("ViewportWidth");
                userType14.AddMemberName("ZoomChainMode");
                userType14.AddMemberName("ZoomFactor");
                userType14.AddMemberName("ZoomMode");
                xamlType = userType14;
                break;

                case 60:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 61:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 62:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_62_ScrollingScrollBarVisibility;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType15 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType15.AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.ScrollingScrollBarVisibility.Auto);
                userType15.AddEnumValue("Visible", global::Microsoft.UI.Xaml.Controls.ScrollingScrollBarVisibility.Visible);
                userType15.AddEnumValue("Hidden", global::Microsoft.UI.Xaml.Controls.ScrollingScrollBarVisibility.Hidden);
                xamlType = userType15;
                break;

                case 63:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_63_ScrollingScrollMode;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType16 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType16.AddEnumValue("Enabled", global::Microsoft.UI.Xaml.Controls.ScrollingScrollMode.Enabled);
                userType16.AddEnumValue("Disabled", global::Microsoft.UI.Xaml.Controls.ScrollingScrollMode.Disabled);
                userType16.AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.ScrollingScrollMode.Auto);
                xamlType = userType16;
                break;

                case 64:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_64_ScrollingContentOrientation;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType17 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType17.AddEnumValue("Vertical", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.Vertical);
                userType17.AddEnumValue("Horizontal", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.Horizontal);
                userType17.AddEnumValue("None", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.None);
                userType17.AddEnumValue("Both", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.Both);
                xamlType = userType17;
                break;

                case 65:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Composition.CompositionObject"));

                userType.StaticInitializer = StaticInitializer_65_CompositionPropertySet;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 66:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));

                userType.StaticInitializer = StaticInitializer_66_CompositionObject;
                break;

                case 67:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_67_ScrollingChainMode;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType18 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType18.AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.ScrollingChainMode.Auto);
                userType18.AddEnumValue("Always", global::Microsoft.UI.Xaml.Controls.ScrollingChainMode.Always);
                userType18.AddEnumValue("Never", global::Microsoft.UI.Xaml.Controls.ScrollingChainMode.Never);
                xamlType = userType18;
                break;

                case 68:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_68_ScrollingRailMode;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType19 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType19.AddEnumValue("Enabled", global::Microsoft.UI.Xaml.Controls.ScrollingRailMode.Enabled);
                userType19.AddEnumValue("Disabled", global::Microsoft.UI.Xaml.Controls.ScrollingRailMode.Disabled);
                xamlType = userType19;
                break;

                case 69:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_69_ScrollingInputKinds;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType20 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType20.AddEnumValue("None", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.None);
                userType20.AddEnumValue("Touch", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Touch);
                userType20.AddEnumValue("Pen", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Pen);
                userType20.AddEnumValue("MouseWheel", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.MouseWheel);
                userType20.AddEnumValue("Keyboard", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Keyboard);
                userType20.AddEnumValue("Gamepad", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Gamepad);
                userType20.AddEnumValue("All", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.All);
                xamlType = userType20;
                break;

                case 70:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement"));
                userType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.Primitives.ScrollPresenter.Content");

                userType.StaticInitializer = StaticInitializer_70_ScrollPresenter;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType21 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType21.AddMemberName("Content");
                userType21.SetIsReturnTypeStub();
                xamlType = userType21;
                break;

                case 71:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 72:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_72_ScrollingInteractionState;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType22 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType22.AddEnumValue("Idle", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Idle);
                userType22.AddEnumValue("Interaction", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Interaction);
                userType22.AddEnumValue("Inertia", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Inertia);
                userType22.AddEnumValue("Animation", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Animation);
                xamlType = userType22;
                break;

                case 73:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 74:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_74_ScrollingZoomMode;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType23 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType23.AddEnumValue("Enabled", global::Microsoft.UI.Xaml.Controls.ScrollingZoomMode.Enabled);
                userType23.AddEnumValue("Disabled", global::Microsoft.UI.Xaml.Controls.ScrollingZoomMode.Disabled);
                xamlType = userType23;
                break;

                case 75:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_75_TitleControl;
                userType.StaticInitializer = StaticInitializer_75_TitleControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType24 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType24.AddMemberName("Title");
                userType24.AddMemberName("IgnoreInBreadcrumbs");
                userType24.AddMemberName("IgnoreOnlyInFlow");
                xamlType = userType24;
                break;

                case 76:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.SetContentPropertyName("BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl.Children");
                userType.Activator = Activate_76_MultiMaxAdvancedViewControl;
                userType.StaticInitializer = StaticInitializer_76_MultiMaxAdvancedViewControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType25 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType25.AddMemberName("Children");
                userType25.AddMemberName("Mode");
                userType25.AddMemberName("HasAdvancedChildren");
                userType25.AddMemberName("HasHiddenChildren");
                userType25.AddMemberName("HasVisibleChildren");
                userType25.AddMemberName("HasAnyChildren");
                userType25.AddMemberName("OpenAdvanced");
                xamlType = userType25;
                break;

                case 77:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 78:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_78_ValueDisplay;
                userType.StaticInitializer = StaticInitializer_78_ValueDisplay;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType26 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType26.AddMemberName("Value");
                userType26.AddMemberName("HorizontalTitleSize");
                userType26.AddMemberName("Suffix");
                userType26.AddMemberName("ValueSize");
                userType26.AddMemberName("TextColor");
                userType26.AddMemberName("Title");
                userType26.AddMemberName("Orientation");
                userType26.AddMemberName("ShowBoxed");
                userType26.AddMemberName("ValueAlignment");
                userType26.AddMemberName("AutoValueSize");
                userType26.AddMemberName("TitleWidth");
                xamlType = userType26;
                break;

                case 79:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 80:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 81:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));

                userType.StaticInitializer = StaticInitializer_81_AdvViewState;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType27 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType27.AddMemberName("Calibration");
                userType27.AddMemberName("Elongation");
                userType27.AddMemberName("Reference");
                userType27.AddMemberName("Detached");
                xamlType = userType27;
                break;

                case 82:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_82_MultiMaxInputViewMode;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType28 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType28.AddEnumValue("Hidden", global::BRALEREX.ElneRa.Components.Controls.MultiMaxInputViewMode.Hidden);
                userType28.AddEnumValue("Visible", global::BRALEREX.ElneRa.Components.Controls.MultiMaxInputViewMode.Visible);
                userType28.AddEnumValue("Advanced", global::BRALEREX.ElneRa.Components.Controls.MultiMaxInputViewMode.Advanced);
                xamlType = userType28;
                break;

                case 83:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_83_EnumValueControl;
                userType.StaticInitializer = StaticInitializer_83_EnumValueControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType29 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType29.AddMemberName("Title");
                userType29.AddMemberName("Value");
                userType29.AddMemberName("EnumType");
                userType29.AddMemberName("HorizontalTitleSize");
                userType29.AddMemberName("Orientation");
                userType29.AddMemberName("ReadOnly");
                userType29.AddMemberName("AutoValueSize");
                userType29.AddMemberName("EnumValues");
                xamlType = userType29;
                break;

                case 84:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Reflection.MemberInfo"));

                userType.StaticInitializer = StaticInitializer_84_Type;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 85:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));

                userType.StaticInitializer = StaticInitializer_85_MemberInfo;
                break;

                case 86:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, null);

                userType.StaticInitializer = StaticInitializer_86_IEnumerable;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 87:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_87_NumberValueControl;
                userType.StaticInitializer = StaticInitializer_87_NumberValueControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType30 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType30.AddMemberName("Title");
                userType30.AddMemberName("Value");
                userType30.AddMemberName("FractionDigits");
                userType30.AddMemberName("HorizontalTitleSize");
                userType30.AddMemberName("OffsetValue");
                userType30.AddMemberName("Orientation");
                userType30.AddMemberName("EnableInput");
                userType30.AddMemberName("Min");
                userType30.AddMemberName("Step");
                userType30.AddMemberName("Max");
                userType30.AddMemberName("AutoValueSize");
                userType30.AddMemberName("IsInteger");
                xamlType = userType30;
                break;

                case 88:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_88_ButtonDisplay;
                userType.StaticInitializer = StaticInitializer_88_ButtonDisplay;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType31 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType31.AddMemberName("Title");
                userType31.AddMemberName("Value");
                userType31.AddMemberName("HorizontalTitleSize");
                userType31.AddMemberName("Orientation");
                userType31.AddMemberName("ShowProgressing");
                userType31.AddMemberName("AutoValueSize");
                xamlType = userType31;
                break;

                case 89:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_89_RangeGauge;
                userType.StaticInitializer = StaticInitializer_89_RangeGauge;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType32 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType32.AddMemberName("Title");
                userType32.AddMemberName("Value");
                userType32.AddMemberName("MaxValue");
                userType32.AddMemberName("MinValue");
                userType32.AddMemberName("PadPercent");
                userType32.AddMemberName("Unit");
                userType32.AddMemberName("PadValue");
                userType32.AddMemberName("MinPercent");
                userType32.AddMemberName("MaxPercent");
                userType32.AddMemberName("ValuePercent");
                userType32.AddMemberName("ValuePercentOffset");
                xamlType = userType32;
                break;

                case 90:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_90_GraphControl;
                userType.StaticInitializer = StaticInitializer_90_GraphControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType33 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType33.AddMemberName("Animate");
                userType33.AddMemberName("GraphData");
                userType33.AddMemberName("GraphDataXOffset");
                userType33.AddMemberName("ReferenceGraphData");
                userType33.AddMemberName("ReferenceTrigger");
                userType33.AddMemberName("ShowXValues");
                userType33.AddMemberName("ShowYValues");
                userType33.AddMemberName("ShowZeroX");
                userType33.AddMemberName("SkipInitialGraphAnimation");
                userType33.AddMemberName("TriggerPoint");
                userType33.AddMemberName("TriggerPointXOffset");
                userType33.AddMemberName("XDisplayName");
                userType33.AddMemberName("YDisplayName");
                userType33.AddMemberName("ZeroX");
                userType33.AddMemberName("XAxes");
                userType33.AddMemberName("YAxes");
                userType33.AddMemberName("XAxisMinLimit");
                userType33.AddMemberName("XAxisMaxLimit");
                userType33.AddMemberName("YAxisMinLimit");
                userType33.AddMemberName("YAxisMaxLimit");
                userType33.AddMemberName("XAxisLabelSuffix");
                userType33.AddMemberName("XAxisLabelFractionDigits");
                userType33.AddMemberName("XAxisLocalTimeFormat");
                userType33.AddMemberName("YAxisLabelSuffix");
                userType33.AddMemberName("YAxisLabelFractionDigits");
                userType33.AddMemberName("XToolTipDisplayName");
                userType33.AddMemberName("XToolTipSuffix");
                userType33.AddMemberName("XToolTipFractionDigits");
                userType33.AddMemberName("XToolTipAsLocalTime");
                userType33.AddMemberName("ShowYToolTipValue");
                userType33.AddMemberName("YToolTipDisplayName");
                userType33.AddMemberName("YToolTipSuffix");
                userType33.AddMemberName("YToolTipFractionDigits");
                userType33.AddMemberName("XAxisLabelsAsLocalTime");
                userType33.AddMemberName("XAxisLocalTimeOriginTicks");
                userType33.AddMemberName("XAxisCustomSeparators");
                userType33.AddMemberName("YAxisCustomSeparators");
                userType33.AddMemberName("UseAltHighlightForMainSeries");
                userType33.AddMemberName("DynamicYHeight");
                userType33.AddMemberName("YAxisNearestRounding");
                userType33.AddMemberName("ReferenceGraphDataXOffset");
                userType33.AddMemberName("Series");
                xamlType = userType33;
                break;

                case 91:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<LiveChartsCore.Kernel.Sketches.ICartesianAxis>"));

                userType.StaticInitializer = StaticInitializer_91_ObservableCollection;
                userType.CollectionAdd = VectorAdd_91_ObservableCollection;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 92:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_92_Collection;
                userType.CollectionAdd = VectorAdd_92_Collection;
                userType.StaticInitializer = StaticInitializer_92_Collection;
                break;

                case 93:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, null);

                userType.StaticInitializer = StaticInitializer_93_ICartesianAxis;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType34 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType34.AddMemberName("Orientation");
                userType34.AddMemberName("Padding");
                userType34.AddMemberName("Xo");
                userType34.AddMemberName("Yo");
                userType34.AddMemberName("Size");
                userType34.AddMemberName("LabelsDensity");
                userType34.AddMemberName("MinZoomDelta");
                userType34.AddMemberName("BouncingDistance");
                userType34.AddMemberName("TicksAtCenter");
                userType34.AddMemberName("SeparatorsAtCenter");
                userType34.AddMemberName("LabelsDesiredSize");
                userType34.AddMemberName("PossibleMaxLabelSize");
                userType34.AddMemberName("NameDesiredSize");
                userType34.AddMemberName("InLineNamePlacement");
                userType34.AddMemberName("LabelsAlignment");
                userType34.AddMemberName("Position");
                userType34.AddMemberName("SharedWith");
                userType34.AddMemberName("SubseparatorsPaint");
                userType34.AddMemberName("SubseparatorsCount");
                userType34.AddMemberName("DrawTicksPath");
                userType34.AddMemberName("TicksPaint");
                userType34.AddMemberName("SubticksPaint");
                userType34.AddMemberName("ZeroPaint");
                userType34.AddMemberName("CrosshairPaint");
                userType34.AddMemberName("CrosshairLabelsPaint");
                userType34.AddMemberName("CrosshairLabelsBackground");
                userType34.AddMemberName("CrosshairPadding");
                userType34.AddMemberName("CrosshairSnapEnabled");
                xamlType = userType34;
                break;

                case 94:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_94_AxisOrientation;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType35 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType35.AddEnumValue("Unknown", global::LiveChartsCore.Measure.AxisOrientation.Unknown);
                userType35.AddEnumValue("X", global::LiveChartsCore.Measure.AxisOrientation.X);
                userType35.AddEnumValue("Y", global::LiveChartsCore.Measure.AxisOrientation.Y);
                xamlType = userType35;
                break;

                case 95:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));

                userType.StaticInitializer = StaticInitializer_95_Padding;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 96:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));

                userType.StaticInitializer = StaticInitializer_96_LvcSize;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 97:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                userType.SetBoxedType(GetXamlTypeByName("Double"));
                userType.BoxInstance = userType.BoxType<double>;

                userType.StaticInitializer = StaticInitializer_97_Nullable;
                userType.SetIsReturnTypeStub();
                break;

                case 98:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));

                userType.StaticInitializer = StaticInitializer_98_LvcRectangle;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 99:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                userType.SetBoxedType(GetXamlTypeByName("LiveChartsCore.Drawing.Align"));
                userType.BoxInstance = userType.BoxType<global::LiveChartsCore.Drawing.Align>;

                userType.StaticInitializer = StaticInitializer_99_Nullable;
                userType.SetIsReturnTypeStub();
                break;

                case 100:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_100_Align;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType36 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType36.AddEnumValue("Start", global::LiveChartsCore.Drawing.Align.Start);
                userType36.AddEnumValue("End", global::LiveChartsCore.Drawing.Align.End);
                userType36.AddEnumValue("Middle", global::LiveChartsCore.Drawing.Align.Middle);
                xamlType = userType36;
                break;

                case 101:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_101_AxisPosition;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType37 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType37.AddEnumValue("Start", global::LiveChartsCore.Measure.AxisPosition.Start);
                userType37.AddEnumValue("End", global::LiveChartsCore.Measure.AxisPosition.End);
                xamlType = userType37;
                break;

                case 102:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, null);

                userType.StaticInitializer = StaticInitializer_102_IEnumerable;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 103:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("LiveChartsCore.Drawing.Animatable"));

                userType.StaticInitializer = StaticInitializer_103_Paint;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 104:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));

                userType.StaticInitializer = StaticInitializer_104_Animatable;
                break;

                case 105:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                userType.SetBoxedType(GetXamlTypeByName("LiveChartsCore.Drawing.LvcColor"));
                userType.BoxInstance = userType.BoxType<global::LiveChartsCore.Drawing.LvcColor>;

                userType.StaticInitializer = StaticInitializer_105_Nullable;
                userType.SetIsReturnTypeStub();
                break;

                case 106:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));

                userType.StaticInitializer = StaticInitializer_106_LvcColor;
                break;

                case 107:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Array"));
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 108:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, null);

                userType.StaticInitializer = StaticInitializer_108_ISeries;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType38 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType38.AddMemberName("SeriesId");
                userType38.AddMemberName("SeriesProperties");
                userType38.AddMemberName("RequiresFindClosestOnPointerDown");
                userType38.AddMemberName("Name");
                userType38.AddMemberName("Values");
                userType38.AddMemberName("IsHoverable");
                userType38.AddMemberName("IsVisibleAtLegend");
                userType38.AddMemberName("MiniatureShapeSize");
                userType38.AddMemberName("MiniatureStrokeThickness");
                userType38.AddMemberName("DataPadding");
                userType38.AddMemberName("ZIndex");
                userType38.AddMemberName("Pivot");
                userType38.AddMemberName("GeometrySvg");
                userType38.AddMemberName("AnimationsSpeed");
                userType38.AddMemberName("EasingFunction");
                userType38.AddMemberName("ShowDataLabels");
                userType38.AddMemberName("DataLabelsPaint");
                userType38.AddMemberName("DataLabelsSize");
                userType38.AddMemberName("DataLabelsRotation");
                userType38.AddMemberName("DataLabelsPadding");
                userType38.AddMemberName("DataLabelsMaxWidth");
                userType38.AddMemberName("VisualStates");
                userType38.AddMemberName("DataLabelsFormatter");
                xamlType = userType38;
                break;

                case 109:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));

                userType.StaticInitializer = StaticInitializer_109_SeriesProperties;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType39 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType39.AddEnumValue("AllSeries", global::LiveChartsCore.Kernel.SeriesProperties.AllSeries);
                userType39.AddEnumValue("CartesianSeries", global::LiveChartsCore.Kernel.SeriesProperties.CartesianSeries);
                userType39.AddEnumValue("Bar", global::LiveChartsCore.Kernel.SeriesProperties.Bar);
                userType39.AddEnumValue("Line", global::LiveChartsCore.Kernel.SeriesProperties.Line);
                userType39.AddEnumValue("StepLine", global::LiveChartsCore.Kernel.SeriesProperties.StepLine);
                userType39.AddEnumValue("Scatter", global::LiveChartsCore.Kernel.SeriesProperties.Scatter);
                userType39.AddEnumValue("Heat", global::LiveChartsCore.Kernel.SeriesProperties.Heat);
                userType39.AddEnumValue("Financial", global::LiveChartsCore.Kernel.SeriesProperties.Financial);
                userType39.AddEnumValue("PieSeries", global::LiveChartsCore.Kernel.SeriesProperties.PieSeries);
                userType39.AddEnumValue("Stacked", global::LiveChartsCore.Kernel.SeriesProperties.Stacked);
                userType39.AddEnumValue("PrimaryAxisVerticalOrientation", global::LiveChartsCore.Kernel.SeriesProperties.PrimaryAxisVerticalOrientation);
                userType39.AddEnumValue("PrimaryAxisHorizontalOrientation", global::LiveChartsCore.Kernel.SeriesProperties.PrimaryAxisHorizontalOrientation);
                userType39.AddEnumValue("Gauge", global::LiveChartsCore.Kernel.SeriesProperties.Gauge);
                userType39.AddEnumValue("GaugeFill", global::LiveChartsCore.Kernel.SeriesProperties.GaugeFill);
                userType39.AddEnumValue("Sketch", global::LiveChartsCore.Kernel.SeriesProperties.Sketch);
                userType39.AddEnumValue("Solid", global::LiveChartsCore.Kernel.SeriesProperties.Solid);
                userType39.AddEnumValue("PrefersXStrategyTooltips", global::LiveChartsCore.Kernel.SeriesProperties.PrefersXStrategyTooltips);
                userType39.AddEnumValue("PrefersYStrategyTooltips", global::LiveChartsCore.Kernel.SeriesProperties.PrefersYStrategyTooltips);
                userType39.AddEnumValue("PrefersXYStrategyTooltips", global::LiveChartsCore.Kernel.SeriesProperties.PrefersXYStrategyTooltips);
                userType39.AddEnumValue("Polar", global::LiveChartsCore.Kernel.SeriesProperties.Polar);
                userType39.AddEnumValue("PolarLine", global::LiveChartsCore.Kernel.SeriesProperties.PolarLine);
                userType39.AddEnumValue("IsSVGPath", global::LiveChartsCore.Kernel.SeriesProperties.IsSVGPath);
                userType39.AddEnumValue("BoxSeries", global::LiveChartsCore.Kernel.SeriesProperties.BoxSeries);
                xamlType = userType39;
                break;

                case 110:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));

                userType.StaticInitializer = StaticInitializer_110_LvcPoint;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 111:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                userType.SetBoxedType(GetXamlTypeByName("TimeSpan"));
                userType.BoxInstance = userType.BoxType<global::System.TimeSpan>;

                userType.StaticInitializer = StaticInitializer_111_Nullable;
                userType.SetIsReturnTypeStub();
                break;

                case 112:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));

                userType.StaticInitializer = StaticInitializer_112_TimeSpan;
                break;

                case 113:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.MulticastDelegate"));

                userType.StaticInitializer = StaticInitializer_113_Func;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 114:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Delegate"));

                userType.StaticInitializer = StaticInitializer_114_MulticastDelegate;
                break;

                case 115:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));

                userType.StaticInitializer = StaticInitializer_115_Delegate;
                break;

                case 116:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.Generic.Dictionary`2<String, LiveChartsCore.VisualStates.VisualStatesDictionary.DrawnPropertiesDictionary>"));
                userType.DictionaryAdd = MapAdd_116_VisualStatesDictionary;
                userType.StaticInitializer = StaticInitializer_116_VisualStatesDictionary;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 117:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_117_Dictionary;
                userType.DictionaryAdd = MapAdd_117_Dictionary;
                userType.StaticInitializer = StaticInitializer_117_Dictionary;
                break;

                case 118:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.Generic.Dictionary`2<String, LiveChartsCore.VisualStates.DrawnPropertySetter>"));
                userType.DictionaryAdd = MapAdd_118_DrawnPropertiesDictionary;
                userType.StaticInitializer = StaticInitializer_118_DrawnPropertiesDictionary;
                xamlType = userType;
                break;

                case 119:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_119_Dictionary;
                userType.DictionaryAdd = MapAdd_119_Dictionary;
                userType.StaticInitializer = StaticInitializer_119_Dictionary;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType40 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType40.AddMemberName("Comparer");
                userType40.AddMemberName("Count");
                userType40.AddMemberName("Capacity");
                userType40.AddMemberName("Keys");
                userType40.AddMemberName("Values");
                xamlType = userType40;
                break;

                case 120:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));

                userType.StaticInitializer = StaticInitializer_120_DrawnPropertySetter;
                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType41 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType41.AddMemberName("PropertyName");
                userType41.AddMemberName("Value");
                xamlType = userType41;
                break;

                case 121:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, null);

                userType.StaticInitializer = StaticInitializer_121_IEqualityComparer;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 122:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.CollectionAdd = VectorAdd_122_Dictionary;

                userType.StaticInitializer = StaticInitializer_122_Dictionary;
                userType.SetIsReturnTypeStub();
                break;

                case 123:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.CollectionAdd = VectorAdd_123_Dictionary;

                userType.StaticInitializer = StaticInitializer_123_Dictionary;
                userType.SetIsReturnTypeStub();
                break;

                case 124:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.MulticastDelegate"));

                userType.StaticInitializer = StaticInitializer_124_Func;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 125:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_125_MeasurementsCompareModeControl;
                userType.StaticInitializer = StaticInitializer_125_MeasurementsCompareModeControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType42 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType42.AddMemberName("CalculatedLength");
                userType42.AddMemberName("Mode");
                userType42.AddMemberName("Reference");
                userType42.AddMemberName("ReferenceHistory");
                xamlType = userType42;
                break;

                case 126:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));

                userType.StaticInitializer = StaticInitializer_126_MultiMaxReferenceViewModel;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 127:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, null);

                userType.StaticInitializer = StaticInitializer_127_IEnumerable;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 128:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_128_MultiMaxControl;
                userType.StaticInitializer = StaticInitializer_128_MultiMaxControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType43 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType43.AddMemberName("CanAdjustQualityRangesAndWeights");
                userType43.AddMemberName("Settings");
                userType43.AddMemberName("CompareMode");
                userType43.AddMemberName("HardwareCollectionConstraints");
                userType43.AddMemberName("CurrentBolt");
                userType43.AddMemberName("ShowCurrentBoltTile");
                userType43.AddMemberName("CurrentBoltDialogOpen");
                userType43.AddMemberName("CaptureCommand");
                userType43.AddMemberName("DebugModeEnabled");
                userType43.AddMemberName("AdvancedAutoSetEnabled");
                userType43.AddMemberName("Reference");
                userType43.AddMemberName("Mode");
                userType43.AddMemberName("ConfirmCalibrationMode");
                userType43.AddMemberName("QualityContentOpen");
                userType43.AddMemberName("TemperatureContentLoaded");
                userType43.AddMemberName("TemperatureContentOpen");
                userType43.AddMemberName("OverlayContentOpen");
                userType43.AddMemberName("QualityControlEnabled");
                userType43.AddMemberName("QualityScoreTheme");
                userType43.AddMemberName("QualityScoreImage");
                userType43.AddMemberName("TemperatureTileTitle");
                userType43.AddMemberName("TemperatureTileImage");
                userType43.AddMemberName("TemperatureTileTheme");
                userType43.AddMemberName("TemperatureReadingCountForAutomation");
                userType43.AddMemberName("LowQualityDialogOpen");
                userType43.AddMemberName("LowQualityNoteMissing");
                userType43.AddMemberName("LowQualityCaptureCanContinue");
                userType43.SetIsLocalType();
                xamlType = userType43;
                break;

                case 129:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));

                userType.StaticInitializer = StaticInitializer_129_MultiMaxSettingsViewModel;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 130:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));

                userType.StaticInitializer = StaticInitializer_130_BoltConstraintsDto;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 131:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_131_QualityScoreDetailsControl;
                userType.StaticInitializer = StaticInitializer_131_QualityScoreDetailsControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType44 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType44.AddMemberName("CurrentValue");
                userType44.AddMemberName("ErrorText");
                userType44.AddMemberName("NeutralText");
                userType44.AddMemberName("SuccessText");
                userType44.AddMemberName("Summary");
                xamlType = userType44;
                break;

                case 132:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_132_QualityRangeSelector;
                userType.StaticInitializer = StaticInitializer_132_QualityRangeSelector;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType45 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType45.AddMemberName("Title");
                userType45.AddMemberName("HasNeutralRange");
                userType45.AddMemberName("HorizontalTitleSize");
                userType45.AddMemberName("Maximum");
                userType45.AddMemberName("Minimum");
                userType45.AddMemberName("Orientation");
                userType45.AddMemberName("RangeEnd");
                userType45.AddMemberName("RangeStart");
                userType45.AddMemberName("ShowValues");
                userType45.AddMemberName("StepFrequency");
                userType45.AddMemberName("ValueSuffix");
                userType45.AddMemberName("AutoValueSize");
                xamlType = userType45;
                break;

                case 133:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_133_PercentageDisplayControl;
                userType.StaticInitializer = StaticInitializer_133_PercentageDisplayControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType46 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType46.AddMemberName("Title");
                userType46.AddMemberName("Value");
                userType46.AddMemberName("DetailsOpacity");
                userType46.AddMemberName("Theme");
                userType46.AddMemberName("Details");
                userType46.AddMemberName("Series");
                userType46.AddMemberName("ShowDetails");
                xamlType = userType46;
                break;

                case 134:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_134_MasonryItemsControl;
                userType.StaticInitializer = StaticInitializer_134_MasonryItemsControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType47 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType47.AddMemberName("ItemsSource");
                userType47.AddMemberName("ColumnSpacing");
                userType47.AddMemberName("ItemTemplate");
                userType47.AddMemberName("RowSpacing");
                xamlType = userType47;
                break;

                case 135:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 136:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_136_InvertedBoolConverter;

                userType.StaticInitializer = StaticInitializer_136_InvertedBoolConverter;
                break;

                case 137:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_137_InvertedPercentageOfConverter;

                userType.StaticInitializer = StaticInitializer_137_InvertedPercentageOfConverter;
                break;

                case 138:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Primitives.RangeBase"));
                userType.Activator = Activate_138_ProgressBar;
                userType.StaticInitializer = StaticInitializer_138_ProgressBar;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType48 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType48.AddMemberName("IsIndeterminate");
                userType48.AddMemberName("ShowError");
                userType48.AddMemberName("ShowPaused");
                userType48.AddMemberName("TemplateSettings");
                xamlType = userType48;
                break;

                case 139:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 140:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));

                userType.StaticInitializer = StaticInitializer_140_ProgressBarTemplateSettings;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;

                case 141:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_141_LanbeTraControl;
                userType.StaticInitializer = StaticInitializer_141_LanbeTraControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType49 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType49.AddMemberName("RootGrid");
                userType49.AddMemberName("AutomationInputVisible");
                userType49.AddMemberName("ShowBackdrop");
                userType49.AddMemberName("TagScannedCommand");
                userType49.AddMemberName("RequiresConfirmScan");
                userType49.AddMemberName("ScanText");
                userType49.AddMemberName("ConfirmScanText");
                userType49.AddMemberName("DebugModeEnabled");
                userType49.SetIsLocalType();
                xamlType = userType49;
                break;

                case 142:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 143:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_143_StringToVisibilityConverter;

                userType.StaticInitializer = StaticInitializer_143_StringToVisibilityConverter;
                break;

                case 144:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_144_StringNullOrEmptyToInvertedBooleanConverter;

                userType.StaticInitializer = StaticInitializer_144_StringNullOrEmptyToInvertedBooleanConverter;
                break;

                case 145:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_145_InvertedStringToVisibilityConverter;

                userType.StaticInitializer = StaticInitializer_145_InvertedStringToVisibilityConverter;
                break;

                case 146:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_146_StringNullOrEmptyToBooleanConverter;

                userType.StaticInitializer = StaticInitializer_146_StringNullOrEmptyToBooleanConverter;
                break;

                case 147:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_147_DateTimeDisplayConverter;

                userType.StaticInitializer = StaticInitializer_147_DateTimeDisplayConverter;
                break;

                case 148:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_148_FormatSensorFrequencyConverter;

                userType.StaticInitializer = StaticInitializer_148_FormatSensorFrequencyConverter;
                break;

                case 149:
                xamlType = userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                userType.Activator = Activate_149_FormatSensorSizeConverter;

                userType.StaticInitializer = StaticInitializer_149_FormatSensorSizeConverter;
                break;

                case 150:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_150_InfoLabel;
                userType.StaticInitializer = StaticInitializer_150_InfoLabel;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType50 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType50.AddMemberName("Title");
                userType50.AddMemberName("Value");
                userType50.AddMemberName("HorizontalTitleSize");
                userType50.AddMemberName("Orientation");
                userType50.AddMemberName("NoValueFallback");
                userType50.AddMemberName("DisplayValue");
                userType50.AddMemberName("ValueSuffix");
                userType50.AddMemberName("ValueTextWrapping");
                userType50.AddMemberName("AutoValueSize");
                xamlType = userType50;
                break;

                case 151:
                xamlType = baseType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                break;

                case 152:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userType.Activator = Activate_152_SensorScanControl;
                userType.StaticInitializer = StaticInitializer_152_SensorScanControl;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType51 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType51.AddMemberName("ErrorCommand");
                userType51.AddMemberName("SuccessCommand");
                userType51.AddMemberName("RecalibrateWhenNeeded");
                userType51.AddMemberName("ForceRecalibration");
                userType51.AddMemberName("ShowSensorInformation");
                userType51.AddMemberName("ScanButtonText");
                userType51.AddMemberName("TitleText");
                userType51.SetIsLocalType();
                xamlType = userType51;
                break;

                case 153:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userType.Activator = Activate_153_TreeViewNode;
                userType.StaticInitializer = StaticInitializer_153_TreeViewNode;

                global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType userType52 = (global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType) userType;

                userType52.AddMemberName("Children");
                userType52.AddMemberName("Content");
                userType52.AddMemberName("Depth");
                userType52.AddMemberName("HasChildren");
                userType52.AddMemberName("HasUnrealizedChildren");
                userType52.AddMemberName("IsExpanded");
                userType52.AddMemberName("Parent");
                userType52.SetIsBindable();
                xamlType = userType52;
                break;

                case 154:
                
                userType = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlUserType(this, typeName, type, null);

                userType.StaticInitializer = StaticInitializer_154_IList;
                userType.CollectionAdd = VectorAdd_154_IList;
                userType.SetIsReturnTypeStub();
                xamlType = userType;
                break;
            }
            return xamlType;
        }
    }
}

#pragma warning restore 1591
