#pragma warning disable 1591

namespace BRALEREX.ElneRa.Components.BRALEREX_ElneRa_Components_XamlTypeInfo
{
    using global::System;
    using global::Microsoft.UI.Xaml;
    using global::Microsoft.UI.Xaml.Automation.Peers;
    using global::Microsoft.UI.Xaml.Controls;
    using global::Microsoft.UI.Xaml.Controls.Primitives;
    using global::Microsoft.UI.Xaml.Data;
    using global::Microsoft.UI.Xaml.Documents;
    using global::Microsoft.UI.Xaml.Input;
    using global::Microsoft.UI.Xaml.Markup;
    using global::Microsoft.UI.Xaml.Media;
    using global::Microsoft.UI.Xaml.Media.Animation;
    using global::Microsoft.UI.Xaml.Media.Imaging;
    using global::Microsoft.UI.Xaml.Navigation;
    using global::Microsoft.UI.Xaml.Shapes;
    using global::Windows.UI.Text;
    using global::Windows.UI.Xaml.Interop;
    using global::System.CodeDom.Compiler;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Reflection;

    /// <summary>
    /// XamlTypeInfoProvider.
    /// </summary>
    internal partial class XamlTypeInfoProvider
    {
        // property getters

        private object get_421_SourceGenChart_VisualElementsPointerDownCommand(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).VisualElementsPointerDownCommand;
        }
        private object get_422_SourceGenChart_PointerPressedCommand(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).PointerPressedCommand;
        }
        private object get_423_SourceGenChart_PointerMoveCommand(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).PointerMoveCommand;
        }
        private object get_424_SourceGenChart_PointerReleasedCommand(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).PointerReleasedCommand;
        }
        private object get_425_SourceGenChart_AnimationsSpeed(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).AnimationsSpeed;
        }
        private object get_426_SourceGenChart_EasingFunction(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).EasingFunction;
        }
        private object get_427_SourceGenChart_DrawMargin(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).DrawMargin;
        }
        private object get_428_SourceGenChart_LegendPosition(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).LegendPosition;
        }
        private object get_429_SourceGenChart_TooltipPosition(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).TooltipPosition;
        }
        private object get_430_SourceGenChart_LegendTextPaint(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).LegendTextPaint;
        }
        private object get_431_SourceGenChart_LegendBackgroundPaint(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).LegendBackgroundPaint;
        }
        private object get_432_SourceGenChart_LegendTextSize(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).LegendTextSize;
        }
        private object get_433_SourceGenChart_TooltipTextPaint(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).TooltipTextPaint;
        }
        private object get_434_SourceGenChart_TooltipBackgroundPaint(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).TooltipBackgroundPaint;
        }
        private object get_435_SourceGenChart_TooltipTextSize(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).TooltipTextSize;
        }
        private object get_436_SourceGenChart_SyncContext(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).SyncContext;
        }
        private object get_437_SourceGenChart_Title(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).Title;
        }
        private object get_438_SourceGenChart_VisualElements(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).VisualElements;
        }
        private object get_439_SourceGenChart_SeriesSource(object instance)
        {
            return (System.Collections.Generic.IEnumerable<object>)((global::LiveChartsGeneratedCode.SourceGenChart)instance).SeriesSource;
        }
        private object get_440_SourceGenChart_SeriesTemplate(object instance)
        {
            return ((global::LiveChartsGeneratedCode.SourceGenChart)instance).SeriesTemplate;
        }
        private object get_441_GraphHistoryDisplay_Title(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Title;
        }
        private object get_442_GraphHistoryDisplay_Value(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Value;
        }
        private object get_443_GraphHistoryDisplay_Suffix(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Suffix;
        }
        private object get_444_GraphHistoryDisplay_ShowBoxed(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ShowBoxed;
        }
        private object get_445_GraphHistoryDisplay_ValueSize(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ValueSize;
        }
        private object get_446_GraphHistoryDisplay_XDisplayName(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XDisplayName;
        }
        private object get_447_GraphHistoryDisplay_YDisplayName(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YDisplayName;
        }
        private object get_448_GraphHistoryDisplay_XToolTipDisplayName(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipDisplayName;
        }
        private object get_449_GraphHistoryDisplay_YToolTipDisplayName(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YToolTipDisplayName;
        }
        private object get_450_GraphHistoryDisplay_XToolTipSuffix(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipSuffix;
        }
        private object get_451_GraphHistoryDisplay_YToolTipSuffix(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YToolTipSuffix;
        }
        private object get_452_GraphHistoryDisplay_XToolTipFractionDigits(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipFractionDigits;
        }
        private object get_453_GraphHistoryDisplay_YToolTipFractionDigits(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YToolTipFractionDigits;
        }
        private object get_454_GraphHistoryDisplay_XAxisLabelsAsLocalTime(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisLabelsAsLocalTime;
        }
        private object get_455_GraphHistoryDisplay_XToolTipAsLocalTime(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipAsLocalTime;
        }
        private object get_456_GraphHistoryDisplay_IgnoreZeroUntilFirstNonZeroValue(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).IgnoreZeroUntilFirstNonZeroValue;
        }
        private object get_457_GraphHistoryDisplay_HistoryWindowSeconds(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).HistoryWindowSeconds;
        }
        private object get_458_GraphHistoryDisplay_SampleIntervalSeconds(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).SampleIntervalSeconds;
        }
        private object get_459_GraphHistoryDisplay_FixedYAxisRange(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).FixedYAxisRange;
        }
        private object get_460_GraphHistoryDisplay_ChartContentLoaded(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ChartContentLoaded;
        }
        private object get_461_GraphHistoryDisplay_ValueChanges(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ValueChanges;
        }
        private object get_462_GraphHistoryDisplay_IsActive(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).IsActive;
        }
        private object get_463_GraphHistoryDisplay_XAxisMinLimit(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisMinLimit;
        }
        private object get_464_GraphHistoryDisplay_XAxisMaxLimit(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisMaxLimit;
        }
        private object get_465_GraphHistoryDisplay_XAxisLocalTimeOriginTicks(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisLocalTimeOriginTicks;
        }
        private object get_466_GraphHistoryDisplay_XAxisCustomSeparators(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisCustomSeparators;
        }
        private object get_467_GraphHistoryDisplay_YAxisMinLimit(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YAxisMinLimit;
        }
        private object get_468_GraphHistoryDisplay_YAxisMaxLimit(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YAxisMaxLimit;
        }
        private object get_469_GraphHistoryDisplay_YAxisCustomSeparators(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YAxisCustomSeparators;
        }
        private object get_470_GraphHistoryDisplay_Orientation(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Orientation;
        }
        private object get_471_ClickToCopyBehavior_IsEnabled(object instance)
        {
            return global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.GetIsEnabled((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }
        private object get_472_ClickToCopyBehavior_TextToCopy(object instance)
        {
            return global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.GetTextToCopy((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }
        private object get_473_ClickToCopyBehavior_ToastDescription(object instance)
        {
            return global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.GetToastDescription((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }
        private object get_474_ClickToCopyBehavior_ToastSeverity(object instance)
        {
            return global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.GetToastSeverity((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }
        private object get_475_ClickToCopyBehavior_ToastTitle(object instance)
        {
            return global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.GetToastTitle((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }
        private object get_476_LinearGradientControl_Angle(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.LinearGradientControl)instance).Angle;
        }
        private object get_477_LinearGradientControl_ColorStops(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.LinearGradientControl)instance).ColorStops;
        }
        private object get_478_ListValueControl_Title(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).Title;
        }
        private object get_479_ListValueControl_Value(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).Value;
        }
        private object get_480_ListValueControl_OutputObject(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).OutputObject;
        }
        private object get_481_ListValueControl_Orientation(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).Orientation;
        }
        private object get_482_ListValueControl_HorizontalTitleSize(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).HorizontalTitleSize;
        }
        private object get_483_ListValueControl_AutoValueSize(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).AutoValueSize;
        }
        private object get_484_ListValueControl_Items(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).Items;
        }
        private object get_485_ListValueControl_ChangedCommand(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).ChangedCommand;
        }
        private object get_486_ListValueControl_Placeholder(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).Placeholder;
        }
        private object get_487_RenderDemonstrationControl_Image(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.RenderDemonstrationControl)instance).Image;
        }
        private object get_488_RenderDemonstrationControl_Theme(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.RenderDemonstrationControl)instance).Theme;
        }
        private object get_489_RenderDemonstrationControl_MonotoneIcon(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.RenderDemonstrationControl)instance).MonotoneIcon;
        }
        private object get_490_RenderDemonstrationControl_DisableColorReplacement(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.RenderDemonstrationControl)instance).DisableColorReplacement;
        }
        private object get_491_LoadingControl_ShowBackground(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.LoadingControl)instance).ShowBackground;
        }
        private object get_492_MainMenuControl_ShowAdminTools(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.MainMenuControl)instance).ShowAdminTools;
        }
        private object get_493_MasonryItemsControl_ItemsSource(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.MasonryItemsControl)instance).ItemsSource;
        }
        private object get_494_MasonryItemsControl_ItemTemplate(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.MasonryItemsControl)instance).ItemTemplate;
        }

        // property setters

        private void set_421_SourceGenChart_VisualElementsPointerDownCommand(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).VisualElementsPointerDownCommand = (global::System.Windows.Input.ICommand)Value;
        }
        private void set_422_SourceGenChart_PointerPressedCommand(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).PointerPressedCommand = (global::System.Windows.Input.ICommand)Value;
        }
        private void set_423_SourceGenChart_PointerMoveCommand(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).PointerMoveCommand = (global::System.Windows.Input.ICommand)Value;
        }
        private void set_424_SourceGenChart_PointerReleasedCommand(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).PointerReleasedCommand = (global::System.Windows.Input.ICommand)Value;
        }
        private void set_425_SourceGenChart_AnimationsSpeed(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).AnimationsSpeed = (global::System.TimeSpan)Value;
        }
        private void set_426_SourceGenChart_EasingFunction(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).EasingFunction = (global::System.Func<float, float>)Value;
        }
        private void set_427_SourceGenChart_DrawMargin(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).DrawMargin = (global::LiveChartsCore.Measure.Margin)Value;
        }
        private void set_428_SourceGenChart_LegendPosition(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).LegendPosition = (global::LiveChartsCore.Measure.LegendPosition)Value;
        }
        private void set_429_SourceGenChart_TooltipPosition(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).TooltipPosition = (global::LiveChartsCore.Measure.TooltipPosition)Value;
        }
        private void set_430_SourceGenChart_LegendTextPaint(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).LegendTextPaint = (global::LiveChartsCore.Painting.Paint)Value;
        }
        private void set_431_SourceGenChart_LegendBackgroundPaint(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).LegendBackgroundPaint = (global::LiveChartsCore.Painting.Paint)Value;
        }
        private void set_432_SourceGenChart_LegendTextSize(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).LegendTextSize = (global::System.Double)Value;
        }
        private void set_433_SourceGenChart_TooltipTextPaint(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).TooltipTextPaint = (global::LiveChartsCore.Painting.Paint)Value;
        }
        private void set_434_SourceGenChart_TooltipBackgroundPaint(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).TooltipBackgroundPaint = (global::LiveChartsCore.Painting.Paint)Value;
        }
        private void set_435_SourceGenChart_TooltipTextSize(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).TooltipTextSize = (global::System.Double)Value;
        }
        private void set_436_SourceGenChart_SyncContext(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).SyncContext = Value;
        }
        private void set_437_SourceGenChart_Title(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).Title = (global::LiveChartsCore.Kernel.IChartElement)Value;
        }
        private void set_438_SourceGenChart_VisualElements(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).VisualElements = (global::System.Collections.Generic.IEnumerable<global::LiveChartsCore.Kernel.IChartElement>)Value;
        }
        private void set_439_SourceGenChart_SeriesSource(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).SeriesSource = (global::System.Collections.Generic.IEnumerable<object>)Value;
        }
        private void set_440_SourceGenChart_SeriesTemplate(object instance, object Value)
        {
            ((global::LiveChartsGeneratedCode.SourceGenChart)instance).SeriesTemplate = (global::Microsoft.UI.Xaml.DataTemplate)Value;
        }
        private void set_441_GraphHistoryDisplay_Title(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Title = (global::System.String)Value;
        }
        private void set_442_GraphHistoryDisplay_Value(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Value = (global::System.String)Value;
        }
        private void set_443_GraphHistoryDisplay_Suffix(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Suffix = (global::System.String)Value;
        }
        private void set_444_GraphHistoryDisplay_ShowBoxed(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ShowBoxed = (global::System.Boolean)Value;
        }
        private void set_445_GraphHistoryDisplay_ValueSize(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ValueSize = (global::System.Double)Value;
        }
        private void set_446_GraphHistoryDisplay_XDisplayName(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XDisplayName = (global::System.String)Value;
        }
        private void set_447_GraphHistoryDisplay_YDisplayName(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YDisplayName = (global::System.String)Value;
        }
        private void set_448_GraphHistoryDisplay_XToolTipDisplayName(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipDisplayName = (global::System.String)Value;
        }
        private void set_449_GraphHistoryDisplay_YToolTipDisplayName(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YToolTipDisplayName = (global::System.String)Value;
        }
        private void set_450_GraphHistoryDisplay_XToolTipSuffix(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipSuffix = (global::System.String)Value;
        }
        private void set_451_GraphHistoryDisplay_YToolTipSuffix(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YToolTipSuffix = (global::System.String)Value;
        }
        private void set_452_GraphHistoryDisplay_XToolTipFractionDigits(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipFractionDigits = (global::System.Int32)Value;
        }
        private void set_453_GraphHistoryDisplay_YToolTipFractionDigits(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YToolTipFractionDigits = (global::System.Int32)Value;
        }
        private void set_454_GraphHistoryDisplay_XAxisLabelsAsLocalTime(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisLabelsAsLocalTime = (global::System.Boolean)Value;
        }
        private void set_455_GraphHistoryDisplay_XToolTipAsLocalTime(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipAsLocalTime = (global::System.Boolean)Value;
        }
        private void set_456_GraphHistoryDisplay_IgnoreZeroUntilFirstNonZeroValue(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).IgnoreZeroUntilFirstNonZeroValue = (global::System.Boolean)Value;
        }
        private void set_457_GraphHistoryDisplay_HistoryWindowSeconds(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).HistoryWindowSeconds = (global::System.Double)Value;
        }
        private void set_458_GraphHistoryDisplay_SampleIntervalSeconds(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).SampleIntervalSeconds = (global::System.Double)Value;
        }
        private void set_459_GraphHistoryDisplay_FixedYAxisRange(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).FixedYAxisRange = (global::System.Double)Value;
        }
        private void set_460_GraphHistoryDisplay_ChartContentLoaded(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ChartContentLoaded = (global::System.Boolean)Value;
        }
        private void set_461_GraphHistoryDisplay_ValueChanges(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ValueChanges = (global::BRALEREX.ElneRa.Maths.ElneRaMath.Vector2Point[])Value;
        }
        private void set_462_GraphHistoryDisplay_IsActive(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).IsActive = (global::System.Boolean)Value;
        }
        private void set_463_GraphHistoryDisplay_XAxisMinLimit(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisMinLimit = (global::System.Double)Value;
        }
        private void set_464_GraphHistoryDisplay_XAxisMaxLimit(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisMaxLimit = (global::System.Double)Value;
        }
        private void set_465_GraphHistoryDisplay_XAxisLocalTimeOriginTicks(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisLocalTimeOriginTicks = (global::System.Int64)Value;
        }
        private void set_466_GraphHistoryDisplay_XAxisCustomSeparators(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisCustomSeparators = (global::System.Double[])Value;
        }
        private void set_467_GraphHistoryDisplay_YAxisMinLimit(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YAxisMinLimit = (global::System.Double)Value;
        }
        private void set_468_GraphHistoryDisplay_YAxisMaxLimit(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YAxisMaxLimit = (global::System.Double)Value;
        }
        private void set_469_GraphHistoryDisplay_YAxisCustomSeparators(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YAxisCustomSeparators = (global::System.Double[])Value;
        }
        private void set_470_GraphHistoryDisplay_Orientation(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Orientation = (global::Microsoft.UI.Xaml.Controls.Orientation)Value;
        }
        private void set_471_ClickToCopyBehavior_IsEnabled(object instance, object Value)
        {
            global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.SetIsEnabled((global::Microsoft.UI.Xaml.DependencyObject)instance, (global::System.Boolean)Value);
        }
        private void set_472_ClickToCopyBehavior_TextToCopy(object instance, object Value)
        {
            global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.SetTextToCopy((global::Microsoft.UI.Xaml.DependencyObject)instance, (global::System.String)Value);
        }
        private void set_473_ClickToCopyBehavior_ToastDescription(object instance, object Value)
        {
            global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.SetToastDescription((global::Microsoft.UI.Xaml.DependencyObject)instance, (global::System.String)Value);
        }
        private void set_474_ClickToCopyBehavior_ToastSeverity(object instance, object Value)
        {
            global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.SetToastSeverity((global::Microsoft.UI.Xaml.DependencyObject)instance, (global::Microsoft.UI.Xaml.Controls.InfoBarSeverity)Value);
        }
        private void set_475_ClickToCopyBehavior_ToastTitle(object instance, object Value)
        {
            global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.SetToastTitle((global::Microsoft.UI.Xaml.DependencyObject)instance, (global::System.String)Value);
        }
        private void set_476_LinearGradientControl_Angle(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.LinearGradientControl)instance).Angle = (global::System.Double)Value;
        }
        private void set_477_LinearGradientControl_ColorStops(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.LinearGradientControl)instance).ColorStops = (global::Microsoft.UI.Xaml.Media.GradientStopCollection)Value;
        }
        private void set_478_ListValueControl_Title(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).Title = (global::System.String)Value;
        }
        private void set_479_ListValueControl_Value(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).Value = Value;
        }
        private void set_480_ListValueControl_OutputObject(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).OutputObject = (global::System.Boolean)Value;
        }
        private void set_481_ListValueControl_Orientation(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).Orientation = (global::Microsoft.UI.Xaml.Controls.Orientation)Value;
        }
        private void set_482_ListValueControl_HorizontalTitleSize(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).HorizontalTitleSize = (global::Microsoft.UI.Xaml.GridLength)Value;
        }
        private void set_483_ListValueControl_AutoValueSize(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).AutoValueSize = (global::System.Boolean)Value;
        }
        private void set_484_ListValueControl_Items(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).Items = (global::System.Collections.Generic.IEnumerable<global::BRALEREX.ElneRa.Shared.Models.ListValueItem>)Value;
        }
        private void set_485_ListValueControl_ChangedCommand(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).ChangedCommand = (global::System.Windows.Input.ICommand)Value;
        }
        private void set_486_ListValueControl_Placeholder(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.ListValueControl)instance).Placeholder = (global::System.String)Value;
        }
        private void set_487_RenderDemonstrationControl_Image(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.RenderDemonstrationControl)instance).Image = (global::System.String)Value;
        }
        private void set_488_RenderDemonstrationControl_Theme(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.RenderDemonstrationControl)instance).Theme = (global::System.String)Value;
        }
        private void set_489_RenderDemonstrationControl_MonotoneIcon(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.RenderDemonstrationControl)instance).MonotoneIcon = (global::System.Boolean)Value;
        }
        private void set_490_RenderDemonstrationControl_DisableColorReplacement(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.RenderDemonstrationControl)instance).DisableColorReplacement = (global::System.Boolean)Value;
        }
        private void set_491_LoadingControl_ShowBackground(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.LoadingControl)instance).ShowBackground = (global::System.Boolean)Value;
        }
        private void set_492_MainMenuControl_ShowAdminTools(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.MainMenuControl)instance).ShowAdminTools = (global::System.Boolean)Value;
        }
        private void set_493_MasonryItemsControl_ItemsSource(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.MasonryItemsControl)instance).ItemsSource = (global::System.Collections.IEnumerable)Value;
        }
        private void set_494_MasonryItemsControl_ItemTemplate(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.MasonryItemsControl)instance).ItemTemplate = (global::Microsoft.UI.Xaml.DataTemplate)Value;
        }
    }
}

#pragma warning restore 1591
