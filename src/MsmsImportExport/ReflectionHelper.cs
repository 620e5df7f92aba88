using System;
using System.Globalization;
using System.Reflection;

namespace MsmsImportExport
{
    /// <summary>
    /// Reads a property by name through reflection and turns lookup or cast failures into
    /// InvalidOperationException.
    /// </summary>
    internal static class ReflectionHelper
    {
        /// <summary>
        /// Get the value of a property.
        /// </summary>
        /// <typeparam name="T">Type of the property.</typeparam>
        /// <param name="target">Target object from which to read the property value.</param>
        /// <param name="propertyName">Name of the property whose value to read.</param>
        /// <returns>The value of the property.</returns>
        public static T GetProperty<T>(object target, string propertyName)
        {
            var type = target.GetType();
            var property = type.GetProperty(propertyName);
            // Only public instance properties are found; a missing one throws instead of returning
            // default(T).
            if (property == null)
            {
                var message = string.Format(CultureInfo.CurrentCulture, "Expected property '{0}' not found.", propertyName);
                throw new InvalidOperationException(message);
            }

            try
            {
                // A null value unboxed into a value type T throws NullReferenceException, which also
                // surfaces as the "Incorrect type" error.
                return (T)property.GetValue(target, new object[0]);
            }
            catch (ArgumentException ex)
            {
                var message = string.Format(CultureInfo.CurrentCulture, "No get method for property '{0}'.", propertyName);
                throw new InvalidOperationException(message, ex);
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is NullReferenceException)
            {
                var message = string.Format(CultureInfo.CurrentCulture, "Incorrect type '{0}' expected from property '{1}'.", typeof(T).Name, propertyName);
                throw new InvalidOperationException(message, ex);
            }
        }
    }
}
