#pragma warning disable 1591

namespace ElneRa.WinUI.BRALEREX_ElneRa_WinUI_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private global::Microsoft.UI.Xaml.Markup.IXamlType CreateXamlType(int typeIndex)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType xamlType = null;

            string typeNameContent = _typeNameTable[typeIndex];
            global::System.Type typeContent = _typeTable[typeIndex];
            XamlUserType xamlUserType = null;
            switch (typeIndex)
            {
                case 0:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.ResourceDictionary"));
                    xamlUserType.Activator = Activate_0_XamlControlsResources;
                    xamlUserType.StaticInitializer = StaticInitializer_0_XamlControlsResources;
                    xamlUserType.DictionaryAdd = MapAdd_0_XamlControlsResources;
                    xamlUserType.AddMemberName(@"UseCompactResources");
                    xamlType = xamlUserType;
                    break;
                case 1:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 2:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 3:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 4:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_4_LoadingControl;
                    xamlUserType.StaticInitializer = StaticInitializer_4_LoadingControl;
                    xamlUserType.AddMemberName(@"ShowBackground");
                    xamlType = xamlUserType;
                    break;
                case 5:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 6:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Media.XamlCompositionBrushBase"));
                    xamlUserType.Activator = Activate_6_AcrylicBrush;
                    xamlUserType.StaticInitializer = StaticInitializer_6_AcrylicBrush;
                    xamlUserType.AddMemberName(@"TintColor");
                    xamlUserType.AddMemberName(@"TintLuminosityOpacity");
                    xamlUserType.AddMemberName(@"TintOpacity");
                    xamlUserType.AddMemberName(@"AlwaysUseFallback");
                    xamlUserType.AddMemberName(@"TintTransitionDuration");
                    xamlType = xamlUserType;
                    break;
                case 7:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 8:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.StaticInitializer = StaticInitializer_8_Color;
                    xamlUserType.AddMemberName(@"A");
                    xamlUserType.AddMemberName(@"R");
                    xamlUserType.AddMemberName(@"G");
                    xamlUserType.AddMemberName(@"B");
                    xamlType = xamlUserType;
                    break;
                case 9:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_9_ValueType;
                    xamlType = xamlUserType;
                    break;
                case 10:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.SetBoxedType(GetXamlTypeByName("Double"));
                    xamlUserType.BoxInstance = xamlUserType.BoxType<double>;
                    xamlUserType.StaticInitializer = StaticInitializer_10_Nullable;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 11:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 12:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.StaticInitializer = StaticInitializer_12_TimeSpan;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 13:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_13_HeaderControl;
                    xamlUserType.StaticInitializer = StaticInitializer_13_HeaderControl;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"ColorAlternatorValue");
                    xamlUserType.AddMemberName(@"ColorIndexes");
                    xamlUserType.AddMemberName(@"ColorWords");
                    xamlUserType.AddMemberName(@"Shift");
                    xamlUserType.AddMemberName(@"IgnoreInBreadcrumbs");
                    xamlUserType.AddMemberName(@"IgnoreOnlyInFlow");
                    xamlUserType.AddMemberName(@"NoTextWrap");
                    xamlUserType.AddMemberName(@"UseEllipsis");
                    xamlUserType.AddMemberName(@"Size");
                    xamlType = xamlUserType;
                    break;
                case 14:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 15:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 16:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_16_PinControl;
                    xamlUserType.StaticInitializer = StaticInitializer_16_PinControl;
                    xamlUserType.AddMemberName(@"RequiresConfirmation");
                    xamlUserType.AddMemberName(@"PinLength");
                    xamlUserType.AddMemberName(@"EnteredPin");
                    xamlUserType.AddMemberName(@"PinEnteredCommand");
                    xamlType = xamlUserType;
                    break;
                case 17:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_17_ICommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 18:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_18_MainMenuControl;
                    xamlUserType.StaticInitializer = StaticInitializer_18_MainMenuControl;
                    xamlUserType.AddMemberName(@"ShowAdminTools");
                    xamlType = xamlUserType;
                    break;
                case 19:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_19_WallpaperControl;
                    xamlUserType.StaticInitializer = StaticInitializer_19_WallpaperControl;
                    xamlUserType.AddMemberName(@"Animate");
                    xamlUserType.AddMemberName(@"Image");
                    xamlType = xamlUserType;
                    break;
                case 20:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_20_TitleBar;
                    xamlUserType.StaticInitializer = StaticInitializer_20_TitleBar;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"CurrentFlowNavigation");
                    xamlUserType.AddMemberName(@"FlowOpacity");
                    xamlUserType.AddMemberName(@"IsMainMenuEnabled");
                    xamlUserType.AddMemberName(@"Picture");
                    xamlUserType.AddMemberName(@"Username");
                    xamlUserType.AddMemberName(@"Initials");
                    xamlUserType.AddMemberName(@"EnvironmentTagValue");
                    xamlUserType.AddMemberName(@"EnvironmentTagColor");
                    xamlUserType.AddMemberName(@"Organizations");
                    xamlType = xamlUserType;
                    break;
                case 21:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Array"));
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 22:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_22_Array;
                    xamlType = xamlUserType;
                    break;
                case 23:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_23_NavigationModel;
                    xamlUserType.StaticInitializer = StaticInitializer_23_NavigationModel;
                    xamlUserType.AddMemberName(@"Type");
                    xamlUserType.AddMemberName(@"IsCurrentFlow");
                    xamlUserType.AddMemberName(@"IsCurrentStep");
                    xamlUserType.AddMemberName(@"IsPreviousStep");
                    xamlUserType.AddMemberName(@"IsNextStep");
                    xamlType = xamlUserType;
                    break;
                case 24:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Reflection.MemberInfo"));
                    xamlUserType.StaticInitializer = StaticInitializer_24_Type;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 25:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_25_MemberInfo;
                    xamlType = xamlUserType;
                    break;
                case 26:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 27:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_27_IEnumerable;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 28:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Window"));
                    xamlUserType.Activator = Activate_28_MainWindow;
                    xamlUserType.StaticInitializer = StaticInitializer_28_MainWindow;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 29:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 30:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.StaticInitializer = StaticInitializer_30_Byte;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 31:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.StaticInitializer = StaticInitializer_31_Thickness;
                    xamlUserType.AddMemberName(@"Left");
                    xamlUserType.AddMemberName(@"Top");
                    xamlUserType.AddMemberName(@"Right");
                    xamlUserType.AddMemberName(@"Bottom");
                    xamlType = xamlUserType;
                    break;
                case 32:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 33:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 34:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 35:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 36:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.IconElement"));
                    xamlUserType.Activator = Activate_36_AnimatedIcon;
                    xamlUserType.StaticInitializer = StaticInitializer_36_AnimatedIcon;
                    xamlUserType.SetContentPropertyName(@"Microsoft.UI.Xaml.Controls.AnimatedIcon.Source");
                    xamlUserType.AddMemberName(@"Source");
                    xamlUserType.AddMemberName(@"FallbackIconSource");
                    xamlUserType.AddMemberName(@"MirroredWhenRightToLeft");
                    xamlUserType.AddMemberName(@"State");
                    xamlType = xamlUserType;
                    break;
                case 37:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 38:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_38_IAnimatedVisualSource2;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 39:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 40:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 41:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Primitives.RangeBase"));
                    xamlUserType.Activator = Activate_41_ProgressBar;
                    xamlUserType.StaticInitializer = StaticInitializer_41_ProgressBar;
                    xamlUserType.AddMemberName(@"IsIndeterminate");
                    xamlUserType.AddMemberName(@"ShowError");
                    xamlUserType.AddMemberName(@"ShowPaused");
                    xamlUserType.AddMemberName(@"TemplateSettings");
                    xamlType = xamlUserType;
                    break;
                case 42:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 43:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_43_ProgressBarTemplateSettings;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 44:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 45:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    xamlUserType.Activator = Activate_45_BasePageClass;
                    xamlUserType.StaticInitializer = StaticInitializer_45_BasePageClass;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 46:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 47:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_47_BoolToVisibilityConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_47_BoolToVisibilityConverter;
                    xamlType = xamlUserType;
                    break;
                case 48:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_48_InvertedBoolToVisibilityConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_48_InvertedBoolToVisibilityConverter;
                    xamlType = xamlUserType;
                    break;
                case 49:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_49_InvertedBoolConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_49_InvertedBoolConverter;
                    xamlType = xamlUserType;
                    break;
                case 50:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_50_UpperCaseConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_50_UpperCaseConverter;
                    xamlType = xamlUserType;
                    break;
                case 51:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_51_AssignBoltCompleteViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_51_AssignBoltCompleteViewModel;
                    xamlUserType.AddMemberName(@"BoltId");
                    xamlUserType.AddMemberName(@"SelectedBoltIndex");
                    xamlUserType.AddMemberName(@"HardwareGroupId");
                    xamlUserType.AddMemberName(@"BoltObject");
                    xamlUserType.AddMemberName(@"SaveFailed");
                    xamlUserType.AddMemberName(@"AbortCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 52:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_52_ObservableObject;
                    xamlType = xamlUserType;
                    break;
                case 53:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_53_BoltReadDto;
                    xamlUserType.StaticInitializer = StaticInitializer_53_BoltReadDto;
                    xamlUserType.AddMemberName(@"Id");
                    xamlUserType.AddMemberName(@"AggregateId");
                    xamlUserType.AddMemberName(@"Diameter");
                    xamlUserType.AddMemberName(@"Type");
                    xamlUserType.AddMemberName(@"NominalLengthMm");
                    xamlUserType.AddMemberName(@"ApxTotalLengthMm");
                    xamlUserType.AddMemberName(@"Material");
                    xamlUserType.AddMemberName(@"MaterialFactors");
                    xamlUserType.AddMemberName(@"ManufacturingDetails");
                    xamlUserType.AddMemberName(@"CurrentTag");
                    xamlUserType.AddMemberName(@"PreviousTags");
                    xamlUserType.AddMemberName(@"MeasurementHistory");
                    xamlUserType.AddMemberName(@"ActiveReferenceMeasurement");
                    xamlUserType.AddMemberName(@"LatestElongationMeasurement");
                    xamlUserType.AddMemberName(@"CreatedBy");
                    xamlUserType.AddMemberName(@"CreatedAt");
                    xamlUserType.AddMemberName(@"PretensionKn");
                    xamlUserType.AddMemberName(@"Assignment");
                    xamlUserType.AddMemberName(@"UpdatedBy");
                    xamlUserType.AddMemberName(@"LastUpdatedAt");
                    xamlUserType.AddMemberName(@"ArchivedBy");
                    xamlUserType.AddMemberName(@"ArchivedAt");
                    xamlUserType.AddMemberName(@"UltrasonicLengthMm");
                    xamlUserType.AddMemberName(@"SpringConstantKnMm");
                    xamlType = xamlUserType;
                    break;
                case 54:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_54_IRelayCommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 55:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_55_TrySuccessIndicatorControl;
                    xamlUserType.StaticInitializer = StaticInitializer_55_TrySuccessIndicatorControl;
                    xamlUserType.AddMemberName(@"DidFail");
                    xamlUserType.AddMemberName(@"ShowSuccessIcon");
                    xamlType = xamlUserType;
                    break;
                case 56:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_56_AssignBoltCompletePage;
                    xamlUserType.StaticInitializer = StaticInitializer_56_AssignBoltCompletePage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 57:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_57_AssignBoltViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_57_AssignBoltViewModel;
                    xamlUserType.AddMemberName(@"BoltId");
                    xamlUserType.AddMemberName(@"BoltTag");
                    xamlUserType.AddMemberName(@"ProjectName");
                    xamlUserType.AddMemberName(@"ProjectId");
                    xamlUserType.AddMemberName(@"HardwareGroupName");
                    xamlUserType.AddMemberName(@"HardwareGroupId");
                    xamlUserType.AddMemberName(@"BoltCountTarget");
                    xamlUserType.AddMemberName(@"FlowActivities");
                    xamlUserType.AddMemberName(@"GroupConstraints");
                    xamlUserType.AddMemberName(@"BoltsInGroup");
                    xamlUserType.AddMemberName(@"BoltsInGroupCount");
                    xamlUserType.AddMemberName(@"BoltsInGroupList");
                    xamlUserType.AddMemberName(@"BoltIndexTargets");
                    xamlUserType.AddMemberName(@"BoltNumberTargets");
                    xamlUserType.AddMemberName(@"SelectedBoltIndex");
                    xamlUserType.AddMemberName(@"HasPreselectedBoltIndex");
                    xamlUserType.AddMemberName(@"SelectedBoltNumber");
                    xamlUserType.AddMemberName(@"ShowSelectBoltNumberDialog");
                    xamlUserType.AddMemberName(@"BoltCollectionBreadcrumbs");
                    xamlUserType.AddMemberName(@"ViewAllBolts");
                    xamlUserType.AddMemberName(@"IsInitialized");
                    xamlUserType.AddMemberName(@"BoltTagScannedCommand");
                    xamlUserType.AddMemberName(@"DialogPromptBoltNumberSelectionCanceledCommand");
                    xamlUserType.AddMemberName(@"ViewAllCommand");
                    xamlUserType.AddMemberName(@"AbortCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 58:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_58_List;
                    xamlUserType.CollectionAdd = VectorAdd_58_List;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 59:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_59_BoltDiameter;
                    xamlUserType.AddEnumValue(@"None", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.None);
                    xamlUserType.AddEnumValue(@"M12", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M12);
                    xamlUserType.AddEnumValue(@"M16", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M16);
                    xamlUserType.AddEnumValue(@"M20", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M20);
                    xamlUserType.AddEnumValue(@"M24", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M24);
                    xamlUserType.AddEnumValue(@"M30", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M30);
                    xamlUserType.AddEnumValue(@"M36", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M36);
                    xamlUserType.AddEnumValue(@"M42", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M42);
                    xamlUserType.AddEnumValue(@"M48", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M48);
                    xamlUserType.AddEnumValue(@"M56", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M56);
                    xamlUserType.AddEnumValue(@"M64", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M64);
                    xamlUserType.AddEnumValue(@"M72", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M72);
                    xamlUserType.AddEnumValue(@"M14", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M14);
                    xamlUserType.AddEnumValue(@"M18", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M18);
                    xamlUserType.AddEnumValue(@"M22", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M22);
                    xamlUserType.AddEnumValue(@"M27", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M27);
                    xamlUserType.AddEnumValue(@"M33", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M33);
                    xamlUserType.AddEnumValue(@"M39", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M39);
                    xamlUserType.AddEnumValue(@"M45", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M45);
                    xamlUserType.AddEnumValue(@"M52", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M52);
                    xamlUserType.AddEnumValue(@"M60", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M60);
                    xamlUserType.AddEnumValue(@"M80", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M80);
                    xamlUserType.AddEnumValue(@"M90", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M90);
                    xamlUserType.AddEnumValue(@"M100", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter.M100);
                    xamlType = xamlUserType;
                    break;
                case 60:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.StaticInitializer = StaticInitializer_60_Enum;
                    xamlType = xamlUserType;
                    break;
                case 61:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_61_BoltType;
                    xamlUserType.AddEnumValue(@"None", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltType.None);
                    xamlUserType.AddEnumValue(@"Hv", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltType.Hv);
                    xamlUserType.AddEnumValue(@"IsO4014", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltType.IsO4014);
                    xamlUserType.AddEnumValue(@"ThreadRod", global::BRALEREX.ElneRa.Http.TaggedHardware.BoltType.ThreadRod);
                    xamlType = xamlUserType;
                    break;
                case 62:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_62_Material;
                    xamlUserType.AddEnumValue(@"None", global::BRALEREX.ElneRa.Http.TaggedHardware.Material.None);
                    xamlUserType.AddEnumValue(@"Gr8_8", global::BRALEREX.ElneRa.Http.TaggedHardware.Material.Gr8_8);
                    xamlUserType.AddEnumValue(@"Gr10_9", global::BRALEREX.ElneRa.Http.TaggedHardware.Material.Gr10_9);
                    xamlUserType.AddEnumValue(@"Gr12_9", global::BRALEREX.ElneRa.Http.TaggedHardware.Material.Gr12_9);
                    xamlType = xamlUserType;
                    break;
                case 63:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_63_MaterialFactors;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 64:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_64_ManufacturingDetailsDto;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 65:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_65_TraceabilityTagDto;
                    xamlUserType.StaticInitializer = StaticInitializer_65_TraceabilityTagDto;
                    xamlUserType.AddMemberName(@"TagId");
                    xamlType = xamlUserType;
                    break;
                case 66:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_66_ICollection;
                    xamlUserType.CollectionAdd = VectorAdd_66_ICollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 67:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_67_ICollection;
                    xamlUserType.CollectionAdd = VectorAdd_67_ICollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 68:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_68_MeasurementRecordReadDto;
                    xamlUserType.StaticInitializer = StaticInitializer_68_MeasurementRecordReadDto;
                    xamlUserType.AddMemberName(@"Id");
                    xamlUserType.AddMemberName(@"Type");
                    xamlUserType.AddMemberName(@"Location");
                    xamlUserType.AddMemberName(@"ReadingData");
                    xamlUserType.AddMemberName(@"Normalized");
                    xamlUserType.AddMemberName(@"MeasuredAt");
                    xamlUserType.AddMemberName(@"MeasuredBy");
                    xamlUserType.AddMemberName(@"Source");
                    xamlUserType.AddMemberName(@"Comment");
                    xamlUserType.AddMemberName(@"OverwritableComment");
                    xamlUserType.AddMemberName(@"PretensionForceKn");
                    xamlUserType.AddMemberName(@"ArchivedBy");
                    xamlUserType.AddMemberName(@"ArchivedAt");
                    xamlUserType.AddMemberName(@"BasedOnMeasurement");
                    xamlUserType.AddMemberName(@"CalibrationId");
                    xamlUserType.AddMemberName(@"SensorId");
                    xamlUserType.AddMemberName(@"DeviceId");
                    xamlUserType.AddMemberName(@"DeviceSoftwareVersion");
                    xamlType = xamlUserType;
                    break;
                case 69:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_69_MeasurementType;
                    xamlUserType.AddEnumValue(@"None", global::BRALEREX.ElneRa.Http.TaggedHardware.MeasurementType.None);
                    xamlUserType.AddEnumValue(@"Reference", global::BRALEREX.ElneRa.Http.TaggedHardware.MeasurementType.Reference);
                    xamlUserType.AddEnumValue(@"Elongation", global::BRALEREX.ElneRa.Http.TaggedHardware.MeasurementType.Elongation);
                    xamlType = xamlUserType;
                    break;
                case 70:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_70_Location;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 71:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_71_ReadingDataDto;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 72:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_72_NormalizedReadingDto;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 73:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.StaticInitializer = StaticInitializer_73_DateTimeOffset;
                    xamlType = xamlUserType;
                    break;
                case 74:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_74_MeasurementSource;
                    xamlUserType.AddEnumValue(@"None", global::BRALEREX.ElneRa.Http.TaggedHardware.MeasurementSource.None);
                    xamlUserType.AddEnumValue(@"Measured", global::BRALEREX.ElneRa.Http.TaggedHardware.MeasurementSource.Measured);
                    xamlUserType.AddEnumValue(@"Manual", global::BRALEREX.ElneRa.Http.TaggedHardware.MeasurementSource.Manual);
                    xamlType = xamlUserType;
                    break;
                case 75:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_75_AssignmentDto;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 76:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.SetBoxedType(GetXamlTypeByName("System.DateTimeOffset"));
                    xamlUserType.BoxInstance = xamlUserType.BoxType<global::System.DateTimeOffset>;
                    xamlUserType.StaticInitializer = StaticInitializer_76_Nullable;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 77:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_77_BoltConstraintsDto;
                    xamlUserType.StaticInitializer = StaticInitializer_77_BoltConstraintsDto;
                    xamlUserType.AddMemberName(@"PretensionForceMaxKn");
                    xamlUserType.AddMemberName(@"PretensionForceMinKn");
                    xamlUserType.AddMemberName(@"CharacteristicPretensionForceMinKn");
                    xamlUserType.AddMemberName(@"ExpectedNominalLengthMm");
                    xamlUserType.AddMemberName(@"SpringConstantKnMm");
                    xamlUserType.AddMemberName(@"ExpectedNumberOfBolts");
                    xamlUserType.AddMemberName(@"ExpectedBoltType");
                    xamlUserType.AddMemberName(@"ExpectedBoltMaterial");
                    xamlUserType.AddMemberName(@"ExpectedBoltSize");
                    xamlType = xamlUserType;
                    break;
                case 78:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_78_ICollection;
                    xamlUserType.CollectionAdd = VectorAdd_78_ICollection;
                    xamlUserType.AddMemberName(@"Count");
                    xamlUserType.AddMemberName(@"IsReadOnly");
                    xamlType = xamlUserType;
                    break;
                case 79:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_79_IEnumerable;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 80:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_80_IAsyncRelayCommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 81:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_81_StringNullOrEmptyOpacityConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_81_StringNullOrEmptyOpacityConverter;
                    xamlType = xamlUserType;
                    break;
                case 82:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_82_StringToVisibilityConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_82_StringToVisibilityConverter;
                    xamlType = xamlUserType;
                    break;
                case 83:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_83_ListToConjunctionStringConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_83_ListToConjunctionStringConverter;
                    xamlUserType.AddMemberName(@"Separator");
                    xamlUserType.AddMemberName(@"DefaultEnding");
                    xamlType = xamlUserType;
                    break;
                case 84:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_84_ColonSuffixConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_84_ColonSuffixConverter;
                    xamlType = xamlUserType;
                    break;
                case 85:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_85_FormatMaterialConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_85_FormatMaterialConverter;
                    xamlType = xamlUserType;
                    break;
                case 86:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_86_FormatBoltDiameterConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_86_FormatBoltDiameterConverter;
                    xamlType = xamlUserType;
                    break;
                case 87:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_87_FormatBoltTypeConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_87_FormatBoltTypeConverter;
                    xamlType = xamlUserType;
                    break;
                case 88:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_88_ListToBoolConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_88_ListToBoolConverter;
                    xamlType = xamlUserType;
                    break;
                case 89:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_89_BoltNumberAccessibilityConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_89_BoltNumberAccessibilityConverter;
                    xamlType = xamlUserType;
                    break;
                case 90:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_90_ContentDialogControl;
                    xamlUserType.StaticInitializer = StaticInitializer_90_ContentDialogControl;
                    xamlUserType.AddMemberName(@"CancelCommand");
                    xamlUserType.AddMemberName(@"CancelText");
                    xamlUserType.AddMemberName(@"OkEnabled");
                    xamlUserType.AddMemberName(@"OkText");
                    xamlUserType.AddMemberName(@"DialogContent");
                    xamlUserType.AddMemberName(@"OkCommand");
                    xamlType = xamlUserType;
                    break;
                case 91:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_91_LanbeTraControl;
                    xamlUserType.StaticInitializer = StaticInitializer_91_LanbeTraControl;
                    xamlUserType.AddMemberName(@"RequiresConfirmScan");
                    xamlUserType.AddMemberName(@"TagScannedCommand");
                    xamlUserType.AddMemberName(@"RootGrid");
                    xamlUserType.AddMemberName(@"AutomationInputVisible");
                    xamlUserType.AddMemberName(@"ShowBackdrop");
                    xamlUserType.AddMemberName(@"ScanText");
                    xamlUserType.AddMemberName(@"ConfirmScanText");
                    xamlUserType.AddMemberName(@"DebugModeEnabled");
                    xamlType = xamlUserType;
                    break;
                case 92:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 93:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_93_RenderDemonstrationControl;
                    xamlUserType.StaticInitializer = StaticInitializer_93_RenderDemonstrationControl;
                    xamlUserType.AddMemberName(@"DisableColorReplacement");
                    xamlUserType.AddMemberName(@"Image");
                    xamlUserType.AddMemberName(@"Theme");
                    xamlUserType.AddMemberName(@"MonotoneIcon");
                    xamlType = xamlUserType;
                    break;
                case 94:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_94_BoltFlowLoopIndicator;
                    xamlUserType.StaticInitializer = StaticInitializer_94_BoltFlowLoopIndicator;
                    xamlUserType.AddMemberName(@"ActivityList");
                    xamlUserType.AddMemberName(@"CurrentCount");
                    xamlUserType.AddMemberName(@"Description");
                    xamlUserType.AddMemberName(@"ShowBoltCollection");
                    xamlUserType.AddMemberName(@"TotalTarget");
                    xamlUserType.AddMemberName(@"FilteredList");
                    xamlUserType.AddMemberName(@"TotalCount");
                    xamlUserType.AddMemberName(@"TotalTitle");
                    xamlUserType.AddMemberName(@"ShowRecent");
                    xamlType = xamlUserType;
                    break;
                case 95:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<BRALEREX.ElneRa.Components.Controls.BoltAndIndex>"));
                    xamlUserType.StaticInitializer = StaticInitializer_95_ObservableCollection;
                    xamlUserType.CollectionAdd = VectorAdd_95_ObservableCollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 96:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_96_Collection;
                    xamlUserType.StaticInitializer = StaticInitializer_96_Collection;
                    xamlUserType.CollectionAdd = VectorAdd_96_Collection;
                    xamlType = xamlUserType;
                    break;
                case 97:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_97_BoltAndIndex;
                    xamlUserType.AddMemberName(@"Index");
                    xamlUserType.AddMemberName(@"Bolt");
                    xamlUserType.AddMemberName(@"ShowBoltCollection");
                    xamlType = xamlUserType;
                    break;
                case 98:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_98_AssignBoltPage;
                    xamlUserType.StaticInitializer = StaticInitializer_98_AssignBoltPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 99:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_99_BatchInformationViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_99_BatchInformationViewModel;
                    xamlUserType.AddMemberName(@"BoltSize");
                    xamlUserType.AddMemberName(@"ThreadedLength");
                    xamlUserType.AddMemberName(@"SteelGrade");
                    xamlUserType.AddMemberName(@"BoltType");
                    xamlUserType.AddMemberName(@"CalculatedApxTotalLength");
                    xamlUserType.AddMemberName(@"ProductionBatch");
                    xamlUserType.AddMemberName(@"Calibration");
                    xamlUserType.AddMemberName(@"Settings");
                    xamlUserType.AddMemberName(@"SensorBoltSizeIsValid");
                    xamlUserType.AddMemberName(@"DemonstrationImage");
                    xamlUserType.AddMemberName(@"StartScanningCommand");
                    xamlUserType.AddMemberName(@"CancelCommand");
                    xamlUserType.AddMemberName(@"SensorScanSuccessCommand");
                    xamlUserType.AddMemberName(@"SensorScanErrorCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 100:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_100_BoltDiameter;
                    xamlUserType.AddEnumValue(@"None", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.None);
                    xamlUserType.AddEnumValue(@"M12", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M12);
                    xamlUserType.AddEnumValue(@"M16", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M16);
                    xamlUserType.AddEnumValue(@"M20", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M20);
                    xamlUserType.AddEnumValue(@"M24", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M24);
                    xamlUserType.AddEnumValue(@"M30", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M30);
                    xamlUserType.AddEnumValue(@"M36", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M36);
                    xamlUserType.AddEnumValue(@"M42", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M42);
                    xamlUserType.AddEnumValue(@"M48", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M48);
                    xamlUserType.AddEnumValue(@"M56", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M56);
                    xamlUserType.AddEnumValue(@"M64", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M64);
                    xamlUserType.AddEnumValue(@"M72", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M72);
                    xamlUserType.AddEnumValue(@"M14", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M14);
                    xamlUserType.AddEnumValue(@"M18", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M18);
                    xamlUserType.AddEnumValue(@"M22", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M22);
                    xamlUserType.AddEnumValue(@"M27", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M27);
                    xamlUserType.AddEnumValue(@"M33", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M33);
                    xamlUserType.AddEnumValue(@"M39", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M39);
                    xamlUserType.AddEnumValue(@"M45", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M45);
                    xamlUserType.AddEnumValue(@"M52", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M52);
                    xamlUserType.AddEnumValue(@"M60", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M60);
                    xamlUserType.AddEnumValue(@"M80", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M80);
                    xamlUserType.AddEnumValue(@"M90", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M90);
                    xamlUserType.AddEnumValue(@"M100", global::BRALEREX.ElneRa.Http.Structure.BoltDiameter.M100);
                    xamlType = xamlUserType;
                    break;
                case 101:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_101_Material;
                    xamlUserType.AddEnumValue(@"None", global::BRALEREX.ElneRa.Http.Structure.Material.None);
                    xamlUserType.AddEnumValue(@"Gr8_8", global::BRALEREX.ElneRa.Http.Structure.Material.Gr8_8);
                    xamlUserType.AddEnumValue(@"Gr10_9", global::BRALEREX.ElneRa.Http.Structure.Material.Gr10_9);
                    xamlUserType.AddEnumValue(@"Gr12_9", global::BRALEREX.ElneRa.Http.Structure.Material.Gr12_9);
                    xamlType = xamlUserType;
                    break;
                case 102:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_102_BoltType;
                    xamlUserType.AddEnumValue(@"None", global::BRALEREX.ElneRa.Http.Structure.BoltType.None);
                    xamlUserType.AddEnumValue(@"Hv", global::BRALEREX.ElneRa.Http.Structure.BoltType.Hv);
                    xamlUserType.AddEnumValue(@"IsO4014", global::BRALEREX.ElneRa.Http.Structure.BoltType.IsO4014);
                    xamlUserType.AddEnumValue(@"ThreadRod", global::BRALEREX.ElneRa.Http.Structure.BoltType.ThreadRod);
                    xamlType = xamlUserType;
                    break;
                case 103:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_103_CalibrationViewModel;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 104:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_104_MultiMaxSettingsViewModel;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 105:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_105_IRelayCommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 106:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_106_DoubleFormatter;
                    xamlUserType.StaticInitializer = StaticInitializer_106_DoubleFormatter;
                    xamlType = xamlUserType;
                    break;
                case 107:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_107_StringToTypeConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_107_StringToTypeConverter;
                    xamlType = xamlUserType;
                    break;
                case 108:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_108_BoolNullOrEmptyToObjectConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_108_BoolNullOrEmptyToObjectConverter;
                    xamlUserType.AddMemberName(@"FalseValue");
                    xamlUserType.AddMemberName(@"TrueValue");
                    xamlType = xamlUserType;
                    break;
                case 109:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_109_ScrollView;
                    xamlUserType.StaticInitializer = StaticInitializer_109_ScrollView;
                    xamlUserType.SetContentPropertyName(@"Microsoft.UI.Xaml.Controls.ScrollView.Content");
                    xamlUserType.AddMemberName(@"Content");
                    xamlUserType.AddMemberName(@"ComputedHorizontalScrollBarVisibility");
                    xamlUserType.AddMemberName(@"ComputedHorizontalScrollMode");
                    xamlUserType.AddMemberName(@"ComputedVerticalScrollBarVisibility");
                    xamlUserType.AddMemberName(@"ComputedVerticalScrollMode");
                    xamlUserType.AddMemberName(@"ContentOrientation");
                    xamlUserType.AddMemberName(@"CurrentAnchor");
                    xamlUserType.AddMemberName(@"ExpressionAnimationSources");
                    xamlUserType.AddMemberName(@"ExtentHeight");
                    xamlUserType.AddMemberName(@"ExtentWidth");
                    xamlUserType.AddMemberName(@"HorizontalAnchorRatio");
                    xamlUserType.AddMemberName(@"HorizontalOffset");
                    xamlUserType.AddMemberName(@"HorizontalScrollBarVisibility");
                    xamlUserType.AddMemberName(@"HorizontalScrollChainMode");
                    xamlUserType.AddMemberName(@"HorizontalScrollMode");
                    xamlUserType.AddMemberName(@"HorizontalScrollRailMode");
                    xamlUserType.AddMemberName(@"IgnoredInputKinds");
                    xamlUserType.AddMemberName(@"MaxZoomFactor");
                    xamlUserType.AddMemberName(@"MinZoomFactor");
                    xamlUserType.AddMemberName(@"ScrollPresenter");
                    xamlUserType.AddMemberName(@"ScrollableHeight");
                    xamlUserType.AddMemberName(@"ScrollableWidth");
                    xamlUserType.AddMemberName(@"State");
                    xamlUserType.AddMemberName(@"VerticalAnchorRatio");
                    xamlUserType.AddMemberName(@"VerticalOffset");
                    xamlUserType.AddMemberName(@"VerticalScrollBarVisibility");
                    xamlUserType.AddMemberName(@"VerticalScrollChainMode");
                    xamlUserType.AddMemberName(@"VerticalScrollMode");
                    xamlUserType.AddMemberName(@"VerticalScrollRailMode");
                    xamlUserType.AddMemberName(@"ViewportHeight");
                    xamlUserType.AddMemberName(@"ViewportWidth");
                    xamlUserType.AddMemberName(@"ZoomChainMode");
                    xamlUserType.AddMemberName(@"ZoomFactor");
                    xamlUserType.AddMemberName(@"ZoomMode");
                    xamlType = xamlUserType;
                    break;
                case 110:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 111:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 112:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 113:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_113_ScrollingScrollMode;
                    xamlUserType.AddEnumValue(@"Enabled", global::Microsoft.UI.Xaml.Controls.ScrollingScrollMode.Enabled);
                    xamlUserType.AddEnumValue(@"Disabled", global::Microsoft.UI.Xaml.Controls.ScrollingScrollMode.Disabled);
                    xamlUserType.AddEnumValue(@"Auto", global::Microsoft.UI.Xaml.Controls.ScrollingScrollMode.Auto);
                    xamlType = xamlUserType;
                    break;
                case 114:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_114_ScrollingContentOrientation;
                    xamlUserType.AddEnumValue(@"Vertical", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.Vertical);
                    xamlUserType.AddEnumValue(@"Horizontal", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.Horizontal);
                    xamlUserType.AddEnumValue(@"None", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.None);
                    xamlUserType.AddEnumValue(@"Both", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.Both);
                    xamlType = xamlUserType;
                    break;
                case 115:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Composition.CompositionObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_115_CompositionPropertySet;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 116:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_116_CompositionObject;
                    xamlType = xamlUserType;
                    break;
                case 117:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_117_ScrollingScrollBarVisibility;
                    xamlUserType.AddEnumValue(@"Auto", global::Microsoft.UI.Xaml.Controls.ScrollingScrollBarVisibility.Auto);
                    xamlUserType.AddEnumValue(@"Visible", global::Microsoft.UI.Xaml.Controls.ScrollingScrollBarVisibility.Visible);
                    xamlUserType.AddEnumValue(@"Hidden", global::Microsoft.UI.Xaml.Controls.ScrollingScrollBarVisibility.Hidden);
                    xamlType = xamlUserType;
                    break;
                case 118:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_118_ScrollingChainMode;
                    xamlUserType.AddEnumValue(@"Auto", global::Microsoft.UI.Xaml.Controls.ScrollingChainMode.Auto);
                    xamlUserType.AddEnumValue(@"Always", global::Microsoft.UI.Xaml.Controls.ScrollingChainMode.Always);
                    xamlUserType.AddEnumValue(@"Never", global::Microsoft.UI.Xaml.Controls.ScrollingChainMode.Never);
                    xamlType = xamlUserType;
                    break;
                case 119:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_119_ScrollingRailMode;
                    xamlUserType.AddEnumValue(@"Enabled", global::Microsoft.UI.Xaml.Controls.ScrollingRailMode.Enabled);
                    xamlUserType.AddEnumValue(@"Disabled", global::Microsoft.UI.Xaml.Controls.ScrollingRailMode.Disabled);
                    xamlType = xamlUserType;
                    break;
                case 120:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_120_ScrollingInputKinds;
                    xamlUserType.AddEnumValue(@"None", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.None);
                    xamlUserType.AddEnumValue(@"Touch", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Touch);
                    xamlUserType.AddEnumValue(@"Pen", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Pen);
                    xamlUserType.AddEnumValue(@"MouseWheel", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.MouseWheel);
                    xamlUserType.AddEnumValue(@"Keyboard", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Keyboard);
                    xamlUserType.AddEnumValue(@"Gamepad", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Gamepad);
                    xamlUserType.AddEnumValue(@"All", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.All);
                    xamlType = xamlUserType;
                    break;
                case 121:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement"));
                    xamlUserType.StaticInitializer = StaticInitializer_121_ScrollPresenter;
                    xamlUserType.SetContentPropertyName(@"Microsoft.UI.Xaml.Controls.Primitives.ScrollPresenter.Content");
                    xamlUserType.AddMemberName(@"Content");
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 122:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 123:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_123_ScrollingInteractionState;
                    xamlUserType.AddEnumValue(@"Idle", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Idle);
                    xamlUserType.AddEnumValue(@"Interaction", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Interaction);
                    xamlUserType.AddEnumValue(@"Inertia", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Inertia);
                    xamlUserType.AddEnumValue(@"Animation", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Animation);
                    xamlType = xamlUserType;
                    break;
                case 124:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 125:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_125_ScrollingZoomMode;
                    xamlUserType.AddEnumValue(@"Enabled", global::Microsoft.UI.Xaml.Controls.ScrollingZoomMode.Enabled);
                    xamlUserType.AddEnumValue(@"Disabled", global::Microsoft.UI.Xaml.Controls.ScrollingZoomMode.Disabled);
                    xamlType = xamlUserType;
                    break;
                case 126:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_126_DirectEnumValueControl;
                    xamlUserType.StaticInitializer = StaticInitializer_126_DirectEnumValueControl;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Value");
                    xamlUserType.AddMemberName(@"EnumType");
                    xamlUserType.AddMemberName(@"Orientation");
                    xamlUserType.AddMemberName(@"TranslationPrefix");
                    xamlUserType.AddMemberName(@"HorizontalTitleSize");
                    xamlUserType.AddMemberName(@"AutoValueSize");
                    xamlUserType.AddMemberName(@"ReadOnly");
                    xamlUserType.AddMemberName(@"ChangedCommand");
                    xamlType = xamlUserType;
                    break;
                case 127:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 128:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.StaticInitializer = StaticInitializer_128_GridLength;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 129:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_129_StringValueControl;
                    xamlUserType.StaticInitializer = StaticInitializer_129_StringValueControl;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Value");
                    xamlUserType.AddMemberName(@"Orientation");
                    xamlUserType.AddMemberName(@"Placeholder");
                    xamlUserType.AddMemberName(@"HorizontalTitleSize");
                    xamlUserType.AddMemberName(@"AutoValueSize");
                    xamlUserType.AddMemberName(@"ReadOnly");
                    xamlType = xamlUserType;
                    break;
                case 130:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_130_SensorScanControl;
                    xamlUserType.StaticInitializer = StaticInitializer_130_SensorScanControl;
                    xamlUserType.AddMemberName(@"ErrorCommand");
                    xamlUserType.AddMemberName(@"SuccessCommand");
                    xamlUserType.AddMemberName(@"RecalibrateWhenNeeded");
                    xamlUserType.AddMemberName(@"ForceRecalibration");
                    xamlUserType.AddMemberName(@"ShowSensorInformation");
                    xamlUserType.AddMemberName(@"ScanButtonText");
                    xamlUserType.AddMemberName(@"TitleText");
                    xamlType = xamlUserType;
                    break;
                case 131:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_131_SimpleNumberValueControl;
                    xamlUserType.StaticInitializer = StaticInitializer_131_SimpleNumberValueControl;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Value");
                    xamlUserType.AddMemberName(@"Orientation");
                    xamlUserType.AddMemberName(@"Placeholder");
                    xamlUserType.AddMemberName(@"Minimum");
                    xamlUserType.AddMemberName(@"Maximum");
                    xamlUserType.AddMemberName(@"ShowZero");
                    xamlUserType.AddMemberName(@"HorizontalTitleSize");
                    xamlUserType.AddMemberName(@"AutoValueSize");
                    xamlUserType.AddMemberName(@"ReadOnly");
                    xamlType = xamlUserType;
                    break;
                case 132:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_132_BatchInformationPage;
                    xamlUserType.StaticInitializer = StaticInitializer_132_BatchInformationPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 133:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_133_HardwareCollectionViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_133_HardwareCollectionViewModel;
                    xamlUserType.AddMemberName(@"SelectedBolt");
                    xamlUserType.AddMemberName(@"HasSelectedBolt");
                    xamlUserType.AddMemberName(@"SelectedBoltHasRealBolt");
                    xamlUserType.AddMemberName(@"SelectedBoltIsAssigned");
                    xamlUserType.AddMemberName(@"CanAssignSelectedBolt");
                    xamlUserType.AddMemberName(@"CanMeasureSelectedBolt");
                    xamlUserType.AddMemberName(@"CanReplaceOrUnassignSelectedBolt");
                    xamlUserType.AddMemberName(@"HardwareCollectionId");
                    xamlUserType.AddMemberName(@"Bolts");
                    xamlUserType.AddMemberName(@"HardwareCollection");
                    xamlUserType.AddMemberName(@"GroupConstraints");
                    xamlUserType.AddMemberName(@"BoltDetails");
                    xamlUserType.AddMemberName(@"CharacteristicPretensionFromDate");
                    xamlUserType.AddMemberName(@"CharacteristicPretensionToDate");
                    xamlUserType.AddMemberName(@"CanExecuteBoltActions");
                    xamlUserType.AddMemberName(@"ShowBoltConnectionDetails");
                    xamlUserType.AddMemberName(@"ShowLoading");
                    xamlUserType.AddMemberName(@"GoBackAction");
                    xamlUserType.AddMemberName(@"OnInitializedAction");
                    xamlUserType.AddMemberName(@"BoltDisplayShowAltBackground");
                    xamlUserType.AddMemberName(@"AssignSelectedBoltCommand");
                    xamlUserType.AddMemberName(@"MeasureSelectedBoltCommand");
                    xamlUserType.AddMemberName(@"ReplaceTagOfSelectedBoltCommand");
                    xamlUserType.AddMemberName(@"UnassignSelectedBoltCommand");
                    xamlUserType.AddMemberName(@"GoBackCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 134:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_134_BoltConnectionReadDto;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 135:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_135_BoltConnectionBoltDetailsDto;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 136:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.MulticastDelegate"));
                    xamlUserType.StaticInitializer = StaticInitializer_136_Action;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 137:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Delegate"));
                    xamlUserType.StaticInitializer = StaticInitializer_137_MulticastDelegate;
                    xamlType = xamlUserType;
                    break;
                case 138:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_138_Delegate;
                    xamlType = xamlUserType;
                    break;
                case 139:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_139_ObjectNullToBooleanConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_139_ObjectNullToBooleanConverter;
                    xamlType = xamlUserType;
                    break;
                case 140:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_140_ObjectNullToVisibilityConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_140_ObjectNullToVisibilityConverter;
                    xamlType = xamlUserType;
                    break;
                case 141:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_141_InvertedListToVisibilityConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_141_InvertedListToVisibilityConverter;
                    xamlType = xamlUserType;
                    break;
                case 142:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_142_InvertedListToBoolConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_142_InvertedListToBoolConverter;
                    xamlType = xamlUserType;
                    break;
                case 143:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    xamlUserType.Activator = Activate_143_BoltIsCurrentConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_143_BoltIsCurrentConverter;
                    xamlUserType.AddMemberName(@"SelectedBolt");
                    xamlType = xamlUserType;
                    break;
                case 144:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_144_BoolToBrushConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_144_BoolToBrushConverter;
                    xamlUserType.AddMemberName(@"FalseBrush");
                    xamlUserType.AddMemberName(@"TrueBrush");
                    xamlType = xamlUserType;
                    break;
                case 145:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_145_BoltDisplay;
                    xamlUserType.StaticInitializer = StaticInitializer_145_BoltDisplay;
                    xamlUserType.AddMemberName(@"Bolt");
                    xamlUserType.AddMemberName(@"ForceHideDetails");
                    xamlUserType.AddMemberName(@"HideHeader");
                    xamlUserType.AddMemberName(@"ShowDetails");
                    xamlUserType.AddMemberName(@"Theme");
                    xamlUserType.AddMemberName(@"CanSelect");
                    xamlUserType.AddMemberName(@"ShowCollection");
                    xamlUserType.AddMemberName(@"Index");
                    xamlUserType.AddMemberName(@"ImageOverride");
                    xamlUserType.AddMemberName(@"TileImage");
                    xamlUserType.AddMemberName(@"DisplayLabel");
                    xamlUserType.AddMemberName(@"DisplayTitle");
                    xamlUserType.AddMemberName(@"TitlePrefix");
                    xamlUserType.AddMemberName(@"Label");
                    xamlUserType.AddMemberName(@"ShowDescription");
                    xamlUserType.AddMemberName(@"MinTitleHeight");
                    xamlUserType.AddMemberName(@"MaxTitleHeight");
                    xamlUserType.AddMemberName(@"ShowDetailsChrevron");
                    xamlUserType.AddMemberName(@"DetailsPadding");
                    xamlUserType.AddMemberName(@"TileMinWidth");
                    xamlUserType.AddMemberName(@"DetailsShownCommand");
                    xamlUserType.AddMemberName(@"DetailsHiddenCommand");
                    xamlType = xamlUserType;
                    break;
                case 146:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_146_TileDisplayTheme;
                    xamlUserType.AddEnumValue(@"Main", global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme.Main);
                    xamlUserType.AddEnumValue(@"Neutral", global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme.Neutral);
                    xamlUserType.AddEnumValue(@"Success", global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme.Success);
                    xamlUserType.AddEnumValue(@"Error", global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme.Error);
                    xamlUserType.AddEnumValue(@"Transparent", global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme.Transparent);
                    xamlUserType.AddEnumValue(@"Minimal", global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme.Minimal);
                    xamlType = xamlUserType;
                    break;
                case 147:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.SetBoxedType(GetXamlTypeByName("Int32"));
                    xamlUserType.BoxInstance = xamlUserType.BoxType<int>;
                    xamlUserType.StaticInitializer = StaticInitializer_147_Nullable;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 148:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_148_InfoLabel;
                    xamlUserType.StaticInitializer = StaticInitializer_148_InfoLabel;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Value");
                    xamlUserType.AddMemberName(@"ValueSuffix");
                    xamlUserType.AddMemberName(@"NoValueFallback");
                    xamlUserType.AddMemberName(@"DisplayValue");
                    xamlUserType.AddMemberName(@"ValueTextWrapping");
                    xamlUserType.AddMemberName(@"Orientation");
                    xamlUserType.AddMemberName(@"HorizontalTitleSize");
                    xamlUserType.AddMemberName(@"AutoValueSize");
                    xamlType = xamlUserType;
                    break;
                case 149:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 150:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_150_HorizontalLineControl;
                    xamlUserType.StaticInitializer = StaticInitializer_150_HorizontalLineControl;
                    xamlType = xamlUserType;
                    break;
                case 151:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_151_TileDisplayControl;
                    xamlUserType.StaticInitializer = StaticInitializer_151_TileDisplayControl;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Details");
                    xamlUserType.AddMemberName(@"Menu");
                    xamlUserType.AddMemberName(@"Theme");
                    xamlUserType.AddMemberName(@"ClickCommand");
                    xamlUserType.AddMemberName(@"ClickCommandParameter");
                    xamlUserType.AddMemberName(@"Image");
                    xamlUserType.AddMemberName(@"MaxImageHeight");
                    xamlUserType.AddMemberName(@"ShowImageInTitle");
                    xamlUserType.AddMemberName(@"Label");
                    xamlUserType.AddMemberName(@"MinTitleHeight");
                    xamlUserType.AddMemberName(@"MaxTitleHeight");
                    xamlUserType.AddMemberName(@"Description");
                    xamlUserType.AddMemberName(@"ShowDetails");
                    xamlUserType.AddMemberName(@"ShowDetailsChrevron");
                    xamlUserType.AddMemberName(@"HeaderOpacity");
                    xamlUserType.AddMemberName(@"DescriptionOpacity");
                    xamlUserType.AddMemberName(@"DetailsOpacity");
                    xamlUserType.AddMemberName(@"DetailsPadding");
                    xamlUserType.AddMemberName(@"Highlight");
                    xamlUserType.AddMemberName(@"HideHeader");
                    xamlType = xamlUserType;
                    break;
                case 152:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem>"));
                    xamlUserType.StaticInitializer = StaticInitializer_152_ObservableCollection;
                    xamlUserType.CollectionAdd = VectorAdd_152_ObservableCollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 153:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_153_Collection;
                    xamlUserType.StaticInitializer = StaticInitializer_153_Collection;
                    xamlUserType.CollectionAdd = VectorAdd_153_Collection;
                    xamlType = xamlUserType;
                    break;
                case 154:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    xamlUserType.Activator = Activate_154_TileDisplayMenuItem;
                    xamlUserType.StaticInitializer = StaticInitializer_154_TileDisplayMenuItem;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Icon");
                    xamlUserType.AddMemberName(@"Command");
                    xamlUserType.AddMemberName(@"CommandParameter");
                    xamlUserType.AddMemberName(@"IsEnabled");
                    xamlType = xamlUserType;
                    break;
                case 155:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_155_FavorateTreeNode;
                    xamlUserType.StaticInitializer = StaticInitializer_155_FavorateTreeNode;
                    xamlUserType.AddMemberName(@"DirectoryId");
                    xamlType = xamlUserType;
                    break;
                case 156:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_156_HardwareCollectionPage;
                    xamlUserType.StaticInitializer = StaticInitializer_156_HardwareCollectionPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 157:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_157_MeasureBoltCompleteViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_157_MeasureBoltCompleteViewModel;
                    xamlUserType.AddMemberName(@"Calibration");
                    xamlUserType.AddMemberName(@"BoltId");
                    xamlUserType.AddMemberName(@"Measurement");
                    xamlUserType.AddMemberName(@"BoltObject");
                    xamlUserType.AddMemberName(@"SaveFailed");
                    xamlUserType.AddMemberName(@"AbortCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 158:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_158_CaptureMeasurement;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 159:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_159_MeasureBoltCompletePage;
                    xamlUserType.StaticInitializer = StaticInitializer_159_MeasureBoltCompletePage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 160:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_160_MeasureBoltViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_160_MeasureBoltViewModel;
                    xamlUserType.AddMemberName(@"Calibration");
                    xamlUserType.AddMemberName(@"BoltId");
                    xamlUserType.AddMemberName(@"ScannedTag");
                    xamlUserType.AddMemberName(@"Reference");
                    xamlUserType.AddMemberName(@"Settings");
                    xamlUserType.AddMemberName(@"FlowActivities");
                    xamlUserType.AddMemberName(@"HardwareCollectionConstraints");
                    xamlUserType.AddMemberName(@"BoltObject");
                    xamlUserType.AddMemberName(@"BoltTagScannedCommand");
                    xamlUserType.AddMemberName(@"AbortCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 161:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_161_MultiMaxReferenceViewModel;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 162:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_162_MeasureBoltPage;
                    xamlUserType.StaticInitializer = StaticInitializer_162_MeasureBoltPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 163:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_163_RegisterBoltCompleteViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_163_RegisterBoltCompleteViewModel;
                    xamlUserType.AddMemberName(@"Calibration");
                    xamlUserType.AddMemberName(@"BoltTag");
                    xamlUserType.AddMemberName(@"ProductionBatch");
                    xamlUserType.AddMemberName(@"SteelGrade");
                    xamlUserType.AddMemberName(@"Measurement");
                    xamlUserType.AddMemberName(@"BoltSize");
                    xamlUserType.AddMemberName(@"ThreadedLength");
                    xamlUserType.AddMemberName(@"BoltType");
                    xamlUserType.AddMemberName(@"SaveFailed");
                    xamlUserType.AddMemberName(@"BoltObject");
                    xamlUserType.AddMemberName(@"AbortCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 164:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_164_RegisterBoltCompletePage;
                    xamlUserType.StaticInitializer = StaticInitializer_164_RegisterBoltCompletePage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 165:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_165_RegisterBoltViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_165_RegisterBoltViewModel;
                    xamlUserType.AddMemberName(@"BoltSize");
                    xamlUserType.AddMemberName(@"BoltSizes");
                    xamlUserType.AddMemberName(@"ThreadedLength");
                    xamlUserType.AddMemberName(@"SteelGrade");
                    xamlUserType.AddMemberName(@"SteelGrades");
                    xamlUserType.AddMemberName(@"BoltType");
                    xamlUserType.AddMemberName(@"BoltTypes");
                    xamlUserType.AddMemberName(@"CalculatedApxTotalLength");
                    xamlUserType.AddMemberName(@"Calibration");
                    xamlUserType.AddMemberName(@"Settings");
                    xamlUserType.AddMemberName(@"ProductionBatch");
                    xamlUserType.AddMemberName(@"BoltTag");
                    xamlUserType.AddMemberName(@"FlowActivities");
                    xamlUserType.AddMemberName(@"BoltTagScannedCommand");
                    xamlUserType.AddMemberName(@"AbortCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 166:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_166_IEnumerable;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 167:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_167_RegisterBoltPage;
                    xamlUserType.StaticInitializer = StaticInitializer_167_RegisterBoltPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 168:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_168_ReplaceTagCompleteViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_168_ReplaceTagCompleteViewModel;
                    xamlUserType.AddMemberName(@"BoltId");
                    xamlUserType.AddMemberName(@"NewTag");
                    xamlUserType.AddMemberName(@"CurrentTag");
                    xamlUserType.AddMemberName(@"SaveFailed");
                    xamlUserType.AddMemberName(@"AbortCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 169:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_169_ReplaceTagCompletePage;
                    xamlUserType.StaticInitializer = StaticInitializer_169_ReplaceTagCompletePage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 170:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_170_ScanTagViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_170_ScanTagViewModel;
                    xamlUserType.AddMemberName(@"NewTag");
                    xamlUserType.AddMemberName(@"ScanTagHardwareType");
                    xamlUserType.AddMemberName(@"ScanTagTitle");
                    xamlUserType.AddMemberName(@"ScanTagDescription");
                    xamlUserType.AddMemberName(@"PenScanText");
                    xamlUserType.AddMemberName(@"TagScannedCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 171:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_171_ScanTagHardwareType;
                    xamlUserType.AddEnumValue(@"Bolt", global::ElneRa.WinUI.ViewModels.ScanTagHardwareType.Bolt);
                    xamlUserType.AddEnumValue(@"Sensor", global::ElneRa.WinUI.ViewModels.ScanTagHardwareType.Sensor);
                    xamlUserType.AddEnumValue(@"CalibrationRod", global::ElneRa.WinUI.ViewModels.ScanTagHardwareType.CalibrationRod);
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 172:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_172_ScanTagPage;
                    xamlUserType.StaticInitializer = StaticInitializer_172_ScanTagPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 173:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_173_SelectBoltViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_173_SelectBoltViewModel;
                    xamlUserType.AddMemberName(@"HardwareCollectionId");
                    xamlUserType.AddMemberName(@"BoltId");
                    xamlUserType.AddMemberName(@"CurrentTag");
                    xamlUserType.AddMemberName(@"HardwareCollectionBolts");
                    xamlUserType.AddMemberName(@"NextCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 174:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_174_EqualityToVisibilityConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_174_EqualityToVisibilityConverter;
                    xamlType = xamlUserType;
                    break;
                case 175:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_175_BoolToSelectionModeConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_175_BoolToSelectionModeConverter;
                    xamlType = xamlUserType;
                    break;
                case 176:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_176_SelectBoltPage;
                    xamlUserType.StaticInitializer = StaticInitializer_176_SelectBoltPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 177:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_177_CalibrationRodInformationViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_177_CalibrationRodInformationViewModel;
                    xamlUserType.AddMemberName(@"UserId");
                    xamlUserType.AddMemberName(@"SerialNumber");
                    xamlUserType.AddMemberName(@"SteelGrade");
                    xamlUserType.AddMemberName(@"Users");
                    xamlUserType.AddMemberName(@"Calibration");
                    xamlUserType.AddMemberName(@"Settings");
                    xamlUserType.AddMemberName(@"ApxLength");
                    xamlUserType.AddMemberName(@"StartScanningCommand");
                    xamlUserType.AddMemberName(@"SensorScanSuccessCommand");
                    xamlUserType.AddMemberName(@"SensorScanErrorCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 178:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_178_ListValueControl;
                    xamlUserType.StaticInitializer = StaticInitializer_178_ListValueControl;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Value");
                    xamlUserType.AddMemberName(@"Items");
                    xamlUserType.AddMemberName(@"Orientation");
                    xamlUserType.AddMemberName(@"OutputObject");
                    xamlUserType.AddMemberName(@"HorizontalTitleSize");
                    xamlUserType.AddMemberName(@"AutoValueSize");
                    xamlUserType.AddMemberName(@"ChangedCommand");
                    xamlUserType.AddMemberName(@"Placeholder");
                    xamlType = xamlUserType;
                    break;
                case 179:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_179_CalibrationRodInformationPage;
                    xamlUserType.StaticInitializer = StaticInitializer_179_CalibrationRodInformationPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 180:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_180_RegisterCalibrationRodCompleteViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_180_RegisterCalibrationRodCompleteViewModel;
                    xamlUserType.AddMemberName(@"SerialNumber");
                    xamlUserType.AddMemberName(@"Measurement");
                    xamlUserType.AddMemberName(@"Calibration");
                    xamlUserType.AddMemberName(@"SteelGrade");
                    xamlUserType.AddMemberName(@"SaveCommand");
                    xamlUserType.AddMemberName(@"AbortCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 181:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_181_IAsyncRelayCommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 182:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_182_RegisterCalibrationRodCompletePage;
                    xamlUserType.StaticInitializer = StaticInitializer_182_RegisterCalibrationRodCompletePage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 183:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_183_RegisterCalibrationRodViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_183_RegisterCalibrationRodViewModel;
                    xamlUserType.AddMemberName(@"Calibration");
                    xamlUserType.AddMemberName(@"ScannedTag");
                    xamlUserType.AddMemberName(@"TagScannedCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 184:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_184_RegisterCalibrationRodPage;
                    xamlUserType.StaticInitializer = StaticInitializer_184_RegisterCalibrationRodPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 185:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_185_RetagCalibrationRodCompleteViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_185_RetagCalibrationRodCompleteViewModel;
                    xamlUserType.AddMemberName(@"CalibrationRodId");
                    xamlUserType.AddMemberName(@"NewTag");
                    xamlUserType.AddMemberName(@"CurrentTag");
                    xamlUserType.AddMemberName(@"SaveFailed");
                    xamlUserType.AddMemberName(@"AbortCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 186:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_186_RetagCalibrationRodCompletePage;
                    xamlUserType.StaticInitializer = StaticInitializer_186_RetagCalibrationRodCompletePage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 187:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_187_ScanCalibrationRodViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_187_ScanCalibrationRodViewModel;
                    xamlUserType.AddMemberName(@"Calibration");
                    xamlUserType.AddMemberName(@"Reference");
                    xamlUserType.AddMemberName(@"Settings");
                    xamlUserType.AddMemberName(@"TagScannedCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 188:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_188_ScanCalibrationRodPage;
                    xamlUserType.StaticInitializer = StaticInitializer_188_ScanCalibrationRodPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 189:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_189_SensorCalibrationCompleteViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_189_SensorCalibrationCompleteViewModel;
                    xamlUserType.AddMemberName(@"Settings");
                    xamlUserType.AddMemberName(@"Calibration");
                    xamlUserType.AddMemberName(@"Measurement");
                    xamlUserType.AddMemberName(@"SaveCommand");
                    xamlUserType.AddMemberName(@"AbortCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 190:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_190_SensorCalibrationCompletePage;
                    xamlUserType.StaticInitializer = StaticInitializer_190_SensorCalibrationCompletePage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 191:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_191_ChecklistViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_191_ChecklistViewModel;
                    xamlUserType.AddMemberName(@"AllIsChecked");
                    xamlUserType.AddMemberName(@"PeriodFrom");
                    xamlUserType.AddMemberName(@"PeriodTo");
                    xamlUserType.AddMemberName(@"SelectedHardwareCollections");
                    xamlUserType.AddMemberName(@"SelectedProjectCollections");
                    xamlUserType.AddMemberName(@"SelectedSensors");
                    xamlUserType.AddMemberName(@"StepSensorsDescription");
                    xamlUserType.AddMemberName(@"StepBoltConnectionsDescription");
                    xamlUserType.AddMemberName(@"PeriodCheckText");
                    xamlUserType.AddMemberName(@"GoNextCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 192:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_192_ICollection;
                    xamlUserType.CollectionAdd = VectorAdd_192_ICollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 193:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_193_TreeNodeReadDto;
                    xamlUserType.StaticInitializer = StaticInitializer_193_TreeNodeReadDto;
                    xamlUserType.AddMemberName(@"RefId");
                    xamlUserType.AddMemberName(@"Index");
                    xamlUserType.AddMemberName(@"Name");
                    xamlUserType.AddMemberName(@"ParentRefId");
                    xamlUserType.AddMemberName(@"IsLeaf");
                    xamlUserType.AddMemberName(@"IsRoot");
                    xamlUserType.AddMemberName(@"RefType");
                    xamlUserType.AddMemberName(@"IsArchived");
                    xamlUserType.AddMemberName(@"Children");
                    xamlUserType.AddMemberName(@"SearchTreePath");
                    xamlUserType.AddMemberName(@"FullTreePath");
                    xamlUserType.AddMemberName(@"RootProjectName");
                    xamlUserType.AddMemberName(@"RootProjectRefId");
                    xamlUserType.AddMemberName(@"ParentCollectionName");
                    xamlUserType.AddMemberName(@"ParentTreePath");
                    xamlUserType.AddMemberName(@"TreePathPreview");
                    xamlUserType.AddMemberName(@"IsSelected");
                    xamlType = xamlUserType;
                    break;
                case 194:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_194_RefTypes;
                    xamlUserType.AddEnumValue(@"None", global::BRALEREX.ElneRa.Http.Structure.RefTypes.None);
                    xamlUserType.AddEnumValue(@"Project", global::BRALEREX.ElneRa.Http.Structure.RefTypes.Project);
                    xamlUserType.AddEnumValue(@"BoltConnection", global::BRALEREX.ElneRa.Http.Structure.RefTypes.BoltConnection);
                    xamlType = xamlUserType;
                    break;
                case 195:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<ElneRa.WinUI.ViewModels.SensorAndCalibration>"));
                    xamlUserType.StaticInitializer = StaticInitializer_195_ObservableCollection;
                    xamlUserType.CollectionAdd = VectorAdd_195_ObservableCollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 196:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_196_Collection;
                    xamlUserType.StaticInitializer = StaticInitializer_196_Collection;
                    xamlUserType.CollectionAdd = VectorAdd_196_Collection;
                    xamlType = xamlUserType;
                    break;
                case 197:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_197_SensorAndCalibration;
                    xamlUserType.AddMemberName(@"Sensor");
                    xamlUserType.AddMemberName(@"Calibration");
                    xamlUserType.AddMemberName(@"ExpirationDate");
                    xamlUserType.AddMemberName(@"Status");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 198:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_198_SensorReadDto;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 199:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_199_CalibrationReadDto;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 200:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.StaticInitializer = StaticInitializer_200_DateTime;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 201:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_201_DateTimeDisplayConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_201_DateTimeDisplayConverter;
                    xamlType = xamlUserType;
                    break;
                case 202:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_202_ChecklistPage;
                    xamlUserType.StaticInitializer = StaticInitializer_202_ChecklistPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 203:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_203_ConfirmGoOnlineViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_203_ConfirmGoOnlineViewModel;
                    xamlUserType.AddMemberName(@"IsOnline");
                    xamlUserType.AddMemberName(@"UploadMode");
                    xamlUserType.AddMemberName(@"IsPermanentOfflineUser");
                    xamlUserType.AddMemberName(@"GoOnlineCommand");
                    xamlUserType.AddMemberName(@"ExportFileCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 204:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.SetBoxedType(GetXamlTypeByName("Boolean"));
                    xamlUserType.BoxInstance = xamlUserType.BoxType<bool>;
                    xamlUserType.StaticInitializer = StaticInitializer_204_Nullable;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 205:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_205_NullableBoolToBoolConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_205_NullableBoolToBoolConverter;
                    xamlType = xamlUserType;
                    break;
                case 206:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_206_MatchToVisibilityConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_206_MatchToVisibilityConverter;
                    xamlType = xamlUserType;
                    break;
                case 207:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_207_MatchToBooleanConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_207_MatchToBooleanConverter;
                    xamlType = xamlUserType;
                    break;
                case 208:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_208_EqualityToBooleanConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_208_EqualityToBooleanConverter;
                    xamlType = xamlUserType;
                    break;
                case 209:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_209_RadioButtons;
                    xamlUserType.StaticInitializer = StaticInitializer_209_RadioButtons;
                    xamlUserType.SetContentPropertyName(@"Microsoft.UI.Xaml.Controls.RadioButtons.Items");
                    xamlUserType.AddMemberName(@"Items");
                    xamlUserType.AddMemberName(@"MaxColumns");
                    xamlUserType.AddMemberName(@"SelectedIndex");
                    xamlUserType.AddMemberName(@"Header");
                    xamlUserType.AddMemberName(@"HeaderTemplate");
                    xamlUserType.AddMemberName(@"ItemTemplate");
                    xamlUserType.AddMemberName(@"ItemsSource");
                    xamlUserType.AddMemberName(@"SelectedItem");
                    xamlType = xamlUserType;
                    break;
                case 210:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_210_IList;
                    xamlUserType.CollectionAdd = VectorAdd_210_IList;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 211:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 212:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_212_ConfirmGoOnlinePage;
                    xamlUserType.StaticInitializer = StaticInitializer_212_ConfirmGoOnlinePage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 213:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_213_OfflineActivityViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_213_OfflineActivityViewModel;
                    xamlUserType.AddMemberName(@"Settings");
                    xamlUserType.AddMemberName(@"Activity");
                    xamlUserType.AddMemberName(@"HasActivity");
                    xamlUserType.AddMemberName(@"HasNoActivity");
                    xamlUserType.AddMemberName(@"OfflineActionButtonText");
                    xamlUserType.AddMemberName(@"GoOnlineCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 214:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_214_UserSettings;
                    xamlUserType.StaticInitializer = StaticInitializer_214_UserSettings;
                    xamlUserType.AddMemberName(@"UserId");
                    xamlUserType.AddMemberName(@"AccessToken");
                    xamlUserType.AddMemberName(@"UserName");
                    xamlUserType.AddMemberName(@"RefreshToken");
                    xamlUserType.AddMemberName(@"IdentityToken");
                    xamlUserType.AddMemberName(@"Picture");
                    xamlUserType.AddMemberName(@"DeviceId");
                    xamlUserType.AddMemberName(@"LastUsedMuliMaxPortId");
                    xamlUserType.AddMemberName(@"PinCode");
                    xamlUserType.AddMemberName(@"IsOffline");
                    xamlUserType.AddMemberName(@"IsPermanentOfflineUser");
                    xamlUserType.AddMemberName(@"UserNameShort");
                    xamlType = xamlUserType;
                    break;
                case 215:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<BRALEREX.ElneRa.Components.Models.ActivityDisplayItem>"));
                    xamlUserType.StaticInitializer = StaticInitializer_215_ObservableCollection;
                    xamlUserType.CollectionAdd = VectorAdd_215_ObservableCollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 216:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_216_Collection;
                    xamlUserType.StaticInitializer = StaticInitializer_216_Collection;
                    xamlUserType.CollectionAdd = VectorAdd_216_Collection;
                    xamlType = xamlUserType;
                    break;
                case 217:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_217_ActivityDisplayItem;
                    xamlUserType.StaticInitializer = StaticInitializer_217_ActivityDisplayItem;
                    xamlUserType.AddMemberName(@"OccurredAt");
                    xamlUserType.AddMemberName(@"OccurredAtLabel");
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Summary");
                    xamlUserType.AddMemberName(@"SubjectTitle");
                    xamlUserType.AddMemberName(@"Image");
                    xamlUserType.AddMemberName(@"Bolt");
                    xamlUserType.AddMemberName(@"Measurement");
                    xamlUserType.AddMemberName(@"Calibration");
                    xamlUserType.AddMemberName(@"CalibrationMaterialFactors");
                    xamlUserType.AddMemberName(@"Details");
                    xamlUserType.AddMemberName(@"Kind");
                    xamlType = xamlUserType;
                    break;
                case 218:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_218_ICollection;
                    xamlUserType.CollectionAdd = VectorAdd_218_ICollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 219:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_219_ActivityDisplayDetail;
                    xamlUserType.StaticInitializer = StaticInitializer_219_ActivityDisplayDetail;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Value");
                    xamlType = xamlUserType;
                    break;
                case 220:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_220_ActivityDisplayItemKind;
                    xamlUserType.AddEnumValue(@"Basic", global::BRALEREX.ElneRa.Components.Models.ActivityDisplayItemKind.Basic);
                    xamlUserType.AddEnumValue(@"Bolt", global::BRALEREX.ElneRa.Components.Models.ActivityDisplayItemKind.Bolt);
                    xamlUserType.AddEnumValue(@"Measurement", global::BRALEREX.ElneRa.Components.Models.ActivityDisplayItemKind.Measurement);
                    xamlUserType.AddEnumValue(@"Calibration", global::BRALEREX.ElneRa.Components.Models.ActivityDisplayItemKind.Calibration);
                    xamlType = xamlUserType;
                    break;
                case 221:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement"));
                    xamlUserType.Activator = Activate_221_ItemsRepeater;
                    xamlUserType.StaticInitializer = StaticInitializer_221_ItemsRepeater;
                    xamlUserType.SetContentPropertyName(@"Microsoft.UI.Xaml.Controls.ItemsRepeater.ItemTemplate");
                    xamlUserType.AddMemberName(@"ItemTemplate");
                    xamlUserType.AddMemberName(@"ItemsSource");
                    xamlUserType.AddMemberName(@"Layout");
                    xamlUserType.AddMemberName(@"Background");
                    xamlUserType.AddMemberName(@"HorizontalCacheLength");
                    xamlUserType.AddMemberName(@"ItemTransitionProvider");
                    xamlUserType.AddMemberName(@"ItemsSourceView");
                    xamlUserType.AddMemberName(@"VerticalCacheLength");
                    xamlType = xamlUserType;
                    break;
                case 222:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_222_Layout;
                    xamlUserType.AddMemberName(@"IndexBasedLayoutOrientation");
                    xamlType = xamlUserType;
                    break;
                case 223:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_223_ItemCollectionTransitionProvider;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 224:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_224_ItemsSourceView;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 225:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.VirtualizingLayout"));
                    xamlUserType.Activator = Activate_225_StackLayout;
                    xamlUserType.StaticInitializer = StaticInitializer_225_StackLayout;
                    xamlUserType.AddMemberName(@"Spacing");
                    xamlUserType.AddMemberName(@"Orientation");
                    xamlType = xamlUserType;
                    break;
                case 226:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Layout"));
                    xamlUserType.Activator = Activate_226_VirtualizingLayout;
                    xamlUserType.StaticInitializer = StaticInitializer_226_VirtualizingLayout;
                    xamlType = xamlUserType;
                    break;
                case 227:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_227_IndexBasedLayoutOrientation;
                    xamlUserType.AddEnumValue(@"None", global::Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.None);
                    xamlUserType.AddEnumValue(@"TopToBottom", global::Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.TopToBottom);
                    xamlUserType.AddEnumValue(@"LeftToRight", global::Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.LeftToRight);
                    xamlType = xamlUserType;
                    break;
                case 228:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_228_ActivityDisplay;
                    xamlUserType.StaticInitializer = StaticInitializer_228_ActivityDisplay;
                    xamlUserType.AddMemberName(@"Activity");
                    xamlType = xamlUserType;
                    break;
                case 229:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_229_OfflineActivityPage;
                    xamlUserType.StaticInitializer = StaticInitializer_229_OfflineActivityPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 230:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_230_SelectOrganizationAndUserViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_230_SelectOrganizationAndUserViewModel;
                    xamlUserType.AddMemberName(@"Organizations");
                    xamlUserType.AddMemberName(@"Users");
                    xamlUserType.AddMemberName(@"SelectedOrganization");
                    xamlUserType.AddMemberName(@"SelectedUser");
                    xamlUserType.AddMemberName(@"SelectedTenantUser");
                    xamlUserType.AddMemberName(@"NextCommand");
                    xamlUserType.AddMemberName(@"OrganizationChangedCommand");
                    xamlUserType.AddMemberName(@"UserChangedCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 231:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_231_IEnumerable;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 232:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_232_IEnumerable;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 233:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_233_TenantReadDto;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 234:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_234_GlobalUserReadDto;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 235:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_235_TenantUserReadDto;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 236:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_236_IAsyncRelayCommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 237:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_237_IRelayCommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 238:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_238_ListToVisibilityConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_238_ListToVisibilityConverter;
                    xamlType = xamlUserType;
                    break;
                case 239:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_239_GenericListControl;
                    xamlUserType.StaticInitializer = StaticInitializer_239_GenericListControl;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Value");
                    xamlUserType.AddMemberName(@"ChangedCommand");
                    xamlUserType.AddMemberName(@"DisplayProperty");
                    xamlUserType.AddMemberName(@"Items");
                    xamlUserType.AddMemberName(@"Placeholder");
                    xamlUserType.AddMemberName(@"Orientation");
                    xamlUserType.AddMemberName(@"HorizontalTitleSize");
                    xamlUserType.AddMemberName(@"AutoValueSize");
                    xamlType = xamlUserType;
                    break;
                case 240:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_240_IEnumerable;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 241:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_241_TableControl;
                    xamlUserType.StaticInitializer = StaticInitializer_241_TableControl;
                    xamlUserType.SetContentPropertyName(@"BRALEREX.ElneRa.Components.Controls.TableControl.Columns");
                    xamlUserType.AddMemberName(@"Columns");
                    xamlUserType.AddMemberName(@"ItemsSource");
                    xamlUserType.AddMemberName(@"CanSelect");
                    xamlUserType.AddMemberName(@"Selected");
                    xamlUserType.AddMemberName(@"SelectionChangedCommand");
                    xamlUserType.AddMemberName(@"ShowHeaders");
                    xamlUserType.AddMemberName(@"ShowBorder");
                    xamlUserType.AddMemberName(@"HumanizeHeaders");
                    xamlUserType.AddMemberName(@"SizeToContent");
                    xamlUserType.AddMemberName(@"MaxListHeight");
                    xamlUserType.AddMemberName(@"PropertyName");
                    xamlType = xamlUserType;
                    break;
                case 242:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<Object>"));
                    xamlUserType.StaticInitializer = StaticInitializer_242_ObservableCollection;
                    xamlUserType.CollectionAdd = VectorAdd_242_ObservableCollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 243:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_243_Collection;
                    xamlUserType.StaticInitializer = StaticInitializer_243_Collection;
                    xamlUserType.CollectionAdd = VectorAdd_243_Collection;
                    xamlType = xamlUserType;
                    break;
                case 244:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_244_TableColumn;
                    xamlUserType.StaticInitializer = StaticInitializer_244_TableColumn;
                    xamlUserType.SetContentPropertyName(@"BRALEREX.ElneRa.Components.Controls.TableColumn.Content");
                    xamlUserType.AddMemberName(@"Content");
                    xamlUserType.AddMemberName(@"Header");
                    xamlUserType.AddMemberName(@"CellTemplate");
                    xamlUserType.AddMemberName(@"PropertyName");
                    xamlType = xamlUserType;
                    break;
                case 245:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_245_SelectOrganizationAndUserPage;
                    xamlUserType.StaticInitializer = StaticInitializer_245_SelectOrganizationAndUserPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 246:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_246_SelectPeriodViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_246_SelectPeriodViewModel;
                    xamlUserType.AddMemberName(@"PeriodFrom");
                    xamlUserType.AddMemberName(@"PeriodTo");
                    xamlUserType.AddMemberName(@"MaxDays");
                    xamlUserType.AddMemberName(@"IsWithinMaxDays");
                    xamlUserType.AddMemberName(@"PeriodTooLongDescription");
                    xamlUserType.AddMemberName(@"GoNextCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 247:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_247_SelectPeriodPage;
                    xamlUserType.StaticInitializer = StaticInitializer_247_SelectPeriodPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 248:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_248_SetOfflineUserPasswordViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_248_SetOfflineUserPasswordViewModel;
                    xamlUserType.AddMemberName(@"SelectedUser");
                    xamlUserType.AddMemberName(@"OfflineUserPinCode");
                    xamlUserType.AddMemberName(@"Description");
                    xamlUserType.AddMemberName(@"PinEnteredCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 249:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_249_SetOfflineUserPasswordPage;
                    xamlUserType.StaticInitializer = StaticInitializer_249_SetOfflineUserPasswordPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 250:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_250_SyncDownViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_250_SyncDownViewModel;
                    xamlUserType.AddMemberName(@"PeriodFrom");
                    xamlUserType.AddMemberName(@"PeriodTo");
                    xamlUserType.AddMemberName(@"SelectedHardwareCollections");
                    xamlUserType.AddMemberName(@"SelectedProjectCollections");
                    xamlUserType.AddMemberName(@"SelectedSensors");
                    xamlUserType.AddMemberName(@"OperationManager");
                    xamlUserType.AddMemberName(@"SyncProgressItems");
                    xamlUserType.AddMemberName(@"GoOfflineCommand");
                    xamlUserType.AddMemberName(@"CancelGoOfflineCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 251:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_251_OperationManager;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 252:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<ElneRa.WinUI.ViewModels.SyncDownProgressItem>"));
                    xamlUserType.StaticInitializer = StaticInitializer_252_ObservableCollection;
                    xamlUserType.CollectionAdd = VectorAdd_252_ObservableCollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 253:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_253_Collection;
                    xamlUserType.StaticInitializer = StaticInitializer_253_Collection;
                    xamlUserType.CollectionAdd = VectorAdd_253_Collection;
                    xamlType = xamlUserType;
                    break;
                case 254:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_254_SyncDownProgressItem;
                    xamlUserType.AddMemberName(@"Group");
                    xamlUserType.AddMemberName(@"InitialDescription");
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Description");
                    xamlUserType.AddMemberName(@"Value");
                    xamlUserType.AddMemberName(@"MaxValue");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 255:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_255_SyncDownProgressGroup;
                    xamlUserType.AddEnumValue(@"OfflineStorage", global::ElneRa.WinUI.ViewModels.SyncDownProgressGroup.OfflineStorage);
                    xamlUserType.AddEnumValue(@"Settings", global::ElneRa.WinUI.ViewModels.SyncDownProgressGroup.Settings);
                    xamlUserType.AddEnumValue(@"Organization", global::ElneRa.WinUI.ViewModels.SyncDownProgressGroup.Organization);
                    xamlUserType.AddEnumValue(@"Sensors", global::ElneRa.WinUI.ViewModels.SyncDownProgressGroup.Sensors);
                    xamlUserType.AddEnumValue(@"CalibrationRods", global::ElneRa.WinUI.ViewModels.SyncDownProgressGroup.CalibrationRods);
                    xamlUserType.AddEnumValue(@"BoltConnections", global::ElneRa.WinUI.ViewModels.SyncDownProgressGroup.BoltConnections);
                    xamlUserType.AddEnumValue(@"ProjectFolders", global::ElneRa.WinUI.ViewModels.SyncDownProgressGroup.ProjectFolders);
                    xamlUserType.AddEnumValue(@"PremeasuredBolts", global::ElneRa.WinUI.ViewModels.SyncDownProgressGroup.PremeasuredBolts);
                    xamlUserType.AddEnumValue(@"OfflineState", global::ElneRa.WinUI.ViewModels.SyncDownProgressGroup.OfflineState);
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 256:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_256_IAsyncRelayCommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 257:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_257_StringNullOrEmptyToBooleanConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_257_StringNullOrEmptyToBooleanConverter;
                    xamlType = xamlUserType;
                    break;
                case 258:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_258_ProgressControl;
                    xamlUserType.StaticInitializer = StaticInitializer_258_ProgressControl;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Value");
                    xamlUserType.AddMemberName(@"Description");
                    xamlUserType.AddMemberName(@"MaxValue");
                    xamlUserType.AddMemberName(@"Image");
                    xamlType = xamlUserType;
                    break;
                case 259:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_259_ScrollIntoViewOnProgressStart;
                    xamlUserType.AddMemberName(@"IsEnabled");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 260:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_260_SyncDownPage;
                    xamlUserType.StaticInitializer = StaticInitializer_260_SyncDownPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 261:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_261_SyncOfflineUserDownViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_261_SyncOfflineUserDownViewModel;
                    xamlUserType.AddMemberName(@"SelectedOrganization");
                    xamlUserType.AddMemberName(@"SelectedUser");
                    xamlUserType.AddMemberName(@"SelectedHardwareCollections");
                    xamlUserType.AddMemberName(@"SelectedProjectCollections");
                    xamlUserType.AddMemberName(@"OfflineUserPinCode");
                    xamlUserType.AddMemberName(@"OperationManager");
                    xamlUserType.AddMemberName(@"SyncProgressItems");
                    xamlUserType.AddMemberName(@"GoOfflineCommand");
                    xamlUserType.AddMemberName(@"CancelGoOfflineCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 262:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_262_SyncOfflineUserDownPage;
                    xamlUserType.StaticInitializer = StaticInitializer_262_SyncOfflineUserDownPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 263:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_263_SyncUpViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_263_SyncUpViewModel;
                    xamlUserType.AddMemberName(@"OperationManager");
                    xamlUserType.AddMemberName(@"SyncProgressItems");
                    xamlUserType.AddMemberName(@"UploadMode");
                    xamlUserType.AddMemberName(@"GoToDashboardCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 264:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<ElneRa.WinUI.ViewModels.SyncUpProgressItem>"));
                    xamlUserType.StaticInitializer = StaticInitializer_264_ObservableCollection;
                    xamlUserType.CollectionAdd = VectorAdd_264_ObservableCollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 265:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_265_Collection;
                    xamlUserType.StaticInitializer = StaticInitializer_265_Collection;
                    xamlUserType.CollectionAdd = VectorAdd_265_Collection;
                    xamlType = xamlUserType;
                    break;
                case 266:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_266_SyncUpProgressItem;
                    xamlUserType.AddMemberName(@"Group");
                    xamlUserType.AddMemberName(@"InitialDescription");
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Description");
                    xamlUserType.AddMemberName(@"Value");
                    xamlUserType.AddMemberName(@"MaxValue");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 267:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_267_SyncUpProgressGroup;
                    xamlUserType.AddEnumValue(@"PrepareWorkFile", global::ElneRa.WinUI.ViewModels.SyncUpProgressGroup.PrepareWorkFile);
                    xamlUserType.AddEnumValue(@"UploadWorkFile", global::ElneRa.WinUI.ViewModels.SyncUpProgressGroup.UploadWorkFile);
                    xamlUserType.AddEnumValue(@"GoOnline", global::ElneRa.WinUI.ViewModels.SyncUpProgressGroup.GoOnline);
                    xamlUserType.AddEnumValue(@"ClearOfflineData", global::ElneRa.WinUI.ViewModels.SyncUpProgressGroup.ClearOfflineData);
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 268:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_268_SyncUpPage;
                    xamlUserType.StaticInitializer = StaticInitializer_268_SyncUpPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 269:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_269_CalibrationRodListViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_269_CalibrationRodListViewModel;
                    xamlUserType.AddMemberName(@"CalibrationRods");
                    xamlUserType.AddMemberName(@"SelectedCalibrationRod");
                    xamlUserType.AddMemberName(@"PreselectedCalibrationRodId");
                    xamlUserType.AddMemberName(@"RetagSelectedCalibrationRodCommand");
                    xamlUserType.AddMemberName(@"CalibrationRodTagScannedCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 270:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_270_List;
                    xamlUserType.CollectionAdd = VectorAdd_270_List;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 271:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_271_CalibrationRodListItem;
                    xamlUserType.StaticInitializer = StaticInitializer_271_CalibrationRodListItem;
                    xamlUserType.AddMemberName(@"CalibrationRodId");
                    xamlUserType.AddMemberName(@"Tag");
                    xamlUserType.AddMemberName(@"SerialNumber");
                    xamlUserType.AddMemberName(@"ApxTotalLengthMm");
                    xamlUserType.AddMemberName(@"Material");
                    xamlUserType.AddMemberName(@"LastUsedAt");
                    xamlUserType.AddMemberName(@"ReferenceMeasuredAt");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 272:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.WinUI.UI.Controls.DataGridBoundColumn"));
                    xamlUserType.Activator = Activate_272_DataGridTextColumn;
                    xamlUserType.StaticInitializer = StaticInitializer_272_DataGridTextColumn;
                    xamlUserType.AddMemberName(@"FontFamily");
                    xamlUserType.AddMemberName(@"FontSize");
                    xamlUserType.AddMemberName(@"FontStyle");
                    xamlUserType.AddMemberName(@"FontWeight");
                    xamlUserType.AddMemberName(@"Foreground");
                    xamlType = xamlUserType;
                    break;
                case 273:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.WinUI.UI.Controls.DataGridColumn"));
                    xamlUserType.StaticInitializer = StaticInitializer_273_DataGridBoundColumn;
                    xamlUserType.AddMemberName(@"Binding");
                    xamlUserType.AddMemberName(@"ClipboardContentBinding");
                    xamlUserType.AddMemberName(@"EditingElementStyle");
                    xamlUserType.AddMemberName(@"ElementStyle");
                    xamlType = xamlUserType;
                    break;
                case 274:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_274_DataGridColumn;
                    xamlUserType.AddMemberName(@"Header");
                    xamlUserType.AddMemberName(@"ActualWidth");
                    xamlUserType.AddMemberName(@"CanUserReorder");
                    xamlUserType.AddMemberName(@"CanUserResize");
                    xamlUserType.AddMemberName(@"CanUserSort");
                    xamlUserType.AddMemberName(@"CellStyle");
                    xamlUserType.AddMemberName(@"DisplayIndex");
                    xamlUserType.AddMemberName(@"DragIndicatorStyle");
                    xamlUserType.AddMemberName(@"HeaderStyle");
                    xamlUserType.AddMemberName(@"IsAutoGenerated");
                    xamlUserType.AddMemberName(@"IsFrozen");
                    xamlUserType.AddMemberName(@"IsReadOnly");
                    xamlUserType.AddMemberName(@"MaxWidth");
                    xamlUserType.AddMemberName(@"MinWidth");
                    xamlUserType.AddMemberName(@"SortDirection");
                    xamlUserType.AddMemberName(@"Tag");
                    xamlUserType.AddMemberName(@"Visibility");
                    xamlUserType.AddMemberName(@"Width");
                    xamlUserType.AddMemberName(@"ClipboardContentBinding");
                    xamlType = xamlUserType;
                    break;
                case 275:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 276:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 277:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_277_FontStyle;
                    xamlUserType.AddEnumValue(@"Normal", global::Windows.UI.Text.FontStyle.Normal);
                    xamlUserType.AddEnumValue(@"Oblique", global::Windows.UI.Text.FontStyle.Oblique);
                    xamlUserType.AddEnumValue(@"Italic", global::Windows.UI.Text.FontStyle.Italic);
                    xamlType = xamlUserType;
                    break;
                case 278:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.StaticInitializer = StaticInitializer_278_FontWeight;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 279:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 280:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.SetBoxedType(GetXamlTypeByName("CommunityToolkit.WinUI.UI.Controls.DataGridSortDirection"));
                    xamlUserType.BoxInstance = xamlUserType.BoxType<global::CommunityToolkit.WinUI.UI.Controls.DataGridSortDirection>;
                    xamlUserType.StaticInitializer = StaticInitializer_280_Nullable;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 281:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_281_DataGridSortDirection;
                    xamlUserType.AddEnumValue(@"Ascending", global::CommunityToolkit.WinUI.UI.Controls.DataGridSortDirection.Ascending);
                    xamlUserType.AddEnumValue(@"Descending", global::CommunityToolkit.WinUI.UI.Controls.DataGridSortDirection.Descending);
                    xamlType = xamlUserType;
                    break;
                case 282:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.CreateFromStringMethod = (x) => { return global::CommunityToolkit.WinUI.UI.Controls.DataGridLength.ConvertFromString(x); };
                    xamlUserType.StaticInitializer = StaticInitializer_282_DataGridLength;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 283:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.WinUI.UI.Controls.DataGridColumn"));
                    xamlUserType.Activator = Activate_283_DataGridTemplateColumn;
                    xamlUserType.StaticInitializer = StaticInitializer_283_DataGridTemplateColumn;
                    xamlUserType.AddMemberName(@"CellTemplate");
                    xamlUserType.AddMemberName(@"CellEditingTemplate");
                    xamlType = xamlUserType;
                    break;
                case 284:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_284_ClickToCopyBehavior;
                    xamlUserType.AddMemberName(@"IsEnabled");
                    xamlUserType.AddMemberName(@"ToastDescription");
                    xamlUserType.AddMemberName(@"ToastTitle");
                    xamlUserType.AddMemberName(@"TextToCopy");
                    xamlUserType.AddMemberName(@"ToastSeverity");
                    xamlType = xamlUserType;
                    break;
                case 285:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_285_InfoBarSeverity;
                    xamlUserType.AddEnumValue(@"Informational", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Informational);
                    xamlUserType.AddEnumValue(@"Success", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Success);
                    xamlUserType.AddEnumValue(@"Warning", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Warning);
                    xamlUserType.AddEnumValue(@"Error", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Error);
                    xamlType = xamlUserType;
                    break;
                case 286:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_286_CalibrationRodListPage;
                    xamlUserType.StaticInitializer = StaticInitializer_286_CalibrationRodListPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 287:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_287_SensorListViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_287_SensorListViewModel;
                    xamlUserType.AddMemberName(@"ShowTagNo");
                    xamlUserType.AddMemberName(@"Sensors");
                    xamlUserType.AddMemberName(@"SelectedSensor");
                    xamlUserType.AddMemberName(@"PreselectedSensorId");
                    xamlUserType.AddMemberName(@"ToggleTagButtonText");
                    xamlUserType.AddMemberName(@"CalibrateSelectedSensorCommand");
                    xamlUserType.AddMemberName(@"NewSensorCommand");
                    xamlUserType.AddMemberName(@"RetagSelectedSensorCommand");
                    xamlUserType.AddMemberName(@"SensorScanSuccessCommand");
                    xamlUserType.AddMemberName(@"SensorScanErrorCommand");
                    xamlUserType.AddMemberName(@"ToggleTagNoCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 288:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_288_List;
                    xamlUserType.CollectionAdd = VectorAdd_288_List;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 289:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_289_SensorListItem;
                    xamlUserType.StaticInitializer = StaticInitializer_289_SensorListItem;
                    xamlUserType.AddMemberName(@"SensorId");
                    xamlUserType.AddMemberName(@"Tag");
                    xamlUserType.AddMemberName(@"CalibratedAt");
                    xamlUserType.AddMemberName(@"CalibratedAtValue");
                    xamlUserType.AddMemberName(@"CalibrationId");
                    xamlUserType.AddMemberName(@"HasCalibration");
                    xamlUserType.AddMemberName(@"SensorOffsetNs");
                    xamlUserType.AddMemberName(@"Frequency");
                    xamlUserType.AddMemberName(@"SerialNumber");
                    xamlUserType.AddMemberName(@"Size");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 290:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_290_EqualityToInvisibilityConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_290_EqualityToInvisibilityConverter;
                    xamlType = xamlUserType;
                    break;
                case 291:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_291_FormatSensorFrequencyConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_291_FormatSensorFrequencyConverter;
                    xamlType = xamlUserType;
                    break;
                case 292:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_292_FormatSensorSizeConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_292_FormatSensorSizeConverter;
                    xamlType = xamlUserType;
                    break;
                case 293:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_293_CalibrationExpirationControl;
                    xamlUserType.StaticInitializer = StaticInitializer_293_CalibrationExpirationControl;
                    xamlUserType.AddMemberName(@"MeasuredAt");
                    xamlUserType.AddMemberName(@"Deadline");
                    xamlType = xamlUserType;
                    break;
                case 294:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_294_SensorListPage;
                    xamlUserType.StaticInitializer = StaticInitializer_294_SensorListPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 295:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_295_TagLookupViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_295_TagLookupViewModel;
                    xamlUserType.AddMemberName(@"Sensor");
                    xamlUserType.AddMemberName(@"Bolt");
                    xamlUserType.AddMemberName(@"CalibrationRod");
                    xamlUserType.AddMemberName(@"ScanReturnedNoResult");
                    xamlUserType.AddMemberName(@"HasLookupResult");
                    xamlUserType.AddMemberName(@"LookupIsArchived");
                    xamlUserType.AddMemberName(@"TagScannedCommand");
                    xamlUserType.AddMemberName(@"GoToHardwareCollectionCommand");
                    xamlUserType.AddMemberName(@"GoToSensorsCommand");
                    xamlUserType.AddMemberName(@"GoToCalibrationRodsCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 296:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_296_CalibrationRodReadDto;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 297:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_297_SensorDisplay;
                    xamlUserType.StaticInitializer = StaticInitializer_297_SensorDisplay;
                    xamlUserType.AddMemberName(@"DetailsPadding");
                    xamlUserType.AddMemberName(@"Sensor");
                    xamlUserType.AddMemberName(@"ShowDetails");
                    xamlUserType.AddMemberName(@"Theme");
                    xamlUserType.AddMemberName(@"DetailsShownCommand");
                    xamlUserType.AddMemberName(@"DetailsHiddenCommand");
                    xamlType = xamlUserType;
                    break;
                case 298:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_298_CalibrationRodDisplay;
                    xamlUserType.StaticInitializer = StaticInitializer_298_CalibrationRodDisplay;
                    xamlUserType.AddMemberName(@"CalibrationRod");
                    xamlUserType.AddMemberName(@"DetailsPadding");
                    xamlUserType.AddMemberName(@"ShowDetails");
                    xamlUserType.AddMemberName(@"Theme");
                    xamlUserType.AddMemberName(@"DetailsShownCommand");
                    xamlUserType.AddMemberName(@"DetailsHiddenCommand");
                    xamlType = xamlUserType;
                    break;
                case 299:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_299_TagLookupPage;
                    xamlUserType.StaticInitializer = StaticInitializer_299_TagLookupPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 300:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_300_DirectoryViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_300_DirectoryViewModel;
                    xamlUserType.AddMemberName(@"Directories");
                    xamlUserType.AddMemberName(@"DirectoryId");
                    xamlUserType.AddMemberName(@"FixedTitle");
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"ParentTitle");
                    xamlUserType.AddMemberName(@"Children");
                    xamlUserType.AddMemberName(@"SearchText");
                    xamlUserType.AddMemberName(@"CanSelectNumber");
                    xamlUserType.AddMemberName(@"AutoContinueOnSelectNumberMet");
                    xamlUserType.AddMemberName(@"BrowsingEnabled");
                    xamlUserType.AddMemberName(@"ShowBackButton");
                    xamlUserType.AddMemberName(@"ShowFavorateButton");
                    xamlUserType.AddMemberName(@"SelectedDirectories");
                    xamlUserType.AddMemberName(@"SelectedProjects");
                    xamlUserType.AddMemberName(@"SelectedBoltConnectionsConstraints");
                    xamlUserType.AddMemberName(@"SelectedBoltConnectionsCurrentBolts");
                    xamlUserType.AddMemberName(@"IsSearchMode");
                    xamlUserType.AddMemberName(@"ShowResults");
                    xamlUserType.AddMemberName(@"ContentVerticalAlignment");
                    xamlUserType.AddMemberName(@"DirectoryClickedCommand");
                    xamlUserType.AddMemberName(@"NextCommand");
                    xamlUserType.AddMemberName(@"ToggleEnableBrowseCommand");
                    xamlUserType.AddMemberName(@"NavigateBackOneCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 301:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<BRALEREX.ElneRa.Http.Structure.TreeNodeReadDto>"));
                    xamlUserType.StaticInitializer = StaticInitializer_301_ObservableCollection;
                    xamlUserType.CollectionAdd = VectorAdd_301_ObservableCollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 302:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_302_Collection;
                    xamlUserType.StaticInitializer = StaticInitializer_302_Collection;
                    xamlUserType.CollectionAdd = VectorAdd_302_Collection;
                    xamlType = xamlUserType;
                    break;
                case 303:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_303_ICollection;
                    xamlUserType.CollectionAdd = VectorAdd_303_ICollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 304:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_304_ICollection;
                    xamlUserType.CollectionAdd = VectorAdd_304_ICollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 305:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 306:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_306_IAsyncRelayCommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 307:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_307_DirectoryOpacityConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_307_DirectoryOpacityConverter;
                    xamlType = xamlUserType;
                    break;
                case 308:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_308_ValueMappingConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_308_ValueMappingConverter;
                    xamlUserType.AddMemberName(@"Default");
                    xamlUserType.AddMemberName(@"Mappings");
                    xamlType = xamlUserType;
                    break;
                case 309:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_309_IList;
                    xamlUserType.CollectionAdd = VectorAdd_309_IList;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 310:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_310_MappingItem;
                    xamlUserType.StaticInitializer = StaticInitializer_310_MappingItem;
                    xamlUserType.AddMemberName(@"Input");
                    xamlUserType.AddMemberName(@"Output");
                    xamlType = xamlUserType;
                    break;
                case 311:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_311_SearchControl;
                    xamlUserType.StaticInitializer = StaticInitializer_311_SearchControl;
                    xamlUserType.AddMemberName(@"Text");
                    xamlUserType.AddMemberName(@"Placeholder");
                    xamlUserType.AddMemberName(@"DebounceMilliseconds");
                    xamlType = xamlUserType;
                    break;
                case 312:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.GridView"));
                    xamlUserType.Activator = Activate_312_AdaptiveGridView;
                    xamlUserType.StaticInitializer = StaticInitializer_312_AdaptiveGridView;
                    xamlUserType.AddMemberName(@"DesiredWidth");
                    xamlUserType.AddMemberName(@"StretchContentForSingleRow");
                    xamlUserType.AddMemberName(@"ItemClickCommand");
                    xamlUserType.AddMemberName(@"ItemHeight");
                    xamlUserType.AddMemberName(@"OneRowModeEnabled");
                    xamlUserType.AddMemberName(@"ItemsPanel");
                    xamlType = xamlUserType;
                    break;
                case 313:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 314:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 315:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 316:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_316_DirectoryPage;
                    xamlUserType.StaticInitializer = StaticInitializer_316_DirectoryPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 317:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_317_SelectProjectViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_317_SelectProjectViewModel;
                    xamlUserType.AddMemberName(@"CanSelectMultiple");
                    xamlUserType.AddMemberName(@"SelectedOrganization");
                    xamlUserType.AddMemberName(@"SelectedHardwareCollections");
                    xamlUserType.AddMemberName(@"SelectedHardwareCollectionsConstraints");
                    xamlUserType.AddMemberName(@"SelectedHardwareCollectionsCurrentBolts");
                    xamlUserType.AddMemberName(@"SelectedProjectCollections");
                    xamlUserType.AddMemberName(@"HardwareCollections");
                    xamlUserType.AddMemberName(@"SelectedHardwareCollectionText");
                    xamlUserType.AddMemberName(@"ProjectTitle");
                    xamlUserType.AddMemberName(@"ProjectDescription");
                    xamlUserType.AddMemberName(@"SelectBoltConnectionTitle");
                    xamlUserType.AddMemberName(@"BoltConnectionTitle");
                    xamlUserType.AddMemberName(@"NextCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 318:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_318_ProjectsTreeViewControl;
                    xamlUserType.StaticInitializer = StaticInitializer_318_ProjectsTreeViewControl;
                    xamlUserType.AddMemberName(@"ItemsSource");
                    xamlUserType.AddMemberName(@"CanSelectMultiple");
                    xamlUserType.AddMemberName(@"SelectedItems");
                    xamlUserType.AddMemberName(@"SelectedLogicalItems");
                    xamlType = xamlUserType;
                    break;
                case 319:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_319_SelectProjectPage;
                    xamlUserType.StaticInitializer = StaticInitializer_319_SelectProjectPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 320:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_320_RegisterSensorViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_320_RegisterSensorViewModel;
                    xamlUserType.AddMemberName(@"ScannedTag");
                    xamlUserType.AddMemberName(@"TagScannedCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 321:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_321_RegisterSensorPage;
                    xamlUserType.StaticInitializer = StaticInitializer_321_RegisterSensorPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 322:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_322_RetagSensorCompleteViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_322_RetagSensorCompleteViewModel;
                    xamlUserType.AddMemberName(@"SensorId");
                    xamlUserType.AddMemberName(@"NewTag");
                    xamlUserType.AddMemberName(@"CurrentTag");
                    xamlUserType.AddMemberName(@"SaveFailed");
                    xamlUserType.AddMemberName(@"AbortCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 323:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_323_RetagSensorCompletePage;
                    xamlUserType.StaticInitializer = StaticInitializer_323_RetagSensorCompletePage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 324:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_324_ScanSensorViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_324_ScanSensorViewModel;
                    xamlUserType.AddMemberName(@"Calibration");
                    xamlUserType.AddMemberName(@"Settings");
                    xamlUserType.AddMemberName(@"RequireCalibratedSensor");
                    xamlUserType.AddMemberName(@"AllowSkipSensorScan");
                    xamlUserType.AddMemberName(@"AutoContinueAfterScan");
                    xamlUserType.AddMemberName(@"SensorScanConfirmed");
                    xamlUserType.AddMemberName(@"ExpectedSensorId");
                    xamlUserType.AddMemberName(@"ScanErrorMessage");
                    xamlUserType.AddMemberName(@"StartButtonText");
                    xamlUserType.AddMemberName(@"StartScanningCommand");
                    xamlUserType.AddMemberName(@"SkipSensorScanCommand");
                    xamlUserType.AddMemberName(@"SensorScanSuccessCommand");
                    xamlUserType.AddMemberName(@"SensorScanErrorCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 325:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_325_ScanSensorPage;
                    xamlUserType.StaticInitializer = StaticInitializer_325_ScanSensorPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 326:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_326_SelectSensorsViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_326_SelectSensorsViewModel;
                    xamlUserType.AddMemberName(@"PeriodFrom");
                    xamlUserType.AddMemberName(@"PeriodTo");
                    xamlUserType.AddMemberName(@"SelectedSensors");
                    xamlUserType.AddMemberName(@"CalibrateSensorCommand");
                    xamlUserType.AddMemberName(@"RemoveSensorCommand");
                    xamlUserType.AddMemberName(@"SensorScanSuccessCommand");
                    xamlUserType.AddMemberName(@"GoNextCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 327:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_327_IRelayCommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 328:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_328_IAsyncRelayCommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 329:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_329_EqualityToInvertedBooleanConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_329_EqualityToInvertedBooleanConverter;
                    xamlType = xamlUserType;
                    break;
                case 330:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_330_SelectSensorsPage;
                    xamlUserType.StaticInitializer = StaticInitializer_330_SelectSensorsPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 331:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_331_SensorInformationViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_331_SensorInformationViewModel;
                    xamlUserType.AddMemberName(@"Tag");
                    xamlUserType.AddMemberName(@"UserId");
                    xamlUserType.AddMemberName(@"SelectedSize");
                    xamlUserType.AddMemberName(@"SelectedFrequency");
                    xamlUserType.AddMemberName(@"SerialNumber");
                    xamlUserType.AddMemberName(@"Sizes");
                    xamlUserType.AddMemberName(@"Frequencies");
                    xamlUserType.AddMemberName(@"Users");
                    xamlUserType.AddMemberName(@"SizeAndFrequencyValid");
                    xamlUserType.AddMemberName(@"CreateSensorCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 332:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_332_SensorSize;
                    xamlUserType.AddEnumValue(@"None", global::BRALEREX.ElneRa.Http.TaggedHardware.SensorSize.None);
                    xamlUserType.AddEnumValue(@"OneEighth", global::BRALEREX.ElneRa.Http.TaggedHardware.SensorSize.OneEighth);
                    xamlUserType.AddEnumValue(@"OneQuarter", global::BRALEREX.ElneRa.Http.TaggedHardware.SensorSize.OneQuarter);
                    xamlUserType.AddEnumValue(@"ThreeEighths", global::BRALEREX.ElneRa.Http.TaggedHardware.SensorSize.ThreeEighths);
                    xamlUserType.AddEnumValue(@"OneHalf", global::BRALEREX.ElneRa.Http.TaggedHardware.SensorSize.OneHalf);
                    xamlUserType.AddEnumValue(@"ThreeQuarters", global::BRALEREX.ElneRa.Http.TaggedHardware.SensorSize.ThreeQuarters);
                    xamlType = xamlUserType;
                    break;
                case 333:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_333_SensorFrequency;
                    xamlUserType.AddEnumValue(@"None", global::BRALEREX.ElneRa.Http.TaggedHardware.SensorFrequency.None);
                    xamlUserType.AddEnumValue(@"MHz2_25", global::BRALEREX.ElneRa.Http.TaggedHardware.SensorFrequency.MHz2_25);
                    xamlUserType.AddEnumValue(@"MHz5", global::BRALEREX.ElneRa.Http.TaggedHardware.SensorFrequency.MHz5);
                    xamlType = xamlUserType;
                    break;
                case 334:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_334_SensorInformationPage;
                    xamlUserType.StaticInitializer = StaticInitializer_334_SensorInformationPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 335:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_335_AuthLoginViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_335_AuthLoginViewModel;
                    xamlUserType.AddMemberName(@"AuthService");
                    xamlUserType.AddMemberName(@"LoginSucceededCommand");
                    xamlUserType.AddMemberName(@"LoginFailedCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 336:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_336_AuthenticationService;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 337:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_337_IAsyncRelayCommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 338:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_338_IRelayCommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 339:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_339_LoginControl;
                    xamlUserType.StaticInitializer = StaticInitializer_339_LoginControl;
                    xamlUserType.AddMemberName(@"AuthService");
                    xamlUserType.AddMemberName(@"FailedLoginCommand");
                    xamlUserType.AddMemberName(@"LoggedInCommand");
                    xamlType = xamlUserType;
                    break;
                case 340:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_340_AuthLoginPage;
                    xamlUserType.StaticInitializer = StaticInitializer_340_AuthLoginPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 341:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_341_StringArrayContainsToVisibility;
                    xamlUserType.StaticInitializer = StaticInitializer_341_StringArrayContainsToVisibility;
                    xamlType = xamlUserType;
                    break;
                case 342:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_342_StringArrayContainsToBool;
                    xamlUserType.StaticInitializer = StaticInitializer_342_StringArrayContainsToBool;
                    xamlType = xamlUserType;
                    break;
                case 343:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_343_DashboardViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_343_DashboardViewModel;
                    xamlUserType.AddMemberName(@"Settings");
                    xamlUserType.AddMemberName(@"CommonSettings");
                    xamlUserType.AddMemberName(@"LatestActivity");
                    xamlUserType.AddMemberName(@"Workflows");
                    xamlUserType.AddMemberName(@"Greeting");
                    xamlUserType.AddMemberName(@"OfflineActionButtonText");
                    xamlUserType.AddMemberName(@"PinnedDirectories");
                    xamlUserType.AddMemberName(@"HasPinnedDirectories");
                    xamlUserType.AddMemberName(@"AllCachedDirectories");
                    xamlUserType.AddMemberName(@"GoOfflineCommand");
                    xamlUserType.AddMemberName(@"GoOnlineCommand");
                    xamlUserType.AddMemberName(@"ShowAllOfflineActivityCommand");
                    xamlUserType.AddMemberName(@"PinnedTileClickedCommand");
                    xamlUserType.AddMemberName(@"PinnedTileUnpinClickedCommand");
                    xamlUserType.AddMemberName(@"PinnedDirectoriesHelpCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 344:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_344_CommonSettings;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 345:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_345_ICollection;
                    xamlUserType.CollectionAdd = VectorAdd_345_ICollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 346:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Array"));
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 347:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_347_IRelayCommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 348:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_348_FlowTileControl;
                    xamlUserType.StaticInitializer = StaticInitializer_348_FlowTileControl;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Image");
                    xamlUserType.AddMemberName(@"ClickCommand");
                    xamlUserType.AddMemberName(@"ClickCommandParameter");
                    xamlUserType.AddMemberName(@"HasImage");
                    xamlUserType.AddMemberName(@"Description");
                    xamlUserType.AddMemberName(@"HeaderOpacity");
                    xamlUserType.AddMemberName(@"DescriptionOpacity");
                    xamlType = xamlUserType;
                    break;
                case 349:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_349_OfflineControl;
                    xamlUserType.StaticInitializer = StaticInitializer_349_OfflineControl;
                    xamlUserType.AddMemberName(@"GoOfflineCommand");
                    xamlUserType.AddMemberName(@"GoOnlineCommand");
                    xamlUserType.AddMemberName(@"IsOffline");
                    xamlUserType.AddMemberName(@"LatestActivity");
                    xamlUserType.AddMemberName(@"OfflineActionButtonText");
                    xamlUserType.AddMemberName(@"ShowAllActivityCommand");
                    xamlUserType.AddMemberName(@"HasNoActivity");
                    xamlUserType.AddMemberName(@"HasActivity");
                    xamlType = xamlUserType;
                    break;
                case 350:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_350_ICollection;
                    xamlUserType.CollectionAdd = VectorAdd_350_ICollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 351:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_351_DashboardPage;
                    xamlUserType.StaticInitializer = StaticInitializer_351_DashboardPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 352:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_352_LogsViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_352_LogsViewModel;
                    xamlUserType.AddMemberName(@"Logs");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 353:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_353_List;
                    xamlUserType.CollectionAdd = VectorAdd_353_List;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 354:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_354_LogEntry;
                    xamlUserType.StaticInitializer = StaticInitializer_354_LogEntry;
                    xamlUserType.AddMemberName(@"Timestamp");
                    xamlUserType.AddMemberName(@"TimestampHeader");
                    xamlUserType.AddMemberName(@"Message");
                    xamlUserType.AddMemberName(@"Severity");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 355:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                    xamlUserType.Activator = Activate_355_Expander;
                    xamlUserType.StaticInitializer = StaticInitializer_355_Expander;
                    xamlUserType.AddMemberName(@"IsExpanded");
                    xamlUserType.AddMemberName(@"Header");
                    xamlUserType.AddMemberName(@"ExpandDirection");
                    xamlUserType.AddMemberName(@"HeaderTemplate");
                    xamlUserType.AddMemberName(@"HeaderTemplateSelector");
                    xamlUserType.AddMemberName(@"TemplateSettings");
                    xamlType = xamlUserType;
                    break;
                case 356:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 357:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_357_ExpandDirection;
                    xamlUserType.AddEnumValue(@"Down", global::Microsoft.UI.Xaml.Controls.ExpandDirection.Down);
                    xamlUserType.AddEnumValue(@"Up", global::Microsoft.UI.Xaml.Controls.ExpandDirection.Up);
                    xamlType = xamlUserType;
                    break;
                case 358:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 359:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_359_ExpanderTemplateSettings;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 360:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_360_LogsPage;
                    xamlUserType.StaticInitializer = StaticInitializer_360_LogsPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 361:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_361_MultiMaxViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_361_MultiMaxViewModel;
                    xamlUserType.AddMemberName(@"Mode");
                    xamlUserType.AddMemberName(@"Measurement");
                    xamlUserType.AddMemberName(@"Settings");
                    xamlUserType.AddMemberName(@"Reference");
                    xamlUserType.AddMemberName(@"HardwareCollectionConstraints");
                    xamlUserType.AddMemberName(@"BoltObject");
                    xamlUserType.AddMemberName(@"DebugModeEnabled");
                    xamlUserType.AddMemberName(@"AdvancedAutoSetEnabled");
                    xamlUserType.AddMemberName(@"MultiMaxPreferencesLoaded");
                    xamlUserType.AddMemberName(@"CaptureCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 362:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_362_MultiMaxMode;
                    xamlUserType.AddEnumValue(@"Detached", global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode.Detached);
                    xamlUserType.AddEnumValue(@"Reference", global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode.Reference);
                    xamlUserType.AddEnumValue(@"Elongation", global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode.Elongation);
                    xamlUserType.AddEnumValue(@"Calibration", global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode.Calibration);
                    xamlType = xamlUserType;
                    break;
                case 363:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_363_IRelayCommand;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 364:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_364_MultiMaxControl;
                    xamlUserType.StaticInitializer = StaticInitializer_364_MultiMaxControl;
                    xamlUserType.AddMemberName(@"AdvancedAutoSetEnabled");
                    xamlUserType.AddMemberName(@"CaptureCommand");
                    xamlUserType.AddMemberName(@"CurrentBolt");
                    xamlUserType.AddMemberName(@"DebugModeEnabled");
                    xamlUserType.AddMemberName(@"HardwareCollectionConstraints");
                    xamlUserType.AddMemberName(@"Mode");
                    xamlUserType.AddMemberName(@"Reference");
                    xamlUserType.AddMemberName(@"Settings");
                    xamlUserType.AddMemberName(@"CanAdjustQualityRangesAndWeights");
                    xamlUserType.AddMemberName(@"CompareMode");
                    xamlUserType.AddMemberName(@"ShowCurrentBoltTile");
                    xamlUserType.AddMemberName(@"CurrentBoltDialogOpen");
                    xamlUserType.AddMemberName(@"ConfirmCalibrationMode");
                    xamlUserType.AddMemberName(@"QualityContentOpen");
                    xamlUserType.AddMemberName(@"TemperatureContentLoaded");
                    xamlUserType.AddMemberName(@"TemperatureContentOpen");
                    xamlUserType.AddMemberName(@"OverlayContentOpen");
                    xamlUserType.AddMemberName(@"QualityControlEnabled");
                    xamlUserType.AddMemberName(@"QualityScoreTheme");
                    xamlUserType.AddMemberName(@"QualityScoreImage");
                    xamlUserType.AddMemberName(@"TemperatureTileTitle");
                    xamlUserType.AddMemberName(@"TemperatureTileImage");
                    xamlUserType.AddMemberName(@"TemperatureTileTheme");
                    xamlUserType.AddMemberName(@"TemperatureReadingCountForAutomation");
                    xamlUserType.AddMemberName(@"LowQualityDialogOpen");
                    xamlUserType.AddMemberName(@"LowQualityNoteMissing");
                    xamlUserType.AddMemberName(@"LowQualityCaptureCanContinue");
                    xamlType = xamlUserType;
                    break;
                case 365:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_365_MultiMaxPage;
                    xamlUserType.StaticInitializer = StaticInitializer_365_MultiMaxPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 366:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_366_SensorAndDeviceCalibrationNeededViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_366_SensorAndDeviceCalibrationNeededViewModel;
                    xamlUserType.AddMemberName(@"Calibration");
                    xamlUserType.AddMemberName(@"StartCalibrationCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 367:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_367_SensorAndDeviceCalibrationNeededPage;
                    xamlUserType.StaticInitializer = StaticInitializer_367_SensorAndDeviceCalibrationNeededPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 368:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_368_SettingsViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_368_SettingsViewModel;
                    xamlUserType.AddMemberName(@"UserSettings");
                    xamlUserType.AddMemberName(@"CommonSettings");
                    xamlUserType.AddMemberName(@"Wallpapers");
                    xamlUserType.AddMemberName(@"Themes");
                    xamlUserType.AddMemberName(@"CurrentVersion");
                    xamlUserType.AddMemberName(@"UpdateService");
                    xamlUserType.AddMemberName(@"AvailableUpdateVisible");
                    xamlUserType.AddMemberName(@"HasAvailableUpdate");
                    xamlUserType.AddMemberName(@"Languages");
                    xamlUserType.AddMemberName(@"PenTypes");
                    xamlUserType.AddMemberName(@"ShowAdminTools");
                    xamlUserType.AddMemberName(@"LogoutCommand");
                    xamlUserType.AddMemberName(@"ShowReleaseNotesCommand");
                    xamlUserType.AddMemberName(@"CheckForUpdatesCommand");
                    xamlUserType.AddMemberName(@"UpdateAndRestartCommand");
                    xamlUserType.AddMemberName(@"SaveChangesCommand");
                    xamlUserType.AddMemberName(@"SaveStartWithWindowsCommand");
                    xamlUserType.AddMemberName(@"SaveLanguageCommand");
                    xamlUserType.AddMemberName(@"SaveWallpaperCommand");
                    xamlUserType.AddMemberName(@"SaveThemeCommand");
                    xamlUserType.AddMemberName(@"UploadOfflineFileCommand");
                    xamlUserType.AddMemberName(@"StartOfflineUserPreparationCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 369:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_369_UpdateServiceBase;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 370:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_370_StringNullOrEmptyToInvertedBooleanConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_370_StringNullOrEmptyToInvertedBooleanConverter;
                    xamlType = xamlUserType;
                    break;
                case 371:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_371_BooleanValueControl;
                    xamlUserType.StaticInitializer = StaticInitializer_371_BooleanValueControl;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Value");
                    xamlUserType.AddMemberName(@"AutoValueSize");
                    xamlUserType.AddMemberName(@"ChangedCommand");
                    xamlUserType.AddMemberName(@"Orientation");
                    xamlUserType.AddMemberName(@"HorizontalTitleSize");
                    xamlUserType.AddMemberName(@"ReadOnly");
                    xamlType = xamlUserType;
                    break;
                case 372:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_372_ColorVariantsControl;
                    xamlUserType.StaticInitializer = StaticInitializer_372_ColorVariantsControl;
                    xamlType = xamlUserType;
                    break;
                case 373:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_373_ValueDisplay;
                    xamlUserType.StaticInitializer = StaticInitializer_373_ValueDisplay;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"Value");
                    xamlUserType.AddMemberName(@"AutoValueSize");
                    xamlUserType.AddMemberName(@"ShowBoxed");
                    xamlUserType.AddMemberName(@"TextColor");
                    xamlUserType.AddMemberName(@"Orientation");
                    xamlUserType.AddMemberName(@"HorizontalTitleSize");
                    xamlUserType.AddMemberName(@"Suffix");
                    xamlUserType.AddMemberName(@"ValueSize");
                    xamlUserType.AddMemberName(@"TitleWidth");
                    xamlUserType.AddMemberName(@"ValueAlignment");
                    xamlType = xamlUserType;
                    break;
                case 374:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 375:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_375_ProgressRing;
                    xamlUserType.StaticInitializer = StaticInitializer_375_ProgressRing;
                    xamlUserType.AddMemberName(@"IsActive");
                    xamlUserType.AddMemberName(@"IsIndeterminate");
                    xamlUserType.AddMemberName(@"Maximum");
                    xamlUserType.AddMemberName(@"Minimum");
                    xamlUserType.AddMemberName(@"TemplateSettings");
                    xamlUserType.AddMemberName(@"Value");
                    xamlType = xamlUserType;
                    break;
                case 376:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    xamlUserType.StaticInitializer = StaticInitializer_376_ProgressRingTemplateSettings;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 377:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_377_SettingsPage;
                    xamlUserType.StaticInitializer = StaticInitializer_377_SettingsPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 378:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_378_StartupViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_378_StartupViewModel;
                    xamlUserType.AddMemberName(@"AuthService");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 379:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_379_StartupPage;
                    xamlUserType.StaticInitializer = StaticInitializer_379_StartupPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 380:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_380_SystemLogsViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_380_SystemLogsViewModel;
                    xamlUserType.AddMemberName(@"SystemLogs");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 381:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_381_List;
                    xamlUserType.CollectionAdd = VectorAdd_381_List;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 382:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_382_AppLogEvent;
                    xamlUserType.StaticInitializer = StaticInitializer_382_AppLogEvent;
                    xamlUserType.AddMemberName(@"Time");
                    xamlUserType.AddMemberName(@"TimeHeader");
                    xamlUserType.AddMemberName(@"Log");
                    xamlUserType.AddMemberName(@"Level");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 383:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_383_SystemLogsPage;
                    xamlUserType.StaticInitializer = StaticInitializer_383_SystemLogsPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 384:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_384_WorkFileImportsViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_384_WorkFileImportsViewModel;
                    xamlUserType.AddMemberName(@"WorkFiles");
                    xamlUserType.AddMemberName(@"ShowOnlyMyWorkFiles");
                    xamlUserType.AddMemberName(@"StatusMessage");
                    xamlUserType.AddMemberName(@"RefreshCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 385:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_385_List;
                    xamlUserType.CollectionAdd = VectorAdd_385_List;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 386:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_386_WorkFileSimpleResponseDto;
                    xamlUserType.StaticInitializer = StaticInitializer_386_WorkFileSimpleResponseDto;
                    xamlUserType.AddMemberName(@"Id");
                    xamlUserType.AddMemberName(@"TenantId");
                    xamlUserType.AddMemberName(@"GeneratedAt");
                    xamlUserType.AddMemberName(@"GeneratedBy");
                    xamlUserType.AddMemberName(@"UploadedAt");
                    xamlUserType.AddMemberName(@"UploadedBy");
                    xamlUserType.AddMemberName(@"Status");
                    xamlUserType.AddMemberName(@"TotalRecords");
                    xamlUserType.AddMemberName(@"ProcessedRecords");
                    xamlUserType.AddMemberName(@"UnresolvedConflicts");
                    xamlUserType.AddMemberName(@"AdditionalProperties");
                    xamlUserType.AddMemberName(@"ProgressText");
                    xamlUserType.AddMemberName(@"UnresolvedConflictCountText");
                    xamlType = xamlUserType;
                    break;
                case 387:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_387_WorkFileStatuses;
                    xamlUserType.AddEnumValue(@"Unknown", global::BRALEREX.ElneRa.Http.WorkFileImport.WorkFileStatuses.Unknown);
                    xamlUserType.AddEnumValue(@"Uploading", global::BRALEREX.ElneRa.Http.WorkFileImport.WorkFileStatuses.Uploading);
                    xamlUserType.AddEnumValue(@"ReadyForProcessing", global::BRALEREX.ElneRa.Http.WorkFileImport.WorkFileStatuses.ReadyForProcessing);
                    xamlUserType.AddEnumValue(@"Processing", global::BRALEREX.ElneRa.Http.WorkFileImport.WorkFileStatuses.Processing);
                    xamlUserType.AddEnumValue(@"Conflict", global::BRALEREX.ElneRa.Http.WorkFileImport.WorkFileStatuses.Conflict);
                    xamlUserType.AddEnumValue(@"Error", global::BRALEREX.ElneRa.Http.WorkFileImport.WorkFileStatuses.Error);
                    xamlUserType.AddEnumValue(@"Success", global::BRALEREX.ElneRa.Http.WorkFileImport.WorkFileStatuses.Success);
                    xamlType = xamlUserType;
                    break;
                case 388:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 389:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_389_ICollection;
                    xamlUserType.CollectionAdd = VectorAdd_389_ICollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 390:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_390_WorkFileConflictResponseDto;
                    xamlUserType.StaticInitializer = StaticInitializer_390_WorkFileConflictResponseDto;
                    xamlUserType.AddMemberName(@"ConflictId");
                    xamlUserType.AddMemberName(@"ActionId");
                    xamlUserType.AddMemberName(@"ConflictingLine");
                    xamlUserType.AddMemberName(@"Type");
                    xamlUserType.AddMemberName(@"OccurredAtUtc");
                    xamlUserType.AddMemberName(@"Resolution");
                    xamlType = xamlUserType;
                    break;
                case 391:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_391_ActionLineResponseDto;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 392:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_392_ConflictType;
                    xamlUserType.AddEnumValue(@"None", global::BRALEREX.ElneRa.Http.WorkFileImport.ConflictType.None);
                    xamlUserType.AddEnumValue(@"UnkownConflict", global::BRALEREX.ElneRa.Http.WorkFileImport.ConflictType.UnkownConflict);
                    xamlUserType.AddEnumValue(@"IndexConflict", global::BRALEREX.ElneRa.Http.WorkFileImport.ConflictType.IndexConflict);
                    xamlUserType.AddEnumValue(@"BoltConnectionNotFound", global::BRALEREX.ElneRa.Http.WorkFileImport.ConflictType.BoltConnectionNotFound);
                    xamlUserType.AddEnumValue(@"DublicateTag", global::BRALEREX.ElneRa.Http.WorkFileImport.ConflictType.DublicateTag);
                    xamlType = xamlUserType;
                    break;
                case 393:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.StaticInitializer = StaticInitializer_393_ConflictResolutionResponseDto;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 394:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_394_IDictionary;
                    xamlUserType.DictionaryAdd = MapAdd_394_IDictionary;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 395:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.StaticInitializer = StaticInitializer_395_JsonElement;
                    xamlUserType.AddMemberName(@"ValueKind");
                    xamlType = xamlUserType;
                    break;
                case 396:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_396_JsonValueKind;
                    xamlUserType.AddEnumValue(@"Undefined", global::System.Text.Json.JsonValueKind.Undefined);
                    xamlUserType.AddEnumValue(@"Object", global::System.Text.Json.JsonValueKind.Object);
                    xamlUserType.AddEnumValue(@"Array", global::System.Text.Json.JsonValueKind.Array);
                    xamlUserType.AddEnumValue(@"String", global::System.Text.Json.JsonValueKind.String);
                    xamlUserType.AddEnumValue(@"Number", global::System.Text.Json.JsonValueKind.Number);
                    xamlUserType.AddEnumValue(@"True", global::System.Text.Json.JsonValueKind.True);
                    xamlUserType.AddEnumValue(@"False", global::System.Text.Json.JsonValueKind.False);
                    xamlUserType.AddEnumValue(@"Null", global::System.Text.Json.JsonValueKind.Null);
                    xamlType = xamlUserType;
                    break;
                case 397:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_397_WorkFileStatusLabelConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_397_WorkFileStatusLabelConverter;
                    xamlType = xamlUserType;
                    break;
                case 398:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_398_WorkFileStatusThemeConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_398_WorkFileStatusThemeConverter;
                    xamlType = xamlUserType;
                    break;
                case 399:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_399_WorkFileStatusIconConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_399_WorkFileStatusIconConverter;
                    xamlType = xamlUserType;
                    break;
                case 400:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_400_WorkFileProgressConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_400_WorkFileProgressConverter;
                    xamlType = xamlUserType;
                    break;
                case 401:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_401_WorkFileConflictCountConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_401_WorkFileConflictCountConverter;
                    xamlType = xamlUserType;
                    break;
                case 402:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_402_WorkFileIdPreviewConverter;
                    xamlUserType.StaticInitializer = StaticInitializer_402_WorkFileIdPreviewConverter;
                    xamlType = xamlUserType;
                    break;
                case 403:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_403_WorkFileImportsPage;
                    xamlUserType.StaticInitializer = StaticInitializer_403_WorkFileImportsPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 404:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_404_CreateUserPinViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_404_CreateUserPinViewModel;
                    xamlUserType.AddMemberName(@"SelectedUserId");
                    xamlUserType.AddMemberName(@"SelectedUser");
                    xamlUserType.AddMemberName(@"CreateAndConfirmPinDescription");
                    xamlUserType.AddMemberName(@"PinEnteredCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 405:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_405_CreateUserPinPage;
                    xamlUserType.StaticInitializer = StaticInitializer_405_CreateUserPinPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 406:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_406_EnterUserPinViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_406_EnterUserPinViewModel;
                    xamlUserType.AddMemberName(@"SelectedUserId");
                    xamlUserType.AddMemberName(@"SelectedUser");
                    xamlUserType.AddMemberName(@"EnterPinDescription");
                    xamlUserType.AddMemberName(@"PinEnteredCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 407:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_407_EnterUserPinPage;
                    xamlUserType.StaticInitializer = StaticInitializer_407_EnterUserPinPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 408:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_408_EulaViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_408_EulaViewModel;
                    xamlUserType.AddMemberName(@"PdfContent");
                    xamlUserType.AddMemberName(@"EulaId");
                    xamlUserType.AddMemberName(@"EulaIsAccepted");
                    xamlUserType.AddMemberName(@"EulaAcceptCommand");
                    xamlUserType.AddMemberName(@"EulaDenyCommand");
                    xamlUserType.AddMemberName(@"EulaCancelCommand");
                    xamlUserType.AddMemberName(@"EulaRevokeCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 409:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_409_PdfControl;
                    xamlUserType.StaticInitializer = StaticInitializer_409_PdfControl;
                    xamlUserType.AddMemberName(@"Base64Content");
                    xamlType = xamlUserType;
                    break;
                case 410:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_410_EulaPage;
                    xamlUserType.StaticInitializer = StaticInitializer_410_EulaPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 411:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    xamlUserType.Activator = Activate_411_SelectUserViewModel;
                    xamlUserType.StaticInitializer = StaticInitializer_411_SelectUserViewModel;
                    xamlUserType.AddMemberName(@"AvailableUsers");
                    xamlUserType.AddMemberName(@"UserClickedCommand");
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 412:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_412_ICollection;
                    xamlUserType.CollectionAdd = VectorAdd_412_ICollection;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
                case 413:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Panel"));
                    xamlUserType.Activator = Activate_413_WrapPanel;
                    xamlUserType.StaticInitializer = StaticInitializer_413_WrapPanel;
                    xamlUserType.AddMemberName(@"HorizontalSpacing");
                    xamlUserType.AddMemberName(@"Orientation");
                    xamlUserType.AddMemberName(@"VerticalSpacing");
                    xamlUserType.AddMemberName(@"Padding");
                    xamlUserType.AddMemberName(@"StretchChild");
                    xamlType = xamlUserType;
                    break;
                case 414:
                    xamlType = new XamlSystemBaseType(typeNameContent, typeContent);
                    break;
                case 415:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_415_StretchChild;
                    xamlUserType.AddEnumValue(@"None", global::CommunityToolkit.WinUI.UI.Controls.StretchChild.None);
                    xamlUserType.AddEnumValue(@"Last", global::CommunityToolkit.WinUI.UI.Controls.StretchChild.Last);
                    xamlType = xamlUserType;
                    break;
                case 416:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    xamlUserType.Activator = Activate_416_TileControl;
                    xamlUserType.StaticInitializer = StaticInitializer_416_TileControl;
                    xamlUserType.AddMemberName(@"Title");
                    xamlUserType.AddMemberName(@"ClickCommand");
                    xamlUserType.AddMemberName(@"ClickCommandParameter");
                    xamlUserType.AddMemberName(@"Description");
                    xamlUserType.AddMemberName(@"Image");
                    xamlUserType.AddMemberName(@"ImagePosition");
                    xamlUserType.AddMemberName(@"Theme");
                    xamlUserType.AddMemberName(@"HasImage");
                    xamlType = xamlUserType;
                    break;
                case 417:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("System.Enum"));
                    xamlUserType.StaticInitializer = StaticInitializer_417_ImagePosition;
                    xamlUserType.AddEnumValue(@"SelfContained", global::BRALEREX.ElneRa.Components.Controls.ImagePosition.SelfContained);
                    xamlUserType.AddEnumValue(@"OverlapsText", global::BRALEREX.ElneRa.Components.Controls.ImagePosition.OverlapsText);
                    xamlUserType.AddEnumValue(@"OverlapsWrap", global::BRALEREX.ElneRa.Components.Controls.ImagePosition.OverlapsWrap);
                    xamlUserType.AddEnumValue(@"TopLeft", global::BRALEREX.ElneRa.Components.Controls.ImagePosition.TopLeft);
                    xamlType = xamlUserType;
                    break;
                case 418:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("ElneRa.WinUI.Views.BasePageClass"));
                    xamlUserType.Activator = Activate_418_SelectUserPage;
                    xamlUserType.StaticInitializer = StaticInitializer_418_SelectUserPage;
                    xamlUserType.SetIsLocalType();

                    xamlType = xamlUserType;
                    break;
                case 419:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    xamlUserType.Activator = Activate_419_TreeViewNode;
                    xamlUserType.StaticInitializer = StaticInitializer_419_TreeViewNode;
                    xamlUserType.AddMemberName(@"Children");
                    xamlUserType.AddMemberName(@"Content");
                    xamlUserType.AddMemberName(@"Depth");
                    xamlUserType.AddMemberName(@"HasChildren");
                    xamlUserType.AddMemberName(@"HasUnrealizedChildren");
                    xamlUserType.AddMemberName(@"IsExpanded");
                    xamlUserType.AddMemberName(@"Parent");
                    xamlUserType.SetIsBindable();

                    xamlType = xamlUserType;
                    break;
                case 420:
                    xamlUserType = new XamlUserType(this, typeNameContent, typeContent, null);
                    xamlUserType.StaticInitializer = StaticInitializer_420_IList;
                    xamlUserType.CollectionAdd = VectorAdd_420_IList;
                    xamlUserType.SetIsReturnTypeStub();

                    xamlType = xamlUserType;
                    break;
            }
            return xamlType;
        }
    }
}

#pragma warning restore 1591
