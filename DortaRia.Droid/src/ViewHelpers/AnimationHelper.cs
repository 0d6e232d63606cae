using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Dortaria.TextMessage;

namespace DortaRia.Droid.ViewHelpers
{
    /// <summary>
    /// Starts and stops the frame animations used as backgrounds of a set of image views.
    /// </summary>
    public class AnimationHelper
    {
        private readonly List<AnimationDrawable> _animationDrawables = new List<AnimationDrawable>();

        /// <summary>
        /// Ids whose view is missing or whose background is not an AnimationDrawable are skipped
        /// silently.
        /// </summary>
        public AnimationHelper(Func<int, ImageView> findByViewId, params int[] resourceIds)
        {
            foreach (var id in resourceIds)
            {
                // We will ignore exceptions here because the control is probably not part of the activitys view
                // We don't need to animate the control because it is not visible... maybe some trouble with bindings?
                try
                {
                    AddAnimationDrawable((AnimationDrawable)findByViewId(id).Background);
                }
                catch { }
            }
        }

        /// <summary>
        /// Looks the image views up in the given view.
        /// </summary>
        public AnimationHelper(View view, params int[] resourceIds)
            : this(id => view.FindViewById<ImageView>(id), resourceIds)
        {
        }

        private void AddAnimationDrawable(AnimationDrawable animDrawable)
        {
            if (animDrawable != null)
                _animationDrawables.Add(animDrawable);
        }

        public void StartAnimation()
        {
            _animationDrawables.ForEach(ad =>
            {
                // Checking IsRunning avoids restarting an animation that is already playing.
                if (!ad.IsRunning)
                    ad.Start();
            });
        }

        public void StopAnimation()
        {
            _animationDrawables.ForEach(ad =>
            {
                if (ad.IsRunning)
                    ad.Stop();
            });
        }
    }
}
