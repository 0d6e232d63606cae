/*
 * Offers transformation alternatives for an article and returns the chosen UmwandelArtikel or
 * null. ShowDialog stores the article being replaced on the view model before showing, then
 * returns its SelectedArticle after the dialog closes. Both layout buttons close the dialog, and
 * only the button with id btnGetMoreResults calls the view model's Cancel first.
 */
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Views;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

namespace DortaRia.Droid.Dialogs
{
    public class ProductTransformationDialog : DialogFragmentBase<UmwandelArtikel?>, IProductTransformationDialog
    {
        public ProductTransformationDialog()
        {
            ViewModel = UI.Resolve<IProductTransformationViewModel>();
        }

        public new IProductTransformationViewModel ViewModel
        {
            get => (IProductTransformationViewModel)base.ViewModel;
            set => base.ViewModel = (IMvxViewModel)value;
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;
            this.EnsureBindingContextIsSet();

            View view = this.BindingInflate(Resource.Layout.ProductTransformationLayout, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

            Button btnGetMoreResults = view.FindViewById<Button>(Resource.Id.btnGetMoreResults);
            Button btnGetMoreResults1 = view.FindViewById<Button>(Resource.Id.btnGetMoreResults1);

            builder.SetView(view);

            AlertDialog dialog = builder.Create();

            // btnGetMoreResults goes to JProcessDone, which cancels through the view model, while
            // btnGetMoreResults1 goes to JProcessCancel, which only closes. The result therefore
            // depends on what Cancel does to SelectedArticle.
            btnGetMoreResults.Click += JProcessDone;
            btnGetMoreResults1.Click += JProcessCancel;

            return dialog;
        }

        public UmwandelArtikel? ShowDialog(Article article)
        {
            // This must be set before the base ShowDialog runs, so the view model has the replaced
            // article while the dialog is shown.
            ViewModel.ReplacedArticle = article;
            return base.ShowDialog(() => ViewModel.SelectedArticle);
        }

        void JProcessDone(object a, System.EventArgs b)
        {
            ViewModel.Cancel();
            DisposeDialog();
        }

        void JProcessCancel(object a, System.EventArgs b)
        {
            DisposeDialog();
        }
    }
}
