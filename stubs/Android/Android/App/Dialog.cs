// Stands in for Android.App.Dialog (Mono.Android): a window with content that is shown, dismissed or cancelled;
// Dialog.Shown lists the dialogs now showing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public static List<Dialog> Shown { get; } = new List<Dialog>();

        public Dialog(Context context)
        {
            Context = context;
            Window = new Window(context);
        }

        /// <summary>
        /// The theme id is ignored here; Android styles the dialog with that theme.
        /// </summary>
        public Dialog(Context context, int themeResId) : this(context)
        {
        }

        protected Dialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<DialogKeyEventArgs> KeyPress;

        public event EventHandler ShowEvent;

        public event EventHandler DismissEvent;

        public event EventHandler CancelEvent;

        public Context Context { get; }

        public Window Window { get; }

        public bool IsShowing { get; private set; }

        public string Title { get; private set; }

        public bool Cancelable { get; private set; } = true;

        public void SetTitle(int titleId) => Title = Context.GetString(titleId);

        public void SetTitle(string title) => Title = title;

        public void SetCancelable(bool flag) => Cancelable = flag;

        public virtual void SetContentView(View view) => Window.SetContentView(view);

        public virtual void SetContentView(int layoutResID) => Window.SetContentView(LayoutInflater.From(Context).Inflate(layoutResID, null));

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);

        /// <summary>
        /// Nothing is drawn here: showing only sets IsShowing, joins Shown and raises ShowEvent,
        /// where Android also puts the dialog's window on screen.
        /// </summary>
        public virtual void Show()
        {
            if (IsShowing)
                return;
            IsShowing = true;
            Shown.Add(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            Shown.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        /// <summary>What the window does with a key press: the KeyPress handlers first, then Back cancels.</summary>
        public bool DispatchKeyEvent(KeyEvent e)
        {
            var args = new DialogKeyEventArgs(false, e.KeyCode, e);
            KeyPress?.Invoke(this, args);
            if (!args.Handled && e.KeyCode == Keycode.Back && e.Action == KeyEventActions.Up && Cancelable)
                Cancel();
            return args.Handled;
        }
    }
}
