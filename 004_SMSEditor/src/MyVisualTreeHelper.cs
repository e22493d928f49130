using System;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Media;       // For VisualTreeHelper

namespace SMSEditor
{
    public static class MyVisualTreeHelper
    {
        private static bool AlwaysTrue<T>(T obj)
        {
            return true;
        }

        /// <summary>
        /// Returns the nearest ancestor of type T, or null if there is none.
        /// </summary>
        public static T FindParent<T>(DependencyObject child)
            where T : DependencyObject
        {
            return FindParent<T>(child, AlwaysTrue);
        }

        public static T FindParent<T>(DependencyObject child, Predicate<T> predicate)
            where T : DependencyObject
        {
            // The search starts at the parent, so the child itself is never returned even when it
            // is a T.
            DependencyObject parent = GetParent(child);

            // Return null if parent is null
            if (parent == null)
            {
                return null;
            }

            if (parent is T && predicate((T)parent))
            {
                return parent as T;
            }
            else
            {
                return FindParent<T>(parent, predicate);
            }
        }
        /// <summary>
        /// Visual and Visual3D elements use the visual parent. Any other element, or a visual whose
        /// visual parent is null, falls back to the logical parent.
        /// </summary>
        private static DependencyObject GetParent(DependencyObject child)
        {
            DependencyObject parent = null;
            if (child is Visual || child is Visual3D)
            {
                parent = VisualTreeHelper.GetParent(child);
            }
            return parent ?? LogicalTreeHelper.GetParent(child);
        }
    }
}
