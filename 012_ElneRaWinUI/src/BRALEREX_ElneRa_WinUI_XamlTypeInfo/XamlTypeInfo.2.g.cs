#pragma warning disable 1591

namespace ElneRa.WinUI.BRALEREX_ElneRa_WinUI_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private void set_238_SimpleNumberValueControl_Value(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     caster.Value = (double)Value;
}

        private object get_239_SimpleNumberValueControl_Orientation(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     return caster.Orientation;
}

        private void set_239_SimpleNumberValueControl_Orientation(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     caster.Orientation = (global::Microsoft.UI.Xaml.Controls.Orientation)Value;
}

        private object get_240_SimpleNumberValueControl_Placeholder(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     return caster.Placeholder;
}

        private void set_240_SimpleNumberValueControl_Placeholder(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     caster.Placeholder = (string)Value;
}

        private object get_241_SimpleNumberValueControl_Minimum(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     return caster.Minimum;
}

        private void set_241_SimpleNumberValueControl_Minimum(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     caster.Minimum = (double)Value;
}

        private object get_242_SimpleNumberValueControl_Maximum(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     return caster.Maximum;
}

        private void set_242_SimpleNumberValueControl_Maximum(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     caster.Maximum = (double)Value;
}

        private object get_243_SimpleNumberValueControl_ShowZero(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     return caster.ShowZero;
}

        private void set_243_SimpleNumberValueControl_ShowZero(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     caster.ShowZero = (bool)Value;
}

        private object get_244_SimpleNumberValueControl_HorizontalTitleSize(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     return caster.HorizontalTitleSize;
}

        private void set_244_SimpleNumberValueControl_HorizontalTitleSize(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     caster.HorizontalTitleSize = (global::Microsoft.UI.Xaml.GridLength)Value;
}

        private object get_245_SimpleNumberValueControl_AutoValueSize(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     return caster.AutoValueSize;
}

        private void set_245_SimpleNumberValueControl_AutoValueSize(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     caster.AutoValueSize = (bool)Value;
}

        private object get_246_SimpleNumberValueControl_ReadOnly(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     return caster.ReadOnly;
}

        private void set_246_SimpleNumberValueControl_ReadOnly(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl caster = (global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance;
                     caster.ReadOnly = (bool)Value;
}

        private object get_247_HardwareCollectionViewModel_SelectedBolt(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.SelectedBolt;
}

        private void set_247_HardwareCollectionViewModel_SelectedBolt(object instance, object Value)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     caster.SelectedBolt = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)Value;
}

        private object get_248_HardwareCollectionViewModel_HasSelectedBolt(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.HasSelectedBolt;
}

        private object get_249_HardwareCollectionViewModel_SelectedBoltHasRealBolt(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.SelectedBoltHasRealBolt;
}

        private object get_250_HardwareCollectionViewModel_SelectedBoltIsAssigned(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.SelectedBoltIsAssigned;
}

        private object get_251_HardwareCollectionViewModel_CanAssignSelectedBolt(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.CanAssignSelectedBolt;
}

        private object get_252_HardwareCollectionViewModel_CanMeasureSelectedBolt(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.CanMeasureSelectedBolt;
}

        private object get_253_HardwareCollectionViewModel_CanReplaceOrUnassignSelectedBolt(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.CanReplaceOrUnassignSelectedBolt;
}

        private object get_254_HardwareCollectionViewModel_HardwareCollectionId(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.HardwareCollectionId;
}

        private void set_254_HardwareCollectionViewModel_HardwareCollectionId(object instance, object Value)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     caster.HardwareCollectionId = (string)Value;
}

        private object get_255_HardwareCollectionViewModel_Bolts(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.Bolts;
}

        private void set_255_HardwareCollectionViewModel_Bolts(object instance, object Value)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     caster.Bolts = (global::System.Collections.Generic.ICollection<global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto>)Value;
}

        private object get_256_HardwareCollectionViewModel_HardwareCollection(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.HardwareCollection;
}

        private void set_256_HardwareCollectionViewModel_HardwareCollection(object instance, object Value)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     caster.HardwareCollection = (global::BRALEREX.ElneRa.Http.Structure.BoltConnectionReadDto)Value;
}

        private object get_257_HardwareCollectionViewModel_GroupConstraints(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.GroupConstraints;
}

        private void set_257_HardwareCollectionViewModel_GroupConstraints(object instance, object Value)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     caster.GroupConstraints = (global::BRALEREX.ElneRa.Http.Structure.BoltConstraintsDto)Value;
}

        private object get_258_HardwareCollectionViewModel_BoltDetails(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.BoltDetails;
}

        private void set_258_HardwareCollectionViewModel_BoltDetails(object instance, object Value)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     caster.BoltDetails = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltConnectionBoltDetailsDto)Value;
}

        private object get_259_HardwareCollectionViewModel_CharacteristicPretensionFromDate(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.CharacteristicPretensionFromDate;
}

        private void set_259_HardwareCollectionViewModel_CharacteristicPretensionFromDate(object instance, object Value)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     caster.CharacteristicPretensionFromDate = (global::System.Nullable<global::System.DateTimeOffset>)Value;
}

        private object get_260_HardwareCollectionViewModel_CharacteristicPretensionToDate(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.CharacteristicPretensionToDate;
}

        private void set_260_HardwareCollectionViewModel_CharacteristicPretensionToDate(object instance, object Value)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     caster.CharacteristicPretensionToDate = (global::System.Nullable<global::System.DateTimeOffset>)Value;
}

        private object get_261_HardwareCollectionViewModel_CanExecuteBoltActions(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.CanExecuteBoltActions;
}

        private void set_261_HardwareCollectionViewModel_CanExecuteBoltActions(object instance, object Value)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     caster.CanExecuteBoltActions = (bool)Value;
}

        private object get_262_HardwareCollectionViewModel_ShowBoltConnectionDetails(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.ShowBoltConnectionDetails;
}

        private void set_262_HardwareCollectionViewModel_ShowBoltConnectionDetails(object instance, object Value)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     caster.ShowBoltConnectionDetails = (bool)Value;
}

        private object get_263_HardwareCollectionViewModel_ShowLoading(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.ShowLoading;
}

        private void set_263_HardwareCollectionViewModel_ShowLoading(object instance, object Value)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     caster.ShowLoading = (bool)Value;
}

        private object get_264_HardwareCollectionViewModel_GoBackAction(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.GoBackAction;
}

        private void set_264_HardwareCollectionViewModel_GoBackAction(object instance, object Value)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     caster.GoBackAction = (global::System.Action)Value;
}

        private object get_265_HardwareCollectionViewModel_OnInitializedAction(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.OnInitializedAction;
}

        private void set_265_HardwareCollectionViewModel_OnInitializedAction(object instance, object Value)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     caster.OnInitializedAction = (global::System.Action)Value;
}

        private object get_266_HardwareCollectionViewModel_BoltDisplayShowAltBackground(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.BoltDisplayShowAltBackground;
}

        private void set_266_HardwareCollectionViewModel_BoltDisplayShowAltBackground(object instance, object Value)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     caster.BoltDisplayShowAltBackground = (bool)Value;
}

        private object get_267_HardwareCollectionViewModel_AssignSelectedBoltCommand(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.AssignSelectedBoltCommand;
}

        private object get_268_HardwareCollectionViewModel_MeasureSelectedBoltCommand(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.MeasureSelectedBoltCommand;
}

        private object get_269_HardwareCollectionViewModel_ReplaceTagOfSelectedBoltCommand(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.ReplaceTagOfSelectedBoltCommand;
}

        private object get_270_HardwareCollectionViewModel_UnassignSelectedBoltCommand(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.UnassignSelectedBoltCommand;
}

        private object get_271_HardwareCollectionViewModel_GoBackCommand(object instance)
{
global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel caster = (global::ElneRa.WinUI.ViewModels.HardwareCollectionViewModel)instance;
                     return caster.GoBackCommand;
}

        private object get_272_BoltIsCurrentConverter_SelectedBolt(object instance)
{
global::BRALEREX.ElneRa.Components.Converters.BoltIsCurrentConverter caster = (global::BRALEREX.ElneRa.Components.Converters.BoltIsCurrentConverter)instance;
                     return caster.SelectedBolt;
}

        private void set_272_BoltIsCurrentConverter_SelectedBolt(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Converters.BoltIsCurrentConverter caster = (global::BRALEREX.ElneRa.Components.Converters.BoltIsCurrentConverter)instance;
                     caster.SelectedBolt = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)Value;
}

        private object get_273_BoolToBrushConverter_FalseBrush(object instance)
{
global::BRALEREX.ElneRa.Components.Converters.BoolToBrushConverter caster = (global::BRALEREX.ElneRa.Components.Converters.BoolToBrushConverter)instance;
                     return caster.FalseBrush;
}

        private void set_273_BoolToBrushConverter_FalseBrush(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Converters.BoolToBrushConverter caster = (global::BRALEREX.ElneRa.Components.Converters.BoolToBrushConverter)instance;
                     caster.FalseBrush = (global::Microsoft.UI.Xaml.Media.Brush)Value;
}

        private object get_274_BoolToBrushConverter_TrueBrush(object instance)
{
global::BRALEREX.ElneRa.Components.Converters.BoolToBrushConverter caster = (global::BRALEREX.ElneRa.Components.Converters.BoolToBrushConverter)instance;
                     return caster.TrueBrush;
}

        private void set_274_BoolToBrushConverter_TrueBrush(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Converters.BoolToBrushConverter caster = (global::BRALEREX.ElneRa.Components.Converters.BoolToBrushConverter)instance;
                     caster.TrueBrush = (global::Microsoft.UI.Xaml.Media.Brush)Value;
}

        private object get_275_BoltDisplay_Bolt(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.Bolt;
}

        private void set_275_BoltDisplay_Bolt(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.Bolt = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)Value;
}

        private object get_276_BoltDisplay_ForceHideDetails(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.ForceHideDetails;
}

        private void set_276_BoltDisplay_ForceHideDetails(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.ForceHideDetails = (bool)Value;
}

        private object get_277_BoltDisplay_HideHeader(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.HideHeader;
}

        private void set_277_BoltDisplay_HideHeader(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.HideHeader = (bool)Value;
}

        private object get_278_BoltDisplay_ShowDetails(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.ShowDetails;
}

        private void set_278_BoltDisplay_ShowDetails(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.ShowDetails = (bool)Value;
}

        private object get_279_BoltDisplay_Theme(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.Theme;
}

        private void set_279_BoltDisplay_Theme(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.Theme = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme)Value;
}

        private object get_280_BoltDisplay_CanSelect(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.CanSelect;
}

        private void set_280_BoltDisplay_CanSelect(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.CanSelect = (bool)Value;
}

        private object get_281_BoltDisplay_ShowCollection(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.ShowCollection;
}

        private void set_281_BoltDisplay_ShowCollection(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.ShowCollection = (bool)Value;
}

        private object get_282_BoltDisplay_Index(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.Index;
}

        private void set_282_BoltDisplay_Index(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.Index = (global::System.Nullable<int>)Value;
}

        private object get_283_BoltDisplay_ImageOverride(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.ImageOverride;
}

        private void set_283_BoltDisplay_ImageOverride(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.ImageOverride = (string)Value;
}

        private object get_284_BoltDisplay_TileImage(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.TileImage;
}

        private object get_285_BoltDisplay_DisplayLabel(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.DisplayLabel;
}

        private object get_286_BoltDisplay_DisplayTitle(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.DisplayTitle;
}

        private object get_287_BoltDisplay_TitlePrefix(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.TitlePrefix;
}

        private void set_287_BoltDisplay_TitlePrefix(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.TitlePrefix = (string)Value;
}

        private object get_288_BoltDisplay_Label(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.Label;
}

        private void set_288_BoltDisplay_Label(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.Label = (string)Value;
}

        private object get_289_BoltDisplay_ShowDescription(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.ShowDescription;
}

        private void set_289_BoltDisplay_ShowDescription(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.ShowDescription = (bool)Value;
}

        private object get_290_BoltDisplay_MinTitleHeight(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.MinTitleHeight;
}

        private void set_290_BoltDisplay_MinTitleHeight(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.MinTitleHeight = (double)Value;
}

        private object get_291_BoltDisplay_MaxTitleHeight(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.MaxTitleHeight;
}

        private void set_291_BoltDisplay_MaxTitleHeight(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.MaxTitleHeight = (double)Value;
}

        private object get_292_BoltDisplay_ShowDetailsChrevron(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.ShowDetailsChrevron;
}

        private void set_292_BoltDisplay_ShowDetailsChrevron(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.ShowDetailsChrevron = (bool)Value;
}

        private object get_293_BoltDisplay_DetailsPadding(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.DetailsPadding;
}

        private void set_293_BoltDisplay_DetailsPadding(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.DetailsPadding = (global::Microsoft.UI.Xaml.Thickness)Value;
}

        private object get_294_BoltDisplay_TileMinWidth(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.TileMinWidth;
}

        private void set_294_BoltDisplay_TileMinWidth(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.TileMinWidth = (double)Value;
}

        private object get_295_BoltDisplay_DetailsShownCommand(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.DetailsShownCommand;
}

        private void set_295_BoltDisplay_DetailsShownCommand(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.DetailsShownCommand = (global::System.Windows.Input.ICommand)Value;
}

        private object get_296_BoltDisplay_DetailsHiddenCommand(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     return caster.DetailsHiddenCommand;
}

        private void set_296_BoltDisplay_DetailsHiddenCommand(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.BoltDisplay caster = (global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance;
                     caster.DetailsHiddenCommand = (global::System.Windows.Input.ICommand)Value;
}

        private object get_297_InfoLabel_Title(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     return caster.Title;
}

        private void set_297_InfoLabel_Title(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     caster.Title = (string)Value;
}

        private object get_298_InfoLabel_Value(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     return caster.Value;
}

        private void set_298_InfoLabel_Value(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     caster.Value = (string)Value;
}

        private object get_299_InfoLabel_ValueSuffix(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     return caster.ValueSuffix;
}

        private void set_299_InfoLabel_ValueSuffix(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     caster.ValueSuffix = (string)Value;
}

        private object get_300_InfoLabel_NoValueFallback(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     return caster.NoValueFallback;
}

        private void set_300_InfoLabel_NoValueFallback(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     caster.NoValueFallback = (string)Value;
}

        private object get_301_InfoLabel_DisplayValue(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     return caster.DisplayValue;
}

        private object get_302_InfoLabel_ValueTextWrapping(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     return caster.ValueTextWrapping;
}

        private void set_302_InfoLabel_ValueTextWrapping(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     caster.ValueTextWrapping = (global::Microsoft.UI.Xaml.TextWrapping)Value;
}

        private object get_303_InfoLabel_Orientation(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     return caster.Orientation;
}

        private void set_303_InfoLabel_Orientation(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     caster.Orientation = (global::Microsoft.UI.Xaml.Controls.Orientation)Value;
}

        private object get_304_InfoLabel_HorizontalTitleSize(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     return caster.HorizontalTitleSize;
}

        private void set_304_InfoLabel_HorizontalTitleSize(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     caster.HorizontalTitleSize = (global::Microsoft.UI.Xaml.GridLength)Value;
}

        private object get_305_InfoLabel_AutoValueSize(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     return caster.AutoValueSize;
}

        private void set_305_InfoLabel_AutoValueSize(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.InfoLabel caster = (global::BRALEREX.ElneRa.Components.Controls.InfoLabel)instance;
                     caster.AutoValueSize = (bool)Value;
}

        private object get_306_TileDisplayControl_Title(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     return caster.Title;
}

        private void set_306_TileDisplayControl_Title(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     caster.Title = (object)Value;
}

        private object get_307_TileDisplayControl_Details(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     return caster.Details;
}

        private void set_307_TileDisplayControl_Details(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     caster.Details = (object)Value;
}

        private object get_308_TileDisplayControl_Menu(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     return caster.Menu;
}

        private object get_309_TileDisplayMenuItem_Title(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance;
                     return caster.Title;
}

        private void set_309_TileDisplayMenuItem_Title(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance;
                     caster.Title = (string)Value;
}

        private object get_310_TileDisplayMenuItem_Icon(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance;
                     return caster.Icon;
}

        private void set_310_TileDisplayMenuItem_Icon(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance;
                     caster.Icon = (string)Value;
}

        private object get_311_TileDisplayMenuItem_Command(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance;
                     return caster.Command;
}

        private void set_311_TileDisplayMenuItem_Command(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance;
                     caster.Command = (global::System.Windows.Input.ICommand)Value;
}

        private object get_312_TileDisplayMenuItem_CommandParameter(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance;
                     return caster.CommandParameter;
}

        private void set_312_TileDisplayMenuItem_CommandParameter(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance;
                     caster.CommandParameter = (object)Value;
}

        private object get_313_TileDisplayMenuItem_IsEnabled(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance;
                     return caster.IsEnabled;
}

        private void set_313_TileDisplayMenuItem_IsEnabled(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance;
                     caster.IsEnabled = (bool)Value;
}

        private object get_314_TileDisplayControl_Theme(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     return caster.Theme;
}

        private void set_314_TileDisplayControl_Theme(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     caster.Theme = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme)Value;
}

        private object get_315_TileDisplayControl_ClickCommand(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     return caster.ClickCommand;
}

        private void set_315_TileDisplayControl_ClickCommand(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     caster.ClickCommand = (global::System.Windows.Input.ICommand)Value;
}

        private object get_316_TileDisplayControl_ClickCommandParameter(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     return caster.ClickCommandParameter;
}

        private void set_316_TileDisplayControl_ClickCommandParameter(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     caster.ClickCommandParameter = (object)Value;
}

        private object get_317_TileDisplayControl_Image(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     return caster.Image;
}

        private void set_317_TileDisplayControl_Image(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     caster.Image = (string)Value;
}

        private object get_318_TileDisplayControl_MaxImageHeight(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     return caster.MaxImageHeight;
}

        private void set_318_TileDisplayControl_MaxImageHeight(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     caster.MaxImageHeight = (double)Value;
}

        private object get_319_TileDisplayControl_ShowImageInTitle(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     return caster.ShowImageInTitle;
}

        private void set_319_TileDisplayControl_ShowImageInTitle(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     caster.ShowImageInTitle = (bool)Value;
}

        private object get_320_TileDisplayControl_Label(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     return caster.Label;
}

        private void set_320_TileDisplayControl_Label(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     caster.Label = (string)Value;
}

        private object get_321_TileDisplayControl_MinTitleHeight(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     return caster.MinTitleHeight;
}

        private void set_321_TileDisplayControl_MinTitleHeight(object instance, object Value)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     caster.MinTitleHeight = (double)Value;
}

        private object get_322_TileDisplayControl_MaxTitleHeight(object instance)
{
global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl caster = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance;
                     return caster.MaxTitleHeight;
}
    }
}
