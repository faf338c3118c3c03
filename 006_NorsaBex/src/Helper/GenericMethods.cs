using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace NorsaBex.Helper
{
    public static class GenericMethods
    {
        /// <summary>
        /// Every descendant of the given element in the visual tree that is a T, depth first.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
                yield break;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found)
                    yield return found;

                foreach (T descendant in FindVisualChildren<T>(child))
                    yield return descendant;
            }
        }
    }
}
