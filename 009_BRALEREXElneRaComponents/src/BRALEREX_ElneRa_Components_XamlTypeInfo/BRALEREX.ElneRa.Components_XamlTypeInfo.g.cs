namespace BRALEREX.ElneRa.Components.BRALEREX_ElneRa_Components_XamlTypeInfo
{
    /// <summary>
    /// XamlTypeInfoProvider
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class XamlTypeInfoProvider
    {

        // get_ Method for Property 'ShowValues' on Type 'QualityRangeSelector'.
        private global::System.Object get_662_QualityRangeSelector_ShowValues(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.QualityRangeSelector)instance).ShowValues;
        }

        // set_ Method for Property 'ShowValues' on Type 'QualityRangeSelector'.
        private void set_662_QualityRangeSelector_ShowValues(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.QualityRangeSelector)instance).ShowValues = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'HasNeutralRange' on Type 'QualityRangeSelector'.
        private global::System.Object get_663_QualityRangeSelector_HasNeutralRange(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.QualityRangeSelector)instance).HasNeutralRange;
        }

        // set_ Method for Property 'HasNeutralRange' on Type 'QualityRangeSelector'.
        private void set_663_QualityRangeSelector_HasNeutralRange(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.QualityRangeSelector)instance).HasNeutralRange = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'ValueSuffix' on Type 'QualityRangeSelector'.
        private global::System.Object get_664_QualityRangeSelector_ValueSuffix(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.QualityRangeSelector)instance).ValueSuffix;
        }

        // set_ Method for Property 'ValueSuffix' on Type 'QualityRangeSelector'.
        private void set_664_QualityRangeSelector_ValueSuffix(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.QualityRangeSelector)instance).ValueSuffix = (global::System.String)Value;
        }

        // get_ Method for Property 'Summary' on Type 'QualityScoreDetailsControl'.
        private global::System.Object get_665_QualityScoreDetailsControl_Summary(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.QualityScoreDetailsControl)instance).Summary;
        }

        // set_ Method for Property 'Summary' on Type 'QualityScoreDetailsControl'.
        private void set_665_QualityScoreDetailsControl_Summary(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.QualityScoreDetailsControl)instance).Summary = (global::System.String)Value;
        }

        // get_ Method for Property 'CurrentValue' on Type 'QualityScoreDetailsControl'.
        private global::System.Object get_666_QualityScoreDetailsControl_CurrentValue(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.QualityScoreDetailsControl)instance).CurrentValue;
        }

        // set_ Method for Property 'CurrentValue' on Type 'QualityScoreDetailsControl'.
        private void set_666_QualityScoreDetailsControl_CurrentValue(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.QualityScoreDetailsControl)instance).CurrentValue = (global::System.String)Value;
        }

        // get_ Method for Property 'ErrorText' on Type 'QualityScoreDetailsControl'.
        private global::System.Object get_667_QualityScoreDetailsControl_ErrorText(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.QualityScoreDetailsControl)instance).ErrorText;
        }

        // set_ Method for Property 'ErrorText' on Type 'QualityScoreDetailsControl'.
        private void set_667_QualityScoreDetailsControl_ErrorText(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.QualityScoreDetailsControl)instance).ErrorText = (global::System.String)Value;
        }

        // get_ Method for Property 'NeutralText' on Type 'QualityScoreDetailsControl'.
        private global::System.Object get_668_QualityScoreDetailsControl_NeutralText(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.QualityScoreDetailsControl)instance).NeutralText;
        }

        // set_ Method for Property 'NeutralText' on Type 'QualityScoreDetailsControl'.
        private void set_668_QualityScoreDetailsControl_NeutralText(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.QualityScoreDetailsControl)instance).NeutralText = (global::System.String)Value;
        }

        // get_ Method for Property 'SuccessText' on Type 'QualityScoreDetailsControl'.
        private global::System.Object get_669_QualityScoreDetailsControl_SuccessText(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.QualityScoreDetailsControl)instance).SuccessText;
        }

        // set_ Method for Property 'SuccessText' on Type 'QualityScoreDetailsControl'.
        private void set_669_QualityScoreDetailsControl_SuccessText(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.QualityScoreDetailsControl)instance).SuccessText = (global::System.String)Value;
        }

        // get_ Method for Property 'Title' on Type 'RangeGauge'.
        private global::System.Object get_670_RangeGauge_Title(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).Title;
        }

        // set_ Method for Property 'Title' on Type 'RangeGauge'.
        private void set_670_RangeGauge_Title(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).Title = (global::System.String)Value;
        }

        // get_ Method for Property 'PadValue' on Type 'RangeGauge'.
        private global::System.Object get_671_RangeGauge_PadValue(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).PadValue;
        }

        // set_ Method for Property 'PadValue' on Type 'RangeGauge'.
        private void set_671_RangeGauge_PadValue(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).PadValue = (global::System.Double)Value;
        }

        // get_ Method for Property 'PadPercent' on Type 'RangeGauge'.
        private global::System.Object get_672_RangeGauge_PadPercent(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).PadPercent;
        }

        // set_ Method for Property 'PadPercent' on Type 'RangeGauge'.
        private void set_672_RangeGauge_PadPercent(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).PadPercent = (global::System.Double)Value;
        }

        // get_ Method for Property 'MinValue' on Type 'RangeGauge'.
        private global::System.Object get_673_RangeGauge_MinValue(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).MinValue;
        }

        // set_ Method for Property 'MinValue' on Type 'RangeGauge'.
        private void set_673_RangeGauge_MinValue(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).MinValue = (global::System.Double)Value;
        }

        // get_ Method for Property 'MaxValue' on Type 'RangeGauge'.
        private global::System.Object get_674_RangeGauge_MaxValue(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).MaxValue;
        }

        // set_ Method for Property 'MaxValue' on Type 'RangeGauge'.
        private void set_674_RangeGauge_MaxValue(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).MaxValue = (global::System.Double)Value;
        }

        // get_ Method for Property 'Value' on Type 'RangeGauge'.
        private global::System.Object get_675_RangeGauge_Value(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).Value;
        }

        // set_ Method for Property 'Value' on Type 'RangeGauge'.
        private void set_675_RangeGauge_Value(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).Value = (global::System.Double)Value;
        }

        // get_ Method for Property 'Unit' on Type 'RangeGauge'.
        private global::System.Object get_676_RangeGauge_Unit(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).Unit;
        }

        // set_ Method for Property 'Unit' on Type 'RangeGauge'.
        private void set_676_RangeGauge_Unit(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).Unit = (global::System.String)Value;
        }

        // get_ Method for Property 'MinPercent' on Type 'RangeGauge'.
        private global::System.Object get_677_RangeGauge_MinPercent(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).MinPercent;
        }

        // get_ Method for Property 'MaxPercent' on Type 'RangeGauge'.
        private global::System.Object get_678_RangeGauge_MaxPercent(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).MaxPercent;
        }

        // get_ Method for Property 'ValuePercent' on Type 'RangeGauge'.
        private global::System.Object get_679_RangeGauge_ValuePercent(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).ValuePercent;
        }

        // get_ Method for Property 'ValuePercentOffset' on Type 'RangeGauge'.
        private global::System.Object get_680_RangeGauge_ValuePercentOffset(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.RangeGauge)instance).ValuePercentOffset;
        }

        // get_ Method for Property 'IsEnabled' on Type 'ScrollViewMoreIndicators'.
        private global::System.Object get_681_ScrollViewMoreIndicators_IsEnabled(global::System.Object instance) 
        { 
            return (global::System.Object) global::BRALEREX.ElneRa.Components.Controls.ScrollViewMoreIndicators.GetIsEnabled((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }

        // set_ Method for Property 'IsEnabled' on Type 'ScrollViewMoreIndicators'.
        private void set_681_ScrollViewMoreIndicators_IsEnabled(global::System.Object instance, global::System.Object Value) 
        { 
            global::BRALEREX.ElneRa.Components.Controls.ScrollViewMoreIndicators.SetIsEnabled((global::Microsoft.UI.Xaml.DependencyObject)instance, (global::System.Boolean)Value);
        }

        // get_ Method for Property 'TopIndicator' on Type 'ScrollViewMoreIndicators'.
        private global::System.Object get_682_ScrollViewMoreIndicators_TopIndicator(global::System.Object instance) 
        { 
            return (global::System.Object) global::BRALEREX.ElneRa.Components.Controls.ScrollViewMoreIndicators.GetTopIndicator((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }

        // set_ Method for Property 'TopIndicator' on Type 'ScrollViewMoreIndicators'.
        private void set_682_ScrollViewMoreIndicators_TopIndicator(global::System.Object instance, global::System.Object Value) 
        { 
            global::BRALEREX.ElneRa.Components.Controls.ScrollViewMoreIndicators.SetTopIndicator((global::Microsoft.UI.Xaml.DependencyObject)instance, (global::Microsoft.UI.Xaml.UIElement)Value);
        }

        // get_ Method for Property 'BottomIndicator' on Type 'ScrollViewMoreIndicators'.
        private global::System.Object get_683_ScrollViewMoreIndicators_BottomIndicator(global::System.Object instance) 
        { 
            return (global::System.Object) global::BRALEREX.ElneRa.Components.Controls.ScrollViewMoreIndicators.GetBottomIndicator((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }

        // set_ Method for Property 'BottomIndicator' on Type 'ScrollViewMoreIndicators'.
        private void set_683_ScrollViewMoreIndicators_BottomIndicator(global::System.Object instance, global::System.Object Value) 
        { 
            global::BRALEREX.ElneRa.Components.Controls.ScrollViewMoreIndicators.SetBottomIndicator((global::Microsoft.UI.Xaml.DependencyObject)instance, (global::Microsoft.UI.Xaml.UIElement)Value);
        }

        // get_ Method for Property 'Text' on Type 'SearchControl'.
        private global::System.Object get_684_SearchControl_Text(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SearchControl)instance).Text;
        }

        // set_ Method for Property 'Text' on Type 'SearchControl'.
        private void set_684_SearchControl_Text(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SearchControl)instance).Text = (global::System.String)Value;
        }

        // get_ Method for Property 'Placeholder' on Type 'SearchControl'.
        private global::System.Object get_685_SearchControl_Placeholder(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SearchControl)instance).Placeholder;
        }

        // set_ Method for Property 'Placeholder' on Type 'SearchControl'.
        private void set_685_SearchControl_Placeholder(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SearchControl)instance).Placeholder = (global::System.String)Value;
        }

        // get_ Method for Property 'DebounceMilliseconds' on Type 'SearchControl'.
        private global::System.Object get_686_SearchControl_DebounceMilliseconds(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SearchControl)instance).DebounceMilliseconds;
        }

        // set_ Method for Property 'DebounceMilliseconds' on Type 'SearchControl'.
        private void set_686_SearchControl_DebounceMilliseconds(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SearchControl)instance).DebounceMilliseconds = (global::System.Int32)Value;
        }

        // get_ Method for Property 'Sensor' on Type 'SensorDisplay'.
        private global::System.Object get_687_SensorDisplay_Sensor(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SensorDisplay)instance).Sensor;
        }

        // set_ Method for Property 'Sensor' on Type 'SensorDisplay'.
        private void set_687_SensorDisplay_Sensor(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SensorDisplay)instance).Sensor = (global::BRALEREX.ElneRa.Http.TaggedHardware.SensorReadDto)Value;
        }

        // get_ Method for Property 'ShowDetails' on Type 'SensorDisplay'.
        private global::System.Object get_688_SensorDisplay_ShowDetails(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SensorDisplay)instance).ShowDetails;
        }

        // set_ Method for Property 'ShowDetails' on Type 'SensorDisplay'.
        private void set_688_SensorDisplay_ShowDetails(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SensorDisplay)instance).ShowDetails = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'Theme' on Type 'SensorDisplay'.
        private global::System.Object get_689_SensorDisplay_Theme(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SensorDisplay)instance).Theme;
        }

        // set_ Method for Property 'Theme' on Type 'SensorDisplay'.
        private void set_689_SensorDisplay_Theme(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SensorDisplay)instance).Theme = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme)Value;
        }

        // get_ Method for Property 'DetailsPadding' on Type 'SensorDisplay'.
        private global::System.Object get_690_SensorDisplay_DetailsPadding(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SensorDisplay)instance).DetailsPadding;
        }

        // set_ Method for Property 'DetailsPadding' on Type 'SensorDisplay'.
        private void set_690_SensorDisplay_DetailsPadding(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SensorDisplay)instance).DetailsPadding = (global::Microsoft.UI.Xaml.Thickness)Value;
        }

        // get_ Method for Property 'DetailsShownCommand' on Type 'SensorDisplay'.
        private global::System.Object get_691_SensorDisplay_DetailsShownCommand(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SensorDisplay)instance).DetailsShownCommand;
        }

        // set_ Method for Property 'DetailsShownCommand' on Type 'SensorDisplay'.
        private void set_691_SensorDisplay_DetailsShownCommand(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SensorDisplay)instance).DetailsShownCommand = (global::System.Windows.Input.ICommand)Value;
        }

        // get_ Method for Property 'DetailsHiddenCommand' on Type 'SensorDisplay'.
        private global::System.Object get_692_SensorDisplay_DetailsHiddenCommand(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SensorDisplay)instance).DetailsHiddenCommand;
        }

        // set_ Method for Property 'DetailsHiddenCommand' on Type 'SensorDisplay'.
        private void set_692_SensorDisplay_DetailsHiddenCommand(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SensorDisplay)instance).DetailsHiddenCommand = (global::System.Windows.Input.ICommand)Value;
        }

        // get_ Method for Property 'Title' on Type 'SimpleNumberValueControl'.
        private global::System.Object get_693_SimpleNumberValueControl_Title(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).Title;
        }

        // set_ Method for Property 'Title' on Type 'SimpleNumberValueControl'.
        private void set_693_SimpleNumberValueControl_Title(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).Title = (global::System.String)Value;
        }

        // get_ Method for Property 'Value' on Type 'SimpleNumberValueControl'.
        private global::System.Object get_694_SimpleNumberValueControl_Value(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).Value;
        }

        // set_ Method for Property 'Value' on Type 'SimpleNumberValueControl'.
        private void set_694_SimpleNumberValueControl_Value(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).Value = (global::System.Double)Value;
        }

        // get_ Method for Property 'Minimum' on Type 'SimpleNumberValueControl'.
        private global::System.Object get_695_SimpleNumberValueControl_Minimum(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).Minimum;
        }

        // set_ Method for Property 'Minimum' on Type 'SimpleNumberValueControl'.
        private void set_695_SimpleNumberValueControl_Minimum(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).Minimum = (global::System.Double)Value;
        }

        // get_ Method for Property 'Maximum' on Type 'SimpleNumberValueControl'.
        private global::System.Object get_696_SimpleNumberValueControl_Maximum(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).Maximum;
        }

        // set_ Method for Property 'Maximum' on Type 'SimpleNumberValueControl'.
        private void set_696_SimpleNumberValueControl_Maximum(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).Maximum = (global::System.Double)Value;
        }

        // get_ Method for Property 'ShowZero' on Type 'SimpleNumberValueControl'.
        private global::System.Object get_697_SimpleNumberValueControl_ShowZero(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).ShowZero;
        }

        // set_ Method for Property 'ShowZero' on Type 'SimpleNumberValueControl'.
        private void set_697_SimpleNumberValueControl_ShowZero(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).ShowZero = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'Orientation' on Type 'SimpleNumberValueControl'.
        private global::System.Object get_698_SimpleNumberValueControl_Orientation(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).Orientation;
        }

        // set_ Method for Property 'Orientation' on Type 'SimpleNumberValueControl'.
        private void set_698_SimpleNumberValueControl_Orientation(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).Orientation = (global::Microsoft.UI.Xaml.Controls.Orientation)Value;
        }

        // get_ Method for Property 'HorizontalTitleSize' on Type 'SimpleNumberValueControl'.
        private global::System.Object get_699_SimpleNumberValueControl_HorizontalTitleSize(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).HorizontalTitleSize;
        }

        // set_ Method for Property 'HorizontalTitleSize' on Type 'SimpleNumberValueControl'.
        private void set_699_SimpleNumberValueControl_HorizontalTitleSize(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).HorizontalTitleSize = (global::Microsoft.UI.Xaml.GridLength)Value;
        }

        // get_ Method for Property 'AutoValueSize' on Type 'SimpleNumberValueControl'.
        private global::System.Object get_700_SimpleNumberValueControl_AutoValueSize(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).AutoValueSize;
        }

        // set_ Method for Property 'AutoValueSize' on Type 'SimpleNumberValueControl'.
        private void set_700_SimpleNumberValueControl_AutoValueSize(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).AutoValueSize = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'ReadOnly' on Type 'SimpleNumberValueControl'.
        private global::System.Object get_701_SimpleNumberValueControl_ReadOnly(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).ReadOnly;
        }

        // set_ Method for Property 'ReadOnly' on Type 'SimpleNumberValueControl'.
        private void set_701_SimpleNumberValueControl_ReadOnly(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).ReadOnly = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'Placeholder' on Type 'SimpleNumberValueControl'.
        private global::System.Object get_702_SimpleNumberValueControl_Placeholder(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).Placeholder;
        }

        // set_ Method for Property 'Placeholder' on Type 'SimpleNumberValueControl'.
        private void set_702_SimpleNumberValueControl_Placeholder(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.SimpleNumberValueControl)instance).Placeholder = (global::System.String)Value;
        }

        // get_ Method for Property 'Title' on Type 'StringValueControl'.
        private global::System.Object get_703_StringValueControl_Title(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.StringValueControl)instance).Title;
        }

        // set_ Method for Property 'Title' on Type 'StringValueControl'.
        private void set_703_StringValueControl_Title(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.StringValueControl)instance).Title = (global::System.String)Value;
        }

        // get_ Method for Property 'Value' on Type 'StringValueControl'.
        private global::System.Object get_704_StringValueControl_Value(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.StringValueControl)instance).Value;
        }

        // set_ Method for Property 'Value' on Type 'StringValueControl'.
        private void set_704_StringValueControl_Value(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.StringValueControl)instance).Value = (global::System.String)Value;
        }

        // get_ Method for Property 'Orientation' on Type 'StringValueControl'.
        private global::System.Object get_705_StringValueControl_Orientation(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.StringValueControl)instance).Orientation;
        }

        // set_ Method for Property 'Orientation' on Type 'StringValueControl'.
        private void set_705_StringValueControl_Orientation(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.StringValueControl)instance).Orientation = (global::Microsoft.UI.Xaml.Controls.Orientation)Value;
        }

        // get_ Method for Property 'HorizontalTitleSize' on Type 'StringValueControl'.
        private global::System.Object get_706_StringValueControl_HorizontalTitleSize(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.StringValueControl)instance).HorizontalTitleSize;
        }

        // set_ Method for Property 'HorizontalTitleSize' on Type 'StringValueControl'.
        private void set_706_StringValueControl_HorizontalTitleSize(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.StringValueControl)instance).HorizontalTitleSize = (global::Microsoft.UI.Xaml.GridLength)Value;
        }

        // get_ Method for Property 'AutoValueSize' on Type 'StringValueControl'.
        private global::System.Object get_707_StringValueControl_AutoValueSize(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.StringValueControl)instance).AutoValueSize;
        }

        // set_ Method for Property 'AutoValueSize' on Type 'StringValueControl'.
        private void set_707_StringValueControl_AutoValueSize(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.StringValueControl)instance).AutoValueSize = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'ReadOnly' on Type 'StringValueControl'.
        private global::System.Object get_708_StringValueControl_ReadOnly(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.StringValueControl)instance).ReadOnly;
        }

        // set_ Method for Property 'ReadOnly' on Type 'StringValueControl'.
        private void set_708_StringValueControl_ReadOnly(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.StringValueControl)instance).ReadOnly = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'Placeholder' on Type 'StringValueControl'.
        private global::System.Object get_709_StringValueControl_Placeholder(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::BRALEREX.ElneRa.Components.Controls.StringValueControl)instance).Placeholder;
        }

        // set_ Method for Property 'Placeholder' on Type 'StringValueControl'.
        private void set_709_StringValueControl_Placeholder(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::BRALEREX.ElneRa.Components.Controls.StringValueControl)instance).Placeholder = (global::System.String)Value;
        }

        // get_ Method for Property 'SeparatorBrush' on Type 'DataGridColumnHeader'.
        private global::System.Object get_710_DataGridColumnHeader_SeparatorBrush(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.Primitives.DataGridColumnHeader)instance).SeparatorBrush;
        }

        // set_ Method for Property 'SeparatorBrush' on Type 'DataGridColumnHeader'.
        private void set_710_DataGridColumnHeader_SeparatorBrush(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.Primitives.DataGridColumnHeader)instance).SeparatorBrush = (global::Microsoft.UI.Xaml.Media.Brush)Value;
        }

        // get_ Method for Property 'SeparatorVisibility' on Type 'DataGridColumnHeader'.
        private global::System.Object get_711_DataGridColumnHeader_SeparatorVisibility(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.Primitives.DataGridColumnHeader)instance).SeparatorVisibility;
        }

        // set_ Method for Property 'SeparatorVisibility' on Type 'DataGridColumnHeader'.
        private void set_711_DataGridColumnHeader_SeparatorVisibility(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.Primitives.DataGridColumnHeader)instance).SeparatorVisibility = (global::Microsoft.UI.Xaml.Visibility)Value;
        }

        // get_ Method for Property 'IsValid' on Type 'DataGridCell'.
        private global::System.Object get_712_DataGridCell_IsValid(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGridCell)instance).IsValid;
        }

        // get_ Method for Property 'DetailsTemplate' on Type 'DataGridRow'.
        private global::System.Object get_713_DataGridRow_DetailsTemplate(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGridRow)instance).DetailsTemplate;
        }

        // set_ Method for Property 'DetailsTemplate' on Type 'DataGridRow'.
        private void set_713_DataGridRow_DetailsTemplate(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridRow)instance).DetailsTemplate = (global::Microsoft.UI.Xaml.DataTemplate)Value;
        }

        // get_ Method for Property 'DetailsVisibility' on Type 'DataGridRow'.
        private global::System.Object get_714_DataGridRow_DetailsVisibility(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGridRow)instance).DetailsVisibility;
        }

        // set_ Method for Property 'DetailsVisibility' on Type 'DataGridRow'.
        private void set_714_DataGridRow_DetailsVisibility(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridRow)instance).DetailsVisibility = (global::Microsoft.UI.Xaml.Visibility)Value;
        }

        // get_ Method for Property 'Header' on Type 'DataGridRow'.
        private global::System.Object get_715_DataGridRow_Header(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGridRow)instance).Header;
        }

        // set_ Method for Property 'Header' on Type 'DataGridRow'.
        private void set_715_DataGridRow_Header(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridRow)instance).Header = (global::System.Object)Value;
        }

        // get_ Method for Property 'HeaderStyle' on Type 'DataGridRow'.
        private global::System.Object get_716_DataGridRow_HeaderStyle(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGridRow)instance).HeaderStyle;
        }

        // set_ Method for Property 'HeaderStyle' on Type 'DataGridRow'.
        private void set_716_DataGridRow_HeaderStyle(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridRow)instance).HeaderStyle = (global::Microsoft.UI.Xaml.Style)Value;
        }

        // get_ Method for Property 'IsValid' on Type 'DataGridRow'.
        private global::System.Object get_717_DataGridRow_IsValid(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGridRow)instance).IsValid;
        }

        // get_ Method for Property 'AutoGenerateColumns' on Type 'DataGrid'.
        private global::System.Object get_718_DataGrid_AutoGenerateColumns(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).AutoGenerateColumns;
        }

        // set_ Method for Property 'AutoGenerateColumns' on Type 'DataGrid'.
        private void set_718_DataGrid_AutoGenerateColumns(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).AutoGenerateColumns = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'CanUserResizeColumns' on Type 'DataGrid'.
        private global::System.Object get_719_DataGrid_CanUserResizeColumns(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).CanUserResizeColumns;
        }

        // set_ Method for Property 'CanUserResizeColumns' on Type 'DataGrid'.
        private void set_719_DataGrid_CanUserResizeColumns(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).CanUserResizeColumns = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'CanUserSortColumns' on Type 'DataGrid'.
        private global::System.Object get_720_DataGrid_CanUserSortColumns(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).CanUserSortColumns;
        }

        // set_ Method for Property 'CanUserSortColumns' on Type 'DataGrid'.
        private void set_720_DataGrid_CanUserSortColumns(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).CanUserSortColumns = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'CellStyle' on Type 'DataGrid'.
        private global::System.Object get_721_DataGrid_CellStyle(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).CellStyle;
        }

        // set_ Method for Property 'CellStyle' on Type 'DataGrid'.
        private void set_721_DataGrid_CellStyle(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).CellStyle = (global::Microsoft.UI.Xaml.Style)Value;
        }

        // get_ Method for Property 'ColumnHeaderStyle' on Type 'DataGrid'.
        private global::System.Object get_722_DataGrid_ColumnHeaderStyle(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).ColumnHeaderStyle;
        }

        // set_ Method for Property 'ColumnHeaderStyle' on Type 'DataGrid'.
        private void set_722_DataGrid_ColumnHeaderStyle(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).ColumnHeaderStyle = (global::Microsoft.UI.Xaml.Style)Value;
        }

        // get_ Method for Property 'ColumnWidth' on Type 'DataGrid'.
        private global::System.Object get_723_DataGrid_ColumnWidth(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).ColumnWidth;
        }

        // set_ Method for Property 'ColumnWidth' on Type 'DataGrid'.
        private void set_723_DataGrid_ColumnWidth(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).ColumnWidth = (global::CommunityToolkit.WinUI.UI.Controls.DataGridLength)Value;
        }

        // get_ Method for Property 'GridLinesVisibility' on Type 'DataGrid'.
        private global::System.Object get_724_DataGrid_GridLinesVisibility(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).GridLinesVisibility;
        }

        // set_ Method for Property 'GridLinesVisibility' on Type 'DataGrid'.
        private void set_724_DataGrid_GridLinesVisibility(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).GridLinesVisibility = (global::CommunityToolkit.WinUI.UI.Controls.DataGridGridLinesVisibility)Value;
        }

        // get_ Method for Property 'HeadersVisibility' on Type 'DataGrid'.
        private global::System.Object get_725_DataGrid_HeadersVisibility(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).HeadersVisibility;
        }

        // set_ Method for Property 'HeadersVisibility' on Type 'DataGrid'.
        private void set_725_DataGrid_HeadersVisibility(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).HeadersVisibility = (global::CommunityToolkit.WinUI.UI.Controls.DataGridHeadersVisibility)Value;
        }

        // get_ Method for Property 'HorizontalGridLinesBrush' on Type 'DataGrid'.
        private global::System.Object get_726_DataGrid_HorizontalGridLinesBrush(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).HorizontalGridLinesBrush;
        }

        // set_ Method for Property 'HorizontalGridLinesBrush' on Type 'DataGrid'.
        private void set_726_DataGrid_HorizontalGridLinesBrush(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).HorizontalGridLinesBrush = (global::Microsoft.UI.Xaml.Media.Brush)Value;
        }

        // get_ Method for Property 'HorizontalScrollBarVisibility' on Type 'DataGrid'.
        private global::System.Object get_727_DataGrid_HorizontalScrollBarVisibility(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).HorizontalScrollBarVisibility;
        }

        // set_ Method for Property 'HorizontalScrollBarVisibility' on Type 'DataGrid'.
        private void set_727_DataGrid_HorizontalScrollBarVisibility(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).HorizontalScrollBarVisibility = (global::Microsoft.UI.Xaml.Controls.ScrollBarVisibility)Value;
        }

        // get_ Method for Property 'IsReadOnly' on Type 'DataGrid'.
        private global::System.Object get_728_DataGrid_IsReadOnly(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).IsReadOnly;
        }

        // set_ Method for Property 'IsReadOnly' on Type 'DataGrid'.
        private void set_728_DataGrid_IsReadOnly(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).IsReadOnly = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'MinColumnWidth' on Type 'DataGrid'.
        private global::System.Object get_729_DataGrid_MinColumnWidth(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).MinColumnWidth;
        }

        // set_ Method for Property 'MinColumnWidth' on Type 'DataGrid'.
        private void set_729_DataGrid_MinColumnWidth(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).MinColumnWidth = (global::System.Double)Value;
        }

        // get_ Method for Property 'RowStyle' on Type 'DataGrid'.
        private global::System.Object get_730_DataGrid_RowStyle(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowStyle;
        }

        // set_ Method for Property 'RowStyle' on Type 'DataGrid'.
        private void set_730_DataGrid_RowStyle(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowStyle = (global::Microsoft.UI.Xaml.Style)Value;
        }

        // get_ Method for Property 'SelectionMode' on Type 'DataGrid'.
        private global::System.Object get_731_DataGrid_SelectionMode(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).SelectionMode;
        }

        // set_ Method for Property 'SelectionMode' on Type 'DataGrid'.
        private void set_731_DataGrid_SelectionMode(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).SelectionMode = (global::CommunityToolkit.WinUI.UI.Controls.DataGridSelectionMode)Value;
        }

        // get_ Method for Property 'VerticalGridLinesBrush' on Type 'DataGrid'.
        private global::System.Object get_732_DataGrid_VerticalGridLinesBrush(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).VerticalGridLinesBrush;
        }

        // set_ Method for Property 'VerticalGridLinesBrush' on Type 'DataGrid'.
        private void set_732_DataGrid_VerticalGridLinesBrush(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).VerticalGridLinesBrush = (global::Microsoft.UI.Xaml.Media.Brush)Value;
        }

        // get_ Method for Property 'VerticalScrollBarVisibility' on Type 'DataGrid'.
        private global::System.Object get_733_DataGrid_VerticalScrollBarVisibility(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).VerticalScrollBarVisibility;
        }

        // set_ Method for Property 'VerticalScrollBarVisibility' on Type 'DataGrid'.
        private void set_733_DataGrid_VerticalScrollBarVisibility(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).VerticalScrollBarVisibility = (global::Microsoft.UI.Xaml.Controls.ScrollBarVisibility)Value;
        }

        // get_ Method for Property 'AlternatingRowBackground' on Type 'DataGrid'.
        private global::System.Object get_734_DataGrid_AlternatingRowBackground(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).AlternatingRowBackground;
        }

        // set_ Method for Property 'AlternatingRowBackground' on Type 'DataGrid'.
        private void set_734_DataGrid_AlternatingRowBackground(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).AlternatingRowBackground = (global::Microsoft.UI.Xaml.Media.Brush)Value;
        }

        // get_ Method for Property 'AlternatingRowForeground' on Type 'DataGrid'.
        private global::System.Object get_735_DataGrid_AlternatingRowForeground(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).AlternatingRowForeground;
        }

        // set_ Method for Property 'AlternatingRowForeground' on Type 'DataGrid'.
        private void set_735_DataGrid_AlternatingRowForeground(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).AlternatingRowForeground = (global::Microsoft.UI.Xaml.Media.Brush)Value;
        }

        // get_ Method for Property 'AreRowDetailsFrozen' on Type 'DataGrid'.
        private global::System.Object get_736_DataGrid_AreRowDetailsFrozen(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).AreRowDetailsFrozen;
        }

        // set_ Method for Property 'AreRowDetailsFrozen' on Type 'DataGrid'.
        private void set_736_DataGrid_AreRowDetailsFrozen(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).AreRowDetailsFrozen = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'AreRowGroupHeadersFrozen' on Type 'DataGrid'.
        private global::System.Object get_737_DataGrid_AreRowGroupHeadersFrozen(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).AreRowGroupHeadersFrozen;
        }

        // set_ Method for Property 'AreRowGroupHeadersFrozen' on Type 'DataGrid'.
        private void set_737_DataGrid_AreRowGroupHeadersFrozen(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).AreRowGroupHeadersFrozen = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'CanUserReorderColumns' on Type 'DataGrid'.
        private global::System.Object get_738_DataGrid_CanUserReorderColumns(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).CanUserReorderColumns;
        }

        // set_ Method for Property 'CanUserReorderColumns' on Type 'DataGrid'.
        private void set_738_DataGrid_CanUserReorderColumns(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).CanUserReorderColumns = (global::System.Boolean)Value;
        }

        // get_ Method for Property 'ClipboardCopyMode' on Type 'DataGrid'.
        private global::System.Object get_739_DataGrid_ClipboardCopyMode(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).ClipboardCopyMode;
        }

        // set_ Method for Property 'ClipboardCopyMode' on Type 'DataGrid'.
        private void set_739_DataGrid_ClipboardCopyMode(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).ClipboardCopyMode = (global::CommunityToolkit.WinUI.UI.Controls.DataGridClipboardCopyMode)Value;
        }

        // get_ Method for Property 'ColumnHeaderHeight' on Type 'DataGrid'.
        private global::System.Object get_740_DataGrid_ColumnHeaderHeight(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).ColumnHeaderHeight;
        }

        // set_ Method for Property 'ColumnHeaderHeight' on Type 'DataGrid'.
        private void set_740_DataGrid_ColumnHeaderHeight(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).ColumnHeaderHeight = (global::System.Double)Value;
        }

        // get_ Method for Property 'DataFetchSize' on Type 'DataGrid'.
        private global::System.Object get_741_DataGrid_DataFetchSize(global::System.Object instance) 
        { 
            return (global::System.Object) ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).DataFetchSize;
        }

        // set_ Method for Property 'DataFetchSize' on Type 'DataGrid'.
        private void set_741_DataGrid_DataFetchSize(global::System.Object instance, global::System.Object Value) 
        { 
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).DataFetchSize = (global::System.Double)Value;
        }
    }
}
