/*
 * Progress window contract that is also an IWin32Window, so it can be passed wherever WinForms
 * takes an owner window. It can be shown modeless or modal, tracks completion, cancellation and
 * error state, and raises Cancelled.
 */
using System;
using System.Windows.Forms;

namespace TalsaTor.Interfaces
{
    public interface IProgressForm : IWin32Window, IProgressFormParameters
    {
        bool IsCompleted { get; }

        bool IsCancelled { get; }

        bool IsError { get; }

        Exception Error { get; }

        int Step { get; set; }

        object Tag { get; set; }

        bool SupportsCancellation { get; }

        bool CancelRequested { get; }

        void Show(IWin32Window window);

        DialogResult ShowDialog(IWin32Window window);

        void Cancel();

        void Close();

        event EventHandler Cancelled;
    }
}
