#pragma warning disable 1591

namespace Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo
{
    using global::System;

    internal partial class XamlTypeInfoProvider
    {
        private void StaticInitializer_114_MulticastDelegate()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.MulticastDelegate).TypeHandle);
        }

        private void StaticInitializer_115_Delegate()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Delegate).TypeHandle);
        }

        private void StaticInitializer_116_VisualStatesDictionary()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LiveChartsCore.VisualStates.VisualStatesDictionary).TypeHandle);
        }

        private void StaticInitializer_117_Dictionary()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.Dictionary<global::System.String, global::LiveChartsCore.VisualStates.VisualStatesDictionary.DrawnPropertiesDictionary>).TypeHandle);
        }

        private void StaticInitializer_118_DrawnPropertiesDictionary()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LiveChartsCore.VisualStates.VisualStatesDictionary.DrawnPropertiesDictionary).TypeHandle);
        }

        private void StaticInitializer_119_Dictionary()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.Dictionary<global::System.String, global::LiveChartsCore.VisualStates.DrawnPropertySetter>).TypeHandle);
        }

        private void StaticInitializer_120_DrawnPropertySetter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LiveChartsCore.VisualStates.DrawnPropertySetter).TypeHandle);
        }

        private void StaticInitializer_121_IEqualityComparer()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IEqualityComparer<global::System.String>).TypeHandle);
        }

        private void StaticInitializer_122_Dictionary()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.Dictionary<global::System.String, global::LiveChartsCore.VisualStates.DrawnPropertySetter>.KeyCollection).TypeHandle);
        }

        private void StaticInitializer_123_Dictionary()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.Dictionary<global::System.String, global::LiveChartsCore.VisualStates.DrawnPropertySetter>.ValueCollection).TypeHandle);
        }

        private void StaticInitializer_124_Func()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Func<global::LiveChartsCore.Kernel.ChartPoint, global::System.String>).TypeHandle);
        }

        private void StaticInitializer_125_MeasurementsCompareModeControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.MeasurementsCompareModeControl).TypeHandle);
        }

        private void StaticInitializer_126_MultiMaxReferenceViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxReferenceViewModel).TypeHandle);
        }

        private void StaticInitializer_127_IEnumerable()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IEnumerable<global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxReferenceViewModel>).TypeHandle);
        }

        private void StaticInitializer_128_MultiMaxControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl).TypeHandle);
        }

        private void StaticInitializer_129_MultiMaxSettingsViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxSettingsViewModel).TypeHandle);
        }

        private void StaticInitializer_130_BoltConstraintsDto()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Http.Structure.BoltConstraintsDto).TypeHandle);
        }

        private void StaticInitializer_131_QualityScoreDetailsControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.QualityScoreDetailsControl).TypeHandle);
        }

        private void StaticInitializer_132_QualityRangeSelector()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.QualityRangeSelector).TypeHandle);
        }

        private void StaticInitializer_133_PercentageDisplayControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.PercentageDisplayControl).TypeHandle);
        }

        private void StaticInitializer_134_MasonryItemsControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.MasonryItemsControl).TypeHandle);
        }

        private void StaticInitializer_136_InvertedBoolConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.InvertedBoolConverter).TypeHandle);
        }

        private void StaticInitializer_137_InvertedPercentageOfConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.InvertedPercentageOfConverter).TypeHandle);
        }

        private void StaticInitializer_138_ProgressBar()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressBar).TypeHandle);
        }

        private void StaticInitializer_140_ProgressBarTemplateSettings()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressBarTemplateSettings).TypeHandle);
        }

        private void StaticInitializer_141_LanbeTraControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Hardware.Controls.LanbeTraControl).TypeHandle);
        }

        private void StaticInitializer_143_StringToVisibilityConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.StringToVisibilityConverter).TypeHandle);
        }

        private void StaticInitializer_144_StringNullOrEmptyToInvertedBooleanConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.StringNullOrEmptyToInvertedBooleanConverter).TypeHandle);
        }

        private void StaticInitializer_145_InvertedStringToVisibilityConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.InvertedStringToVisibilityConverter).TypeHandle);
        }

        private void StaticInitializer_146_StringNullOrEmptyToBooleanConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.StringNullOrEmptyToBooleanConverter).TypeHandle);
        }

        private void StaticInitializer_147_DateTimeDisplayConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.DateTimeDisplayConverter).TypeHandle);
        }

        private void StaticInitializer_148_FormatSensorFrequencyConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.FormatSensorFrequencyConverter).TypeHandle);
        }

        private void StaticInitializer_149_FormatSensorSizeConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Converters.FormatSensorSizeConverter).TypeHandle);
        }

        private void StaticInitializer_150_InfoLabel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Components.Controls.InfoLabel).TypeHandle);
        }

        private void StaticInitializer_152_SensorScanControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BRALEREX.ElneRa.Hardware.Controls.SensorScanControl).TypeHandle);
        }

        private void StaticInitializer_153_TreeViewNode()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TreeViewNode).TypeHandle);
        }

        private void StaticInitializer_154_IList()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.Controls.TreeViewNode>).TypeHandle);
        }

        private void VectorAdd_43_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem> that = (global::System.Collections.Generic.ICollection<global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem>)instance;
            global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem item_local = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)item;
            that.Add(item_local);
        }

        private void VectorAdd_44_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem> that = (global::System.Collections.Generic.ICollection<global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem>)instance;
            global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem item_local = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)item;
            that.Add(item_local);
        }

        private void VectorAdd_55_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::BRALEREX.ElneRa.Hardware.Controls.QualityScoreTileViewModel> that = (global::System.Collections.Generic.ICollection<global::BRALEREX.ElneRa.Hardware.Controls.QualityScoreTileViewModel>)instance;
            global::BRALEREX.ElneRa.Hardware.Controls.QualityScoreTileViewModel item_local = (global::BRALEREX.ElneRa.Hardware.Controls.QualityScoreTileViewModel)item;
            that.Add(item_local);
        }

        private void VectorAdd_56_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::BRALEREX.ElneRa.Hardware.Controls.QualityScoreTileViewModel> that = (global::System.Collections.Generic.ICollection<global::BRALEREX.ElneRa.Hardware.Controls.QualityScoreTileViewModel>)instance;
            global::BRALEREX.ElneRa.Hardware.Controls.QualityScoreTileViewModel item_local = (global::BRALEREX.ElneRa.Hardware.Controls.QualityScoreTileViewModel)item;
            that.Add(item_local);
        }

        private void VectorAdd_91_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::LiveChartsCore.Kernel.Sketches.ICartesianAxis> that = (global::System.Collections.Generic.ICollection<global::LiveChartsCore.Kernel.Sketches.ICartesianAxis>)instance;
            global::LiveChartsCore.Kernel.Sketches.ICartesianAxis item_local = (global::LiveChartsCore.Kernel.Sketches.ICartesianAxis)item;
            that.Add(item_local);
        }

        private void VectorAdd_92_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::LiveChartsCore.Kernel.Sketches.ICartesianAxis> that = (global::System.Collections.Generic.ICollection<global::LiveChartsCore.Kernel.Sketches.ICartesianAxis>)instance;
            global::LiveChartsCore.Kernel.Sketches.ICartesianAxis item_local = (global::LiveChartsCore.Kernel.Sketches.ICartesianAxis)item;
            that.Add(item_local);
        }

        private void MapAdd_116_VisualStatesDictionary(object instance, object key, object item)
        {
            global::System.Collections.Generic.IDictionary<global::System.String, global::LiveChartsCore.VisualStates.VisualStatesDictionary.DrawnPropertiesDictionary> that = (global::System.Collections.Generic.IDictionary<global::System.String, global::LiveChartsCore.VisualStates.VisualStatesDictionary.DrawnPropertiesDictionary>)instance;
            global::System.String key_local = (global::System.String)key;
            global::LiveChartsCore.VisualStates.VisualStatesDictionary.DrawnPropertiesDictionary item_local = (global::LiveChartsCore.VisualStates.VisualStatesDictionary.DrawnPropertiesDictionary)item;
            that.Add(key_local, item_local);
        }

        private void MapAdd_117_Dictionary(object instance, object key, object item)
        {
            global::System.Collections.Generic.IDictionary<global::System.String, global::LiveChartsCore.VisualStates.VisualStatesDictionary.DrawnPropertiesDictionary> that = (global::System.Collections.Generic.IDictionary<global::System.String, global::LiveChartsCore.VisualStates.VisualStatesDictionary.DrawnPropertiesDictionary>)instance;
            global::System.String key_local = (global::System.String)key;
            global::LiveChartsCore.VisualStates.VisualStatesDictionary.DrawnPropertiesDictionary item_local = (global::LiveChartsCore.VisualStates.VisualStatesDictionary.DrawnPropertiesDictionary)item;
            that.Add(key_local, item_local);
        }

        private void MapAdd_118_DrawnPropertiesDictionary(object instance, object key, object item)
        {
            global::System.Collections.Generic.IDictionary<global::System.String, global::LiveChartsCore.VisualStates.DrawnPropertySetter> that = (global::System.Collections.Generic.IDictionary<global::System.String, global::LiveChartsCore.VisualStates.DrawnPropertySetter>)instance;
            global::System.String key_local = (global::System.String)key;
            global::LiveChartsCore.VisualStates.DrawnPropertySetter item_local = (global::LiveChartsCore.VisualStates.DrawnPropertySetter)item;
            that.Add(key_local, item_local);
        }

        private void MapAdd_119_Dictionary(object instance, object key, object item)
        {
            global::System.Collections.Generic.IDictionary<global::System.String, global::LiveChartsCore.VisualStates.DrawnPropertySetter> that = (global::System.Collections.Generic.IDictionary<global::System.String, global::LiveChartsCore.VisualStates.DrawnPropertySetter>)instance;
            global::System.String key_local = (global::System.String)key;
            global::LiveChartsCore.VisualStates.DrawnPropertySetter item_local = (global::LiveChartsCore.VisualStates.DrawnPropertySetter)item;
            that.Add(key_local, item_local);
        }

        private void VectorAdd_122_Dictionary(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::System.String> that = (global::System.Collections.Generic.ICollection<global::System.String>)instance;
            global::System.String item_local = (global::System.String)item;
            that.Add(item_local);
        }

        private void VectorAdd_123_Dictionary(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::LiveChartsCore.VisualStates.DrawnPropertySetter> that = (global::System.Collections.Generic.ICollection<global::LiveChartsCore.VisualStates.DrawnPropertySetter>)instance;
            global::LiveChartsCore.VisualStates.DrawnPropertySetter item_local = (global::LiveChartsCore.VisualStates.DrawnPropertySetter)item;
            that.Add(item_local);
        }

        private void VectorAdd_154_IList(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Controls.TreeViewNode> that = (global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Controls.TreeViewNode>)instance;
            global::Microsoft.UI.Xaml.Controls.TreeViewNode item_local = (global::Microsoft.UI.Xaml.Controls.TreeViewNode)item;
            that.Add(item_local);
        }
    }
}

#pragma warning restore 1591
