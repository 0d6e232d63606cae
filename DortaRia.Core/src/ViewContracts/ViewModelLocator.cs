/*
 * Lets MvvmCross navigation name a view model by its interface: Load resolves the interface to a
 * concrete view model class before the default loading runs. The interface-to-class map is static
 * and built lazily on the first lookup or override. It comes from scanning the assembly last
 * passed to a constructor, or the locator's own assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross;
using MvvmCross.Navigation.EventArguments;
using MvvmCross.ViewModels;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Core.ViewContracts
{
    public class ViewModelLocator : MvxDefaultViewModelLocator
    {
        #region ViewModelMappings

        private static Assembly _viewModelAssembly;
        private static Dictionary<Type, Type> _viewModelMappings;

        public ViewModelLocator(Assembly viewModelAssembly = null) => _viewModelAssembly = viewModelAssembly ?? this.GetType().Assembly;

        public static Type FindViewModelType(Type viewModelInterfaceType) // typeof(IMainMenuViewModel)
        {
            // Concrete types pass through unchanged; only interfaces are looked up, and an
            // unmapped interface yields null.
            if (!viewModelInterfaceType.IsInterface)
                return viewModelInterfaceType;

            InitViewModelMappings();

            return _viewModelMappings.TryGetValue(viewModelInterfaceType, out var viewModelType)
                ? viewModelType
                : null;
        }

        public override IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState, IMvxNavigateEventArgs navigateEventArgs)
        {
            var vmt = FindViewModelType(viewModelType);
            // An unresolved type is logged, and null is returned instead of calling the base
            // loader.
            if (vmt == null)
            {
                Log.Trace("ViewModelLocator.Load returns null - " + viewModelType);
                return null;
            }

            return base.Load(vmt, parameterValues, savedState, navigateEventArgs);
        }

        /// <summary>
        /// 對於每一個畫面的 viewmodel 需要一個 interface. 然後把 view 利用 interface 來宣告.
        /// </summary>
        public static void OverrideMapping<TInterface, TViewmodel>() where TViewmodel : MvxViewModel, TInterface
        {
            InitViewModelMappings();
            // Init runs first, so a later lazy build cannot replace this entry; the indexer adds
            // or overwrites.
            _viewModelMappings[typeof(TInterface)] = typeof(TViewmodel);
        }

        private static void InitViewModelMappings()
        {
            if (_viewModelMappings != null)
                return;

            _viewModelMappings = _viewModelAssembly.GetTypes()
                .Where(t => typeof(MvxViewModel).IsAssignableFrom(t))
                .SelectMany(t => t
                    .GetInterfaces()
                    .Where(i =>
                    {
                        // A class is paired with each interface whose name ends with the class
                        // name, e.g. IMainMenuViewModel with MainMenuViewModel; two classes
                        // matching one interface make ToDictionary throw.
                        if (i.Name.EndsWith(t.Name))
                        {
                            Console.WriteLine(
                                "===== Interface ======= " + i.Name + " =========  ViewModel ========== " + t.Name);
                        }

                        return i.Name.EndsWith(t.Name);
                    })
                    .Select(i => new { ViewModelType = t, InterfaceType = i })
                )
                .ToDictionary(a => a.InterfaceType, a => a.ViewModelType);
        }
        #endregion
    }
}
