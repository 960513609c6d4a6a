/*
 * Builds the dialog's views from the values stored on its Builder and turns clicks on them into
 * the builder's callbacks. Every setting is read through Argument, which takes a named field off
 * the builder and, for a setting kept as an object array, one slot of it. The constructor reads
 * these once to lay out, top to bottom, title, content, custom view, item list and buttons. The
 * click handlers read the callbacks again on each click. Item clicks update selectedIndex and
 * selectedIndices, and the positive button later passes that selection to the choice callbacks, so
 * a choice must be made before the positive click to be reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace GarlaTix.MaterialDialogs
{
	// The dialog that Builder.Build() makes: title, content, custom view, items and the action buttons its builder was
	// given, laid out in View. A click on an action button or an item is handled here, as the Java dialog does.
	public partial class MaterialDialog
	{
		/// <summary>
		/// Kept for the dialog's lifetime because callbacks and autoDismiss are looked up again on
		/// every click, not copied at construction.
		/// </summary>
		readonly Builder builder;
		/// <summary>
		/// Holds only the actions whose text was given, since AddButton returns early otherwise;
		/// OnItemClick uses the presence of the Positive entry to decide whether a single choice is
		/// reported at once.
		/// </summary>
		readonly Dictionary<DialogAction, global::Android.Views.View> actionButtons = new Dictionary<DialogAction, global::Android.Views.View> ();
		/// <summary>
		/// Starts from the builder's preselected indices and is re-sorted ascending after every
		/// toggle, so GetSelectedIndices and SelectedItems come out in item order.
		/// </summary>
		readonly List<Integer> selectedIndices;
		readonly ICharSequence[] items;
		/// <summary>
		/// -1 means nothing is chosen; OnClick then skips the single-choice callback.
		/// </summary>
		int selectedIndex;

		protected MaterialDialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog']/constructor[@name='MaterialDialog' and count(parameter)=1 and parameter[1][@type='com.garlatix.materialdialogs.MaterialDialog.Builder']]"
		[Register (".ctor", "(Lcom/garlatix/materialdialogs/MaterialDialog$Builder;)V", "")]
		protected MaterialDialog (Builder builder) : base ((global::Android.Content.Context) Argument (builder, "<init>", 0), 0)
		{
			// Must be assigned before AddText, because Text reads this field through Argument.
			this.builder = builder;
			var root = new LinearLayout (Context) { Orientation = Orientation.Vertical };
			View = root;
			AddText (root, "title");
			AddText (root, "content");
			var custom = Argument (builder, "customView", 0);
			// A layout resource id is inflated with root only for its layout parameters
			// (attachToRoot false), then added like a ready view.
			if (custom is int layout)
				custom = LayoutInflater.From (Context).Inflate (layout, root, false);
			if (custom is global::Android.Views.View customView)
				root.AddView (customView);

			items = Argument (builder, "items", 0) as ICharSequence[] ?? new ICharSequence[0];
			selectedIndices = ((Argument (builder, "itemsCallbackMultiChoice", 0) as Integer[]) ?? new Integer[0]).ToList ();
			// Slot 0 of the single-choice setting is the preselected index; anything that is not
			// an int leaves -1.
			selectedIndex = Argument (builder, "itemsCallbackSingleChoice", 0) as int? ?? -1;
			if (items.Length > 0) {
				var list = new ListView (Context) { OnItemClickListener = this };
				foreach (var item in items)
					list.AddView (new TextView (Context) { Text = item?.ToString () });
				root.AddView (list);
			}

			AddButton (root, DialogAction.Positive, "positiveText");
			AddButton (root, DialogAction.Neutral, "neutralText");
			AddButton (root, DialogAction.Negative, "negativeText");
			SetContentView (root);
		}

		/// <summary>
		/// Worked cases: a stored object[] {3, cb} gives cb for index 1 and null for index 2; a
		/// lone ICharSequence[] gives the array itself for index 0 and null for any other index; a
		/// missing field gives null.
		/// </summary>
		static object Argument (Builder builder, string name, int index)
		{
			var value = JNIEnv.GetFieldValue (builder.Handle, name);
			// Several arguments are kept as one object[] (an array argument is of its own element type).
			return value?.GetType () == typeof (object[]) ? (index < ((object[]) value).Length ? ((object[]) value) [index] : null) : (index == 0 ? value : null);
		}

		string Text (string name)
		{
			var value = Argument (builder, name, 0);
			// An int is treated as a string resource id and resolved through the context; any
			// other value uses ToString, and null stays null so callers can skip the view.
			return value is int id ? Context.GetString (id) : value?.ToString ();
		}

		void AddText (ViewGroup root, string name)
		{
			var text = Text (name);
			if (text != null)
				root.AddView (new TextView (Context) { Text = text });
		}

		void AddButton (ViewGroup root, DialogAction which, string name)
		{
			var text = Text (name);
			if (text == null)
				return;
			// The Tag carries the action so the shared OnClick can tell the buttons apart.
			var button = new Button (Context) { Text = text, Tag = which };
			button.SetOnClickListener (this);
			actionButtons [which] = button;
			root.AddView (button);
		}

		public global::Android.Views.View View { get; }

		public global::Android.Views.View GetActionButton (DialogAction which)
		{
			return actionButtons.TryGetValue (which, out var button) ? button : null;
		}

		public Integer[] GetSelectedIndices ()
		{
			return selectedIndices.ToArray ();
		}

		public int SelectedIndex {
			get { return selectedIndex; }
		}

		bool AutoDismiss {
			// Dismissal is on unless the field holds a bool false; a missing or non-bool value
			// counts as true.
			get { return !(Argument (builder, "autoDismiss", 0) is bool autoDismiss) || autoDismiss; }
		}

		ICharSequence[] SelectedItems {
			// Maps each index to its item; for example, indices {0, 2} over items {a, b, c} give
			// {a, c}.
			get { return selectedIndices.Select (i => items [i.IntValue ()]).ToArray (); }
		}

		public override void Show ()
		{
			if (Context is global::Android.App.Activity activity && (activity.IsFinishing || activity.IsDestroyed))
				throw new DialogException ("Bad window token, you cannot show a dialog before an Activity is created or after it's hidden.");
			base.Show ();
		}

		// An action button: the chosen items go to their callback first, then the button callback runs.
		public void OnClick (global::Android.Views.View v)
		{
			var which = (DialogAction) v.Tag;
			var callback = Argument (builder, "callback", 0) as ButtonCallback;
			if (which == DialogAction.Positive) {
				(Argument (builder, "itemsCallbackMultiChoice", 1) as IListCallbackMultiChoice)?.OnSelection (this, GetSelectedIndices (), SelectedItems);
				// The range check keeps -1, or an index past the items, from reaching the
				// callback; it receives null as the view.
				if (selectedIndex >= 0 && selectedIndex < items.Length)
					(Argument (builder, "itemsCallbackSingleChoice", 1) as IListCallbackSingleChoice)?.OnSelection (this, null, selectedIndex, items [selectedIndex]);
				callback?.OnPositive (this);
			} else if (which == DialogAction.Negative)
				callback?.OnNegative (this);
			else
				callback?.OnNeutral (this);
			if (AutoDismiss)
				Dismiss ();
		}

		// An item: a plain list reports it, a single choice picks it (and reports it when there is no positive button),
		// a multiple choice ticks or unticks it (and asks its callback at once when told to always call it).
		public void OnItemClick (AdapterView parent, global::Android.Views.View view, int position, long id)
		{
			if (Argument (builder, "itemsCallback", 0) is IListCallback listCallback) {
				listCallback.OnSelection (this, view, position, items [position]);
				if (AutoDismiss)
					Dismiss ();
			} else if (Argument (builder, "itemsCallbackSingleChoice", 1) is IListCallbackSingleChoice singleChoice) {
				selectedIndex = position;
				// Short-circuit order matters: the callback runs only when there is no positive
				// button, and the dialog closes only if the callback returns true and AutoDismiss
				// holds.
				if (!actionButtons.ContainsKey (DialogAction.Positive) && singleChoice.OnSelection (this, view, position, items [position]) && AutoDismiss)
					Dismiss ();
			} else if (Argument (builder, "itemsCallbackMultiChoice", 1) is IListCallbackMultiChoice multiChoice) {
				// A copy taken before the toggle, so a refused change can be undone.
				var before = selectedIndices.ToList ();
				var index = selectedIndices.FindIndex (i => i.IntValue () == position);
				if (index >= 0)
					selectedIndices.RemoveAt (index);
				else
					selectedIndices.Add (new Integer (position));
				// For example, {1, 3} with a click on 3 gives {1}; a later click on 2 gives {1,
				// 2}.
				selectedIndices.Sort ((a, b) => a.IntValue ().CompareTo (b.IntValue ()));
				// The callback is asked only when alwaysCallMultiChoiceCallback has a value; a
				// false answer restores the copy taken before the toggle.
				if (JNIEnv.GetFieldValue (builder.Handle, "alwaysCallMultiChoiceCallback") != null && !multiChoice.OnSelection (this, GetSelectedIndices (), SelectedItems)) {
					selectedIndices.Clear ();
					selectedIndices.AddRange (before);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.DialogException']"
		[Register ("com/garlatix/materialdialogs/MaterialDialog$DialogException", DoNotGenerateAcw=true)]
		public class DialogException : global::Java.Lang.RuntimeException
		{
			public DialogException (string message) : base (message) {}
		}
	}
}
