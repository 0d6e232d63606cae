using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.ViewModels;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;

namespace DortaRia.Droid.ViewHelpers
{
    /// <summary> Interface to specify arbitrary code hosting Fragments that should
    ///   contain Views matched with ViewModels by calls to the standard Show method
    ///   of this class for registered ViewModelTypes, but may also contain other Views </summary>
    public interface IFragmentHost
    {
        /// <summary> Switch hosted Fragments to display the Fragment needed for this request </summary>
        /// <param name="request"></param>
        public void Show(MvxViewModelRequest request);
    }

    /// <summary> Android view presenter with support to add switchable Fragments to arbitrary Android UI </summary>
    public class FragmentEnabledViewPresenter : MvxAndroidViewPresenter
    {
        /// <summary> Mapping of ViewModels that the presenter current can display
        ///   to the FragmentHosts that contain them </summary>
        private readonly Dictionary<Type, IFragmentHost> _hostsForFragments = new Dictionary<Type, IFragmentHost>();

        /// <summary>
        /// Registrations start empty; until Register is called every request goes to the base
        /// presenter.
        /// </summary>
        public FragmentEnabledViewPresenter(IEnumerable<Assembly> androidViewAssemblies) : base(androidViewAssemblies)
        {
        }

        public override Task<bool> Show(MvxViewModelRequest request)
        {
            // We need this override to be able to add some logging ...
            // ... the base class has a debug log of some kind, but it's not visible at runtime
            Log.Event(
                "ShowView",
                new Dictionary<string, string> { { "ViewModelType", request.ViewModelType.Name } },
                LogCategory.View
            );

            if (_hostsForFragments.TryGetValue(request.ViewModelType, out var host))
            {
                // Display the fragment in its host
                host.Show(request);
                return Task.FromResult(true);
            }

            // Else: We have an MvxViewModelRequest for a ViewModel that we currently don't
            // display in any host. Move on with the standard mechanism to display Views.
            // - MvxTabsFragmentPagerAdapter, e.g.
            return base.Show(request);
        }

        /// <summary> Register a host providing a container for a View to be matched with a ViewModelType </summary>
        public void Register(Type viewModelType, IFragmentHost host)
        {
            // Registering the same view model type again replaces the earlier host.
            _hostsForFragments[viewModelType] = host;
        }
    }
}
