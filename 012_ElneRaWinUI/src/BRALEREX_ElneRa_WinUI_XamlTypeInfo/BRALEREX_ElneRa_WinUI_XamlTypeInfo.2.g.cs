namespace ElneRa.WinUI.BRALEREX_ElneRa_WinUI_XamlTypeInfo
{
    partial class XamlTypeInfoProvider
    {
        private global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> OtherProviders
        {
            get
            {
                if (_otherProviders is null)
                {
                    global::System.Collections.Generic.List<Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> newOtherProviders = new();
                    global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider result;
                    result = new global::Microsoft.UI.Xaml.XamlTypeInfo.XamlControlsXamlMetaDataProvider();
                    newOtherProviders.Add(result);
                    result = new global::CommunityToolkit.WinUI.Controls.RangeSelectorRns.CommunityToolkit_WinUI_Controls_RangeSelector_XamlTypeInfo.XamlMetaDataProvider();
                    newOtherProviders.Add(result);
                    result = new global::CommunityToolkit.WinUI.UI.Controls.CommunityToolkit_WinUI_UI_Controls_Core_XamlTypeInfo.XamlMetaDataProvider();
                    newOtherProviders.Add(result);
                    result = new global::CommunityToolkit.WinUI.UI.Controls.CommunityToolkit_WinUI_UI_Controls_DataGrid_XamlTypeInfo.XamlMetaDataProvider();
                    newOtherProviders.Add(result);
                    result = new global::CommunityToolkit.WinUI.UI.Controls.CommunityToolkit_WinUI_UI_Controls_Markdown_XamlTypeInfo.XamlMetaDataProvider();
                    newOtherProviders.Add(result);
                    result = new global::LiveChartsCore.SkiaSharpView.WinUI.LiveChartsCore_SkiaSharpView_WinUI_XamlTypeInfo.XamlMetaDataProvider();
                    newOtherProviders.Add(result);
                    result = new global::BRALEREX.ElneRa.Auth.BRALEREX_ElneRa_Auth_XamlTypeInfo.XamlMetaDataProvider();
                    newOtherProviders.Add(result);
                    result = new global::BRALEREX.ElneRa.Components.BRALEREX_ElneRa_Components_XamlTypeInfo.XamlMetaDataProvider();
                    newOtherProviders.Add(result);
                    result = new global::Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo.XamlMetaDataProvider();
                    newOtherProviders.Add(result);
                    _otherProviders = newOtherProviders;
                }
                return _otherProviders;
            }
        }

    

        private global::Microsoft.UI.Xaml.Markup.IXamlType CheckOtherMetadataProvidersForName(string typeName)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType result = null;
            global::Microsoft.UI.Xaml.Markup.IXamlType notPreferredResult = null;
            foreach (var provider in OtherProviders)
            {
                result = provider.GetXamlType(typeName);
                if (result is not null)
                {
                    if (result.IsConstructible)
                    {
                        return result;
                    }
                    else
                    {
                        notPreferredResult = result;
                    }
                }
            }
            return notPreferredResult;
        }

        

        private global::Microsoft.UI.Xaml.Markup.IXamlType CheckOtherMetadataProvidersForType(global::System.Type type)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType result = null;
            global::Microsoft.UI.Xaml.Markup.IXamlType notPreferredResult = null;
            foreach (var provider in OtherProviders)
            {
                result = provider.GetXamlType(type);
                if (result is not null)
                {
                    if (result.IsConstructible)
                    {
                        return result;
                    }
                    else
                    {
                        notPreferredResult = result;
                    }
                }
            }
            return notPreferredResult;
        }

    }

    // XamlControlsResources
    partial class XamlTypeInfoProvider
    {
    
        private object get_0_XamlControlsResources_UseCompactResources(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.XamlControlsResources)instance;
            return that.UseCompactResources;
        }
    
        private void set_0_XamlControlsResources_UseCompactResources(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.XamlControlsResources)instance;
            that.UseCompactResources = (bool)Value;
        }
        
    }

    // BRALEREX.ElneRa.Components.Controls.LoadingControl
    partial class XamlTypeInfoProvider
    {
    
        private object get_1_LoadingControl_ShowBackground(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.LoadingControl)instance;
            return that.ShowBackground;
        }
    
        private void set_1_LoadingControl_ShowBackground(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.LoadingControl)instance;
            that.ShowBackground = (bool)Value;
        }
        
    }

    // Microsoft.UI.Xaml.Media.AcrylicBrush
    partial class XamlTypeInfoProvider
    {
    
        private object get_2_AcrylicBrush_TintColor(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Media.AcrylicBrush)instance;
            return that.TintColor;
        }
    
        private void set_2_AcrylicBrush_TintColor(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Media.AcrylicBrush)instance;
            that.TintColor = (global::Windows.UI.Color)Value;
        }
        
        private object get_3_AcrylicBrush_TintLuminosityOpacity(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Media.AcrylicBrush)instance;
            return that.TintLuminosityOpacity;
        }
    
        private void set_3_AcrylicBrush_TintLuminosityOpacity(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Media.AcrylicBrush)instance;
            that.TintLuminosityOpacity = (global::System.Nullable<double>)Value;
        }
        
        private object get_4_AcrylicBrush_TintOpacity(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Media.AcrylicBrush)instance;
            return that.TintOpacity;
        }
    
        private void set_4_AcrylicBrush_TintOpacity(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Media.AcrylicBrush)instance;
            that.TintOpacity = (double)Value;
        }
        
        private object get_5_AcrylicBrush_AlwaysUseFallback(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Media.AcrylicBrush)instance;
            return that.AlwaysUseFallback;
        }
    
        private void set_5_AcrylicBrush_AlwaysUseFallback(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Media.AcrylicBrush)instance;
            that.AlwaysUseFallback = (bool)Value;
        }
        
        private object get_6_AcrylicBrush_TintTransitionDuration(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Media.AcrylicBrush)instance;
            return that.TintTransitionDuration;
        }
    
        private void set_6_AcrylicBrush_TintTransitionDuration(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Media.AcrylicBrush)instance;
            that.TintTransitionDuration = (global::System.TimeSpan)Value;
        }
        
    }

    // BRALEREX.ElneRa.Components.Controls.HeaderControl
    partial class XamlTypeInfoProvider
    {
    
        private object get_7_HeaderControl_Title(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            return that.Title;
        }
    
        private void set_7_HeaderControl_Title(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            that.Title = (string)Value;
        }
        
        private object get_8_HeaderControl_ColorAlternatorValue(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            return that.ColorAlternatorValue;
        }
    
        private void set_8_HeaderControl_ColorAlternatorValue(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            that.ColorAlternatorValue = (int)Value;
        }
        
        private object get_9_HeaderControl_ColorIndexes(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            return that.ColorIndexes;
        }
    
        private void set_9_HeaderControl_ColorIndexes(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            that.ColorIndexes = (string)Value;
        }
        
        private object get_10_HeaderControl_ColorWords(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            return that.ColorWords;
        }
    
        private void set_10_HeaderControl_ColorWords(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            that.ColorWords = (string)Value;
        }
        
        private object get_11_HeaderControl_Shift(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            return that.Shift;
        }
    
        private void set_11_HeaderControl_Shift(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            that.Shift = (bool)Value;
        }
        
        private object get_12_HeaderControl_IgnoreInBreadcrumbs(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            return that.IgnoreInBreadcrumbs;
        }
    
        private void set_12_HeaderControl_IgnoreInBreadcrumbs(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            that.IgnoreInBreadcrumbs = (bool)Value;
        }
        
        private object get_13_HeaderControl_IgnoreOnlyInFlow(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            return that.IgnoreOnlyInFlow;
        }
    
        private void set_13_HeaderControl_IgnoreOnlyInFlow(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            that.IgnoreOnlyInFlow = (bool)Value;
        }
        
        private object get_14_HeaderControl_NoTextWrap(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            return that.NoTextWrap;
        }
    
        private void set_14_HeaderControl_NoTextWrap(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            that.NoTextWrap = (bool)Value;
        }
        
        private object get_15_HeaderControl_UseEllipsis(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            return that.UseEllipsis;
        }
    
        private void set_15_HeaderControl_UseEllipsis(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            that.UseEllipsis = (bool)Value;
        }
        
        private object get_16_HeaderControl_Size(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            return that.Size;
        }
    
        private void set_16_HeaderControl_Size(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.HeaderControl)instance;
            that.Size = (int)Value;
        }
        
    }

    // BRALEREX.ElneRa.Components.Controls.PinControl
    partial class XamlTypeInfoProvider
    {
    
        private object get_17_PinControl_RequiresConfirmation(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.PinControl)instance;
            return that.RequiresConfirmation;
        }
    
        private void set_17_PinControl_RequiresConfirmation(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.PinControl)instance;
            that.RequiresConfirmation = (bool)Value;
        }
        
        private object get_18_PinControl_PinLength(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.PinControl)instance;
            return that.PinLength;
        }
    
        private void set_18_PinControl_PinLength(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.PinControl)instance;
            that.PinLength = (int)Value;
        }
        
        private object get_19_PinControl_EnteredPin(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.PinControl)instance;
            return that.EnteredPin;
        }
    
        private void set_19_PinControl_EnteredPin(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.PinControl)instance;
            that.EnteredPin = (string)Value;
        }
        
        private object get_20_PinControl_PinEnteredCommand(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.PinControl)instance;
            return that.PinEnteredCommand;
        }
    
        private void set_20_PinControl_PinEnteredCommand(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.PinControl)instance;
            that.PinEnteredCommand = (global::System.Windows.Input.ICommand)Value;
        }
        
    }

    // BRALEREX.ElneRa.Components.Controls.MainMenuControl
    partial class XamlTypeInfoProvider
    {
    
        private object get_21_MainMenuControl_ShowAdminTools(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.MainMenuControl)instance;
            return that.ShowAdminTools;
        }
    
        private void set_21_MainMenuControl_ShowAdminTools(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.MainMenuControl)instance;
            that.ShowAdminTools = (bool)Value;
        }
        
    }

    // BRALEREX.ElneRa.Components.Controls.WallpaperControl
    partial class XamlTypeInfoProvider
    {
    
        private object get_22_WallpaperControl_Animate(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.WallpaperControl)instance;
            return that.Animate;
        }
    
        private void set_22_WallpaperControl_Animate(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.WallpaperControl)instance;
            that.Animate = (bool)Value;
        }
        
        private object get_23_WallpaperControl_Image(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.WallpaperControl)instance;
            return that.Image;
        }
    
        private void set_23_WallpaperControl_Image(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.WallpaperControl)instance;
            that.Image = (string)Value;
        }
        
    }

    // BRALEREX.ElneRa.Components.Controls.TitleBar
    partial class XamlTypeInfoProvider
    {
    
        private object get_24_TitleBar_Title(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            return that.Title;
        }
    
        private void set_24_TitleBar_Title(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            that.Title = (string)Value;
        }
        
        private object get_25_TitleBar_CurrentFlowNavigation(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            return that.CurrentFlowNavigation;
        }
    
        private void set_25_TitleBar_CurrentFlowNavigation(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            that.CurrentFlowNavigation = (global::BRALEREX.ElneRa.Shared.Models.NavigationModel[])Value;
        }
        
    }

    // BRALEREX.ElneRa.Shared.Models.NavigationModel
    partial class XamlTypeInfoProvider
    {
    
        private object get_26_NavigationModel_Type(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance;
            return that.Type;
        }
    
        private void set_26_NavigationModel_Type(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance;
            that.Type = (global::System.Type)Value;
        }
        
        private object get_27_NavigationModel_IsCurrentFlow(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance;
            return that.IsCurrentFlow;
        }
    
        private void set_27_NavigationModel_IsCurrentFlow(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance;
            that.IsCurrentFlow = (bool)Value;
        }
        
        private object get_28_NavigationModel_IsCurrentStep(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance;
            return that.IsCurrentStep;
        }
    
        private void set_28_NavigationModel_IsCurrentStep(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance;
            that.IsCurrentStep = (bool)Value;
        }
        
        private object get_29_NavigationModel_IsPreviousStep(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance;
            return that.IsPreviousStep;
        }
    
        private void set_29_NavigationModel_IsPreviousStep(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance;
            that.IsPreviousStep = (bool)Value;
        }
        
        private object get_30_NavigationModel_IsNextStep(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance;
            return that.IsNextStep;
        }
    
        private void set_30_NavigationModel_IsNextStep(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance;
            that.IsNextStep = (bool)Value;
        }
        
    }

    // BRALEREX.ElneRa.Components.Controls.TitleBar
    partial class XamlTypeInfoProvider
    {
    
        private object get_31_TitleBar_FlowOpacity(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            return that.FlowOpacity;
        }
    
        private void set_31_TitleBar_FlowOpacity(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            that.FlowOpacity = (double)Value;
        }
        
        private object get_32_TitleBar_IsMainMenuEnabled(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            return that.IsMainMenuEnabled;
        }
    
        private void set_32_TitleBar_IsMainMenuEnabled(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            that.IsMainMenuEnabled = (bool)Value;
        }
        
        private object get_33_TitleBar_Picture(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            return that.Picture;
        }
    
        private void set_33_TitleBar_Picture(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            that.Picture = (string)Value;
        }
        
        private object get_34_TitleBar_Username(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            return that.Username;
        }
    
        private void set_34_TitleBar_Username(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            that.Username = (string)Value;
        }
        
        private object get_35_TitleBar_Initials(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            return that.Initials;
        }
    
        private void set_35_TitleBar_Initials(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            that.Initials = (string)Value;
        }
        
        private object get_36_TitleBar_EnvironmentTagValue(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            return that.EnvironmentTagValue;
        }
    
        private void set_36_TitleBar_EnvironmentTagValue(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            that.EnvironmentTagValue = (string)Value;
        }
        
        private object get_37_TitleBar_EnvironmentTagColor(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            return that.EnvironmentTagColor;
          }
        
        private object get_38_TitleBar_Organizations(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            return that.Organizations;
        }
    
        private void set_38_TitleBar_Organizations(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance;
            that.Organizations = (global::System.Collections.Generic.IEnumerable<global::BRALEREX.ElneRa.Shared.Models.Organization>)Value;
        }
        
    }

    // Windows.UI.Color
    partial class XamlTypeInfoProvider
    {
    
        private object get_39_Color_A(object instance)
        {
            var that = (global::Windows.UI.Color)instance;
            return that.A;
        }
    
        private void set_39_Color_A(object instance, object Value)
        {
            var that = (global::Windows.UI.Color)instance;
            that.A = (byte)Value;
        }
        
        private object get_40_Color_R(object instance)
        {
            var that = (global::Windows.UI.Color)instance;
            return that.R;
        }
    
        private void set_40_Color_R(object instance, object Value)
        {
            var that = (global::Windows.UI.Color)instance;
            that.R = (byte)Value;
        }
        
        private object get_41_Color_G(object instance)
        {
            var that = (global::Windows.UI.Color)instance;
            return that.G;
        }
    
        private void set_41_Color_G(object instance, object Value)
        {
            var that = (global::Windows.UI.Color)instance;
            that.G = (byte)Value;
        }
        
        private object get_42_Color_B(object instance)
        {
            var that = (global::Windows.UI.Color)instance;
            return that.B;
        }
    
        private void set_42_Color_B(object instance, object Value)
        {
            var that = (global::Windows.UI.Color)instance;
            that.B = (byte)Value;
        }
        
    }

    // Microsoft.UI.Xaml.Thickness
    partial class XamlTypeInfoProvider
    {
    
        private object get_43_Thickness_Left(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Thickness)instance;
            return that.Left;
        }
    
        private void set_43_Thickness_Left(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Thickness)instance;
            that.Left = (double)Value;
        }
        
        private object get_44_Thickness_Top(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Thickness)instance;
            return that.Top;
        }
    
        private void set_44_Thickness_Top(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Thickness)instance;
            that.Top = (double)Value;
        }
        
        private object get_45_Thickness_Right(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Thickness)instance;
            return that.Right;
        }
    
        private void set_45_Thickness_Right(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Thickness)instance;
            that.Right = (double)Value;
        }
        
        private object get_46_Thickness_Bottom(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Thickness)instance;
            return that.Bottom;
        }
    
        private void set_46_Thickness_Bottom(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Thickness)instance;
            that.Bottom = (double)Value;
        }
        
    }

    // Microsoft.UI.Xaml.Controls.AnimatedIcon
    partial class XamlTypeInfoProvider
    {
    
        private object get_47_AnimatedIcon_Source(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.AnimatedIcon)instance;
            return that.Source;
        }
    
        private void set_47_AnimatedIcon_Source(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.AnimatedIcon)instance;
            that.Source = (global::Microsoft.UI.Xaml.Controls.IAnimatedVisualSource2)Value;
        }
        
        private object get_48_AnimatedIcon_FallbackIconSource(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.AnimatedIcon)instance;
            return that.FallbackIconSource;
        }
    
        private void set_48_AnimatedIcon_FallbackIconSource(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.AnimatedIcon)instance;
            that.FallbackIconSource = (global::Microsoft.UI.Xaml.Controls.IconSource)Value;
        }
        
        private object get_49_AnimatedIcon_MirroredWhenRightToLeft(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.AnimatedIcon)instance;
            return that.MirroredWhenRightToLeft;
        }
    
        private void set_49_AnimatedIcon_MirroredWhenRightToLeft(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.AnimatedIcon)instance;
            that.MirroredWhenRightToLeft = (bool)Value;
        }
        
        private object get_50_AnimatedIcon_State(object instance)
        {
            return global::Microsoft.UI.Xaml.Controls.AnimatedIcon.GetState((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }
        private void set_50_AnimatedIcon_State(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.AnimatedIcon.SetState((global::Microsoft.UI.Xaml.DependencyObject)instance, (string)Value);
        }
        
    }

    // Microsoft.UI.Xaml.Controls.ProgressBar
    partial class XamlTypeInfoProvider
    {
    
        private object get_51_ProgressBar_IsIndeterminate(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
            return that.IsIndeterminate;
        }
    
        private void set_51_ProgressBar_IsIndeterminate(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
            that.IsIndeterminate = (bool)Value;
        }
        
        private object get_52_ProgressBar_ShowError(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
            return that.ShowError;
        }
    
        private void set_52_ProgressBar_ShowError(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
            that.ShowError = (bool)Value;
        }
        
        private object get_53_ProgressBar_ShowPaused(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
            return that.ShowPaused;
        }
    
        private void set_53_ProgressBar_ShowPaused(object instance, object Value)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
            that.ShowPaused = (bool)Value;
        }
        
        private object get_54_ProgressBar_TemplateSettings(object instance)
        {
            var that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
            return that.TemplateSettings;
        }
        
    }

    // ElneRa.WinUI.ViewModels.AssignBoltCompleteViewModel
    partial class XamlTypeInfoProvider
    {
    
        private object get_55_AssignBoltCompleteViewModel_BoltId(object instance)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltCompleteViewModel)instance;
            return that.BoltId;
        }
    
        private void set_55_AssignBoltCompleteViewModel_BoltId(object instance, object Value)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltCompleteViewModel)instance;
            that.BoltId = (string)Value;
        }
        
        private object get_56_AssignBoltCompleteViewModel_SelectedBoltIndex(object instance)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltCompleteViewModel)instance;
            return that.SelectedBoltIndex;
        }
    
        private void set_56_AssignBoltCompleteViewModel_SelectedBoltIndex(object instance, object Value)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltCompleteViewModel)instance;
            that.SelectedBoltIndex = (int)Value;
        }
        
        private object get_57_AssignBoltCompleteViewModel_HardwareGroupId(object instance)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltCompleteViewModel)instance;
            return that.HardwareGroupId;
        }
    
        private void set_57_AssignBoltCompleteViewModel_HardwareGroupId(object instance, object Value)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltCompleteViewModel)instance;
            that.HardwareGroupId = (string)Value;
        }
        
        private object get_58_AssignBoltCompleteViewModel_BoltObject(object instance)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltCompleteViewModel)instance;
            return that.BoltObject;
        }
    
        private void set_58_AssignBoltCompleteViewModel_BoltObject(object instance, object Value)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltCompleteViewModel)instance;
            that.BoltObject = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)Value;
        }
        
        private object get_59_AssignBoltCompleteViewModel_SaveFailed(object instance)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltCompleteViewModel)instance;
            return that.SaveFailed;
        }
    
        private void set_59_AssignBoltCompleteViewModel_SaveFailed(object instance, object Value)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltCompleteViewModel)instance;
            that.SaveFailed = (bool)Value;
        }
        
        private object get_60_AssignBoltCompleteViewModel_AbortCommand(object instance)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltCompleteViewModel)instance;
            return that.AbortCommand;
        }
        
    }

    // BRALEREX.ElneRa.Components.Controls.TrySuccessIndicatorControl
    partial class XamlTypeInfoProvider
    {
    
        private object get_61_TrySuccessIndicatorControl_DidFail(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TrySuccessIndicatorControl)instance;
            return that.DidFail;
        }
    
        private void set_61_TrySuccessIndicatorControl_DidFail(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TrySuccessIndicatorControl)instance;
            that.DidFail = (bool)Value;
        }
        
        private object get_62_TrySuccessIndicatorControl_ShowSuccessIcon(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TrySuccessIndicatorControl)instance;
            return that.ShowSuccessIcon;
        }
    
        private void set_62_TrySuccessIndicatorControl_ShowSuccessIcon(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Components.Controls.TrySuccessIndicatorControl)instance;
            that.ShowSuccessIcon = (bool)Value;
        }
        
    }

    // ElneRa.WinUI.ViewModels.AssignBoltViewModel
    partial class XamlTypeInfoProvider
    {
    
        private object get_63_AssignBoltViewModel_BoltId(object instance)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            return that.BoltId;
        }
    
        private void set_63_AssignBoltViewModel_BoltId(object instance, object Value)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            that.BoltId = (string)Value;
        }
        
        private object get_64_AssignBoltViewModel_BoltTag(object instance)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            return that.BoltTag;
        }
    
        private void set_64_AssignBoltViewModel_BoltTag(object instance, object Value)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            that.BoltTag = (string)Value;
        }
        
        private object get_65_AssignBoltViewModel_ProjectName(object instance)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            return that.ProjectName;
        }
    
        private void set_65_AssignBoltViewModel_ProjectName(object instance, object Value)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            that.ProjectName = (string)Value;
        }
        
        private object get_66_AssignBoltViewModel_ProjectId(object instance)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            return that.ProjectId;
        }
    
        private void set_66_AssignBoltViewModel_ProjectId(object instance, object Value)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            that.ProjectId = (string)Value;
        }
        
        private object get_67_AssignBoltViewModel_HardwareGroupName(object instance)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            return that.HardwareGroupName;
        }
    
        private void set_67_AssignBoltViewModel_HardwareGroupName(object instance, object Value)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            that.HardwareGroupName = (string)Value;
        }
        
        private object get_68_AssignBoltViewModel_HardwareGroupId(object instance)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            return that.HardwareGroupId;
        }
    
        private void set_68_AssignBoltViewModel_HardwareGroupId(object instance, object Value)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            that.HardwareGroupId = (string)Value;
        }
        
        private object get_69_AssignBoltViewModel_BoltCountTarget(object instance)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            return that.BoltCountTarget;
        }
    
        private void set_69_AssignBoltViewModel_BoltCountTarget(object instance, object Value)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            that.BoltCountTarget = (int)Value;
        }
        
        private object get_70_AssignBoltViewModel_FlowActivities(object instance)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            return that.FlowActivities;
        }
    
        private void set_70_AssignBoltViewModel_FlowActivities(object instance, object Value)
        {
            var that = (global::ElneRa.WinUI.ViewModels.AssignBoltViewModel)instance;
            that.FlowActivities = (global::System.Collections.Generic.List<global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto>)Value;
        }
        
    }

    // BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto
    partial class XamlTypeInfoProvider
    {
    
        private object get_71_BoltReadDto_Id(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)instance;
            return that.Id;
        }
    
        private void set_71_BoltReadDto_Id(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)instance;
            that.Id = (string)Value;
        }
        
        private object get_72_BoltReadDto_AggregateId(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)instance;
            return that.AggregateId;
        }
    
        private void set_72_BoltReadDto_AggregateId(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)instance;
            that.AggregateId = (string)Value;
        }
        
        private object get_73_BoltReadDto_Diameter(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)instance;
            return that.Diameter;
        }
    
        private void set_73_BoltReadDto_Diameter(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)instance;
            that.Diameter = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter)Value;
        }
        
        private object get_74_BoltReadDto_Type(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)instance;
            return that.Type;
        }
    
        private void set_74_BoltReadDto_Type(object instance, object Value)
        {
            var that = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)instance;
            that.Type = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltType)Value;
        }
        
        private object get_75_BoltReadDto_NominalLengthMm(object instance)
        {
            var that = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)instance;
            return that.NominalLengthMm;
        }
        
    }
}
