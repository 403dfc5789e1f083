/*
 * Marks view-model properties with CanSetToMultiMax, and AttributeHelpers checks by reflection
 * whether a named member carries that mark. The check first looks for a public or non-public
 * instance property with the given name. Failing that, it looks for a field named like the
 * property but with its first letter lowercased.
 */
using System;
using System.Reflection;

namespace ElneRa_Components.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class CanSetToMultiMaxAttribute : Attribute
    {
        public CanSetToMultiMaxAttribute()
        {
        }
    }

    public static class AttributeHelpers
    {
        public static bool HasCanSetToMultiMax(object viewModel, string propertyName)
        {
            var viewModelType = viewModel.GetType();

            var property = viewModelType.GetProperty(
                propertyName,
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            if (property != null &&
                property.IsDefined(typeof(CanSetToMultiMaxAttribute), inherit: true))
            {
                return true;
            }

            // "Gain" becomes "gain" here. An empty name throws at this indexing, but only when no
            // property matched.
            var fieldName = char.ToLowerInvariant(propertyName[0]) + propertyName[1..];
            var field = viewModelType.GetField(
                fieldName,
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            return field != null &&
                   field.IsDefined(typeof(CanSetToMultiMaxAttribute), inherit: true);
        }
    }
}
