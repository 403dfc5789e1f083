using System.Reflection;
using BRALEREX.ElneRa.Communication.Interfaces;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace BRALEREX.ElneRa.Tests.App;

/// <summary>
/// The main window as the application's code reaches it through AppControl: it records each
/// navigation and hands back a page that holds the view model a WinUI page would create (the
/// flow step's, or the one passed along); it counts log-outs and keeps each dialog's OK action.
/// Everything else does nothing.
/// </summary>
public class FakeMainView : DispatchProxy
{
    public List<(Type Page, object? Data)> Navigations { get; } = [];
    public int DashboardNavigations { get; private set; }
    public List<string> LogIns { get; } = [];
    public int LogOuts { get; private set; }
    public List<Action?> DialogOkActions { get; } = [];
    /// <summary>The view model of a page that is kept between visits, handed back on each.</summary>
    public Dictionary<Type, object> KeptViewModels { get; } = [];

    public static FakeMainView Register()
    {
        var view = Create<IMainView, FakeMainView>();
        ServiceLocator.Register(view);
        return (FakeMainView)(object)view;
    }

    protected override object? Invoke(MethodInfo? method, object?[]? args)
    {
        if (method!.Name == nameof(IMainView.NavigateTo))
        {
            var page = method.IsGenericMethod ? method.GetGenericArguments()[0] : (Type)args![0]!;
            var data = args![method.IsGenericMethod ? 0 : 1];
            Navigations.Add((page, data));
            var step = FlowManager.Instance.CurrentStep;
            var viewModel = data ?? KeptViewModels.GetValueOrDefault(page) ?? (step?.PageType == page ? Activator.CreateInstance(step.GetType().GetGenericArguments()[1]) : null);
            return new Page(viewModel);
        }
        if (method.Name == nameof(IMainView.NavigateToDashboardPage)) DashboardNavigations++;
        if (method.Name == nameof(IMainView.NotifyLogin)) LogIns.Add((string)args![0]!);
        if (method.Name == nameof(IMainView.LogOut)) LogOuts++;
        if (method.Name == nameof(IMainView.ShowDialog)) DialogOkActions.Add(args!.OfType<Action>().FirstOrDefault());
        if (method.ReturnType == typeof(Task)) return Task.CompletedTask;
        return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
    }

    public sealed record Page(object? ViewModel) : IBaseClass
    {
        public object? GetViewModel() => ViewModel;
    }
}
