using Duende.IdentityModel.OidcClient.Browser;
using Microsoft.UI.Xaml.Controls;
using Microsoft.Web.WebView2.Core;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRALEREX.ElneRa.Auth.Services;

/// <summary>
/// Implementa o IBrowser para o OIDC Client do IdentityModel utilizando o WebView2 do WinUI.
/// </summary>
public class WebView2Browser : IBrowser
{
    private readonly WebView2 _webView;

    /// <summary>
    /// Inicializa uma nova instância da classe WebView2Browser.
    /// </summary>
    /// <param name="webView">O controle WebView2 a ser usado para o fluxo de autenticação.</param>
    public WebView2Browser(WebView2 webView)
    {
        _webView = webView;
    }

    /// <summary>
    /// Executa a autenticação do navegador de forma assíncrona.
    /// </summary>
    /// <param name="options">As opções de configuração do navegador.</param>
    /// <param name="cancellationToken">O token de cancelamento.</param>
    /// <returns>O resultado da autenticação do navegador.</returns>
    public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
    {
        // Continuations run asynchronously so that completing the result from the navigation
        // handler does not resume the caller inline inside the WebView2 event.
        var tcs = new TaskCompletionSource<BrowserResult>(TaskCreationOptions.RunContinuationsAsynchronously);

        // Registra o cancelamento se a tarefa não for concluída a tempo.
        using var registration = cancellationToken.Register(() =>
        {
            if (!tcs.Task.IsCompleted)
            {
                tcs.TrySetCanceled(cancellationToken);
            }
        });

        // Define um handler localmente para interceptar o início da navegação e verificar o redirecionamento final.
        void NavigationStarting(WebView2 sender, CoreWebView2NavigationStartingEventArgs args)
        {
            // Prefix match, ignoring case, so the redirect still matches with query or fragment
            // appended, such as the code and state parameters.
            if (args.Uri.StartsWith(options.EndUrl, StringComparison.OrdinalIgnoreCase))
            {
                // Cancelling keeps the WebView from loading the redirect address; only the URI is
                // needed to finish the sign-in.
                args.Cancel = true;
                // TrySetResult ignores later matches or a cancellation that already won the race.
                tcs.TrySetResult(new BrowserResult
                {
                    Response = args.Uri,
                    ResultType = BrowserResultType.Success
                });
            }
        }

        // Subscribed before navigating so the redirect cannot fire before the handler is attached.
        _webView.NavigationStarting += NavigationStarting;
        try
        {
            // Garante que o WebView2 esteja inicializado antes de navegar.
            await _webView.EnsureCoreWebView2Async();
            _webView.Source = new Uri(options.StartUrl);

            // With no redirect and no cancellation this await never ends; the handler stays
            // attached until then.
            return await tcs.Task;
        }
        finally
        {
            // Limpa o handler garantindo que não haja vazamentos de memória ou execuções indevidas.
            _webView.NavigationStarting -= NavigationStarting;
        }
    }
}
