/*
 * Lazily builds a cached list of every concrete type in the assembly that defines Transition and
 * can be assigned to Transition. It also creates an instance of any such type with its
 * parameterless constructor.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using Transitionals;

namespace com.JALSAVAN.WPF.Controls.Transitionals
{
    /// <summary>
    /// trnasition을 쉽게 이용할 수 있도록 도어주는 help입니다.
    /// </summary>
    public static class TransitionHelper
    {
        private static ObservableCollection<Type> TransitionTypes;

        public static ObservableCollection<Type> GetTransitions()
        {
            // The list is filled only on the first call. Later calls return the same collection
            // object, so all callers share it.
            if (TransitionTypes == null)
            {
                TransitionTypes = new ObservableCollection<Type>();
                LoadTransitions(Assembly.GetAssembly(typeof(Transition)));
            }
            return TransitionTypes;
        }

        private static void LoadTransitions(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                if (!TransitionTypes.Contains(type) &&
                    typeof(Transition).IsAssignableFrom(type) && !type.IsAbstract)
                    TransitionTypes.Add(type);
            }
        }

        /// <summary>
        /// Activator.CreateInstance needs a public parameterless constructor on the type and throws
        /// if there is none.
        /// </summary>
        public static Transition GetTransitionInstance(Type type)
        {
            return (Transition)Activator.CreateInstance(type);
        }
    }
}
