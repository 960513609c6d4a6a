/*
 * Expandable list adapter that shows academic years as groups and their terms as children. Any
 * year or term whose Guid matches the selected schedule gets the pressed background. Each group
 * row shows the year, its dates and a pluralised term count, and tapping the count toggles the
 * group. GetGroup and GetChild return null, so rows are built straight from the years list, and
 * positions serve as the ids.
 */
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using FenleDor.Data;
using FenleDor.Globalization;

namespace FenleDor.Droid.Fragments.Dialogs
{
    public class AcademicYearAdapter : BaseExpandableListAdapter
    {
        private readonly ExpandableListView _listView;
        private readonly LayoutInflater _layoutInflater;
        private readonly IList<AcademicYear> _years;
        private readonly IAcademicSchedule _selectedSchedule;
        private readonly string _termsFormat;

        public override int GroupCount => _years.Count;

        public override bool HasStableIds => true;

        public AcademicYearAdapter(Android.Content.Context context, ExpandableListView listView, IList<AcademicYear> years, IAcademicSchedule selectedSchedule) : base()
        {
            _listView = listView;
            _layoutInflater = (LayoutInflater)context.GetSystemService(Android.Content.Context.LayoutInflaterService);
            _selectedSchedule = selectedSchedule;
            _years = years;

            // The pattern takes the form {0:singular;plural}, built once from the two resource
            // strings and later handed with the term count to PluralFormatProvider.
            _termsFormat = "{0:" + context.GetString(Resource.String.term_academic_singular) + ";" + context.GetString(Resource.String.term_academic_plural) + "}";
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        public override long GetGroupId(int groupPosition)
        {
            // The group position is used as the id.
            return groupPosition;
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            // A year's term count is the number of child rows under it.
            return _years[groupPosition].Terms.Count;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            // The group view is inflated again on every call and convertView is ignored, so the
            // click handler below is added to a fresh view each time and never piles up on a
            // reused one.
            var v = _layoutInflater.Inflate(Resource.Layout.academic_year, null);
            var year = _years[groupPosition];

            v.FindViewById<TextView>(Resource.Id.tvAcademicYear).Text = year.ToString();
            v.FindViewById<TextView>(Resource.Id.tvDates).Text = year.Dates;

            var tvTermCount = v.FindViewById<TextView>(Resource.Id.tvTermCount);

            tvTermCount.Text = string.Format(new PluralFormatProvider(forceDefault: true), this._termsFormat, year.Terms.Count);

            // The handler captures groupPosition, so each count toggles only its own group: a tap
            // collapses the group if it is expanded and otherwise expands it with animation.
            tvTermCount.Click += (s, e) =>
            {
                if (_listView.IsGroupExpanded(groupPosition))
                {
                    _listView.CollapseGroup(groupPosition);
                    return;
                }

                _listView.ExpandGroup(groupPosition, true);
            };

            // A null selected schedule leaves every row with the normal selector background.
            v.SetBackgroundResource(_selectedSchedule != null && year.Guid == _selectedSchedule.Guid ? Resource.Drawable.abc_list_pressed_holo_dark : Resource.Drawable.list_selector_background);

            return v;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            // Child rows reuse convertView when one is given, because each one only has text and a
            // background set.
            var v = convertView ?? _layoutInflater.Inflate(Resource.Layout.academic_term, null);
            var term = _years[groupPosition].Terms[childPosition];

            v.FindViewById<TextView>(Resource.Id.tvAcademicTerm).Text = term.Name.ToTitleCase();
            v.FindViewById<TextView>(Resource.Id.tvDates).Text = term.Dates;

            // Terms are compared by Guid as well, so the highlighted row may be a term rather than
            // its year.
            v.SetBackgroundResource(_selectedSchedule != null && term.Guid == _selectedSchedule.Guid ? Resource.Drawable.abc_list_pressed_holo_dark : Resource.Drawable.list_selector_background);

            return v;
        }
    }
}
