// Stands in for the Android platform's navigation model under Application.MainPage: it holds the modal pages, and drops them when the main page changes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Handset
{
    public class PhoneNavigation : INavigation
    {
        readonly List<Page> modals = new List<Page>();

        public IReadOnlyList<Page> ModalStack => modals.ToList();

        public IReadOnlyList<Page> NavigationStack => new List<Page>();

        /// <summary>A new main page takes the whole screen: the modal pages over the old one are gone.</summary>
        internal void MainPageChanged() => modals.Clear();

        public Task PushModalAsync(Page page) => PushModalAsync(page, true);

        public Task PushModalAsync(Page page, bool animated)
        {
            OnMainThread(() => modals.Add(page));
            return Task.CompletedTask;
        }

        public Task<Page> PopModalAsync() => PopModalAsync(true);

        public Task<Page> PopModalAsync(bool animated)
        {
            var top = modals.LastOrDefault();
            if (top != null)
                OnMainThread(() => modals.Remove(top));
            return Task.FromResult(top);
        }

        /// <summary>The platform changes its views on the main thread: a change asked for on another thread (a call hub's event) is handed to it.</summary>
        static void OnMainThread(Action change)
        {
            if (Phone.Current.Loop.IsMainThread)
                change();
            else
                Phone.Current.Loop.Post(change);
        }

        static Exception NotGlobal(string call) => new InvalidOperationException(call + " is not supported globally on Android, please use a NavigationPage.");

        public Task PushAsync(Page page) => throw NotGlobal("PushAsync");
        public Task PushAsync(Page page, bool animated) => throw NotGlobal("PushAsync");
        public Task<Page> PopAsync() => throw NotGlobal("PopAsync");
        public Task<Page> PopAsync(bool animated) => throw NotGlobal("PopAsync");
        public Task PopToRootAsync() => throw NotGlobal("PopToRootAsync");
        public Task PopToRootAsync(bool animated) => throw NotGlobal("PopToRootAsync");
        public void InsertPageBefore(Page page, Page before) => throw NotGlobal("InsertPageBefore");
        public void RemovePage(Page page) => throw NotGlobal("RemovePage");
    }
}
