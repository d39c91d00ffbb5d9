#region Comment

// ----------------------------------------------------------------
//
// File name : FactoryHelper.cs
// Purpose   : creates objects from type names
//
// ----------------------------------------------------------------

#endregion Comment

using System;

namespace com.JALSAVAN.Framework.Utility
{
    /// <summary>
    /// Creates instances of types found by name.
    /// </summary>
    public static class FactoryHelper
    {
        /// <summary>
        /// Creates an instance of fullTypeName from the assembly that holds the type named by
        /// assemblyQualifiedName (any type of that assembly), with its parameterless constructor.
        /// Returns null when either type is not found.
        /// </summary>
        public static object CreateInstance(string assemblyQualifiedName, string fullTypeName)
        {
            Type assemblyType = Type.GetType(assemblyQualifiedName);
            if (assemblyType == null)
            {
                return null;
            }

            Type type = assemblyType.Assembly.GetType(fullTypeName);
            if (type == null)
            {
                return null;
            }
            return Activator.CreateInstance(type);
        }
    }
}
