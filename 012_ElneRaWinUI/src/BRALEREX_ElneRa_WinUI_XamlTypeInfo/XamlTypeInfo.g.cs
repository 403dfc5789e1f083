#pragma warning disable 0103
#pragma warning disable 0108
#pragma warning disable 0162
#pragma warning disable 0219
#pragma warning disable 0414
#pragma warning disable 1998
namespace ElneRa.WinUI.BRALEREX_ElneRa_WinUI_XamlTypeInfo
{
    using global::System;
    using global::Microsoft.UI.Xaml;
    using global::Microsoft.UI.Xaml.Data;
    using global::Microsoft.UI.Xaml.Markup;
    using global::System.Collections.Generic;
    using global::System.Reflection;
    using global::System.Runtime.CompilerServices;
    using global::Windows.Globalization;
    using global::Windows.UI.Core;
    using global::Windows.ApplicationModel.Resources.Core;

    internal partial class XamlTypeInfoProvider
    {
        private object Activate_348_FlowTileControl() 
        {
            global::BRALEREX.ElneRa.Components.Controls.FlowTileControl instance = new global::BRALEREX.ElneRa.Components.Controls.FlowTileControl();
            return instance;
        }

        private object Activate_349_OfflineControl() 
        {
            global::BRALEREX.ElneRa.Components.Controls.OfflineControl instance = new global::BRALEREX.ElneRa.Components.Controls.OfflineControl();
            return instance;
        }

        private object Activate_351_DashboardPage() 
        {
            global::ElneRa.WinUI.Views.Shared.DashboardPage instance = new global::ElneRa.WinUI.Views.Shared.DashboardPage();
            return instance;
        }

        private object Activate_352_LogsViewModel() 
        {
            global::ElneRa.WinUI.ViewModels.LogsViewModel instance = new global::ElneRa.WinUI.ViewModels.LogsViewModel();
            return instance;
        }

        private object Activate_353_List() 
        {
            global::System.Collections.Generic.List<global::BRALEREX.ElneRa.WinUI.Services.LogEntry> instance = new global::System.Collections.Generic.List<global::BRALEREX.ElneRa.WinUI.Services.LogEntry>();
            return instance;
        }

        private object Activate_354_LogEntry() 
        {
            global::BRALEREX.ElneRa.WinUI.Services.LogEntry instance = new global::BRALEREX.ElneRa.WinUI.Services.LogEntry();
            return instance;
        }

        private object Activate_355_Expander() 
        {
            global::Microsoft.UI.Xaml.Controls.Expander instance = new global::Microsoft.UI.Xaml.Controls.Expander();
            return instance;
        }

        private object Activate_360_LogsPage() 
        {
            global::ElneRa.WinUI.Views.Shared.LogsPage instance = new global::ElneRa.WinUI.Views.Shared.LogsPage();
            return instance;
        }

        private object Activate_361_MultiMaxViewModel() 
        {
            global::ElneRa.WinUI.ViewModels.MultiMaxViewModel instance = new global::ElneRa.WinUI.ViewModels.MultiMaxViewModel();
            return instance;
        }

        private object Activate_364_MultiMaxControl() 
        {
            global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl instance = new global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl();
            return instance;
        }

        private object Activate_365_MultiMaxPage() 
        {
            global::ElneRa.WinUI.Views.Shared.MultiMaxPage instance = new global::ElneRa.WinUI.Views.Shared.MultiMaxPage();
            return instance;
        }

        private object Activate_366_SensorAndDeviceCalibrationNeededViewModel() 
        {
            global::ElneRa.WinUI.ViewModels.SensorAndDeviceCalibrationNeededViewModel instance = new global::ElneRa.WinUI.ViewModels.SensorAndDeviceCalibrationNeededViewModel();
            return instance;
        }

        private object Activate_367_SensorAndDeviceCalibrationNeededPage() 
        {
            global::ElneRa.WinUI.Views.Shared.SensorAndDeviceCalibrationNeededPage instance = new global::ElneRa.WinUI.Views.Shared.SensorAndDeviceCalibrationNeededPage();
            return instance;
        }

        private object Activate_368_SettingsViewModel() 
        {
            global::ElneRa.WinUI.ViewModels.SettingsViewModel instance = new global::ElneRa.WinUI.ViewModels.SettingsViewModel();
            return instance;
        }

        private object Activate_370_StringNullOrEmptyToInvertedBooleanConverter() 
        {
            global::BRALEREX.ElneRa.Components.Converters.StringNullOrEmptyToInvertedBooleanConverter instance = new global::BRALEREX.ElneRa.Components.Converters.StringNullOrEmptyToInvertedBooleanConverter();
            return instance;
        }

        private object Activate_371_BooleanValueControl() 
        {
            global::BRALEREX.ElneRa.Components.Controls.BooleanValueControl instance = new global::BRALEREX.ElneRa.Components.Controls.BooleanValueControl();
            return instance;
        }

        private object Activate_372_ColorVariantsControl() 
        {
            global::BRALEREX.ElneRa.Components.Controls.ColorVariantsControl instance = new global::BRALEREX.ElneRa.Components.Controls.ColorVariantsControl();
            return instance;
        }

        private object Activate_373_ValueDisplay() 
        {
            global::BRALEREX.ElneRa.Components.Controls.ValueDisplay instance = new global::BRALEREX.ElneRa.Components.Controls.ValueDisplay();
            return instance;
        }

        private object Activate_375_ProgressRing() 
        {
            global::Microsoft.UI.Xaml.Controls.ProgressRing instance = new global::Microsoft.UI.Xaml.Controls.ProgressRing();
            return instance;
        }

        private object Activate_377_SettingsPage() 
        {
            global::ElneRa.WinUI.Views.Shared.SettingsPage instance = new global::ElneRa.WinUI.Views.Shared.SettingsPage();
            return instance;
        }

        private object Activate_378_StartupViewModel() 
        {
            global::ElneRa.WinUI.ViewModels.StartupViewModel instance = new global::ElneRa.WinUI.ViewModels.StartupViewModel();
            return instance;
        }

        private object Activate_379_StartupPage() 
        {
            global::ElneRa.WinUI.Views.Shared.StartupPage instance = new global::ElneRa.WinUI.Views.Shared.StartupPage();
            return instance;
        }

        private object Activate_380_SystemLogsViewModel() 
        {
            global::ElneRa.WinUI.ViewModels.SystemLogsViewModel instance = new global::ElneRa.WinUI.ViewModels.SystemLogsViewModel();
            return instance;
        }

        private object Activate_381_List() 
        {
            global::System.Collections.Generic.List<global::BRALEREX.ElneRa.WinUI.Services.AppLogEvent> instance = new global::System.Collections.Generic.List<global::BRALEREX.ElneRa.WinUI.Services.AppLogEvent>();
            return instance;
        }

        private object Activate_382_AppLogEvent() 
        {
            global::BRALEREX.ElneRa.WinUI.Services.AppLogEvent instance = new global::BRALEREX.ElneRa.WinUI.Services.AppLogEvent();
            return instance;
        }

        private object Activate_383_SystemLogsPage() 
        {
            global::ElneRa.WinUI.Views.Shared.SystemLogsPage instance = new global::ElneRa.WinUI.Views.Shared.SystemLogsPage();
            return instance;
        }

        private object Activate_384_WorkFileImportsViewModel() 
        {
            global::ElneRa.WinUI.ViewModels.WorkFileImportsViewModel instance = new global::ElneRa.WinUI.ViewModels.WorkFileImportsViewModel();
            return instance;
        }

        private object Activate_385_List() 
        {
            global::System.Collections.Generic.List<global::BRALEREX.ElneRa.Http.WorkFileImport.WorkFileSimpleResponseDto> instance = new global::System.Collections.Generic.List<global::BRALEREX.ElneRa.Http.WorkFileImport.WorkFileSimpleResponseDto>();
            return instance;
        }

        private object Activate_386_WorkFileSimpleResponseDto() 
        {
            global::BRALEREX.ElneRa.Http.WorkFileImport.WorkFileSimpleResponseDto instance = new global::BRALEREX.ElneRa.Http.WorkFileImport.WorkFileSimpleResponseDto();
            return instance;
        }

        private object Activate_390_WorkFileConflictResponseDto() 
        {
            global::BRALEREX.ElneRa.Http.WorkFileImport.WorkFileConflictResponseDto instance = new global::BRALEREX.ElneRa.Http.WorkFileImport.WorkFileConflictResponseDto();
            return instance;
        }

        private object Activate_391_ActionLineResponseDto() 
        {
            global::BRALEREX.ElneRa.Http.WorkFileImport.ActionLineResponseDto instance = new global::BRALEREX.ElneRa.Http.WorkFileImport.ActionLineResponseDto();
            return instance;
        }

        private object Activate_393_ConflictResolutionResponseDto() 
        {
            global::BRALEREX.ElneRa.Http.WorkFileImport.ConflictResolutionResponseDto instance = new global::BRALEREX.ElneRa.Http.WorkFileImport.ConflictResolutionResponseDto();
            return instance;
        }

        private object Activate_397_WorkFileStatusLabelConverter() 
        {
            global::BRALEREX.ElneRa.Components.Converters.WorkFileStatusLabelConverter instance = new global::BRALEREX.ElneRa.Components.Converters.WorkFileStatusLabelConverter();
            return instance;
        }

        private object Activate_398_WorkFileStatusThemeConverter() 
        {
            global::BRALEREX.ElneRa.Components.Converters.WorkFileStatusThemeConverter instance = new global::BRALEREX.ElneRa.Components.Converters.WorkFileStatusThemeConverter();
            return instance;
        }

        private object Activate_399_WorkFileStatusIconConverter() 
        {
            global::BRALEREX.ElneRa.Components.Converters.WorkFileStatusIconConverter instance = new global::BRALEREX.ElneRa.Components.Converters.WorkFileStatusIconConverter();
            return instance;
        }

        private object Activate_400_WorkFileProgressConverter() 
        {
            global::BRALEREX.ElneRa.Components.Converters.WorkFileProgressConverter instance = new global::BRALEREX.ElneRa.Components.Converters.WorkFileProgressConverter();
            return instance;
        }

        private object Activate_401_WorkFileConflictCountConverter() 
        {
            global::BRALEREX.ElneRa.Components.Converters.WorkFileConflictCountConverter instance = new global::BRALEREX.ElneRa.Components.Converters.WorkFileConflictCountConverter();
            return instance;
        }

        private object Activate_402_WorkFileIdPreviewConverter() 
        {
            global::BRALEREX.ElneRa.Components.Converters.WorkFileIdPreviewConverter instance = new global::BRALEREX.ElneRa.Components.Converters.WorkFileIdPreviewConverter();
            return instance;
        }

        private object Activate_403_WorkFileImportsPage() 
        {
            global::ElneRa.WinUI.Views.Shared.WorkFileImportsPage instance = new global::ElneRa.WinUI.Views.Shared.WorkFileImportsPage();
            return instance;
        }

        private object Activate_404_CreateUserPinViewModel() 
        {
            global::ElneRa.WinUI.ViewModels.CreateUserPinViewModel instance = new global::ElneRa.WinUI.ViewModels.CreateUserPinViewModel();
            return instance;
        }

        private object Activate_405_CreateUserPinPage() 
        {
            global::ElneRa.WinUI.Views.Shared.CreateUserPinPage instance = new global::ElneRa.WinUI.Views.Shared.CreateUserPinPage();
            return instance;
        }

        private object Activate_406_EnterUserPinViewModel() 
        {
            global::ElneRa.WinUI.ViewModels.EnterUserPinViewModel instance = new global::ElneRa.WinUI.ViewModels.EnterUserPinViewModel();
            return instance;
        }

        private object Activate_407_EnterUserPinPage() 
        {
            global::ElneRa.WinUI.Views.Shared.EnterUserPinPage instance = new global::ElneRa.WinUI.Views.Shared.EnterUserPinPage();
            return instance;
        }

        private object Activate_408_EulaViewModel() 
        {
            global::ElneRa.WinUI.ViewModels.EulaViewModel instance = new global::ElneRa.WinUI.ViewModels.EulaViewModel();
            return instance;
        }

        private object Activate_409_PdfControl() 
        {
            global::BRALEREX.ElneRa.Components.Controls.PdfControl instance = new global::BRALEREX.ElneRa.Components.Controls.PdfControl();
            return instance;
        }

        private object Activate_410_EulaPage() 
        {
            global::ElneRa.WinUI.Views.Shared.EulaPage instance = new global::ElneRa.WinUI.Views.Shared.EulaPage();
            return instance;
        }

        private object Activate_411_SelectUserViewModel() 
        {
            global::ElneRa.WinUI.ViewModels.SelectUserViewModel instance = new global::ElneRa.WinUI.ViewModels.SelectUserViewModel();
            return instance;
        }

        private object Activate_413_WrapPanel() 
        {
            global::CommunityToolkit.WinUI.UI.Controls.WrapPanel instance = new global::CommunityToolkit.WinUI.UI.Controls.WrapPanel();
            return instance;
        }

        private object Activate_416_TileControl() 
        {
            global::BRALEREX.ElneRa.Components.Controls.TileControl instance = new global::BRALEREX.ElneRa.Components.Controls.TileControl();
            return instance;
        }

        private object Activate_418_SelectUserPage() 
        {
            global::ElneRa.WinUI.Views.Shared.SelectUserPage instance = new global::ElneRa.WinUI.Views.Shared.SelectUserPage();
            return instance;
        }

        private object Activate_419_TreeViewNode() 
        {
            global::Microsoft.UI.Xaml.Controls.TreeViewNode instance = new global::Microsoft.UI.Xaml.Controls.TreeViewNode();
            return instance;
        }

        private void StaticInitializer_0_XamlControlsResources() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.XamlControlsResources).TypeHandle);
        }

        private void StaticInitializer_4_LoadingControl() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.LoadingControl).TypeHandle);
        }

        private void StaticInitializer_6_AcrylicBrush() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Media.AcrylicBrush).TypeHandle);
        }

        private void StaticInitializer_8_Color() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Windows.UI.Color).TypeHandle);
        }

        private void StaticInitializer_9_ValueType() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.ValueType).TypeHandle);
        }

        private void StaticInitializer_10_Nullable() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Nullable<double>).TypeHandle);
        }

        private void StaticInitializer_12_TimeSpan() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.TimeSpan).TypeHandle);
        }

        private void StaticInitializer_13_HeaderControl() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.HeaderControl).TypeHandle);
        }

        private void StaticInitializer_16_PinControl() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.PinControl).TypeHandle);
        }

        private void StaticInitializer_17_ICommand() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Windows.Input.ICommand).TypeHandle);
        }

        private void StaticInitializer_18_MainMenuControl() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.MainMenuControl).TypeHandle);
        }

        private void StaticInitializer_19_WallpaperControl() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.WallpaperControl).TypeHandle);
        }

        private void StaticInitializer_20_TitleBar() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.TitleBar).TypeHandle);
        }

        private void StaticInitializer_22_Array() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Array).TypeHandle);
        }

        private void StaticInitializer_23_NavigationModel() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Shared.Models.NavigationModel).TypeHandle);
        }

        private void StaticInitializer_24_Type() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Type).TypeHandle);
        }

        private void StaticInitializer_25_MemberInfo() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Reflection.MemberInfo).TypeHandle);
        }

        private void StaticInitializer_27_IEnumerable() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IEnumerable<global::BRALEREX.ElneRa.Shared.Models.Organization>).TypeHandle);
        }

        private void StaticInitializer_28_MainWindow() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ElneRa.WinUI.MainWindow).TypeHandle);
        }

        private void StaticInitializer_30_Byte() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Byte).TypeHandle);
        }

        private void StaticInitializer_31_Thickness() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Thickness).TypeHandle);
        }

        private void StaticInitializer_36_AnimatedIcon() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.AnimatedIcon).TypeHandle);
        }

        private void StaticInitializer_38_IAnimatedVisualSource2() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.IAnimatedVisualSource2).TypeHandle);
        }

        private void StaticInitializer_41_ProgressBar() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressBar).TypeHandle);
        }

        private void StaticInitializer_43_ProgressBarTemplateSettings() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressBarTemplateSettings).TypeHandle);
        }

        private void StaticInitializer_45_BasePageClass() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ElneRa.WinUI.Views.BasePageClass).TypeHandle);
        }

        private void StaticInitializer_47_BoolToVisibilityConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.BoolToVisibilityConverter).TypeHandle);
        }

        private void StaticInitializer_48_InvertedBoolToVisibilityConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.InvertedBoolToVisibilityConverter).TypeHandle);
        }

        private void StaticInitializer_49_InvertedBoolConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.InvertedBoolConverter).TypeHandle);
        }

        private void StaticInitializer_50_UpperCaseConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.UpperCaseConverter).TypeHandle);
        }

        private void StaticInitializer_51_AssignBoltCompleteViewModel() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ElneRa.WinUI.ViewModels.AssignBoltCompleteViewModel).TypeHandle);
        }

        private void StaticInitializer_52_ObservableObject() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.ComponentModel.ObservableObject).TypeHandle);
        }

        private void StaticInitializer_53_BoltReadDto() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto).TypeHandle);
        }

        private void StaticInitializer_54_IRelayCommand() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.IRelayCommand).TypeHandle);
        }

        private void StaticInitializer_55_TrySuccessIndicatorControl() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.TrySuccessIndicatorControl).TypeHandle);
        }

        private void StaticInitializer_56_AssignBoltCompletePage() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ElneRa.WinUI.Views.Bolt.AssignBoltCompletePage).TypeHandle);
        }

        private void StaticInitializer_57_AssignBoltViewModel() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ElneRa.WinUI.ViewModels.AssignBoltViewModel).TypeHandle);
        }

        private void StaticInitializer_58_List() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.List<global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto>).TypeHandle);
        }

        private void StaticInitializer_59_BoltDiameter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter).TypeHandle);
        }

        private void StaticInitializer_60_Enum() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Enum).TypeHandle);
        }

        private void StaticInitializer_61_BoltType() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.TaggedHardware.BoltType).TypeHandle);
        }

        private void StaticInitializer_62_Material() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.TaggedHardware.Material).TypeHandle);
        }

        private void StaticInitializer_63_MaterialFactors() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.TaggedHardware.MaterialFactors).TypeHandle);
        }

        private void StaticInitializer_64_ManufacturingDetailsDto() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.TaggedHardware.ManufacturingDetailsDto).TypeHandle);
        }

        private void StaticInitializer_65_TraceabilityTagDto() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.TaggedHardware.TraceabilityTagDto).TypeHandle);
        }

        private void StaticInitializer_66_ICollection() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.ICollection<global::BRALEREX.ElneRa.Http.TaggedHardware.TraceabilityTagDto>).TypeHandle);
        }

        private void StaticInitializer_67_ICollection() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.ICollection<global::BRALEREX.ElneRa.Http.TaggedHardware.MeasurementRecordReadDto>).TypeHandle);
        }

        private void StaticInitializer_68_MeasurementRecordReadDto() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.TaggedHardware.MeasurementRecordReadDto).TypeHandle);
        }

        private void StaticInitializer_69_MeasurementType() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.TaggedHardware.MeasurementType).TypeHandle);
        }

        private void StaticInitializer_70_Location() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.TaggedHardware.Location).TypeHandle);
        }

        private void StaticInitializer_71_ReadingDataDto() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.TaggedHardware.ReadingDataDto).TypeHandle);
        }

        private void StaticInitializer_72_NormalizedReadingDto() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.TaggedHardware.NormalizedReadingDto).TypeHandle);
        }

        private void StaticInitializer_73_DateTimeOffset() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.DateTimeOffset).TypeHandle);
        }

        private void StaticInitializer_74_MeasurementSource() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.TaggedHardware.MeasurementSource).TypeHandle);
        }

        private void StaticInitializer_75_AssignmentDto() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.TaggedHardware.AssignmentDto).TypeHandle);
        }

        private void StaticInitializer_76_Nullable() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Nullable<global::System.DateTimeOffset>).TypeHandle);
        }

        private void StaticInitializer_77_BoltConstraintsDto() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.Structure.BoltConstraintsDto).TypeHandle);
        }

        private void StaticInitializer_78_ICollection() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.ICollection<global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto>).TypeHandle);
        }

        private void StaticInitializer_79_IEnumerable() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IEnumerable<int>).TypeHandle);
        }

        private void StaticInitializer_80_IAsyncRelayCommand() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<string>).TypeHandle);
        }

        private void StaticInitializer_81_StringNullOrEmptyOpacityConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.StringNullOrEmptyOpacityConverter).TypeHandle);
        }

        private void StaticInitializer_82_StringToVisibilityConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.StringToVisibilityConverter).TypeHandle);
        }

        private void StaticInitializer_83_ListToConjunctionStringConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.ListToConjunctionStringConverter).TypeHandle);
        }

        private void StaticInitializer_84_ColonSuffixConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.ColonSuffixConverter).TypeHandle);
        }

        private void StaticInitializer_85_FormatMaterialConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.FormatMaterialConverter).TypeHandle);
        }

        private void StaticInitializer_86_FormatBoltDiameterConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.FormatBoltDiameterConverter).TypeHandle);
        }

        private void StaticInitializer_87_FormatBoltTypeConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.FormatBoltTypeConverter).TypeHandle);
        }

        private void StaticInitializer_88_ListToBoolConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.ListToBoolConverter).TypeHandle);
        }

        private void StaticInitializer_89_BoltNumberAccessibilityConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.BoltNumberAccessibilityConverter).TypeHandle);
        }

        private void StaticInitializer_90_ContentDialogControl() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.ContentDialogControl).TypeHandle);
        }

        private void StaticInitializer_91_LanbeTraControl() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Hardware.Controls.LanbeTraControl).TypeHandle);
        }

        private void StaticInitializer_93_RenderDemonstrationControl() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.RenderDemonstrationControl).TypeHandle);
        }

        private void StaticInitializer_94_BoltFlowLoopIndicator() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.BoltFlowLoopIndicator).TypeHandle);
        }

        private void StaticInitializer_95_ObservableCollection() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<global::BRALEREX.ElneRa.Components.Controls.BoltAndIndex>).TypeHandle);
        }

        private void StaticInitializer_96_Collection() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<global::BRALEREX.ElneRa.Components.Controls.BoltAndIndex>).TypeHandle);
        }

        private void StaticInitializer_97_BoltAndIndex() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.BoltAndIndex).TypeHandle);
        }

        private void StaticInitializer_98_AssignBoltPage() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ElneRa.WinUI.Views.Bolt.AssignBoltPage).TypeHandle);
        }

        private void StaticInitializer_99_BatchInformationViewModel() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ElneRa.WinUI.ViewModels.BatchInformationViewModel).TypeHandle);
        }

        private void StaticInitializer_100_BoltDiameter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.Structure.BoltDiameter).TypeHandle);
        }

        private void StaticInitializer_101_Material() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.Structure.Material).TypeHandle);
        }

        private void StaticInitializer_102_BoltType() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.Structure.BoltType).TypeHandle);
        }

        private void StaticInitializer_103_CalibrationViewModel() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.ViewModels.CalibrationViewModel).TypeHandle);
        }

        private void StaticInitializer_104_MultiMaxSettingsViewModel() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxSettingsViewModel).TypeHandle);
        }

        private void StaticInitializer_105_IRelayCommand() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.IRelayCommand<global::BRALEREX.ElneRa.Components.ViewModels.SensorScanResultViewModel>).TypeHandle);
        }

        private void StaticInitializer_106_DoubleFormatter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.DoubleFormatter).TypeHandle);
        }

        private void StaticInitializer_107_StringToTypeConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.StringToTypeConverter).TypeHandle);
        }

        private void StaticInitializer_108_BoolNullOrEmptyToObjectConverter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.BoolNullOrEmptyToObjectConverter).TypeHandle);
        }

        private void StaticInitializer_109_ScrollView() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollView).TypeHandle);
        }

        private void StaticInitializer_113_ScrollingScrollMode() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingScrollMode).TypeHandle);
        }

        private void StaticInitializer_114_ScrollingContentOrientation() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation).TypeHandle);
        }

        private void StaticInitializer_115_CompositionPropertySet() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Composition.CompositionPropertySet).TypeHandle);
        }

        private void StaticInitializer_116_CompositionObject() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Composition.CompositionObject).TypeHandle);
        }

        private void StaticInitializer_117_ScrollingScrollBarVisibility() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingScrollBarVisibility).TypeHandle);
        }

        private void StaticInitializer_118_ScrollingChainMode() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingChainMode).TypeHandle);
        }

        private void StaticInitializer_119_ScrollingRailMode() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingRailMode).TypeHandle);
        }

        private void StaticInitializer_120_ScrollingInputKinds() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds).TypeHandle);
        }

        private void StaticInitializer_121_ScrollPresenter() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.Primitives.ScrollPresenter).TypeHandle);
        }

        private void StaticInitializer_123_ScrollingInteractionState() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState).TypeHandle);
        }

        private void StaticInitializer_125_ScrollingZoomMode() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingZoomMode).TypeHandle);
        }

        private void StaticInitializer_126_DirectEnumValueControl() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.DirectEnumValueControl).TypeHandle);
        }

    }
}

#pragma warning restore 0103
#pragma warning restore 0108
#pragma warning restore 0162
#pragma warning restore 0219
#pragma warning restore 0414
#pragma warning restore 1998
