using System;

namespace FenleDor.UI.Services
{
    /// <summary>
    /// A dialog button: its text and what it does (nothing but close when Action is null).
    /// </summary>
    public class CustomDialogAction
    {
        public CustomDialogAction(string text, Action action = null)
        {
            Text = text;
            Action = action;
        }

        public string Text { get; }

        public Action Action { get; }
    }
}
