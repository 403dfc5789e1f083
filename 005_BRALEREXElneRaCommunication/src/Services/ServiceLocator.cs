/*
 * A process-wide registry that maps each type to one instance, with a later registration replacing
 * an earlier one.
 */
namespace BRALEREX.ElneRa.Communication.Services;

public static class ServiceLocator
{
    private static readonly Dictionary<Type, object> _services = new();

    public static void Register<T>(T service) => _services[typeof(T)] = service!;

    public static T Resolve<T>() => (T)_services[typeof(T)];
}
