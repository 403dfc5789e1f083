using Duende.IdentityModel.OidcClient;
using Duende.IdentityModel.OidcClient.Browser;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.Web.WebView2.Core;
using BRALEREX.ElneRa.Auth.Services;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Shared.Services;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Windows.UI.ViewManagement;

namespace BRALEREX.ElneRa.Auth.Controls;

/// <summary>
/// Controle de usuário para exibir a tela de login incorporada.
/// </summary>
public sealed partial class LoginControl : UserControl
{
    private bool _isWebViewLoading;
    private int _navigationVersion;

    /// <summary>
    /// Comando a ser executado quando o login for bem-sucedido.
    /// </summary>
    public static readonly DependencyProperty LoggedInCommandProperty =
        DependencyProperty.Register("LoggedInCommand", typeof(ICommand), typeof(LoginControl), new PropertyMetadata(null));

    /// <summary>
    /// Comando a ser executado quando o login falhar.
    /// </summary>
    public static readonly DependencyProperty FailedLoginCommandProperty =
        DependencyProperty.Register("FailedLoginCommand", typeof(ICommand), typeof(LoginControl), new PropertyMetadata(null));

    /// <summary>
    /// Serviço de autenticação a ser utilizado.
    /// </summary>
    public static readonly DependencyProperty AuthServiceProperty =
        DependencyProperty.Register("AuthService", typeof(AuthenticationService), typeof(LoginControl), new PropertyMetadata(null, OnAuthServiceReceived));

    /// <summary>
    /// Obtém ou define o comando executado após login bem-sucedido.
    /// </summary>
    public ICommand LoggedInCommand
    {
        get => (ICommand)GetValue(LoggedInCommandProperty);
        set => SetValue(LoggedInCommandProperty, value);
    }

    /// <summary>
    /// Obtém ou define o comando executado após falha de login.
    /// </summary>
    public ICommand FailedLoginCommand
    {
        get => (ICommand)GetValue(FailedLoginCommandProperty);
        set => SetValue(FailedLoginCommandProperty, value);
    }

    /// <summary>
    /// Obtém ou define o serviço de autenticação utilizado pelo controle.
    /// </summary>
    public AuthenticationService AuthService
    {
        get => (AuthenticationService)GetValue(AuthServiceProperty);
        set => SetValue(AuthServiceProperty, value);
    }

    /// <summary>
    /// Callback disparado quando o serviço de autenticação é recebido.
    /// </summary>
    /// <param name="d">O objeto dependente.</param>
    /// <param name="e">Os argumentos do evento.</param>
    private static void OnAuthServiceReceived(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Every new AuthService value attaches a fresh browser and starts another login.
        var control = d as LoginControl;
        if (control != null)
        {
            var browser = new WebView2Browser(control.EmbeddedWebView);
            control.AuthService.SetBrowser(browser);
            control.DoLogin();
        }
    }

    /// <summary>
    /// Inicializa uma nova instância da classe LoginControl.
    /// </summary>
    public LoginControl()
    {
        this.InitializeComponent();
        this.EmbeddedWebView.Loaded += EmbeddedWebView_Loaded;
        this.EmbeddedWebView.CoreWebView2Initialized += EmbeddedWebView_CoreWebView2Initialized;
        this.EmbeddedWebView.NavigationStarting += EmbeddedWebView_NavigationStarting;
        this.EmbeddedWebView.NavigationCompleted += EmbeddedWebView_NavigationCompleted;
        this.Unloaded += LoginControl_Unloaded;
    }

    /// <summary>
    /// Configura o WebView2 para receber foco e interação.
    /// </summary>
    /// <param name="sender">O objeto que inicia o evento.</param>
    /// <param name="e">Os argumentos do evento.</param>
    private void EmbeddedWebView_Loaded(object sender, RoutedEventArgs e)
    {
        //Inicia com Foco no WebView
        this.EmbeddedWebView.Focus(FocusState.Programmatic);
        this.EmbeddedWebView.AllowFocusOnInteraction = true;
    }

    /// <summary>
    /// Configura o tema e fundo do WebView2 de forma inicial.
    /// </summary>
    /// <param name="sender">O remetente.</param>
    /// <param name="args">Os argumentos.</param>
    private void EmbeddedWebView_CoreWebView2Initialized(WebView2 sender, CoreWebView2InitializedEventArgs args)
    {
        //Ajuste para Inicializar Escuro.
        this.EmbeddedWebView.CoreWebView2.Profile.PreferredColorScheme = CoreWebView2PreferredColorScheme.Dark;
        this.EmbeddedWebView.DefaultBackgroundColor = Colors.Transparent;
    }

    /// <summary>
    /// Oculta o WebView2 e exibe a camada de carregamento ao iniciar a navegação.
    /// </summary>
    /// <param name="sender">O remetente.</param>
    /// <param name="args">Os argumentos do início da navegação.</param>
    private void EmbeddedWebView_NavigationStarting(WebView2 sender, CoreWebView2NavigationStartingEventArgs args)
    {
        // Each navigation bumps the version so a completion from an older navigation will not
        // reveal the page.
        _navigationVersion++;
        // The page is hidden and not clickable until the stylesheet is injected, so it never shows
        // unstyled.
        this.EmbeddedWebView.Opacity = 0;
        this.EmbeddedWebView.IsHitTestVisible = false;

        // The flag pairs each ShowLoading with one HideLoading, even when several navigations
        // start before any completes.
        if (!_isWebViewLoading)
        {
            _isWebViewLoading = true;
            AppControl.ShowLoading();
        }
    }

    /// <summary>
    /// Finaliza a navegação e injeta estilos (CSS) personalizados na página de login.
    /// </summary>
    /// <param name="sender">O remetente.</param>
    /// <param name="args">Os argumentos da finalização da navegação.</param>
    private async void EmbeddedWebView_NavigationCompleted(WebView2 sender, CoreWebView2NavigationCompletedEventArgs args)
    {
        // The version is captured before the await; if another navigation starts during injection,
        // the numbers differ and the overlay stays up.
        int navigationVersion = _navigationVersion;
        try
        {
            await InjectCss();
        }
        catch (Exception)
        {
            // The page is shown without the custom stylesheet.
        }
        finally
        {
            if (navigationVersion == _navigationVersion)
            {
                this.EmbeddedWebView.Opacity = 1;
                this.EmbeddedWebView.IsHitTestVisible = true;
                this.EmbeddedWebView.Focus(FocusState.Programmatic);
                this.EmbeddedWebView.AllowFocusOnInteraction = true;
                HideWebViewLoading();
            }
        }
    }

    /// <summary>
    /// Esconde a camada de carregamento quando o controle é removido da árvore visual.
    /// </summary>
    /// <param name="sender">O remetente.</param>
    /// <param name="e">Os argumentos.</param>
    private void LoginControl_Unloaded(object sender, RoutedEventArgs e)
    {
        // Without this the overlay could stay on screen when the control leaves during a
        // navigation.
        HideWebViewLoading();
    }

    /// <summary>
    /// Esconde a camada de carregamento caso ela esteja visível.
    /// </summary>
    private void HideWebViewLoading()
    {
        if (!_isWebViewLoading)
            return;

        _isWebViewLoading = false;
        AppControl.HideLoading();
    }

    /// <summary>
    /// Injeta folhas de estilo CSS na página do login.
    /// </summary>
    /// <returns>Uma tarefa assíncrona.</returns>
    private async Task InjectCss()
    {
        // The stylesheet file is chosen by theme, for example a theme value of Dark reads
        // Css/DarkInject.css under the install path. A missing file throws here.
        string css = System.IO.File.ReadAllText(global::ElneRa.Shared.Helpers.Installation.GetInstallPath() + @"/Css/" + AppControl.GetThemeColor().ToString() + "Inject.css");

        // The CSS is placed raw inside a JavaScript template literal, so the file must not contain
        // backticks or ${ sequences.
        string script = $@"
            (function() {{
                var css = `{css}`;
                var style = document.createElement('style');
                style.type = 'text/css';
                style.innerText = css;
                document.head.appendChild(style);
            }})();";

        await EmbeddedWebView.CoreWebView2.ExecuteScriptAsync(script);
    }

    /// <summary>
    /// Realiza o processo de login de forma assíncrona.
    /// </summary>
    private async void DoLogin()
    {
        // This assumes AuthService is not null; it runs only after the property callback has set
        // it and attached the browser.
        var result = await AuthService.LoginAsync();
        if (result.IsError)
        {
            if (FailedLoginCommand?.CanExecute(result) ?? false)
            {
                FailedLoginCommand.Execute(result);
            }

            //Tenta Login Novamente
            if (this.IsLoaded)
                DoLogin();
        }
        else
        {
            if (LoggedInCommand?.CanExecute(result) ?? false)
            {
                LoggedInCommand.Execute(result);
            }
        }
    }
}
