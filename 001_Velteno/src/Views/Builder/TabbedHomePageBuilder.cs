/*
 * Builds the app's bottom-tab home page from a tab list that depends on flags in
 * DataHolder.Instance.amazeActions, and checks whether an existing page still matches those flags.
 * GetTabTitlesIcons yields parallel title and icon lists in a fixed order. Build walks these lists
 * and adds one NavigationPage per tab through AddTab, while CompareTabsWithActions checks the same
 * list against a live page's children by title and position. AddTab and RemoveTab also let callers
 * insert or drop tabs on an existing page.
 */
using Velteno.Controls;
using Velteno.Resx;
using Velteno.Utils;
using Velteno.Views.Contact;
using Velteno.Views.HealthSummary;
using Velteno.Views.Insurance;
using Velteno.Views.Profiles;
using Velteno.Views.Resources;
using Xamarin.Forms;
using System.Collections.Generic;

namespace Velteno.Views.Builder
{
    public class TabbedHomePageBuilder
    {
        /// <summary>
        /// Returns true only when the page holds exactly the tabs the current flags call for, with
        /// matching titles in the same order. A null page or children list, a count mismatch or any
        /// out-of-place title gives false. For example, with only HealthSummary enabled the
        /// expected titles are CONTACT, HEALTH_SUMMARY, RESOURCES, so a page holding those three in
        /// another order fails.
        /// </summary>
        public static bool CompareTabsWithActions(BottomBarPage _currentPage)
        {
            if (_currentPage == null || _currentPage.Children == null)
            {
                return false;
            }

            var (tabTitles, _) = GetTabTitlesIcons();

            if (tabTitles == null || tabTitles.Count != _currentPage.Children.Count)
            {
                return false;
            }

            for (var i = 0; i < tabTitles.Count; i++)
            {
                if (_currentPage.Children[i].Title != tabTitles[i])
                {
                    return false;
                }
            }

            return true;
        }

        public static BottomBarPage Build()
        {
            var instance = new BottomBarPage();
            instance.FixedMode = true;
            instance.BarTextColor = Color.FromHex("#0A4EE6");


            var (titles, icons) = GetTabTitlesIcons();

            // Titles and icons share the index i; the lists stay equal in length because
            // GetTabTitlesIcons always adds to both together.
            for (var i = 0; i < titles.Count; i++)
            {
                AddTab(ref instance, titles[i], icons[i]);
            }

            return instance;
        }

        /// <summary>
        /// CONTACT is always first and RESOURCES is always present, between the insurance and
        /// profile slots. The three optional tabs are appended only when their flag is set, so the
        /// result has two to five tabs.
        /// </summary>
        private static (List<string> titles, List<string> icons) GetTabTitlesIcons()
        {
            var tabTitles = new List<string>
                {
                   TABS.CONTACT
                };

            var tabIcons = new List<string>
            {
                AppResources.TAB_CONTACT_ICON
            };

            if (DataHolder.Instance.amazeActions.HealthSummary)
            {
                tabTitles.Add(TABS.HEALTH_SUMMARY);
                tabIcons.Add(AppResources.TAB_HEALTH_ICON);
            }

            if (DataHolder.Instance.amazeActions.InsuranceDashboard)
            {
                tabTitles.Add(TABS.INSURANCE_DASHBOARD);
                tabIcons.Add(AppResources.TAB_INSURANCE_ICON);
            }

            tabTitles.Add(TABS.RESOURCES);
            tabIcons.Add(AppResources.TAB_RESOURCES_ICON);

            if (DataHolder.Instance.amazeActions.Profile)
            {
                tabTitles.Add(TABS.PROFILE);
                tabIcons.Add(AppResources.TAB_PROFILE_ICON);
            }

            return (tabTitles, tabIcons);
        }

        /// <summary>
        /// The title alone picks which page the tab wraps; any title matching none of the four
        /// named constants falls through to a ContactPage.
        /// </summary>
        public static void AddTab(ref BottomBarPage _instance, string title, string icon, int index = -1)
        {
            var imageSource = (FileImageSource)ImageSource.FromFile(icon);


            NavigationPage page;

            if (title == TABS.RESOURCES)
            {
                page = new NavigationPage(new ResourcesPage())
                {
                    IconImageSource = imageSource,
                    Title = title,
                    BarTextColor = Color.White
                };
            }
            else if (title == TABS.PROFILE)
            {
                page = new NavigationPage(new ProfilesPage())
                {
                    IconImageSource = imageSource,
                    Title = title,
                    BarTextColor = Color.White
                };
            }
            else if (title == TABS.INSURANCE_DASHBOARD)
            {
                page = new NavigationPage(new InsurancePage())
                {
                    IconImageSource = imageSource,
                    Title = title,
                    BarTextColor = Color.White
                };
            }
            else if (title == TABS.HEALTH_SUMMARY)
            {
                page = new NavigationPage(new HealthSummaryPage())
                {
                    IconImageSource = imageSource,
                    Title = title,
                    BarTextColor = Color.White
                };
            }
            else
            {
                page = new NavigationPage(new ContactPage())
                {
                    IconImageSource = imageSource,
                    Title = title,
                    BarTextColor = Color.White
                };
            }


            // The default index of -1, or any negative value, appends the tab at the end; zero or
            // above inserts it at that position.
            if (index >= 0)
            {
                _instance.Children.Insert(index, page);
            }
            else
            {
                _instance.Children.Add(page);
            }
        }

        public static void RemoveTab(ref BottomBarPage _instance, List<Page> child)
        {
            // Removes each given page from the tab children, iterating over an array taken from
            // the list.
            var pages = child.ToArray();
            for (var i = 0; i < pages.Length; i++)
            {
                _instance.Children.Remove(pages[i]);
            }
        }
    }
}
