/*
 * Supplies update progress dialogs built from a WinUI ContentDialog that hosts a
 * ProgressDialogContentControl. The constructor puts the dialog into the app's outer grid so it is
 * in the visual tree before it is shown. The Value and Message setters, Show and Close all go
 * through EnqueueOnUiThread, so any thread may call them. Close hides the dialog and then removes
 * it from the grid, and it acts only once. Dispose forwards to Close, so a using block tears the
 * dialog down.
 */
using System;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Communication.Services.Updates;
using BRALEREX.ElneRa.Components.Controls.ProgressDialogControl;

namespace ElneRa.WinUI.Services;

public sealed class ContentDialogUpdateProgressDialogFactory : IUpdateProgressDialogFactory
{
    public IUpdateProgressDialog Create(string title, string message)
    {
        return new ContentDialogUpdateProgressDialog(title, message);
    }

    private sealed class ContentDialogUpdateProgressDialog : IUpdateProgressDialog
    {
        private readonly ProgressDialogContentControl _content;
        private readonly ContentDialog _dialog;
        private bool _closed;

        public ContentDialogUpdateProgressDialog(string title, string message)
        {
            _content = new ProgressDialogContentControl
            {
                Message = message
            };

            _dialog = new ContentDialog
            {
                Title = title,
                Content = _content
            };

            // Unlike the setters, the constructor creates and inserts the controls directly, not
            // through the dispatcher queue.
            AppControl.GetOuterGrid().Children.Add(_dialog);
        }

        public double Value
        {
            // Reads straight from the control without going through the dispatcher.
            get => _content.Value;
            set => EnqueueOnUiThread(() => _content.Value = value);
        }

        public string? Message
        {
            get => _content.Message;
            set => EnqueueOnUiThread(() => _content.Message = value);
        }

        public void Show()
        {
            // The task from ShowAsync is discarded, so Show returns without waiting for the dialog
            // to close.
            EnqueueOnUiThread(() => _ = _dialog.ShowAsync());
        }

        public void Close()
        {
            // A second Close or Dispose returns here, so the dialog is not removed twice.
            if (_closed)
            {
                return;
            }

            _closed = true;

            try
            {
                EnqueueOnUiThread(() => _dialog.Hide());
            }
            catch
            {
                // Ignore Hide failure and still attempt to remove the dialog from the tree.
            }

            // Removal is queued after Hide, so on the UI thread it runs right after the dialog is
            // hidden.
            EnqueueOnUiThread(() => AppControl.GetOuterGrid().Children.Remove(_dialog));
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Runs the action at once when already on the main window's UI thread. Otherwise it posts
        /// the action at Normal priority, so the caller may return before the action has run.
        /// </summary>
        private static void EnqueueOnUiThread(Action action)
        {
            var queue = AppControl.GetMainWindow().DispatcherQueue;
            if (queue.HasThreadAccess)
            {
                action();
                return;
            }

            queue.TryEnqueue(DispatcherQueuePriority.Normal, () => action());
        }
    }
}
