/*
 * Wraps Xamarin.Forms navigation so callers can open pages by key or type and pop or trim the page
 * stack. GoTo registers a page type in a key-to-type dictionary, then picks the navigation of the
 * selected tab or of the main page and stores it through Initialize. It then builds the page by
 * reflection, pushes it and starts its view model's InitializeAsync. The back, pop and remove
 * methods all act on the stored navigation, so Initialize or GoTo must have run first. None of the
 * pops or removals is awaited.
 */
using Velteno.Resx;
using Velteno.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
namespace Velteno.Services
{
    public class NavigationService : INavigationService
    {
        /// <summary>
        /// Set only by Initialize, which GoTo calls on every call; every back, pop and remove
        /// method reads it, so calling them before any Initialize throws on null.
        /// </summary>
        Xamarin.Forms.INavigation _navigation;

        public void GoBack(bool isModal = true)
        {
            if (!isModal)
                _navigation.PopAsync();
            else
                _navigation.PopModalAsync();
        }

        /// <summary>
        /// Pops count pages one at a time without animation, and none of the pops is awaited. A
        /// call with only an int binds to GoBack(int BackCount) below, because C# prefers the
        /// overload that needs no optional argument.
        /// </summary>
        public void GoBack(int count, bool isModal = true)
        {
            for (int i = 0; i < count; i++)
            {
                if (!isModal)
                    _navigation.PopAsync(false);
                else
                    _navigation.PopModalAsync(false);
            }

        }

        public void PopToRoot()
        {
            _navigation.PopToRootAsync();
        }

        public Task DisplayAlert(string title, string text)
        {
            // Shows the alert on the top page found by GetCurrentPage, with the localized Okay
            // text as its only button.
            return GetCurrentPage().DisplayAlert(title, text, AppResources.Okay);
        }

        /// <summary>
        /// Maps keys to page types; every read and write locks on this dictionary.
        /// </summary>
        readonly Dictionary<string, Type> _pagesByKey = new Dictionary<string, Type>();

        public void GoTo(Type pageType, bool isModal=true)
        {
            try
            {
                // nameof gives the constant text "pageType", so every call of this overload
                // registers its type under that one key, replaces the earlier entry and then
                // navigates to it.
                var k = nameof(pageType);
                Configure(k, pageType);

                Page cp;
                try
                {
                    // When MainPage is not a TabbedPage, navV is null, reading CurrentPage throws
                    // and the catch falls back to MainPage. A tabbed main page gives its selected
                    // tab when that tab is a NavigationPage, and MainPage otherwise.
                    var navV = Application.Current.MainPage as TabbedPage;
                    cp = navV.CurrentPage as NavigationPage ?? Application.Current.MainPage;
                }
                catch (Exception)
                {
                    cp = Application.Current.MainPage;
                }
                Initialize(cp.Navigation);
                NavigateTo(k, isModal);
            }
            catch (Exception)
            {
  
            }
        }

        public void GoTo(string pageKey,  Type pageType, object parameter, bool isModal = true)
        {
            try
            {
                // Registers pageKey before navigating, so no earlier Configure call is needed.
                Configure(pageKey, pageType);

                Page cp;
                try
                {
                    var navV = Application.Current.MainPage as TabbedPage;
                    cp = navV.CurrentPage as NavigationPage ?? Application.Current.MainPage;
                }
                catch (Exception)
                {
                    cp = Application.Current.MainPage;
                }

                Initialize(cp.Navigation);
                NavigateTo(pageKey, parameter,isModal);
            }
            catch (Exception)
            {

            }
        }

        void NavigateTo(string pageKey, bool isModal = true)
        {
            NavigateTo(pageKey, null, isModal);
        }

        async void NavigateTo(string pageKey, object parameter, bool isModal = true)
        {
            Page page;
            lock (_pagesByKey)
            {
                if (_pagesByKey.ContainsKey(pageKey))
                {
                    var type = _pagesByKey[pageKey];
                    ConstructorInfo constructor;
                    object[] parameters;

                    if (parameter == null)
                    {
                        constructor = type
                            .GetTypeInfo()
                            .DeclaredConstructors
                            .FirstOrDefault(c => !c.GetParameters().Any());

                        parameters = new object[]
                        {};
                    }
                    else
                    {
                        // A one-argument constructor matches only when its parameter type equals
                        // the runtime type of parameter exactly, so a constructor that takes a
                        // base class or interface of it is not chosen.
                        constructor = type
                            .GetTypeInfo()
                            .DeclaredConstructors
                            .FirstOrDefault(c =>
                            {
                                var p = c.GetParameters();
                                return p.Count() == 1
                                       && p[0].ParameterType == parameter.GetType();
                            });

                        parameters = new[] { parameter };
                    }

                    if (constructor == null)
                        throw new InvalidOperationException(
                            "No suitable constructor found for page " + pageKey);

                    // The as cast leaves page null when the type is not a Page, and then nothing
                    // is pushed.
                    page = constructor.Invoke(parameters) as Page;
                }
                else
                {
                    throw new ArgumentException(
                        string.Format(
                            "No such page: {0}. Did you forget to call NavigationService.Configure?",
                            pageKey),
                        nameof(pageKey));
                }
            }

            // Errors from a non-modal push are swallowed, but a modal push has no such catch.
            // After the push completes, the view model's InitializeAsync is started but not
            // awaited.
            if (page != null)
            {
                if (!isModal)
                {
                    try
                    {
                        await _navigation.PushAsync(page);
                    }
                    catch (Exception)
                    {
                    }
                }                  
                else
                    await _navigation.PushModalAsync(page);

                (page.BindingContext as VeltenoViewModelBase).InitializeAsync();
            }

        }

        public void Configure(string pageKey, Type pageType)
        {
            lock (_pagesByKey)
            {
                // Adds a new key or replaces the type under an existing one, so registering a key
                // twice keeps the last type.
                if (_pagesByKey.ContainsKey(pageKey))
                    _pagesByKey[pageKey] = pageType;
                else
                    _pagesByKey.Add(pageKey, pageType);
            }
        }

        public void Initialize(Xamarin.Forms.INavigation navigation )
        {
            _navigation = navigation;
        }

        public Page GetCurrentPage()
        {
            // Returns the last entry of each stack, the top page, checking the modal stack first,
            // then the navigation stack and then the application's main page.
            var p = _navigation?.ModalStack?.LastOrDefault();
            if (p == null)
                p = _navigation?.NavigationStack?.LastOrDefault();
            if (p == null)
                p = (Application.Current as App).MainPage;
            return p;
        }

        public void RemovePage(int minusIndex)
        {
            // The index is Count + minusIndex - 1: with five pages, minusIndex 0 removes index 4
            // (the top page) and -1 removes index 3.
            var lastv = _navigation.NavigationStack.Count + (minusIndex - 1);
            _navigation.RemovePage(_navigation.NavigationStack[lastv]);
        }

        /// <summary>
        /// Pops BackCount pages in all: it removes the page just below the top BackCount - 1 times,
        /// then pops the top. From the stack A,B,C,D,E, a count of 3 removes D and then C, leaving
        /// A,B,E, and the pop leaves B on top. A count of 1 or less only pops.
        /// </summary>
        public void GoBack(int BackCount)
        {
            for (int i = 1; i < BackCount; i++)
                _navigation.RemovePage(_navigation.NavigationStack[_navigation.NavigationStack.Count - 2]);

            _navigation.PopAsync();
        }

        public void PopUntilDestination(Type DestinationPage)
        {
            var firstRemoveIndex = -1;
            var removeCount = 0;
            // Scans downward from just below the top to index 1, skipping the root and the top
            // page. It stops at the first page whose exact type is DestinationPage, leaving
            // firstRemoveIndex at the lowest scanned index above that page.
            for (int i = _navigation.NavigationStack.Count -2; i > 0; i--)
            {
                if (_navigation.NavigationStack[i].GetType().Equals(DestinationPage))
                    break;
                else
                {
                    firstRemoveIndex = i;
                    removeCount++;
                }
            }

            // Removing at the same index again works because the pages above shift down. From
            // Root,X,Dest,P,Q,Top the scan gives index 3 and count 2, which removes P then Q, and
            // the pop leaves Dest on top. With no match, every page between root and top is
            // removed, so the pop returns to the root.
            for (int i = 0; i < removeCount; i++)
                _navigation.RemovePage(_navigation.NavigationStack[firstRemoveIndex]);

            _navigation.PopAsync();
        }

    }
}
