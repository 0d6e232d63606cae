/*
 * Shows a modal list of the articles from a measuring system check. The view model is resolved in
 * the constructor, so it exists before Init or OnCreateDialog runs. Init filters the given results
 * into the view model's CheckResults, and the layout inflated in OnCreateDialog shows them through
 * its bindings. The dialog cannot be cancelled, and the OK button closes it through Close.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DortaRia.Core;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Droid.Dialogs
{
    /// <summary>
    /// Lists the articles reported by the measuring system check; OK only closes it.
    /// </summary>
    public class MeasuringSystemMissingArticlesDialog : DialogFragmentBase, IMeasuringSystemMissingArticlesDialog
    {
        public new IMeasuringSystemMissingArticlesDialogViewModel ViewModel
        {
            get { return (IMeasuringSystemMissingArticlesDialogViewModel)base.ViewModel; }
            // The value is cast to IMvxViewModel, so it must implement both interfaces or the cast
            // throws.
            set { base.ViewModel = (IMvxViewModel)value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MeasuringSystemMissingArticlesDialog()
        {
            ViewModel = UI.Resolve<IMeasuringSystemMissingArticlesDialogViewModel>();
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // With this set, the back key and touches outside the dialog do not close it.
            Cancelable = false;

            // The binding context must be set before BindingInflate so that the layout's bindings
            // resolve against ViewModel.
            this.EnsureBindingContextIsSet();

            View dialogView = this.BindingInflate(Resource.Layout.MeasuringSystemMissingArticlesDialogLayout, null);

            Button btnOk = dialogView.FindViewById<Button>(Resource.Id.btnOk);
            // The title and both column headers are set in code from the text resources.
            dialogView.FindViewById<TextView>(Resource.Id.dialogTitle).Text = Dortaria.TextMessage.TextMsgNg.Settings_dialog_msysArticles;
            dialogView.FindViewById<TextView>(Resource.Id.tvArticleCheckColumnId).Text = Dortaria.TextMessage.TextMsgNg.Settings_articlecheck_column_id;
            dialogView.FindViewById<TextView>(Resource.Id.tvArticleCheckColumnArticle).Text = Dortaria.TextMessage.TextMsgNg.Settings_articlecheck_column_article;

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetView(dialogView);
            AlertDialog dialog = builder.Create();

            btnOk.Click += (sender, args) =>
            {
                Close();
            };

            return dialog;
        }

        /// <summary>
        /// Call this before showing the dialog so the bound list has its rows. Three results, one
        /// of them with both id and name empty, give two rows. A null checkResults throws in Where.
        /// </summary>
        public void Init(IEnumerable<ArticleCheck> checkResults)
        {
            // Entries with neither id nor name are dropped; an entry with either one is kept.
            ViewModel.CheckResults = new ObservableCollection<ArticleCheckItem>(checkResults.Where(article => !string.IsNullOrEmpty(article.ArticleId) || !string.IsNullOrEmpty(article.ArticleName)).Select(article => new ArticleCheckItem{ Item = article}).ToList());
            
        }

        public void Close()
        {
            // Closes with Dismiss, unlike the order result dialog, which disposes.
            Dismiss();
        }
    }
}
