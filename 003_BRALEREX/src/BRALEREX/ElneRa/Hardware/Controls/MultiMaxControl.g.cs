namespace BRALEREX.ElneRa.Hardware.Controls
{
    [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.IUIElementOverrides")]
    [global::WinRT.WinRTExposedType(typeof(global::WinRT.BRALEREX_ElneRa_HardwareVtableClasses.BRALEREX_ElneRa_Hardware_Controls_MultiMaxControlWinRTTypeDetails))]
    public sealed partial class MultiMaxControl : global::Microsoft.UI.Xaml.Controls.UserControl, 
        global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Markup.IComponentConnector")]
        [global::WinRT.WinRTExposedType(typeof(global::WinRT.BRALEREX_ElneRa_HardwareVtableClasses.BRALEREX_ElneRa_Hardware_Controls_MultiMaxControl_MultiMaxControl_obj1_BindingsWinRTTypeDetails))]
        private partial class MultiMaxControl_obj1_Bindings: global::Microsoft.UI.Xaml.Markup.IComponentConnector,  global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.IMultiMaxControl_Bindings
        {
            private global::System.Collections.Generic.Queue<global::System.Action> UnloadableBindingSourcesToUpdate = new global::System.Collections.Generic.Queue<global::System.Action>();
            private global::System.Collections.Generic.Queue<int> UnloadedElementsToUpdate = new global::System.Collections.Generic.Queue<int>();
            private global::System.Collections.Generic.Dictionary<string, InvokeFunctionDelegate> PendingFunctionBindings = new global::System.Collections.Generic.Dictionary<string, InvokeFunctionDelegate>();
            
            
            
            private global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl dataRoot;
            
            private bool initialized;
            
            private const int NOT_PHASED = (1 << 31);
            
            private const int DATA_CHANGED = (1 << 30);
            
            private global::Microsoft.UI.Xaml.ResourceDictionary localResources;
            
   private global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement> converterLookupRoot;
            
            private global::Microsoft.UI.Xaml.Controls.Grid obj3;
            private global::BRALEREX.ElneRa.Components.Controls.OverlayControl obj4;
            private global::BRALEREX.ElneRa.Components.Controls.ContentDialogControl obj5;
            private bool obj5LoadDeferredValue;
            private string obj5CancelTextDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.ContentDialogControl obj6;
            private bool obj6LoadDeferredValue;
            private string obj6CancelTextDeferredValue;
            private bool obj6OkEnabledDeferredValue;
            private string obj6OkTextDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj11;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj15;
            private string obj15TextDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj16;
            private string obj16TextDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl obj17;
            private string obj17TitleDeferredValue;
            private string obj17PlaceholderDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj18;
            private string obj18TextDeferredValue;
            private bool obj18LoadDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.BoltDisplay obj19;
            private global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto obj19BoltDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.BoltDisplay obj20;
            private bool obj20LoadDeferredValue;
            private global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto obj20BoltDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl obj21;
            private object obj21TitleDeferredValue;
            private bool obj21LoadDeferredValue;
            private bool obj21HighlightDeferredValue;
            private string obj21ImageDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme obj21ThemeDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl obj22;
            private global::Microsoft.UI.Xaml.Controls.Grid obj23;
            private global::Microsoft.UI.Xaml.Visibility obj23VisibilityDeferredValue;
            private bool obj23LoadDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.Grid obj24;
            private global::Microsoft.UI.Xaml.Visibility obj24VisibilityDeferredValue;
            private bool obj24LoadDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay obj25;
            private string obj25TitleDeferredValue;
            private string obj25XDisplayNameDeferredValue;
            private string obj25XToolTipDisplayNameDeferredValue;
            private string obj25YDisplayNameDeferredValue;
            private string obj25YToolTipDisplayNameDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl obj27;
            private object obj27TitleDeferredValue;
            private global::BRALEREX.ElneRa.Hardware.Controls.QualityRulesControl obj28;
            private double obj28ApproxLengthDeferredValue;
            private double obj28CalculatedLengthDeferredValue;
            private bool obj28CanAdjustRangesAndWeightsDeferredValue;
            private double obj28DelayMmDeferredValue;
            private double obj28GateMmDeferredValue;
            private global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode obj28ModeDeferredValue;
            private double obj28OverlayStartDeferredValue;
            private double obj28OverlayThresholdDeferredValue;
            private string obj28PolarityDeferredValue;
            private bool obj28QualityControlEnabledDeferredValue;
            private double obj28RangeMmDeferredValue;
            private byte[] obj28RawGraphDataDeferredValue;
            private int obj28ThresholdDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl obj29;
            private object obj29TitleDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.ListViewItem obj32;
            private global::Microsoft.UI.Xaml.Controls.ListViewItem obj33;
            private global::Microsoft.UI.Xaml.Controls.ListViewItem obj34;
            private global::Microsoft.UI.Xaml.Controls.ListViewItem obj35;
            private global::Microsoft.UI.Xaml.Controls.ListViewItem obj36;
            private global::Microsoft.UI.Xaml.Controls.ListViewItem obj37;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj38;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj39;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj40;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj41;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj42;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj43;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj44;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj45;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj46;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj47;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj48;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj49;
            private global::Microsoft.UI.Xaml.Controls.Button obj51;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj52;
            private global::Microsoft.UI.Xaml.Controls.Button obj53;
            private global::Microsoft.UI.Xaml.Controls.Button obj54;
            private global::Microsoft.UI.Xaml.Controls.Button obj55;
            private global::Microsoft.UI.Xaml.Controls.Button obj56;
            private global::Microsoft.UI.Xaml.Controls.Button obj57;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj59;
            private bool obj59LoadDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj60;
            private bool obj60LoadDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj61;
            private bool obj61LoadDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj62;
            private bool obj62LoadDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj63;
            private bool obj63LoadDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.TitleControl obj64;
            private string obj64TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj65;
            private global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode obj65ModeDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.ValueDisplay obj66;
            private string obj66TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.ValueDisplay obj67;
            private string obj67TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.ValueDisplay obj68;
            private string obj68TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.TitleControl obj69;
            private string obj69TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.ValueDisplay obj70;
            private string obj70TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.ValueDisplay obj71;
            private string obj71TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.ValueDisplay obj72;
            private string obj72TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.ValueDisplay obj73;
            private string obj73TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.ValueDisplay obj74;
            private string obj74TitleDeferredValue;
            private string obj74ValueDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.ValueDisplay obj75;
            private string obj75TitleDeferredValue;
            private string obj75ValueDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.TitleControl obj76;
            private string obj76TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj77;
            private global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode obj77ModeDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.EnumValueControl obj78;
            private string obj78TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.EnumValueControl obj79;
            private string obj79TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.EnumValueControl obj80;
            private string obj80TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.EnumValueControl obj81;
            private string obj81TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.TitleControl obj82;
            private string obj82TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj83;
            private global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode obj83ModeDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.EnumValueControl obj84;
            private string obj84TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.EnumValueControl obj85;
            private string obj85TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.NumberValueControl obj86;
            private string obj86TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.NumberValueControl obj87;
            private string obj87TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.NumberValueControl obj88;
            private string obj88TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.TitleControl obj89;
            private string obj89TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj90;
            private global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode obj90ModeDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.EnumValueControl obj91;
            private string obj91TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.NumberValueControl obj92;
            private string obj92TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.NumberValueControl obj93;
            private string obj93TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.NumberValueControl obj94;
            private string obj94TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.TitleControl obj95;
            private string obj95TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj96;
            private global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode obj96ModeDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay obj97;
            private string obj97TitleDeferredValue;
            private string obj97XDisplayNameDeferredValue;
            private string obj97XToolTipDisplayNameDeferredValue;
            private string obj97YDisplayNameDeferredValue;
            private string obj97YToolTipDisplayNameDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.TitleControl obj98;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj99;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj100;
            private bool obj100LoadDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj101;
            private string obj101TextDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj102;
            private string obj102TextDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj103;
            private global::BRALEREX.ElneRa.Components.Controls.NumberValueControl obj104;
            private global::BRALEREX.ElneRa.Components.Controls.NumberValueControl obj105;
            private global::BRALEREX.ElneRa.Components.Controls.NumberValueControl obj106;
            private global::BRALEREX.ElneRa.Components.Controls.ValueDisplay obj107;
            private global::BRALEREX.ElneRa.Components.Controls.EnumValueControl obj108;
            private global::BRALEREX.ElneRa.Components.Controls.NumberValueControl obj109;
            private global::BRALEREX.ElneRa.Components.Controls.NumberValueControl obj110;
            private global::BRALEREX.ElneRa.Components.Controls.NumberValueControl obj111;
            private global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl obj112;
            private global::BRALEREX.ElneRa.Components.Controls.ButtonDisplay obj113;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj114;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj115;
            private bool obj115LoadDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj116;
            private global::Microsoft.UI.Xaml.Visibility obj116VisibilityDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.RangeGauge obj117;
            private string obj117TitleDeferredValue;
            private double obj117ValueDeferredValue;
            private double obj117MaxValueDeferredValue;
            private double obj117MinValueDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.Button obj118;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj119;
            private global::BRALEREX.ElneRa.Components.Controls.ValueDisplay obj120;
            private global::BRALEREX.ElneRa.Components.Controls.ValueDisplay obj121;
            private global::BRALEREX.ElneRa.Components.Controls.GraphControl obj122;
            private global::BRALEREX.ElneRa.Components.Controls.MeasurementsCompareModeControl obj123;
            private bool obj123LoadDeferredValue;
            private global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode obj123ModeDeferredValue;
            private global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxReferenceViewModel obj123ReferenceDeferredValue;
            private global::System.Collections.Generic.IEnumerable<global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxReferenceViewModel> obj123ReferenceHistoryDeferredValue;
            
            
            private MultiMaxControl_obj1_BindingsTracking bindingsTracking;

            public MultiMaxControl_obj1_Bindings()
            {
                this.bindingsTracking = new MultiMaxControl_obj1_BindingsTracking(this);
            }
        }
    }
}
