/*
 * A tab strip control that turns the Source list of family members into one AmazeTabView per
 * member, stacks them in stackContent and keeps track of which one is selected. Setting Source
 * rebuilds every tab and clamps SelectedTab to the new count. Setting SelectedTab, or calling
 * OnTabClicked, marks exactly one tab's view model as selected and then runs Command with that
 * tab's index when it can execute. Both paths share the amazeTabs list, so a selection made before
 * Source is set finds no tabs and has no effect.
 */
using System;
using System.Collections.Generic;
using Velteno.Models.FamilyMembers;
using Velteno.Utils;
using Velteno.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    public partial class AmazeTabController : ContentView
    {
        /// <summary>
        /// Two-way, so a selection made here flows back to the bound source; every change of value
        /// calls OnTabClicked with the new index.
        /// </summary>
        public static readonly BindableProperty SelectedTabProperty =
            BindableProperty.Create(
                propertyName: "SelectedTab",
                returnType: typeof(int),
                declaringType: typeof(AmazeTabController),
                defaultValue: default(int),
                propertyChanged: OnSelectedTabChanged,
                validateValue: (bindable, value) => true,
                defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(
                propertyName: "Source",
                returnType: typeof(IList<FamilyMemberResponse>),
                declaringType: typeof(AmazeTabController),
                defaultValue: default(IList<FamilyMemberResponse>),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: OnItemsSourceChanged);
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(
                propertyName: "CommandParameter",
                returnType: typeof(object),
                declaringType: typeof(AmazeTabController),
                defaultValue: default(object),
                defaultBindingMode: BindingMode.OneWay);
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(
                propertyName: "Command",
                returnType: typeof(System.Windows.Input.ICommand),
                declaringType: typeof(AmazeTabController),
                defaultValue: default(System.Windows.Input.ICommand),
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Tabs currently shown, in Source order; OnTabClicked indexes into it, so it stays empty
        /// until Source is first set.
        /// </summary>
        IList<AmazeTabView> amazeTabs = new List<AmazeTabView>();
        public AmazeTabController()
        {
            InitializeComponent();
        }

        public int SelectedTab
        {
            get => (int)GetValue(SelectedTabProperty);
            set => SetValue(SelectedTabProperty, value);
        }
        public IList<FamilyMemberResponse> Source
        {
            get => (IList<FamilyMemberResponse>)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        /// <summary>
        /// If bindable is not an AmazeTabController the cast yields null, and the resulting
        /// NullReferenceException is caught so nothing happens.
        /// </summary>
        static void OnSelectedTabChanged(BindableObject bindable, object oldValue, object newValue)
        {
            try
            {
                var amazeTabController = bindable as AmazeTabController;

                var index = (int)newValue;

                amazeTabController.OnTabClicked(index);
            }
            catch (NullReferenceException)
            {
            }
        }

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            try
            {
                var amazeTabController = bindable as AmazeTabController;
                // A value that is not an IList<FamilyMemberResponse>, or null, leaves the list
                // empty, which clears the strip.
                var headerStrings = newValue as IList<FamilyMemberResponse>;
                var amazeDateItems = new List<AmazeTabView>();

                if (headerStrings != null)
                {
                    for (int i = 0; i < headerStrings.Count; i++)
                    {
                        // Each tab gets its index and the controller; Title joins first and last
                        // name with a space, IsChild holds only when a birth date exists and
                        // Utility.IsMature returns false for it, and IsSelected matches the
                        // current SelectedTab.
                        amazeDateItems.Add(new AmazeTabView(i, amazeTabController)
                        {
                            BindingContext = new AmazeTabViewModel()
                            {
                                Title = headerStrings[i].firstName + " " + headerStrings[i].lastName,
                                IsChild = headerStrings[i].dateOfBirth.HasValue && !Utility.IsMature(headerStrings[i].dateOfBirth.Value),
                                IsSelected = amazeTabController.SelectedTab == i
                            }
                        });
                    }
                }
                amazeTabController.AddDateItemsToView(amazeDateItems);
            }
            catch (NullReferenceException)
            {
            }
        }

        void AddDateItemsToView(List<AmazeTabView> items)
        {
            stackContent.Children.Clear();
            amazeTabs.Clear();
            // Keeps the selection in range for the new items, e.g. SelectedTab 4 with 3 items
            // becomes 0; zero items also gives 0. amazeTabs is already cleared here, so any change
            // callback this triggers finds no tabs and returns.
            SelectedTab = SelectedTab >= 0 && SelectedTab < items.Count ? SelectedTab : 0;

            foreach (var item in items)
            {
                stackContent.Children.Add(item);
            }

            // A separate list from items, used for all later selection lookups.
            amazeTabs = new List<AmazeTabView>(items);
        }

        public void OnTabClicked(int index)
        {
            // Out-of-range indexes are ignored, which covers every index while no tabs exist.
            if (index < 0 || index >= amazeTabs.Count)
                return;
            // Clearing every tab before setting one leaves exactly one tab marked as selected.
            for (int i = 0; i < amazeTabs.Count; i++)
            {
                var viewModel = amazeTabs[i].BindingContext as AmazeTabViewModel;
                viewModel.IsSelected = false;
            }

            var siblingvieModel = amazeTabs[index].BindingContext as AmazeTabViewModel;
            siblingvieModel.IsSelected = true;

            if (Command != null)
            {
                // CanExecute is asked with the parameter as it stands before this click; only then
                // is CommandParameter replaced by the index that Execute receives.
                if (Command.CanExecute(CommandParameter))
                {
                    CommandParameter = index;
                    Command.Execute(CommandParameter);
                }
            }
        }

        /// <summary>
        /// Optional; when unset, a click only changes which tab is marked selected.
        /// </summary>
        public System.Windows.Input.ICommand Command
        {
            get => (System.Windows.Input.ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }
        /// <summary>
        /// Overwritten with the clicked index each time Command runs.
        /// </summary>
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }
    }
}
