// Stands in for Android.Widget.TextView (Mono.Android): keeps its text and settings; nothing is drawn.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    public class TextView : View
    {
        ICharSequence _text = new Java.Lang.String("");

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public virtual string Text
        {
            get => _text?.ToString();
            set => TextFormatted = new Java.Lang.String(value ?? "");
        }

        public virtual ICharSequence TextFormatted
        {
            get => _text;
            set
            {
                var before = _text?.ToString() ?? "";
                // A null value stays null here, so Text then gives null; Android turns null text
                // into an empty string.
                _text = value;
                var after = _text?.ToString() ?? "";
                TextChanged?.Invoke(this, new TextChangedEventArgs(after, 0, before.Length, after.Length));
                // Gets null here unless the new text is an IEditable; Android makes the text an
                // Editable when listeners are set and passes that.
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(value as IEditable));
            }
        }

        public virtual string Hint { get; set; }

        public Color CurrentTextColor { get; private set; }

        public ColorStateList TextColors { get; private set; }

        public ColorStateList LinkTextColors { get; private set; }

        public ColorStateList HintTextColors { get; private set; }

        public float TextSize { get; set; } = 14f;

        public Typeface Typeface { get; private set; }

        public GravityFlags Gravity { get; set; }

        public PaintFlags PaintFlags { get; set; }

        public IMovementMethod MovementMethod { get; set; }

        public int CompoundDrawablePadding { get; set; }

        public string ImeActionLabel { get; private set; }

        public ImeAction ImeActionId { get; private set; }

        public ICharSequence ErrorFormatted { get; private set; }

        public string Error
        {
            get => ErrorFormatted?.ToString();
            set => ErrorFormatted = value == null ? null : new Java.Lang.String(value);
        }

        public int[] CompoundDrawableResources { get; private set; } = new int[4];

        public void SetText(int resid) => Text = Resources.GetString(resid);

        public void SetText(string text, BufferType type) => SetText(new Java.Lang.String(text ?? ""), type);

        public void SetText(ICharSequence text, BufferType type) => TextFormatted = type == BufferType.Normal ? text : new SpannableString(text);

        public void SetTextColor(Color color)
        {
            CurrentTextColor = color;
            TextColors = ColorStateList.ValueOf(color);
        }

        public void SetTextColor(ColorStateList colors)
        {
            TextColors = colors;
            CurrentTextColor = new Color(colors.DefaultColor);
        }

        public void SetLinkTextColor(ColorStateList colors) => LinkTextColors = colors;

        public void SetHintTextColor(Color color) => HintTextColors = ColorStateList.ValueOf(color);

        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Resources.App.DisplayMetrics);

        public void SetTypeface(Typeface tf) => Typeface = tf;

        /// <summary>
        /// style is ignored here, unlike Android, which picks or fakes the bold or italic variant.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) => CompoundDrawableResources = new[] { left, top, right, bottom };

        public void SetImeActionLabel(ICharSequence label, ImeAction actionId)
        {
            ImeActionLabel = label?.ToString();
            ImeActionId = actionId;
        }

        public void SetImeActionLabel(string label, ImeAction actionId) => SetImeActionLabel(new Java.Lang.String(label), actionId);

        IOnEditorActionListener _editorActionListener;

        public void SetOnEditorActionListener(IOnEditorActionListener listener) => _editorActionListener = listener;

        /// <summary>What the keyboard does when its action key is pressed.</summary>
        public void OnEditorAction(ImeAction actionCode)
        {
            var args = new EditorActionEventArgs(false, actionCode, null);
            EditorAction?.Invoke(this, args);
            // Both are called and any result or Handled is ignored here; in Android a handled
            // action stops there, and otherwise defaults such as moving focus on Next run.
            _editorActionListener?.OnEditorAction(this, actionCode, null);
        }

        public enum BufferType
        {
            Normal,
            Spannable,
            Editable
        }

        public interface IOnEditorActionListener : IJavaObject
        {
            bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e);
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }

            public ImeAction ActionId { get; }

            public KeyEvent Event { get; }
        }
    }
}
