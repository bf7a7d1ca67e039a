// Stands in for the phone's dialogs: Acr.UserDialogs' UserDialogs.Instance and the platform's page alerts, action sheets and prompts. Alerts are shown; a question waits for its answer (the next line typed on the text screen, or an answer queued ahead).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Handset
{
    public class Dialogs : IUserDialogs
    {
        readonly object gate = new object();
        readonly List<string> unshown = new List<string>();

        /// <summary>Takes the pages' alerts, action sheets and prompts (the platform's part of DisplayAlert and the like).</summary>
        internal void Attach()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, arguments) =>
            {
                if (arguments.Cancel == null)
                {
                    Show(arguments.Title, arguments.Message, arguments.Accept);
                    arguments.SetResult(true);
                }
                else
                    Confirm(arguments.Title, arguments.Message, arguments.Accept, arguments.Cancel).ContinueWith(t => arguments.SetResult(t.Result));
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, arguments) =>
                ActionSheetAsync(arguments.Title, arguments.Cancel, arguments.Destruction, null, arguments.Buttons.ToArray()).ContinueWith(t => arguments.SetResult(t.Result)));
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (page, arguments) =>
                Prompt(arguments.Title, arguments.Message, arguments.Accept, arguments.Cancel, arguments.Placeholder, arguments.InitialValue).ContinueWith(t => arguments.SetResult(t.Result)));
        }

        internal void Detach()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            MessagingCenter.Unsubscribe<Page, PromptArguments>(this, Page.PromptSignalName);
        }

        /// <summary>Answers given ahead: each question that opens takes the first one, as if typed then.</summary>
        public ConcurrentQueue<string> Answers { get; } = new ConcurrentQueue<string>();

        /// <summary>Every alert and question shown, in order, as "title: message".</summary>
        public List<string> Messages { get; } = new List<string>();

        /// <summary>The questions waiting for an answer; the last one is on top.</summary>
        public List<Question> Open { get; } = new List<Question>();

        /// <summary>The loading overlay's text while it shows, else null.</summary>
        public string Loading { get; private set; }

        /// <summary>Lines shown since the last call (alerts, answered questions), for the screen to print once.</summary>
        public List<string> TakeUnshown()
        {
            lock (gate)
            {
                var lines = unshown.ToList();
                unshown.Clear();
                return lines;
            }
        }

        public Question Top
        {
            get { lock (gate) return Open.LastOrDefault(); }
        }

        static string Join(string title, string message) =>
            string.IsNullOrEmpty(title) ? message : string.IsNullOrEmpty(message) ? title : title + ": " + message;

        public void Show(string title, string message, string okText)
        {
            var text = Join(title, message);
            lock (gate)
            {
                Messages.Add(text);
                unshown.Add("! " + text + (string.IsNullOrEmpty(okText) ? "" : "  [" + okText + "]"));
            }
        }

        /// <summary>Opens a question; it ends when Answer gets a line it accepts.</summary>
        public Task<T> Ask<T>(string title, string message, string hint, Func<string, (bool ok, T value)> parse)
        {
            var source = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            var question = new Question(Join(title, message), hint, line =>
            {
                var (ok, value) = parse(line);
                if (ok)
                    source.TrySetResult(value);
                return ok;
            });
            lock (gate)
            {
                Messages.Add(question.Text);
                Open.Add(question);
            }
            while (Answers.TryDequeue(out var answer))
                if (Answer(answer))
                    break;
            return source.Task;
        }

        /// <summary>Gives a line to the question on top. False if there is none, or the line answers it not.</summary>
        public bool Answer(string line)
        {
            Question question;
            lock (gate)
                question = Open.LastOrDefault();
            if (question == null || !question.Take(line?.Trim() ?? ""))
                return false;
            lock (gate)
            {
                Open.Remove(question);
                unshown.Add("? " + question.Text + "  -> " + line?.Trim());
            }
            return true;
        }

        static bool Is(string line, string option) =>
            !string.IsNullOrEmpty(option) && string.Equals(StripTap(line), option.Trim(), StringComparison.OrdinalIgnoreCase);

        static string StripTap(string line) =>
            line.StartsWith("tap ", StringComparison.OrdinalIgnoreCase) ? line.Substring(4).Trim() : line;

        public Task<bool> Confirm(string title, string message, string okText, string cancelText)
        {
            okText = okText ?? "OK";
            cancelText = cancelText ?? "Cancel";
            return Ask(title, message, "[" + okText + "] [" + cancelText + "]", line =>
                Is(line, okText) ? (true, true) : Is(line, cancelText) ? (true, false) : (false, false));
        }

        public Task<string> Prompt(string title, string message, string okText, string cancelText, string placeholder, string initialValue)
        {
            cancelText = cancelText ?? "Cancel";
            return Ask(title, message, "type " + (string.IsNullOrEmpty(placeholder) ? "the answer" : placeholder) + ", or " + cancelText,
                line => Is(line, cancelText) ? (true, (string)null) : (true, line));
        }

        // IUserDialogs

        /// <summary>The alert is shown at once and needs no answer, so closing it (Dispose) has nothing left to do.</summary>
        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            Show(title, message, okText ?? "OK");
            return new Shown();
        }

        class Shown : IDisposable
        {
            public void Dispose() { }
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            Alert(message, title, okText);
            return Task.CompletedTask;
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null) =>
            Confirm(title, message, okText, cancelText);

        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            var options = (buttons ?? new string[0]).Concat(new[] { destructive, cancel }).Where(o => !string.IsNullOrEmpty(o)).ToList();
            return Ask(title, null, string.Join(" ", options.Select(o => "[" + o + "]")), line =>
            {
                var chosen = options.FirstOrDefault(o => Is(line, o));
                return (chosen != null, chosen);
            });
        }

        public async Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null)
        {
            var value = await Prompt(title, message, okText, cancelText, placeholder, null);
            return new PromptResult(value != null, value ?? "");
        }

        public void ShowLoading(string title = null) => Loading = title ?? "";

        public void HideLoading() => Loading = null;
    }

    public class Question
    {
        readonly Func<string, bool> take;

        public Question(string text, string hint, Func<string, bool> take)
        {
            Text = text;
            Hint = hint;
            this.take = take;
        }

        public string Text { get; }

        /// <summary>What an answer looks like (the buttons, or what to type).</summary>
        public string Hint { get; }

        internal bool Take(string line) => take(line);
    }
}
