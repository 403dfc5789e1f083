/*
 * Maps untyped member access onto typed properties of six display controls: BoltDisplay,
 * TileDisplayControl, TileDisplayMenuItem, LinearGradientControl, GraphHistoryDisplay and
 * QualityRulesControl. Each getter receives the target as object, casts it to its control type,
 * reads one property and returns the value as object, boxing it when the property is a value type.
 * Each setter casts the target and the incoming object to their declared types and assigns. Within
 * these methods those casts are the only type checks. Getters and setters that share a number and
 * property name act on the same member, and no state is kept between calls, so calls can come in
 * any order.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        /// <summary>
        /// TileMinWidth takes a Double, and the explicit cast unboxes, which needs the exact boxed
        /// type. A boxed 120.0 yields 120.0. A boxed Int32 120 throws InvalidCastException instead
        /// of widening, and a null Value throws NullReferenceException.
        /// </summary>
        private void set_67_BoltDisplay_TileMinWidth(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).TileMinWidth = (global::System.Double)Value;
        }
        /// <summary>
        /// Reads Theme from the BoltDisplay. The cast to object changes only the static type, so
        /// the caller gets an object whose runtime type is that of the Theme value.
        /// </summary>
        private global::System.Object get_68_BoltDisplay_Theme(global::System.Object instance)
        {
            // A null instance passes the cast to BoltDisplay as null, and the property read then
            // throws NullReferenceException. An instance of an unrelated type throws
            // InvalidCastException at the cast, before any property is touched.
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).Theme;
        }
        /// <summary>
        /// Value is cast to TileDisplayTheme before assignment, so it must already be an object of
        /// that type. This method does not parse text or convert from other kinds of value. The
        /// assignment runs the control's own Theme setter.
        /// </summary>
        private void set_68_BoltDisplay_Theme(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).Theme = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme)Value;
        }
        /// <summary>
        /// Index is a Nullable&lt;Int32&gt;, so boxing on return follows nullable rules. An Index
        /// holding 5 comes back as a boxed Int32 5, and an Index with no value comes back as a null
        /// reference, not as a boxed empty nullable.
        /// </summary>
        private global::System.Object get_69_BoltDisplay_Index(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).Index;
        }
        /// <summary>
        /// The cast back to Nullable&lt;Int32&gt; accepts both forms the getter produces. Null
        /// gives an Index with no value, and a boxed Int32 3 gives 3. A boxed Int64 or Double
        /// throws InvalidCastException, because unboxing does not convert between numeric types.
        /// </summary>
        private void set_69_BoltDisplay_Index(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).Index = (global::System.Nullable<global::System.Int32>)Value;
        }
        /// <summary>
        /// ImageOverride is a String, which is a reference type, so no boxing happens. The returned
        /// object is the same reference the property yields.
        /// </summary>
        private global::System.Object get_70_BoltDisplay_ImageOverride(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).ImageOverride;
        }
        /// <summary>
        /// A null Value passes the String cast and is assigned as null. Any non-string object, such
        /// as a Uri, throws InvalidCastException before the control is changed.
        /// </summary>
        private void set_70_BoltDisplay_ImageOverride(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).ImageOverride = (global::System.String)Value;
        }
        /// <summary>
        /// Only a get_ side exists for number 71 among these accessors, so through them TileImage
        /// can be read but not assigned. Its value comes from the control itself.
        /// </summary>
        private global::System.Object get_71_BoltDisplay_TileImage(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).TileImage;
        }
        /// <summary>
        /// DisplayLabel is likewise reached only through this getter. The cast to object is a no-op
        /// for reference types and boxes value types.
        /// </summary>
        private global::System.Object get_72_BoltDisplay_DisplayLabel(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).DisplayLabel;
        }
        /// <summary>
        /// DisplayTitle is read here with no set_ counterpart under number 73, so writes to it must
        /// go some other way than these accessors.
        /// </summary>
        private global::System.Object get_73_BoltDisplay_DisplayTitle(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).DisplayTitle;
        }
        /// <summary>
        /// Reads TitlePrefix, which the paired setter below assigns as a String.
        /// </summary>
        private global::System.Object get_74_BoltDisplay_TitlePrefix(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).TitlePrefix;
        }
        /// <summary>
        /// TitlePrefix accepts null or any string, including an empty one. Other types throw
        /// InvalidCastException at the cast.
        /// </summary>
        private void set_74_BoltDisplay_TitlePrefix(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).TitlePrefix = (global::System.String)Value;
        }
        /// <summary>
        /// Reads BoltDisplay.Label. This pair is separate from the TileDisplayControl Label pair
        /// further down because each pair casts to its own control type.
        /// </summary>
        private global::System.Object get_75_BoltDisplay_Label(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).Label;
        }
        /// <summary>
        /// Assigns Label after casting Value to String, so a null Value is stored as null and a
        /// non-string fails the cast.
        /// </summary>
        private void set_75_BoltDisplay_Label(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).Label = (global::System.String)Value;
        }
        /// <summary>
        /// HideHeader is a Boolean, so each call returns a new box. Two results holding true are
        /// different objects: comparing them with == on object compares references and gives false,
        /// while Equals gives true.
        /// </summary>
        private global::System.Object get_76_BoltDisplay_HideHeader(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).HideHeader;
        }
        /// <summary>
        /// Unboxing to Boolean needs a boxed bool. Null throws NullReferenceException, and a boxed
        /// int such as 1 throws InvalidCastException instead of being read as true.
        /// </summary>
        private void set_76_BoltDisplay_HideHeader(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).HideHeader = (global::System.Boolean)Value;
        }
        /// <summary>
        /// Returns MaxTitleHeight boxed as Double.
        /// </summary>
        private global::System.Object get_77_BoltDisplay_MaxTitleHeight(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).MaxTitleHeight;
        }
        /// <summary>
        /// MaxTitleHeight is assigned as given, with no range check in this method. For example, a
        /// boxed -10.0 is passed straight to the control's setter.
        /// </summary>
        private void set_77_BoltDisplay_MaxTitleHeight(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).MaxTitleHeight = (global::System.Double)Value;
        }
        /// <summary>
        /// ShowDetailsChrevron is read under the spelling the control declares, and the name must
        /// match it exactly for this member access to compile.
        /// </summary>
        private global::System.Object get_78_BoltDisplay_ShowDetailsChrevron(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).ShowDetailsChrevron;
        }
        /// <summary>
        /// Needs a boxed Boolean, like the other flag setters, and null or a boxed number fails the
        /// unboxing cast.
        /// </summary>
        private void set_78_BoltDisplay_ShowDetailsChrevron(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).ShowDetailsChrevron = (global::System.Boolean)Value;
        }
        /// <summary>
        /// DetailsPadding is a Thickness struct, so the returned object holds a boxed copy.
        /// Changing fields on that copy after unboxing does not change the control's padding until
        /// the value is written back through the setter.
        /// </summary>
        private global::System.Object get_79_BoltDisplay_DetailsPadding(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).DetailsPadding;
        }
        /// <summary>
        /// The cast unboxes a Thickness, so Value must be a boxed Thickness. Null throws
        /// NullReferenceException, and a double such as 8.0 throws InvalidCastException rather than
        /// becoming uniform padding.
        /// </summary>
        private void set_79_BoltDisplay_DetailsPadding(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).DetailsPadding = (global::Microsoft.UI.Xaml.Thickness)Value;
        }
        /// <summary>
        /// DetailsShownCommand is an ICommand reference and is returned as is, with no boxing.
        /// </summary>
        private global::System.Object get_80_BoltDisplay_DetailsShownCommand(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).DetailsShownCommand;
        }
        /// <summary>
        /// Casting to the ICommand interface succeeds for any object that implements it and for
        /// null. An object that does not implement ICommand throws InvalidCastException.
        /// </summary>
        private void set_80_BoltDisplay_DetailsShownCommand(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).DetailsShownCommand = (global::System.Windows.Input.ICommand)Value;
        }
        /// <summary>
        /// Reads DetailsHiddenCommand, the companion of DetailsShownCommand, through the same
        /// reference pass-through.
        /// </summary>
        private global::System.Object get_81_BoltDisplay_DetailsHiddenCommand(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).DetailsHiddenCommand;
        }
        /// <summary>
        /// Assigns DetailsHiddenCommand independently of DetailsShownCommand, so either can be null
        /// while the other is set.
        /// </summary>
        private void set_81_BoltDisplay_DetailsHiddenCommand(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.BoltDisplay)instance).DetailsHiddenCommand = (global::System.Windows.Input.ICommand)Value;
        }
        /// <summary>
        /// TileDisplayControl.Title is typed as Object, so whatever the property holds (a string,
        /// an element or null) comes back unchanged.
        /// </summary>
        private global::System.Object get_82_TileDisplayControl_Title(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Title;
        }
        /// <summary>
        /// The cast to Object cannot fail, so any Value, including null, is stored. This differs
        /// from TileDisplayMenuItem.Title and GraphHistoryDisplay.Title, whose setters require a
        /// String.
        /// </summary>
        private void set_82_TileDisplayControl_Title(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Title = (global::System.Object)Value;
        }
        /// <summary>
        /// Highlight is returned as a boxed Boolean.
        /// </summary>
        private global::System.Object get_83_TileDisplayControl_Highlight(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Highlight;
        }
        /// <summary>
        /// Highlight is set from a boxed Boolean, and null throws NullReferenceException during
        /// unboxing.
        /// </summary>
        private void set_83_TileDisplayControl_Highlight(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Highlight = (global::System.Boolean)Value;
        }
        /// <summary>
        /// Image is a String on TileDisplayControl, read by reference.
        /// </summary>
        private global::System.Object get_84_TileDisplayControl_Image(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Image;
        }
        /// <summary>
        /// Accepts a string or null for Image. No path or URI check happens in this method.
        /// </summary>
        private void set_84_TileDisplayControl_Image(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Image = (global::System.String)Value;
        }
        /// <summary>
        /// This Label getter casts to TileDisplayControl, so the runtime cast decides whether a
        /// given object is accepted, regardless of the BoltDisplay Label pair.
        /// </summary>
        private global::System.Object get_85_TileDisplayControl_Label(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Label;
        }
        /// <summary>
        /// Assigns TileDisplayControl.Label from a String, and null is allowed.
        /// </summary>
        private void set_85_TileDisplayControl_Label(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Label = (global::System.String)Value;
        }
        /// <summary>
        /// Returns Theme typed as TileDisplayTheme, the same type BoltDisplay.Theme uses. A value
        /// read here can therefore be passed to set_68 without conversion, and the reverse also
        /// works.
        /// </summary>
        private global::System.Object get_86_TileDisplayControl_Theme(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Theme;
        }
        /// <summary>
        /// Casts Value to TileDisplayTheme and assigns it, under the same type rule as the
        /// BoltDisplay Theme setter.
        /// </summary>
        private void set_86_TileDisplayControl_Theme(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Theme = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme)Value;
        }
        /// <summary>
        /// Menu is only read here, and number 87 has no setter beside it. Callers get whatever
        /// object the property returns and work on it directly.
        /// </summary>
        private global::System.Object get_87_TileDisplayControl_Menu(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Menu;
        }
        /// <summary>
        /// TileDisplayMenuItem.Title is a String, unlike the Object-typed TileDisplayControl.Title.
        /// </summary>
        private global::System.Object get_88_TileDisplayMenuItem_Title(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance).Title;
        }
        /// <summary>
        /// Because the target type is String, a non-string title such as a boxed number throws
        /// InvalidCastException here, even though TileDisplayControl.Title would accept it.
        /// </summary>
        private void set_88_TileDisplayMenuItem_Title(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance).Title = (global::System.String)Value;
        }
        /// <summary>
        /// Reads Icon as a String reference.
        /// </summary>
        private global::System.Object get_89_TileDisplayMenuItem_Icon(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance).Icon;
        }
        /// <summary>
        /// Icon accepts any string or null. This method does not interpret its content.
        /// </summary>
        private void set_89_TileDisplayMenuItem_Icon(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance).Icon = (global::System.String)Value;
        }
        /// <summary>
        /// Returns the menu item's ICommand reference, or null when none is set.
        /// </summary>
        private global::System.Object get_90_TileDisplayMenuItem_Command(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance).Command;
        }
        /// <summary>
        /// Command accepts any ICommand implementation or null, and assigning it does not touch
        /// CommandParameter.
        /// </summary>
        private void set_90_TileDisplayMenuItem_Command(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance).Command = (global::System.Windows.Input.ICommand)Value;
        }
        /// <summary>
        /// CommandParameter is Object-typed and comes back unchanged.
        /// </summary>
        private global::System.Object get_91_TileDisplayMenuItem_CommandParameter(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance).CommandParameter;
        }
        /// <summary>
        /// The Object cast always succeeds, so CommandParameter can hold any value. Command and
        /// parameter are set through separate calls in either order.
        /// </summary>
        private void set_91_TileDisplayMenuItem_CommandParameter(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance).CommandParameter = (global::System.Object)Value;
        }
        /// <summary>
        /// Reads IsEnabled as a boxed Boolean.
        /// </summary>
        private global::System.Object get_92_TileDisplayMenuItem_IsEnabled(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance).IsEnabled;
        }
        /// <summary>
        /// IsEnabled needs a boxed bool, and null fails the unboxing cast.
        /// </summary>
        private void set_92_TileDisplayMenuItem_IsEnabled(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayMenuItem)instance).IsEnabled = (global::System.Boolean)Value;
        }
        /// <summary>
        /// ClickCommand is read from TileDisplayControl and returned by reference.
        /// </summary>
        private global::System.Object get_93_TileDisplayControl_ClickCommand(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).ClickCommand;
        }
        /// <summary>
        /// Assigns ClickCommand from any ICommand implementation or null.
        /// </summary>
        private void set_93_TileDisplayControl_ClickCommand(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).ClickCommand = (global::System.Windows.Input.ICommand)Value;
        }
        /// <summary>
        /// ClickCommandParameter is Object-typed and is returned as stored.
        /// </summary>
        private global::System.Object get_94_TileDisplayControl_ClickCommandParameter(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).ClickCommandParameter;
        }
        /// <summary>
        /// Any object or null is accepted for ClickCommandParameter because the cast to Object
        /// never fails.
        /// </summary>
        private void set_94_TileDisplayControl_ClickCommandParameter(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).ClickCommandParameter = (global::System.Object)Value;
        }
        /// <summary>
        /// Returns MaxImageHeight as a boxed Double.
        /// </summary>
        private global::System.Object get_95_TileDisplayControl_MaxImageHeight(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).MaxImageHeight;
        }
        /// <summary>
        /// MaxImageHeight must arrive as a boxed Double. A boxed Int32 such as 64 throws
        /// InvalidCastException, while 64.0 works.
        /// </summary>
        private void set_95_TileDisplayControl_MaxImageHeight(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).MaxImageHeight = (global::System.Double)Value;
        }
        /// <summary>
        /// Reads ShowImageInTitle as a boxed Boolean.
        /// </summary>
        private global::System.Object get_96_TileDisplayControl_ShowImageInTitle(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).ShowImageInTitle;
        }
        /// <summary>
        /// Assigns ShowImageInTitle from a boxed bool.
        /// </summary>
        private void set_96_TileDisplayControl_ShowImageInTitle(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).ShowImageInTitle = (global::System.Boolean)Value;
        }
        /// <summary>
        /// MinTitleHeight and MaxTitleHeight are separate properties with separate accessor pairs.
        /// </summary>
        private global::System.Object get_97_TileDisplayControl_MinTitleHeight(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).MinTitleHeight;
        }
        /// <summary>
        /// MinTitleHeight is assigned without reference to MaxTitleHeight. For example, Min 80.0
        /// followed by Max 40.0 are both passed on as given, and any reconciliation is left to the
        /// control.
        /// </summary>
        private void set_97_TileDisplayControl_MinTitleHeight(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).MinTitleHeight = (global::System.Double)Value;
        }
        /// <summary>
        /// Returns MaxTitleHeight of TileDisplayControl, a distinct member from
        /// BoltDisplay.MaxTitleHeight above.
        /// </summary>
        private global::System.Object get_98_TileDisplayControl_MaxTitleHeight(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).MaxTitleHeight;
        }
        /// <summary>
        /// Assigns MaxTitleHeight from a boxed Double, independently of MinTitleHeight.
        /// </summary>
        private void set_98_TileDisplayControl_MaxTitleHeight(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).MaxTitleHeight = (global::System.Double)Value;
        }
        /// <summary>
        /// Description is Object-typed and is returned exactly as held.
        /// </summary>
        private global::System.Object get_99_TileDisplayControl_Description(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Description;
        }
        /// <summary>
        /// Any object or null can be stored as Description, so this method places no restriction on
        /// its type.
        /// </summary>
        private void set_99_TileDisplayControl_Description(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Description = (global::System.Object)Value;
        }
        /// <summary>
        /// Details is Object-typed, like Description.
        /// </summary>
        private global::System.Object get_100_TileDisplayControl_Details(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Details;
        }
        /// <summary>
        /// Stores any object as Details, and assigning it does not change ShowDetails.
        /// </summary>
        private void set_100_TileDisplayControl_Details(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).Details = (global::System.Object)Value;
        }
        /// <summary>
        /// Reads ShowDetails as a boxed Boolean.
        /// </summary>
        private global::System.Object get_101_TileDisplayControl_ShowDetails(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).ShowDetails;
        }
        /// <summary>
        /// Assigns ShowDetails from a boxed bool, separately from Details.
        /// </summary>
        private void set_101_TileDisplayControl_ShowDetails(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).ShowDetails = (global::System.Boolean)Value;
        }
        /// <summary>
        /// Reads ShowDetailsChrevron on TileDisplayControl, the same spelling BoltDisplay uses.
        /// </summary>
        private global::System.Object get_102_TileDisplayControl_ShowDetailsChrevron(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).ShowDetailsChrevron;
        }
        /// <summary>
        /// Sets ShowDetailsChrevron from a boxed Boolean.
        /// </summary>
        private void set_102_TileDisplayControl_ShowDetailsChrevron(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).ShowDetailsChrevron = (global::System.Boolean)Value;
        }
        /// <summary>
        /// HeaderOpacity, DescriptionOpacity and DetailsOpacity are three independent Double
        /// properties, each with its own pair.
        /// </summary>
        private global::System.Object get_103_TileDisplayControl_HeaderOpacity(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).HeaderOpacity;
        }
        /// <summary>
        /// HeaderOpacity is passed on as given. A boxed 1.5 or -0.2 reaches the control's setter
        /// unchanged, because nothing here clamps it.
        /// </summary>
        private void set_103_TileDisplayControl_HeaderOpacity(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).HeaderOpacity = (global::System.Double)Value;
        }
        /// <summary>
        /// Returns DescriptionOpacity boxed as Double.
        /// </summary>
        private global::System.Object get_104_TileDisplayControl_DescriptionOpacity(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).DescriptionOpacity;
        }
        /// <summary>
        /// Assigns DescriptionOpacity from a boxed Double without clamping it.
        /// </summary>
        private void set_104_TileDisplayControl_DescriptionOpacity(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).DescriptionOpacity = (global::System.Double)Value;
        }
        /// <summary>
        /// Returns DetailsOpacity boxed as Double.
        /// </summary>
        private global::System.Object get_105_TileDisplayControl_DetailsOpacity(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).DetailsOpacity;
        }
        /// <summary>
        /// Assigns DetailsOpacity from a boxed Double. A boxed float fails the unboxing cast.
        /// </summary>
        private void set_105_TileDisplayControl_DetailsOpacity(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).DetailsOpacity = (global::System.Double)Value;
        }
        /// <summary>
        /// Returns a boxed copy of TileDisplayControl.DetailsPadding, with the same copy rules as
        /// the BoltDisplay pair.
        /// </summary>
        private global::System.Object get_106_TileDisplayControl_DetailsPadding(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).DetailsPadding;
        }
        /// <summary>
        /// Needs a boxed Thickness for DetailsPadding, and null or a plain number fails the cast.
        /// </summary>
        private void set_106_TileDisplayControl_DetailsPadding(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).DetailsPadding = (global::Microsoft.UI.Xaml.Thickness)Value;
        }
        /// <summary>
        /// Reads HideHeader on TileDisplayControl as a boxed Boolean.
        /// </summary>
        private global::System.Object get_107_TileDisplayControl_HideHeader(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).HideHeader;
        }
        /// <summary>
        /// Assigns HideHeader from a boxed bool.
        /// </summary>
        private void set_107_TileDisplayControl_HideHeader(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileDisplayControl)instance).HideHeader = (global::System.Boolean)Value;
        }
        /// <summary>
        /// Angle is a Double on LinearGradientControl and is returned boxed.
        /// </summary>
        private global::System.Object get_108_LinearGradientControl_Angle(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.LinearGradientControl)instance).Angle;
        }
        /// <summary>
        /// Angle is stored as given with no normalisation here, so 450.0 stays 450.0 rather than
        /// becoming 90.0.
        /// </summary>
        private void set_108_LinearGradientControl_Angle(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.LinearGradientControl)instance).Angle = (global::System.Double)Value;
        }
        /// <summary>
        /// ColorStops is a GradientStopCollection reference and is returned without copying.
        /// </summary>
        private global::System.Object get_109_LinearGradientControl_ColorStops(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.LinearGradientControl)instance).ColorStops;
        }
        /// <summary>
        /// Value must be a GradientStopCollection or null. A single GradientStop or a plain list
        /// throws InvalidCastException.
        /// </summary>
        private void set_109_LinearGradientControl_ColorStops(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.LinearGradientControl)instance).ColorStops = (global::Microsoft.UI.Xaml.Media.GradientStopCollection)Value;
        }
        /// <summary>
        /// GraphHistoryDisplay.Title is a String, read by reference.
        /// </summary>
        private global::System.Object get_110_GraphHistoryDisplay_Title(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Title;
        }
        /// <summary>
        /// Title must be a string or null here, unlike the Object-typed TileDisplayControl.Title.
        /// </summary>
        private void set_110_GraphHistoryDisplay_Title(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Title = (global::System.String)Value;
        }
        /// <summary>
        /// Value on GraphHistoryDisplay is a String, so the displayed value is text, not a number.
        /// </summary>
        private global::System.Object get_111_GraphHistoryDisplay_Value(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Value;
        }
        /// <summary>
        /// The parameter named Value and the property named Value do not clash, because the
        /// property is reached through the cast instance. A boxed double 3.5 throws
        /// InvalidCastException, while the string "3.5" is accepted.
        /// </summary>
        private void set_111_GraphHistoryDisplay_Value(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Value = (global::System.String)Value;
        }
        /// <summary>
        /// Returns FixedYAxisRange as a boxed Double.
        /// </summary>
        private global::System.Object get_112_GraphHistoryDisplay_FixedYAxisRange(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).FixedYAxisRange;
        }
        /// <summary>
        /// Assigns FixedYAxisRange from a boxed Double, independently of YAxisMinLimit and
        /// YAxisMaxLimit.
        /// </summary>
        private void set_112_GraphHistoryDisplay_FixedYAxisRange(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).FixedYAxisRange = (global::System.Double)Value;
        }
        /// <summary>
        /// Reads IgnoreZeroUntilFirstNonZeroValue as a boxed Boolean.
        /// </summary>
        private global::System.Object get_113_GraphHistoryDisplay_IgnoreZeroUntilFirstNonZeroValue(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).IgnoreZeroUntilFirstNonZeroValue;
        }
        /// <summary>
        /// Assigns the flag from a boxed bool. Any effect on data already held is up to the
        /// control.
        /// </summary>
        private void set_113_GraphHistoryDisplay_IgnoreZeroUntilFirstNonZeroValue(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).IgnoreZeroUntilFirstNonZeroValue = (global::System.Boolean)Value;
        }
        /// <summary>
        /// Reads IsActive as a boxed Boolean.
        /// </summary>
        private global::System.Object get_114_GraphHistoryDisplay_IsActive(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).IsActive;
        }
        /// <summary>
        /// IsActive needs a boxed bool, and null fails the unboxing cast.
        /// </summary>
        private void set_114_GraphHistoryDisplay_IsActive(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).IsActive = (global::System.Boolean)Value;
        }
        /// <summary>
        /// Orientation is the WinUI enum from Microsoft.UI.Xaml.Controls, returned boxed.
        /// </summary>
        private global::System.Object get_115_GraphHistoryDisplay_Orientation(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Orientation;
        }
        /// <summary>
        /// Value must be a boxed Orientation. Text such as "Vertical" throws InvalidCastException
        /// because this cast does not parse strings.
        /// </summary>
        private void set_115_GraphHistoryDisplay_Orientation(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Orientation = (global::Microsoft.UI.Xaml.Controls.Orientation)Value;
        }
        /// <summary>
        /// XDisplayName is a String, returned by reference.
        /// </summary>
        private global::System.Object get_116_GraphHistoryDisplay_XDisplayName(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XDisplayName;
        }
        /// <summary>
        /// Assigns XDisplayName from a string or null.
        /// </summary>
        private void set_116_GraphHistoryDisplay_XDisplayName(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XDisplayName = (global::System.String)Value;
        }
        /// <summary>
        /// XToolTipDisplayName is kept separate from XDisplayName, so the two can hold different
        /// text.
        /// </summary>
        private global::System.Object get_117_GraphHistoryDisplay_XToolTipDisplayName(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipDisplayName;
        }
        /// <summary>
        /// Assigns XToolTipDisplayName from a string or null.
        /// </summary>
        private void set_117_GraphHistoryDisplay_XToolTipDisplayName(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipDisplayName = (global::System.String)Value;
        }
        /// <summary>
        /// Reads YDisplayName as a String.
        /// </summary>
        private global::System.Object get_118_GraphHistoryDisplay_YDisplayName(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YDisplayName;
        }
        /// <summary>
        /// Assigns YDisplayName from a string or null.
        /// </summary>
        private void set_118_GraphHistoryDisplay_YDisplayName(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YDisplayName = (global::System.String)Value;
        }
        /// <summary>
        /// Reads YToolTipDisplayName, the tooltip counterpart of YDisplayName.
        /// </summary>
        private global::System.Object get_119_GraphHistoryDisplay_YToolTipDisplayName(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YToolTipDisplayName;
        }
        /// <summary>
        /// Assigns YToolTipDisplayName from a string or null.
        /// </summary>
        private void set_119_GraphHistoryDisplay_YToolTipDisplayName(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YToolTipDisplayName = (global::System.String)Value;
        }
        /// <summary>
        /// Reads YToolTipSuffix as a String.
        /// </summary>
        private global::System.Object get_120_GraphHistoryDisplay_YToolTipSuffix(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YToolTipSuffix;
        }
        /// <summary>
        /// Assigns YToolTipSuffix, which is separate from Suffix and XToolTipSuffix.
        /// </summary>
        private void set_120_GraphHistoryDisplay_YToolTipSuffix(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YToolTipSuffix = (global::System.String)Value;
        }
        /// <summary>
        /// Reads Suffix as a String.
        /// </summary>
        private global::System.Object get_121_GraphHistoryDisplay_Suffix(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Suffix;
        }
        /// <summary>
        /// Assigns Suffix from a string or null.
        /// </summary>
        private void set_121_GraphHistoryDisplay_Suffix(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).Suffix = (global::System.String)Value;
        }
        /// <summary>
        /// Reads ShowBoxed as a boxed Boolean.
        /// </summary>
        private global::System.Object get_122_GraphHistoryDisplay_ShowBoxed(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ShowBoxed;
        }
        /// <summary>
        /// Assigns ShowBoxed from a boxed bool.
        /// </summary>
        private void set_122_GraphHistoryDisplay_ShowBoxed(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ShowBoxed = (global::System.Boolean)Value;
        }
        /// <summary>
        /// Returns ValueSize boxed as Double.
        /// </summary>
        private global::System.Object get_123_GraphHistoryDisplay_ValueSize(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ValueSize;
        }
        /// <summary>
        /// ValueSize must arrive as a boxed Double. A boxed Int32 24 throws, while 24.0 works.
        /// </summary>
        private void set_123_GraphHistoryDisplay_ValueSize(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ValueSize = (global::System.Double)Value;
        }
        /// <summary>
        /// Reads XToolTipSuffix as a String.
        /// </summary>
        private global::System.Object get_124_GraphHistoryDisplay_XToolTipSuffix(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipSuffix;
        }
        /// <summary>
        /// Assigns XToolTipSuffix from a string or null.
        /// </summary>
        private void set_124_GraphHistoryDisplay_XToolTipSuffix(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipSuffix = (global::System.String)Value;
        }
        /// <summary>
        /// XToolTipFractionDigits is an Int32, returned boxed.
        /// </summary>
        private global::System.Object get_125_GraphHistoryDisplay_XToolTipFractionDigits(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipFractionDigits;
        }
        /// <summary>
        /// Requires a boxed Int32. A boxed double 2.0 throws InvalidCastException, and a negative
        /// count such as -1 is passed on unchanged.
        /// </summary>
        private void set_125_GraphHistoryDisplay_XToolTipFractionDigits(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipFractionDigits = (global::System.Int32)Value;
        }
        /// <summary>
        /// Reads YToolTipFractionDigits as a boxed Int32.
        /// </summary>
        private global::System.Object get_126_GraphHistoryDisplay_YToolTipFractionDigits(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YToolTipFractionDigits;
        }
        /// <summary>
        /// Assigns YToolTipFractionDigits from a boxed Int32, under the same rules as the X digits.
        /// </summary>
        private void set_126_GraphHistoryDisplay_YToolTipFractionDigits(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YToolTipFractionDigits = (global::System.Int32)Value;
        }
        /// <summary>
        /// Reads XAxisLabelsAsLocalTime as a boxed Boolean.
        /// </summary>
        private global::System.Object get_127_GraphHistoryDisplay_XAxisLabelsAsLocalTime(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisLabelsAsLocalTime;
        }
        /// <summary>
        /// Assigns XAxisLabelsAsLocalTime independently of XToolTipAsLocalTime, so labels and
        /// tooltips can use different settings.
        /// </summary>
        private void set_127_GraphHistoryDisplay_XAxisLabelsAsLocalTime(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisLabelsAsLocalTime = (global::System.Boolean)Value;
        }
        /// <summary>
        /// Reads XToolTipAsLocalTime as a boxed Boolean.
        /// </summary>
        private global::System.Object get_128_GraphHistoryDisplay_XToolTipAsLocalTime(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipAsLocalTime;
        }
        /// <summary>
        /// Assigns XToolTipAsLocalTime from a boxed bool.
        /// </summary>
        private void set_128_GraphHistoryDisplay_XToolTipAsLocalTime(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XToolTipAsLocalTime = (global::System.Boolean)Value;
        }
        /// <summary>
        /// Returns HistoryWindowSeconds as a boxed Double.
        /// </summary>
        private global::System.Object get_129_GraphHistoryDisplay_HistoryWindowSeconds(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).HistoryWindowSeconds;
        }
        /// <summary>
        /// HistoryWindowSeconds is assigned without reference to SampleIntervalSeconds. A window of
        /// 60.0 with an interval of 0.0 is passed on as given.
        /// </summary>
        private void set_129_GraphHistoryDisplay_HistoryWindowSeconds(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).HistoryWindowSeconds = (global::System.Double)Value;
        }
        /// <summary>
        /// Returns SampleIntervalSeconds as a boxed Double.
        /// </summary>
        private global::System.Object get_130_GraphHistoryDisplay_SampleIntervalSeconds(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).SampleIntervalSeconds;
        }
        /// <summary>
        /// Assigns SampleIntervalSeconds from a boxed Double, with no sign or zero check in this
        /// method.
        /// </summary>
        private void set_130_GraphHistoryDisplay_SampleIntervalSeconds(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).SampleIntervalSeconds = (global::System.Double)Value;
        }
        /// <summary>
        /// Reads ChartContentLoaded as a boxed Boolean.
        /// </summary>
        private global::System.Object get_131_GraphHistoryDisplay_ChartContentLoaded(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ChartContentLoaded;
        }
        /// <summary>
        /// ChartContentLoaded can be written through this setter as well as read, using a boxed
        /// bool.
        /// </summary>
        private void set_131_GraphHistoryDisplay_ChartContentLoaded(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ChartContentLoaded = (global::System.Boolean)Value;
        }
        /// <summary>
        /// ValueChanges is an array of Vector2Point and is returned as the same array reference,
        /// without copying elements.
        /// </summary>
        private global::System.Object get_132_GraphHistoryDisplay_ValueChanges(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ValueChanges;
        }
        /// <summary>
        /// The cast passes an array reference through, so null is accepted. Value must be an array
        /// whose element type fits Vector2Point, not a list or other collection.
        /// </summary>
        private void set_132_GraphHistoryDisplay_ValueChanges(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).ValueChanges = (global::BRALEREX.ElneRa.Maths.ElneRaMath.Vector2Point[])Value;
        }
        /// <summary>
        /// Returns XAxisMinLimit as a boxed Double.
        /// </summary>
        private global::System.Object get_133_GraphHistoryDisplay_XAxisMinLimit(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisMinLimit;
        }
        /// <summary>
        /// Assigns XAxisMinLimit independently of XAxisMaxLimit.
        /// </summary>
        private void set_133_GraphHistoryDisplay_XAxisMinLimit(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisMinLimit = (global::System.Double)Value;
        }
        /// <summary>
        /// Returns XAxisMaxLimit as a boxed Double.
        /// </summary>
        private global::System.Object get_134_GraphHistoryDisplay_XAxisMaxLimit(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisMaxLimit;
        }
        /// <summary>
        /// Assigns XAxisMaxLimit from a boxed Double, and no ordering against XAxisMinLimit is
        /// enforced here.
        /// </summary>
        private void set_134_GraphHistoryDisplay_XAxisMaxLimit(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisMaxLimit = (global::System.Double)Value;
        }
        /// <summary>
        /// XAxisLocalTimeOriginTicks is an Int64, returned boxed as long.
        /// </summary>
        private global::System.Object get_135_GraphHistoryDisplay_XAxisLocalTimeOriginTicks(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisLocalTimeOriginTicks;
        }
        /// <summary>
        /// Requires a boxed Int64. A boxed Int32 0 throws InvalidCastException, while 0L is
        /// accepted.
        /// </summary>
        private void set_135_GraphHistoryDisplay_XAxisLocalTimeOriginTicks(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisLocalTimeOriginTicks = (global::System.Int64)Value;
        }
        /// <summary>
        /// XAxisCustomSeparators is a Double[] returned by reference.
        /// </summary>
        private global::System.Object get_136_GraphHistoryDisplay_XAxisCustomSeparators(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisCustomSeparators;
        }
        /// <summary>
        /// Accepts a double[] or null. An int[] such as { 1, 2 } throws InvalidCastException
        /// because array casts do not convert element types.
        /// </summary>
        private void set_136_GraphHistoryDisplay_XAxisCustomSeparators(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).XAxisCustomSeparators = (global::System.Double[])Value;
        }
        /// <summary>
        /// Returns YAxisMinLimit as a boxed Double.
        /// </summary>
        private global::System.Object get_137_GraphHistoryDisplay_YAxisMinLimit(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YAxisMinLimit;
        }
        /// <summary>
        /// Assigns YAxisMinLimit independently of YAxisMaxLimit and FixedYAxisRange.
        /// </summary>
        private void set_137_GraphHistoryDisplay_YAxisMinLimit(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YAxisMinLimit = (global::System.Double)Value;
        }
        /// <summary>
        /// Returns YAxisMaxLimit as a boxed Double.
        /// </summary>
        private global::System.Object get_138_GraphHistoryDisplay_YAxisMaxLimit(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YAxisMaxLimit;
        }
        /// <summary>
        /// Assigns YAxisMaxLimit from a boxed Double.
        /// </summary>
        private void set_138_GraphHistoryDisplay_YAxisMaxLimit(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YAxisMaxLimit = (global::System.Double)Value;
        }
        /// <summary>
        /// Reads YAxisCustomSeparators as a Double[] reference.
        /// </summary>
        private global::System.Object get_139_GraphHistoryDisplay_YAxisCustomSeparators(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YAxisCustomSeparators;
        }
        /// <summary>
        /// Accepts a double[] or null for YAxisCustomSeparators, under the same array rule as the X
        /// axis.
        /// </summary>
        private void set_139_GraphHistoryDisplay_YAxisCustomSeparators(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.GraphHistoryDisplay)instance).YAxisCustomSeparators = (global::System.Double[])Value;
        }
        /// <summary>
        /// QualityRulesControl sits in the Hardware.Controls namespace, unlike the
        /// Components.Controls types above, and ApproxLength is read as a boxed Double.
        /// </summary>
        private global::System.Object get_140_QualityRulesControl_ApproxLength(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Hardware.Controls.QualityRulesControl)instance).ApproxLength;
        }
        /// <summary>
        /// Assigns ApproxLength from a boxed Double.
        /// </summary>
        private void set_140_QualityRulesControl_ApproxLength(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Hardware.Controls.QualityRulesControl)instance).ApproxLength = (global::System.Double)Value;
        }
        /// <summary>
        /// Returns CalculatedLength as a boxed Double.
        /// </summary>
        private global::System.Object get_141_QualityRulesControl_CalculatedLength(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Hardware.Controls.QualityRulesControl)instance).CalculatedLength;
        }
        /// <summary>
        /// CalculatedLength is writable through this setter like any other Double property here,
        /// and it needs a boxed Double.
        /// </summary>
        private void set_141_QualityRulesControl_CalculatedLength(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Hardware.Controls.QualityRulesControl)instance).CalculatedLength = (global::System.Double)Value;
        }
        /// <summary>
        /// Reads CanAdjustRangesAndWeights as a boxed Boolean.
        /// </summary>
        private global::System.Object get_142_QualityRulesControl_CanAdjustRangesAndWeights(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Hardware.Controls.QualityRulesControl)instance).CanAdjustRangesAndWeights;
        }
        /// <summary>
        /// Assigns CanAdjustRangesAndWeights from a boxed bool.
        /// </summary>
        private void set_142_QualityRulesControl_CanAdjustRangesAndWeights(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Hardware.Controls.QualityRulesControl)instance).CanAdjustRangesAndWeights = (global::System.Boolean)Value;
        }
        /// <summary>
        /// Returns DelayMm as a boxed Double.
        /// </summary>
        private global::System.Object get_143_QualityRulesControl_DelayMm(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Hardware.Controls.QualityRulesControl)instance).DelayMm;
        }
        /// <summary>
        /// DelayMm is passed on as given, so a negative value such as -5.0 is not rejected here.
        /// </summary>
        private void set_143_QualityRulesControl_DelayMm(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Hardware.Controls.QualityRulesControl)instance).DelayMm = (global::System.Double)Value;
        }
        /// <summary>
        /// Returns GateMm as a boxed Double.
        /// </summary>
        private global::System.Object get_144_QualityRulesControl_GateMm(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Hardware.Controls.QualityRulesControl)instance).GateMm;
        }
        /// <summary>
        /// Assigns GateMm from a boxed Double, independently of DelayMm.
        /// </summary>
        private void set_144_QualityRulesControl_GateMm(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Hardware.Controls.QualityRulesControl)instance).GateMm = (global::System.Double)Value;
        }
        /// <summary>
        /// Mode is typed as MultiMaxMode from Shared.ViewModels and is returned as object.
        /// </summary>
        private global::System.Object get_145_QualityRulesControl_Mode(global::System.Object instance)
        {
            return (global::System.Object)((global::BRALEREX.ElneRa.Hardware.Controls.QualityRulesControl)instance).Mode;
        }
        /// <summary>
        /// Value must already be a MultiMaxMode, because the cast does not parse text or look up
        /// names.
        /// </summary>
        private void set_145_QualityRulesControl_Mode(global::System.Object instance, global::System.Object Value)
        {
            ((global::BRALEREX.ElneRa.Hardware.Controls.QualityRulesControl)instance).Mode = (global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode)Value;
        }
    }
}
