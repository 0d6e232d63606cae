/*
 * Gives a shared background drawable to views marked with a tag. FindViewsByTag walks the tree
 * depth-first, collecting each view whose tag's string form equals the given tag, with children
 * added before their parent. SetBackgroundForViewsWithTag assigns the one drawable from
 * BackgroundDrawable.Instance to every match, and GetRootView supplies the activity's layout root
 * as a starting point.
 */
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Dortaria.TextMessage;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers.Controls;
using DortaRia.Mobile.Ppcc.Navigation;

namespace DortaRia.Droid.ViewHelpers
{
    public static class ViewBackgroundHelper
    {
        /// <summary>
        /// Description: Finds all the child controls that have their Tag property set to 'set_background' (but not inside a FrameLayout, since we are lazy),
        /// and sets a default background for them.
        /// </summary>
        public const string DefaultBackgroundTag = "set_background";

        private static List<View> FindViewsByTag(View view, string tag, List<View> views = null)
        {
            var result = views ?? new List<View>();

            // Children of a FrameLayout are not searched, though the FrameLayout itself can still
            // match.
            if (view is ViewGroup && !(view is FrameLayout))
            {
                var group = view as ViewGroup;

                var childCount = group.ChildCount;
                for (var i = 0; i < childCount; i++)
                    FindViewsByTag(group.GetChildAt(i), tag, result);
            }

            var myTag = view.Tag;
            if (myTag != null && myTag.ToString() == tag)
                result.Add(view);

            return result;
        }

        public static void SetBackgroundForViewsWithTag(View rootView, string tag)
        {
            if (rootView == null)
                return;

            var viewsWithTag = FindViewsByTag(rootView, tag);

            // The drawable is fetched only when something matched, and the same instance is set on
            // all matches.
            if (viewsWithTag.Count > 0)
            {
                var drawable = BackgroundDrawable.Instance.GetDrawable();

                foreach (var view in viewsWithTag)
                    view.Background = drawable;
            }
        }

        public static View GetRootView(DortaRiaActivity activity)
        {
            // Yields the first child of the content frame, the activity's inflated layout root, or
            // null when there is none.
            return (activity.Window.DecorView.FindViewById(Android.Resource.Id.Content) as ViewGroup)?.GetChildAt(0);
        }
    }
}
