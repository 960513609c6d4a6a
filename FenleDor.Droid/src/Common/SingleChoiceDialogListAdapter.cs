/*
 * Feeds a single-choice dialog list. Each string item is shown in a row inflated from the
 * single-choice layout, and one row is flagged as selected by the index given at construction.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using FenleDor.Droid.Widgets;

namespace FenleDor.Droid.Common
{
	internal sealed class SingleChoiceDialogListAdapter
		: ArrayAdapter<string>
	{
		public SingleChoiceDialogListAdapter(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
			: base(handle, transfer)
		{
		}

		private readonly ColorStateList _itemColorStateList;
		private readonly int _selectedIndex;

		public SingleChoiceDialogListAdapter(Context context, string[] items, int selectedIndex)
			: base(context, Resource.Layout.select_dialog_singlechoice_material, Resource.Id.text1, items)
		{
			this._itemColorStateList = this.Context.Resources.GetColorStateList(Resource.Color.grey_900);
			this._selectedIndex = selectedIndex;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var view = base.GetView(position, convertView, parent);

			var itemTextView = view.FindViewById<TextView>(Resource.Id.text1);

			itemTextView.Text = this.GetItem(position);
			itemTextView.SetTextColor(this._itemColorStateList);
			// Only the row whose position equals the constructor's index is marked selected. An
			// index outside the list, such as -1, leaves every row unselected.
			itemTextView.Selected = position == _selectedIndex;
			itemTextView.SetRobotoTypeface(RobotoTypeface.Regular);

			view.Tag = new Java.Lang.String(position + ":" + itemTextView.Text);

			return view;
		}
	}
}
