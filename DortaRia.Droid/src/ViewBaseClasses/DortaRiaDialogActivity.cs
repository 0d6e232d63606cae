/*
 * Transparent activity that hosts a dialog. It looks up the id from the DialogKey intent extra in
 * the static OpenActions map and runs the stored action with itself as the host. The entry is
 * removed only when the activity is destroyed because it is finishing, so a recreate after a
 * configuration change runs the same action again. AttachBaseContext wraps the base context in a
 * theme built from the transparent style plus the work context's theme, or BlueTheme when no work
 * context resolves.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using DortaRia.Common;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Views;

namespace DortaRia.Droid.ViewBaseClasses
{
    [Activity(Label = "DialogActivity", Theme = "@style/DortaRiaTransparentTheme")]
    public class DortaRiaDialogActivity : MvvmCross.Platforms.Android.Views.MvxActivity
    {
        public const string DialogKey = "DialogKey";
        public static readonly Dictionary<string, Action<AndroidX.Fragment.App.FragmentActivity>> OpenActions = new Dictionary<string, Action<AndroidX.Fragment.App.FragmentActivity>>();
        
        protected override void OnCreate(Bundle save)
        {
            base.OnCreate(save);

            var dialogId = Intent.GetStringExtra(DialogKey);
            if (dialogId != null && OpenActions.TryGetValue(dialogId, out var openAction))
                openAction?.Invoke(this);
        }

        protected override void AttachBaseContext(Context @base)
        {
            // Crete new theme so the fragments in dialog activity inherit the theme
            var theme = @base.Resources.NewTheme();
            theme.ApplyStyle(_Microsoft.Android.Resource.Designer.Resource.Style.DortaRiaTransparentTheme, true);

            DortaRia.Core.IWorkContext wc = null;
            DortaRia.Core.UI.TryResolve(out wc);
            if (wc == null)
            {
                theme.ApplyStyle(_Microsoft.Android.Resource.Designer.Resource.Style.BlueTheme, true);
            }
            else
            {
                theme.ApplyStyle(ViewHelpers.Themes.ThemeUtils.GetThemeResource(wc), true);
            }

            base.AttachBaseContext(new Android.Views.ContextThemeWrapper(@base, theme));
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // A destroy caused by a configuration change leaves IsFinishing false, keeping the
            // entry for the recreated instance.
            if (IsFinishing)
            {
                var dialogId = Intent.GetStringExtra(DialogKey);
                if (dialogId != null)
                    OpenActions.Remove(dialogId);
            }
        }
    }
}
