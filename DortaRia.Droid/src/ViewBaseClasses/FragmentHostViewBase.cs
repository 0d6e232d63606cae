/*
 * Activity that shows one child view model at a time as a fragment in main_content_frame.
 * OnViewModelSet fills ChildViewModelDefs from the subclass and registers this host with
 * FragmentEnabledViewPresenter for each child type. Show ignores requests for the type already
 * shown or rejected by CheckIfCanShow. Otherwise, on the UI thread, it creates the fragment, loads
 * a view model or reuses a preserved one, pauses the old child, links the new child to the parent
 * view model, and replaces the fragment. The activity's pause and resume are forwarded to the
 * current child.
 */
using Android.OS;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Core.ViewContracts;
using DortaRia.Mobile.Ppcc.Droid.ViewHelpers;
using MvvmCross.Platforms.Android.Views.Fragments;
using Android.Widget;
using _Microsoft.Android.Resource.Designer;
using DortaRia.Common.MobileLogging;
using AndroidX.Fragment.App;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.Utils;

namespace DortaRia.Droid.ViewBaseClasses
{
    public abstract class FragmentHostViewBase<TChildViewModel> : DortaRiaActivity, IFragmentHost where TChildViewModel : IChildViewModel
    {        
        /// <summary>
        /// One entry per child view model type: a fragment factory, a title function that receives
        /// the child view model, and the view model kept when PreserveChildViewModels is on.
        /// </summary>
        protected class ChildViewDef
        {
            public Func<object, string> GetTitle { get; set; }
            public Func<DortaRiaFragment> CreateInstance { get; set; }
            public IMvxViewModel ViewModel { get; set; }

            public ChildViewDef(Func<DortaRiaFragment> createInstance, Func<object, string> getTitle)
            {
                CreateInstance = createInstance;
                GetTitle = getTitle;
            }
        }

        /// <summary>
        /// InitChildViewModelDefs must assign this, because OnViewModelSet enumerates its keys
        /// right after calling it.
        /// </summary>
        protected Dictionary<Type, ChildViewDef> ChildViewModelDefs;
        protected abstract void InitChildViewModelDefs();

        protected abstract bool CheckIfCanShow(MvxViewModelRequest request);
        /// <summary>
        /// When true, the first view model loaded for a type is stored in its ChildViewDef and
        /// reused by later Show calls. When false, every Show loads a new one.
        /// </summary>
        protected bool PreserveChildViewModels { get; set; }

        protected abstract void UpdateActionBar(string title);
        protected abstract void CloseDrawer();

        /// <summary>
        /// Null when the base view model does not implement IViewModelWithChild; the members below
        /// dereference it without checking.
        /// </summary>
        public IViewModelWithChild<TChildViewModel> ViewModel
        {
            get { return base.ViewModel as IViewModelWithChild<TChildViewModel>; }
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            InitChildViewModelDefs();

            var handler = MvvmCross.Mvx.IoCProvider.Resolve<ViewHelpers.FragmentEnabledViewPresenter>();
            foreach (var type in ChildViewModelDefs.Keys)
            {
                handler.Register(type, this);
            }

            // Runs after registration, so a fragment already in the frame supplies the child view
            // model when none is set.
            ReloadChildViewModelFromFragmentIfNecessary();
        }

        public void Show(MvxViewModelRequest request)
        {
            // Only the runtime type is compared, so a request for the child type already shown
            // does nothing, whatever its parameters.
            if (ViewModel.ChildViewModel != null && ViewModel.ChildViewModel.GetType() == request.ViewModelType)
            {              
                return;
            }

            if (!CheckIfCanShow(request))
                return;


            // The work is posted to the UI thread, so the activity may already be destroyed when
            // it runs.
            RunOnUiThread(() =>
            {
                try
                {                   
                    if (IsDestroyed)
                    {
                        Log.Trace($"FragmentHostViewBase.Show: Child view model is not shown because activity was destroyed - request.ViewModelType: {request.ViewModelType}");
                        return;
                    }

                    if (!ChildViewModelDefs.TryGetValue(request.ViewModelType, out var def))
                    {
                        // Caught by the handler below, so a request for an unregistered type is
                        // only logged.
                        throw new Exception($"Unknown viewmodel type {request.ViewModelType}");
                    }

                    var fragment = def.CreateInstance();
                    IMvxViewModel viewModel = null;

                    var viewModelLoader = MvvmCross.Mvx.IoCProvider.Resolve<IMvxViewModelLoader>();
                    var newChildViewModelCreated = false;
                    if (def.ViewModel == null)
                    {
                        viewModel = viewModelLoader.LoadViewModel(request, null, null);
                        newChildViewModelCreated = true;
                        if (PreserveChildViewModels) def.ViewModel = viewModel;
                    }

                    else
                    {
                        viewModel = def.ViewModel;
                    }

                    // The outgoing child is paused before the new one is attached and resumed. The
                    // cast below throws if the loaded view model is not a TChildViewModel, which
                    // is also only logged.
                    ViewModel.ChildViewModel?.ViewPaused();
                    fragment.ViewModel = viewModel;
                    ViewModel.ChildViewModel = (TChildViewModel)viewModel;
                    ViewModel.ChildViewModel.Parent = ViewModel;
                    ViewModel.ChildViewModel.ViewResumed();

                    var fm = SupportFragmentManager;
                    // CommitAllowingStateLoss permits the replace after state has been saved.
                    // ExecutePendingTransactions completes it before the title is computed and the
                    // action bar is updated.
                    fm.BeginTransaction()
                        .Replace(Resource.Id.main_content_frame, (AndroidX.Fragment.App.Fragment)fragment)
                        .CommitAllowingStateLoss();
                    fm.ExecutePendingTransactions();

                    var title = def.GetTitle(viewModel);
                    UpdateActionBar(title);
                    CloseDrawer();

                    Log.Trace("FragmentShown", new Dictionary<string, string>
                    {
                        { "ViewModelType", viewModel.GetType().Name },
                        { "FragmentType", fragment.GetType().Name },
                        { "Title", title },
                        { "PreserveChildViewModels", PreserveChildViewModels.ToString()},
                        { "NewChildViewModelInstanceCreated", newChildViewModelCreated.ToString()}
                    }, LogCategory.View);
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
                finally
                {
                    // The drawer is also closed after a failure; on success CloseDrawer runs
                    // twice.
                    CloseDrawer();
                }
            });
        }

        // Fix for when the intent gets directly to our fragment
        private void ReloadChildViewModelFromFragmentIfNecessary()
        {
            // A fragment may already be present in the frame while the child view model is unset;
            // its view model is then adopted as the child.
            var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.main_content_frame);
            if (fragment != null && ViewModel.ChildViewModel == null)
            {
                ViewModel.ChildViewModel = (TChildViewModel)((MvxFragment)fragment).ViewModel;
            }
        }

        /// <summary>
        /// Replaces the fragment with a new instance bound to the same child view model, after
        /// clearing that view model's events. Requires a current child whose type is a key in
        /// ChildViewModelDefs; otherwise the indexer throws.
        /// </summary>
        protected void RecreateFragment()
        {          

            RunOnUiThread(() =>
            {
                if (IsDestroyed)
                {
                    return;
                }
                var viewModelType = ViewModel.ChildViewModel.GetType();
                var def = ChildViewModelDefs[viewModelType];
                var fragment = def.CreateInstance();
                ViewModel.ChildViewModel.ClearEvents();
                fragment.ViewModel = (IMvxViewModel)ViewModel.ChildViewModel;
                var fm = SupportFragmentManager;
                fm.BeginTransaction()
                    .Replace(Resource.Id.main_content_frame, fragment)
                    .CommitAllowingStateLoss();
                fm.ExecutePendingTransactions();


                UpdateActionBar(def.GetTitle(ViewModel.ChildViewModel));           
            });
        }

        protected override void OnPause()
        {
            // The child is paused before the base pause and resumed before the base resume.
            ViewModel.ChildViewModel?.ViewPaused();                     

            base.OnPause();
        }

        protected override void OnResume()
        {
            ViewModel.ChildViewModel?.ViewResumed();
            
            base.OnResume();
        }
    }
}
