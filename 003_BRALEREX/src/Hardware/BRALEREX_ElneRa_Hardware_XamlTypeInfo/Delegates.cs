/*
 * Defines untyped delegate shapes for creating objects, adding items to collections or
 * dictionaries, boxing, parsing from a string, getting and setting member values, and running a
 * static initializer. All of these work on object instances.
 */
using System.Runtime.CompilerServices;

namespace Hardware.BRALEREX_ElneRa_Hardware_XamlTypeInfo;

internal delegate object Activator();
internal delegate void AddToCollection(object instance, object item);
internal delegate void AddToDictionary(object instance, object key, object item);
internal delegate object BoxInstanceMethod(object instance);
internal delegate object CreateFromStringMethod(string args);
internal delegate object Getter(object instance);
internal delegate void Setter(object instance, object value);
internal delegate void StaticInitializer();
