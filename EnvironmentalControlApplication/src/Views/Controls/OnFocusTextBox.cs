/*
 * A text box that brings up an on-screen keyboard when focused and closes it when focus leaves. On
 * focus it selects all text, shows the keyboard, refocuses itself and starts a timer that polls
 * every 500 ms. For the TabTip keyboard, the timer moves focus away once the keyboard window is no
 * longer visible, which raises LostFocus, closing the keyboard and stopping the timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Utilities.Interfaces;

namespace EnvironmentalControlApplication.Views.Controls
{
    public class OnFocusTextBox : TextBox
    {
        private readonly IOnScreenKeyboard _onScreenKeyboard;
        private readonly DispatcherTimer _timer;

        public OnFocusTextBox()
        {
            GotFocus += OnFocusTextBox_GotFocus;
            LostFocus += OnFocusTextBox_LostFocus;
            // Resolved from the IoC container, so one must be registered before the control is
            // built.
            _onScreenKeyboard = IoC.Get<IOnScreenKeyboard>();
            _timer = new DispatcherTimer(TimeSpan.FromMilliseconds(500), DispatcherPriority.Background, CheckOnScreenKeyboardClosed, Dispatcher.CurrentDispatcher);
        }

        private void OnFocusTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Invoke blocks until the work runs at Background priority on the application
            // dispatcher.
            Application.Current.Dispatcher.Invoke(() =>
            {
                    this.SelectAll();
                    _onScreenKeyboard.ShowKeyboard();
                    this.Focus();
                    _timer.Start();
                }, DispatcherPriority.Background);
        }

        private void OnFocusTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Closing is queued asynchronously and only runs once the application is idle.
            Application.Current.Dispatcher.InvokeAsync(() => _onScreenKeyboard.CloseKeyboard(), DispatcherPriority.ApplicationIdle);
            _timer.Stop();
        }

        private void CheckOnScreenKeyboardClosed(object sender, EventArgs e)
        {
            // Only the TabTip keyboard is checked; other keyboard types are never tracked by this
            // poll.
            if (_onScreenKeyboard.KeyboardType == KeyboardType.TabTip && !IsOnScreenKeyboardVisible())
            {
                this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Up));
            }
        }

        private bool IsOnScreenKeyboardVisible()
        {
            // A missing keyboard window yields a zero handle and counts as not visible.
            var handle = NativeMethods.FindWindow("IPTIP_Main_Window", string.Empty);

            if (handle == IntPtr.Zero)
            {
                return false;
            }

            var windowLong = NativeMethods.GetWindowLong(handle, (int)GWLParameter.GWL_STYLE);

            // Visible only when the whole style value equals WS_VISIBLE, not when that bit is
            // merely among others.
            return windowLong == NativeMethods.WS_VISIBLE;
        }
    }
}
