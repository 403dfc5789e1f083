/*
 * Keeps a breadcrumb trail for the current navigation flow in step with the app's root frame, and
 * hosts the user, organization, environment tag and menu commands of the window's title bar. On
 * Loaded it subscribes once to the root frame's Navigated event. Each navigation works out the
 * page's breadcrumb index, drops cached titles from that index onward, hooks the new page's
 * HeaderControl or TitleControl, and then calls SetNavigation. SetNavigation rebuilds
 * CurrentFlowNavigation from AppControl.GetFlowNavigation, puts titles read from the pages in
 * place of step names, and truncates long names. The pageNames map of breadcrumb index to title is
 * shared by these steps, and it is emptied whenever AppControl.HasFlow changes.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Interfaces;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BRALEREX.ElneRa.Components.Controls
{
    public sealed partial class TitleBar : UserControl
    {
        /// <summary>
        /// A longer breadcrumb name is cut so that, with the suffix, it is exactly this many
        /// characters: 37 characters plus "..." gives 40.
        /// </summary>
        private const int MaxAllowedTitleLength = 40;
        private const string TitleTruncationSuffix = "...";

        // Pages whose title controls are never used for the breadcrumbs.
        // Add future pages here rather than editing the TitleBar visual tree.
        private static readonly HashSet<string> IgnoredTitleComponentPages = new(StringComparer.Ordinal)
        {
            "ElneRa.WinUI.Views.Shared.DashboardPage",
            "ElneRa.WinUI.Views.Shared.SettingsPage"
        };

        /// <summary>
        /// The root frame this control last subscribed to. It is compared on each Loaded so that a
        /// new frame replaces the old one, and the old frame's handler is detached first.
        /// </summary>
        private Frame? _rootFrame;
        /// <summary>
        /// Guards the Navigated subscription, so a repeated Loaded never adds a second handler and
        /// Unloaded removes the handler only if it is attached.
        /// </summary>
        private bool _isRootFrameHooked;
        /// <summary>
        /// The last HasFlow result that was seen. When it flips, cached indices refer to a
        /// different trail, so pageNames is cleared.
        /// </summary>
        private bool _isShowingFlowNavigation;
        /// <summary>
        /// The controls whose TitleChanged events are currently hooked. They are kept so the
        /// handlers can be removed before the next page is hooked.
        /// </summary>
        private TitleControl? _currentTitleControl;
        private HeaderControl? _currentHeaderControl;
        /// <summary>
        /// Root, type and breadcrumb index of the page whose title changes are written to
        /// pageNames. A null root or an index of -1 makes OnAnyTitleChanged do nothing.
        /// </summary>
        private FrameworkElement? _currentPageRoot;
        private Type? _currentPageType;
        private int _currentPageIndex = -1;

        public TitleBar()
        {
            InitializeComponent();

            // Loaded and Unloaded can fire more than once as the control enters and leaves the
            // tree, so subscriptions are made and removed in these handlers.
            Loaded += TitleBar_Loaded;
            Unloaded += TitleBar_Unloaded;
        }

        #region Navigation

        /// <summary>
        /// Items shown by the breadcrumb. SetNavigation replaces the whole array on each update.
        /// </summary>
        public NavigationModel[] CurrentFlowNavigation
        {
            get { return (NavigationModel[])GetValue(CurrentFlowNavigationProperty); }
            set { SetValue(CurrentFlowNavigationProperty, value); }
        }

        public double FlowOpacity
        {
            get { return (double)GetValue(FlowOpacityProperty); }
            set { SetValue(FlowOpacityProperty, value); }
        }

        /// <summary>
        /// The default is the single empty array from Array.Empty, shared by every TitleBar until
        /// SetNavigation assigns its own array.
        /// </summary>
        public static readonly DependencyProperty CurrentFlowNavigationProperty =
            DependencyProperty.Register(
                "CurrentFlowNavigation",
                typeof(NavigationModel[]),
                typeof(TitleBar),
                new PropertyMetadata(Array.Empty<NavigationModel>())
            );

        public static readonly DependencyProperty FlowOpacityProperty =
            DependencyProperty.Register(
                nameof(FlowOpacity),
                typeof(double),
                typeof(TitleBar),
                new PropertyMetadata(1.0) // Default visible
            );

        #endregion Navigation

        public bool IsMainMenuEnabled
        {
            get { return (bool)GetValue(IsMainMenuEnabledProperty); }
            set { SetValue(IsMainMenuEnabledProperty, value); }
        }

        public static readonly DependencyProperty IsMainMenuEnabledProperty =
            DependencyProperty.Register(
                nameof(IsMainMenuEnabled),
                typeof(bool),
                typeof(TitleBar),
                new PropertyMetadata(true)
            );

        /// <summary>
        /// Builds the trail for the given page type, or with null when called from Loaded. Cached
        /// titles are applied only to entries that are not next steps, and they are applied by
        /// position in that filtered list. That position lines up with the pageIndex computed in
        /// RootFrame_Navigated.
        /// </summary>
        private void SetNavigation(Type? currentPageType = null)
        {
            // Runs first so that titles cached under the other flow state are not applied to the
            // new trail.
            ClearCachedPageTitlesIfFlowStateChanged();

            NavigationModel[] navigation = AppControl.GetFlowNavigation(currentPageType);

            ConvertToTitleNames([.. navigation.Where(x => !x.IsNextStep)]);
            // Truncation covers every entry, next steps included, after the cached titles are in
            // place.
            TruncateTitleNames(navigation);

            CurrentFlowNavigation = navigation;

            // A trail with zero or one entry is dimmed to 0.1 opacity. For example, a single
            // dashboard entry shows faintly, while two or more entries show fully.
            FlowOpacity = CurrentFlowNavigation == null || CurrentFlowNavigation.Length <= 1 ? 0.1 : 1;
        }

        private void TitleBar_Loaded(object sender, RoutedEventArgs e)
        {
            // Transparent brushes replace the back button's theme resources for the disabled and
            // pointer-over states.
            BackButton.Resources["ButtonBackgroundDisabled"] = new SolidColorBrush(Colors.Transparent);
            BackButton.Resources["ButtonBackgroundPointerOver"] = new SolidColorBrush(Colors.Transparent);

            Frame? rootFrame = AppControl.GetRootFrame();
            if (_rootFrame != rootFrame)
            {
                if (_rootFrame != null && _isRootFrameHooked)
                {
                    _rootFrame.Navigated -= RootFrame_Navigated;
                    _isRootFrameHooked = false;
                }

                _rootFrame = rootFrame;
            }

            if (_rootFrame is not null)
            {
                // The initial state comes from the frame itself. Later navigations use
                // AppControl.CanGoBack instead.
                BackButton.IsEnabled = _rootFrame.CanGoBack;

                if (!_isRootFrameHooked)
                {
                    _rootFrame.Navigated += RootFrame_Navigated;
                    _isRootFrameHooked = true;
                }
            }

            SetNavigation();

            // The tag is set only when the configured name is not blank and does not contain
            // "prod" in any letter case. "Test-EU" is shown, while "Production" leaves the tag at
            // its null default, which gives a transparent color.
            string? envName = ServiceLocator.Resolve<IConfiguration>().GetValue<string>("environmentName");
            if (!string.IsNullOrWhiteSpace(envName) && !envName.ToLowerInvariant().Contains("prod"))
            {
                EnvironmentTagValue = envName;
            }
        }

        private void TitleBar_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaching here lets the frame release this control while it is out of the tree.
            // Title-control handlers are detached too.
            if (_rootFrame is not null && _isRootFrameHooked)
            {
                _rootFrame.Navigated -= RootFrame_Navigated;
                _isRootFrameHooked = false;
            }

            UnhookCurrentTitleControls();
        }

        private void RootFrame_Navigated(object sender, NavigationEventArgs e)
        {
            // The back button state is taken from AppControl for the destination page type, not
            // from the frame's CanGoBack.
            BackButton.IsEnabled = AppControl.CanGoBack(e.SourcePageType);

            ClearCachedPageTitlesIfFlowStateChanged();

            // The index of the last entry that is not a next step. Three visited entries plus one
            // next step give 2. An empty trail gives -1.
            int pageIndex = AppControl.GetFlowNavigation(e.SourcePageType)
                .Where(x => !x.IsNextStep)
                .Count() - 1;

            // Titles cached for this index and the ones after it no longer apply.
            foreach (int key in pageNames.Keys.Where(k => k >= pageIndex).ToList())
            {
                pageNames.Remove(key);
            }

            // Only FrameworkElement content can be searched for title controls. For other content
            // the previous page's handlers stay hooked.
            if (e.Content is FrameworkElement pageRoot)
            {
                HookCurrentTitleControls(pageRoot, e.SourcePageType, pageIndex);
            }

            // When the page was already loaded, AttachTitleHandlersAndInitialTitle has already
            // called SetNavigation, so this call repeats the rebuild with the same data.
            SetNavigation(e.SourcePageType);
        }

        /// <summary>
        /// Called at the start of both SetNavigation and RootFrame_Navigated, so the check happens
        /// before any cached index is read or removed.
        /// </summary>
        private void ClearCachedPageTitlesIfFlowStateChanged()
        {
            bool showingFlowNavigation = AppControl.HasFlow();
            if (showingFlowNavigation != _isShowingFlowNavigation)
            {
                pageNames.Clear();
                _isShowingFlowNavigation = showingFlowNavigation;
            }
        }

        private void HookCurrentTitleControls(FrameworkElement pageRoot, Type pageType, int index)
        {
            // The previous page's handlers must go first, or its title changes would be written
            // under the new page's index.
            UnhookCurrentTitleControls();

            _currentPageType = pageType;

            // The page type is still recorded, but the null root and index of -1 make later title
            // events return early. The step keeps the name from GetFlowNavigation.
            if (ShouldIgnoreTitleComponents(pageType))
            {
                _currentPageRoot = null;
                _currentPageIndex = -1;
                return;
            }

            _currentPageRoot = pageRoot;
            _currentPageIndex = index;

            // Title controls cannot be found until the page is loaded, so the work is deferred to
            // the page's Loaded event.
            if (!pageRoot.IsLoaded)
            {
                // The title controls can only be found once the page has been loaded.
                RoutedEventHandler? loaded = null;
                // The handler removes itself before doing the work, so it runs once per
                // navigation.
                loaded = (s, e) =>
                {
                    pageRoot.Loaded -= loaded;
                    AttachTitleHandlersAndInitialTitle(pageRoot, index);
                };
                pageRoot.Loaded += loaded;
                return;
            }

            AttachTitleHandlersAndInitialTitle(pageRoot, index);
        }

        private void AttachTitleHandlersAndInitialTitle(FrameworkElement pageRoot, int index)
        {
            // FindDescendant returns only the first match that is not ignored, so a page with
            // several header controls contributes the first one in depth-first order.
            _currentHeaderControl = FindDescendant<HeaderControl>(pageRoot);
            if (_currentHeaderControl is not null)
            {
                _currentHeaderControl.TitleChanged += OnAnyTitleChanged;
            }

            _currentTitleControl = FindDescendant<TitleControl>(pageRoot);
            if (_currentTitleControl is not null)
            {
                _currentTitleControl.TitleChanged += OnAnyTitleChanged;
            }

            // A blank title leaves the cache and the trail untouched. The caller's later
            // SetNavigation call still runs.
            string? title = GetPageTitleFromRoot(pageRoot);
            if (!string.IsNullOrWhiteSpace(title))
            {
                pageNames[index] = title;
                SetNavigation(_currentPageType);
            }
        }

        /// <summary>
        /// Tries the HeaderControl first and the TitleControl second. For the header it formats the
        /// extracted text. For the title control it checks the extracted text but formats the raw
        /// Title. It returns an empty string, never null, when neither control gives text.
        /// </summary>
        private static string? GetPageTitleFromRoot(FrameworkElement fe)
        {
            HeaderControl? headerControl = FindDescendant<HeaderControl>(fe);
            if (headerControl is not null && !string.IsNullOrWhiteSpace(headerControl.Title))
            {
                string? raw = GetTitleText(headerControl.Title);
                if (!string.IsNullOrWhiteSpace(raw))
                    return PrettyFormat(raw);
            }

            TitleControl? titleControl = FindDescendant<TitleControl>(fe);
            if (titleControl is not null &&
                !string.IsNullOrWhiteSpace(titleControl.Title) &&
                !string.IsNullOrWhiteSpace(GetTitleText(titleControl.Title)))
            {
                return PrettyFormat(titleControl.Title);
            }

            return string.Empty;
        }

        private static string PrettyFormat(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return string.Empty;

            // Runs of whitespace, underscores and hyphens become one space, then only the first
            // letter is capitalised. For example, "  elneRa-list " becomes "Elnera list".
            string text = Regex.Replace(value.Trim(), @"[\s_-]+", " ").Trim();
            if (text.Length == 0)
                return string.Empty;

            return char.ToUpperInvariant(text[0]) + text[1..].ToLowerInvariant();
        }

        /// <summary>
        /// Turns a title of any type into plain text. A string is trimmed. A DependencyObject uses
        /// its automation name, or else the text found in its subtree. Any other object uses
        /// ToString.
        /// </summary>
        private static string GetTitleText(object? title)
        {
            if (title is null)
                return string.Empty;

            if (title is string s)
                return s.Trim();

            if (title is DependencyObject d)
            {
                // Prefer AutomationProperties.Name if you set it in XAML
                string? name = AutomationProperties.GetName(d);
                if (!string.IsNullOrWhiteSpace(name))
                    return name.Trim();

                // Fallback: gather any textblocks/runs in the visual tree
                var parts = new List<string>();
                CollectText(d, parts);
                // Blank parts are dropped and the rest are trimmed and joined with single spaces.
                // A TextBlock "Order" and a Run " 12 " give "Order 12".
                return string.Join(" ", parts.Where(p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim()));
            }

            return title.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Depth-first walk that records a node's own text before its children's, so the order of
        /// the parts follows the visual tree.
        /// </summary>
        private static void CollectText(DependencyObject node, List<string> parts)
        {
            if (node is TextBlock tb && !string.IsNullOrWhiteSpace(tb.Text))
                parts.Add(tb.Text);
            else if (node is Run run && !string.IsNullOrWhiteSpace(run.Text))
                parts.Add(run.Text);

            int count = VisualTreeHelper.GetChildrenCount(node);
            for (int i = 0; i < count; i++)
                CollectText(VisualTreeHelper.GetChild(node, i), parts);
        }

        /// <summary>
        /// Also resets the page root and index, so a stray TitleChanged from a detached control is
        /// ignored.
        /// </summary>
        private void UnhookCurrentTitleControls()
        {
            if (_currentHeaderControl is not null)
            {
                _currentHeaderControl.TitleChanged -= OnAnyTitleChanged;
            }

            if (_currentTitleControl is not null)
            {
                _currentTitleControl.TitleChanged -= OnAnyTitleChanged;
            }

            _currentHeaderControl = null;
            _currentTitleControl = null;
            _currentPageRoot = null;
            _currentPageIndex = -1;
        }

        /// <summary>
        /// The newTitle argument is not used. The title is read again from the page root, so the
        /// header still wins over the title control whichever one raised the event. A blank result
        /// removes the cached entry, and the step falls back to its flow name.
        /// </summary>
        private void OnAnyTitleChanged(object sender, string newTitle)
        {
            if (_currentPageType is null || _currentPageRoot is null || _currentPageIndex < 0)
            {
                return;
            }

            string? title = GetPageTitleFromRoot(_currentPageRoot);
            if (string.IsNullOrWhiteSpace(title))
            {
                pageNames.Remove(_currentPageIndex);
                SetNavigation(_currentPageType);
                return;
            }

            pageNames[_currentPageIndex] = title;
            SetNavigation(_currentPageType);
        }

        /// <summary>
        /// An entry in the ordinal set matches either the type's FullName (or Name when FullName is
        /// null) or its bare Name.
        /// </summary>
        private static bool ShouldIgnoreTitleComponents(Type pageType)
        {
            return pageType is not null &&
                (IgnoredTitleComponentPages.Contains(pageType.FullName ?? pageType.Name) ||
                IgnoredTitleComponentPages.Contains(pageType.Name));
        }

        /// <summary>
        /// Depth-first pre-order search. A match that is ignored is not returned, but its children
        /// are still searched, so a nested control can match in its place.
        /// </summary>
        private static T? FindDescendant<T>(DependencyObject root)
            where T : DependencyObject
        {
            if (root is null)
            {
                return null;
            }

            int childCount = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < childCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(root, i);
                if (child is T match && IsNotIgnored(child))
                {
                    return match;
                }

                T? descendant = FindDescendant<T>(child);
                if (descendant is not null)
                {
                    return descendant;
                }
            }

            return null;
        }

        // A title control marked IgnoreInBreadcrumbs is skipped, unless it is only
        // ignored inside a flow (IgnoreOnlyInFlow) and no flow is active.
        private static bool IsNotIgnored(DependencyObject headerObj)
        {
            bool hasFlow = AppControl.HasFlow();

            var hObj = headerObj as HeaderControl;
            if (hObj is not null)
            {
                return !hObj.IgnoreInBreadcrumbs
                    || (hObj.IgnoreOnlyInFlow && !hasFlow);
            }
            var t = headerObj as TitleControl;
            // Any object that is neither a HeaderControl nor a TitleControl counts as not ignored.
            return t is null || !t.IgnoreInBreadcrumbs
                || (t.IgnoreOnlyInFlow && !hasFlow);
        }
        /// <summary>
        /// Maps a breadcrumb index to a formatted page title. Entries at and after the current
        /// index are removed on each navigation, and the whole map is cleared when the flow state
        /// flips.
        /// </summary>
        Dictionary<int, string> pageNames = new Dictionary<int, string>();

        /// <summary>
        /// An index with no cached title keeps the PageName that came from GetFlowNavigation.
        /// </summary>
        private void ConvertToTitleNames(NavigationModel[] navigation)
        {
            for (int i = 0; i < navigation.Length; i++)
            {
                NavigationModel current = navigation.ElementAt(i);
                if (pageNames.TryGetValue(i, out string? name))
                {
                    current.PageName = name;
                }
            }
        }

        private static void TruncateTitleNames(NavigationModel[] navigation)
        {
            foreach (NavigationModel item in navigation)
            {
                item.PageName = TruncateTitle(item.PageName);
            }
        }

        /// <summary>
        /// Null, empty and short titles are returned unchanged. A 45-character title keeps its
        /// first 37 characters, drops their trailing whitespace and gets "..." added, so the result
        /// is at most 40 characters.
        /// </summary>
        private static string TruncateTitle(string title)
        {
            if (string.IsNullOrEmpty(title) || title.Length <= MaxAllowedTitleLength)
            {
                return title;
            }

            int cutAt = Math.Max(0, MaxAllowedTitleLength - TitleTruncationSuffix.Length);
            return title[..cutAt].TrimEnd() + TitleTruncationSuffix;
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            AppControl.GoBack();
        }
        #region Username and avatar image
        /// <summary>
        /// User picture, not used but we'll keep it for future use
        /// </summary>
        public string Picture
        {
            get { return (string)GetValue(PictureProperty); }
            set { SetValue(PictureProperty, value); }
        }

        public static readonly DependencyProperty PictureProperty =
            DependencyProperty.Register("Picture", typeof(string), typeof(TitleBar), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Username
        /// </summary>
        public string Username
        {
            get { return (string)GetValue(UsernameProperty); }
            set { SetValue(UsernameProperty, value); }
        }

        public static readonly DependencyProperty UsernameProperty =
            DependencyProperty.Register("Username", typeof(string), typeof(TitleBar), new PropertyMetadata(null, OnUsernameChanged));

        public string Initials
        {
            get { return (string)GetValue(InitialsProperty); }
            set { SetValue(InitialsProperty, value); }
        }

        public static readonly DependencyProperty InitialsProperty =
            DependencyProperty.Register("Initials", typeof(string), typeof(TitleBar), new PropertyMetadata(null));

        /// <summary>
        /// The setter also stores a brush computed from the new value in
        /// EnvironmentTagColorProperty. Only assignments through this property update the color.
        /// </summary>
        public string EnvironmentTagValue
        {
            get { return (string)GetValue(EnvironmentTagValueProperty); }
            set
            {
                SetValue(EnvironmentTagValueProperty, value);
                SetValue(EnvironmentTagColorProperty, EnvironmentTagColor);
            }
        }

        public static readonly DependencyProperty EnvironmentTagValueProperty =
            DependencyProperty.Register("EnvironmentTagValue", typeof(string), typeof(TitleBar), new PropertyMetadata(null));

        public static readonly DependencyProperty EnvironmentTagColorProperty =
            DependencyProperty.Register("EnvironmentTagColor", typeof(Brush), typeof(TitleBar), new PropertyMetadata(null));

        /// <summary>
        /// Builds a new brush on each read from the lowercased tag. "test" is checked before "dev",
        /// so "devtest" is DarkGreen. Null is transparent, and any other value is purple.
        /// </summary>
        public Brush EnvironmentTagColor
        {
            get
            {
                Windows.UI.Color color = EnvironmentTagValue?.ToLowerInvariant() switch
                {
                    null => Microsoft.UI.Colors.Transparent,
                    var v when v.Contains("test") => Microsoft.UI.Colors.DarkGreen,
                    var v when v.Contains("dev") => Microsoft.UI.Colors.OrangeRed,
                    _ => Microsoft.UI.Colors.Purple
                };

                return new SolidColorBrush(color);
            }
        }

        /// <summary>
        /// This event handler updates the <see cref="Initials"/> member every Username property update
        /// </summary>
        private static void OnUsernameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TitleBar user)
            {
                if (!string.IsNullOrEmpty(user.Username))
                {
                    // The first letter of each space-separated word, uppercased with the current
                    // culture. "site admin user" becomes "SAU". Only spaces split words.
                    user.Initials = string.Join("", user.Username
                    .Split([' '], StringSplitOptions.RemoveEmptyEntries)
                    .Select(part => char.ToUpper(part[0])));
                }
                else
                {
                    user.Initials = "";
                }
            }
        }
        #endregion

        #region Organizations
        /// <summary>
        /// The organizations the user can switch between
        /// </summary>
        public IEnumerable<Organization> Organizations
        {
            get { return (IEnumerable<Organization>)GetValue(OrganizationsProperty); }
            set { SetValue(OrganizationsProperty, value); }
        }

        public static readonly DependencyProperty OrganizationsProperty =
            DependencyProperty.Register(
                "Organizations",
                typeof(IEnumerable<Organization>),
                typeof(TitleBar),
                new PropertyMetadata(null, OnOrganizationsChanged)
            );

        public class OrganizationChangedEventArgs : EventArgs
        {
            public Organization SelectedOrganization { get; }

            public OrganizationChangedEventArgs(Organization org)
            {
                SelectedOrganization = org;
            }
        }

        public event EventHandler<OrganizationChangedEventArgs>? OrganizationChanged;

        /// <summary>
        /// Runs only when the property is assigned a new value. Changes inside an existing
        /// collection do not rebuild the menu.
        /// </summary>
        private static void OnOrganizationsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TitleBar)d).PopulateOrganizations();
        }

        /// <summary>
        /// Does nothing until the flyout and the separator exist. Items tagged with an Organization
        /// are removed first, and then each organization is inserted before the separator. If the
        /// separator is not in the list, the old items are removed but no new ones are added.
        /// </summary>
        private void PopulateOrganizations()
        {
            if (UserMenuFlyout is null || OrgItemsPlaceholderSeparator is null)
                return;
            // remove previously generated organization items
            foreach (var mi in UserMenuFlyout.Items
                .OfType<MenuFlyoutItem>()
                .Where(mi => mi.Tag is Organization)
                .ToList())
            {
                _ = UserMenuFlyout.Items.Remove(mi);
            }

            // find index of the separator
            var sepIndex = UserMenuFlyout.Items.IndexOf(OrgItemsPlaceholderSeparator);
            if (sepIndex < 0)
                return;

            // insert new items in front of the separator
            foreach (var org in Organizations ?? Enumerable.Empty<Organization>())
            {
                var item = new MenuFlyoutItem
                {
                    Text = org.Name,
                    Tag = org,
                    Icon = org.IsSelected
                        ? new SymbolIcon(Symbol.Accept) // check icon
                        : null
                };
                item.Click += OrgItem_Clicked;

                // Increasing the index after each insert keeps the organizations in their
                // collection order, all ahead of the separator.
                UserMenuFlyout.Items.Insert(sepIndex++, item);
            }
        }

        /// <summary>
        /// Moves the check mark to the picked item, sets IsSelected to true only on the matching
        /// Organization, and then raises OrganizationChanged.
        /// </summary>
        private void OrgItem_Clicked(object sender, RoutedEventArgs e)
        {
            if (sender is not MenuFlyoutItem picked || picked.Tag is not Organization selectedOrg)
                return;

            // clear check-marks from all items
            foreach (var mi in UserMenuFlyout.Items
                .OfType<MenuFlyoutItem>()
                .Where(mi => mi.Tag is Organization && mi != picked))
            {
                mi.Icon = null;
            }

            // show check-mark on the chosen item
            picked.Icon = new SymbolIcon(Symbol.Accept);

            // persist selection in the model
            foreach (var org in Organizations)
            {
                org.IsSelected = org == selectedOrg;
            }

            // fire external event
            OrganizationChanged?.Invoke(this, new OrganizationChangedEventArgs(selectedOrg));
        }
        #endregion
        #region Title
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(TitleBar), new PropertyMetadata(string.Empty));

        #endregion
        #region Right-side Menu icon item handlers
        private void Dashboard_Click(object sender, RoutedEventArgs e)
        {
            AppControl.NavigateToDashboardPage();
        }

        private void LogOut_Click(object sender, RoutedEventArgs e)
        {
            AppControl.LogOut();
        }

        private void Settings_Click(object sender, RoutedEventArgs e)
        {
            AppControl.NavigateToSettingsPage();
        }

        private void Fullscreen_Click(object sender, RoutedEventArgs e)
        {
            AppControl.ToggleFullscreen();
        }

        private void MultiMax_Click(object sender, RoutedEventArgs e)
        {
            AppControl.NavigateToMultiMaxPage(null);
        }

        private void Logs_Click(object sender, RoutedEventArgs e)
        {
            AppControl.NavigateToLogsPage();
        }

        private void SystemLogs_Click(object sender, RoutedEventArgs e)
        {
            AppControl.NavigateToSystemLogsPage();
        }

        private void SwitchUser_Click(object sender, RoutedEventArgs e)
        {
            AppControl.NavigateToSelectUserPage();
        }

        private void Eula_Click(object sender, RoutedEventArgs e)
        {
            AppControl.NavigateToEulaPage();
        }

        /// <summary>
        /// The settings are read before the theme changes. Any current theme other than Light,
        /// Default included, switches to Light. The chosen mode is saved as DarkMode.
        /// </summary>
        private async void ToggleThemeMode_Click(object sender, RoutedEventArgs e)
        {
            CommonSettings common = await CommonSettingsService.GetAsync();
            if (AppControl.GetThemeColor() == ElementTheme.Light)
            {
                AppControl.SetThemeColor(ElementTheme.Dark);
                common.DarkMode = true;
            }
            else
            {
                AppControl.SetThemeColor(ElementTheme.Light);
                common.DarkMode = false;
            }

            await CommonSettingsService.SaveAsync(common);
        }

        #endregion
        #region Breadcrumb handlers
        /// <summary>
        /// Clicks on next-step items are ignored. Inside a flow, any item causes one GoBack.
        /// Outside a flow, the first item opens the dashboard, and the item at index 3 calls
        /// GoBack(2).
        /// </summary>
        private void BreadcrumbBar_ItemClicked(BreadcrumbBar sender, BreadcrumbBarItemClickedEventArgs args)
        {
            NavigationModel item = (NavigationModel)args.Item;
            if (!item.IsNextStep)
            {
                // The index is looked up by equality of NavigationModel in the array currently
                // bound to the breadcrumb.
                int itemIndex = CurrentFlowNavigation.ToList().IndexOf(item);

                if (AppControl.HasFlow())
                {
                    AppControl.GoBack();
                }
                else if (itemIndex == 0)
                {
                    AppControl.NavigateToDashboardPage();
                }
                else
                {
                    AppControl.GoBack(itemIndex - 1);
                }
            }
        }
        #endregion
        #region Main menu handlers
        private async void CheckForUpdates_Click(object sender, RoutedEventArgs e)
        {
            await ServiceLocator.Resolve<UpdateServiceBase>().CheckForUpdatesAsync();
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            AppControl.ExitApp();
        }
        #endregion

        #region Side menu button handler
        private void SideMenuIcon_Click(object sender, RoutedEventArgs e)
        {
            AppControl.ToggleSideMenu();
        }
        #endregion
    }
}
