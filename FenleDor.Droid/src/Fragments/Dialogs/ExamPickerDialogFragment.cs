/*
 * Shows a single-choice list of exams in a material dialog and reports the picked exam, or null
 * for the leading "none" row, to a listener before dismissing itself. The full constructor stores
 * the listener, the exam collection and the current selection. When a non-null collection is
 * passed, it subscribes weakly to that collection's changes. OnCreateDialog builds the list from a
 * private adapter whose row 0 is "none" and whose row n is exam n-1. The collection-change handler
 * refreshes that adapter and the empty-state text, so items added or removed while the dialog is
 * open show up without rebuilding it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using GarlaTix.MaterialDialogs;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using MvvmCross.WeakSubscription;
using FenleDor.Data;
using FenleDor.Globalization;
using FenleDor.UI.Annotations;
using ListView = Android.Widget.ListView;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace FenleDor.Droid.Fragments.Dialogs;

public sealed class ExamPickerDialogFragment : DialogFragment
{
    public interface IOnExamSetListener
    {
        void OnExamSet(Exam exam);
    }

    /// <summary>
    /// Callback for the choice; set only by the full constructor, so it is null in an instance
    /// built through the parameterless one.
    /// </summary>
    private readonly IOnExamSetListener _listener;
    /// <summary>
    /// Stays null only when the parameterless constructor ran; OnCreate uses that null to detect
    /// such an instance.
    /// </summary>
    private readonly ObservableCollection<Exam> _exams;

    /// <summary>
    /// Created in OnCreateDialog; the collection-change handler may run before that, hence its
    /// null-conditional call.
    /// </summary>
    private Adapter _adapter;

    /// <summary>
    /// Exam highlighted when the list opens; the adapter receives it once at construction, so later
    /// changes are not reflected in the rows.
    /// </summary>
    public Exam SelectedExam { get; private set; }

    /// <summary>
    /// Keeps the weak subscription token referenced for as long as the fragment lives; it is set
    /// only when a non-null collection is passed.
    /// </summary>
    [UsedImplicitly]
    private readonly IDisposable _examsSubscription;

    public ExamPickerDialogFragment()
    {
        // The parameterless constructor is what Android uses when it recreates the fragment, and
        // that copy has no listener or exams, so it is dismissed as soon as it is created.
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        if (_exams == null)
        {
            // Turning off ShowsDialog before dismissing stops the fragment from trying to show a
            // dialog without exam data.
            this.ShowsDialog = false;
            this.DismissAllowingStateLoss();
        }
    }

    public ExamPickerDialogFragment(
        IOnExamSetListener           listener,
        ObservableCollection<Exam> exams,
        Exam exam)
    {
        _listener = listener;

        if (exams != null)
        {
            _exams = exams;

            // A weak subscription lets the collection keep firing into this fragment without the
            // collection itself holding the fragment alive.
            _examsSubscription = _exams.WeakSubscribe(this.OnExamsCollectionChanged);
        }
        else
        {
            // A null argument becomes an empty list, so this instance shows the empty-state text
            // and is not dismissed by OnCreate.
            _exams = new ObservableCollection<Exam>();
        }

        this.SelectedExam = exam;

        // Retaining the instance keeps the listener and collection across configuration changes,
        // instead of relying on the parameterless constructor.
        this.RetainInstance = true;
    }

    public override Dialog OnCreateDialog(Bundle savedInstanceState)
    {
        var view = ((LayoutInflater)this.Activity.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.dialog_exam_picker, null);

        var listView = view.FindViewById<ListView>(Resource.Id.ListView);
        listView.Adapter = _adapter = new Adapter(this.Activity, _exams, this.SelectedExam);
        listView.ItemClick += this.ListViewOnItemClick;
        listView.ChoiceMode = ChoiceMode.Single;

        var hasExams = _exams.Any();
        
        // With no exams, the whole list is hidden, including the "none" row, and only the empty
        // subtitle shows.
        listView.SetVisible(hasExams);
        view.FindViewById<View>(Resource.Id.text_emptySubTitle).SetVisible(!hasExams);

        return new MaterialDialog.Builder(this.Activity)
            .Title(Resource.String.cancel_exam_title)
            .CustomView(view, false)
            .Build();
    }

    private void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs e)
    {
        // Row 0 is the "none" entry and maps to null; any other row is shifted down by one, so
        // tapping position 3 reports _exams[2].
        _listener.OnExamSet(e.Position == 0 ? null : _exams[e.Position - 1]);

        this.Dismiss();
    }

    private void OnExamsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        _adapter?.NotifyDataSetChanged();

        this.Dialog?.FindViewById<View>(Resource.Id.text_emptySubTitle)
            .SetVisible(!_exams.Any());
    }

    private class Adapter : BaseAdapter
    {
        private readonly Context _context;
        private readonly LayoutInflater _layoutInflater;

        private readonly IList<Exam> _exams;
        private readonly Exam _selectedExam;

        /// <summary>
        /// One extra row for the leading "none" entry, so three exams give a count of 4.
        /// </summary>
        public override int Count => _exams.Count + 1;

        public Adapter(Context context, IList<Exam> exams, Exam selectedExam)
        {
            _context = context;
            _layoutInflater = (LayoutInflater) context.GetSystemService(Context.LayoutInflaterService);

            _exams = exams;

            _selectedExam = selectedExam;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Rows are resolved by position in GetView, so no Java item object is exposed.
            return null;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled row is reused as is, and every field below is reset, so stale text or
            // visibility from the previous row does not leak through.
            var view = convertView as ViewGroup ??
                       _layoutInflater.Inflate(Resource.Layout.listitem_exam_picker, parent, false);

            var titleView = view.FindViewById<TextView>(Resource.Id.text_title);
            var subTitleView = view.FindViewById<TextView>(Resource.Id.text_subTitle);

            bool selected;

            if (position == 0)
            {
                selected = _selectedExam == null;
                titleView.SetText(Resource.String.none);
                subTitleView.Text = null;
                subTitleView.Visibility = ViewStates.Gone;
            }
            else
            {
                var exam = _exams[position - 1];

                // Matching is by Guid, not by reference, so an equal exam instance from another
                // load still shows as selected.
                selected = _selectedExam != null && _selectedExam.Guid == exam.Guid;
                titleView.Text = exam.Title;
                // Subtitle is the short time followed by the long date pattern "D".
                subTitleView.Text = $"{exam.Date.ToShortTimeStringEx()} {exam.Date:D}";
                subTitleView.Visibility = ViewStates.Visible;
            }

            // The Selected state lets the row layout style the chosen entry; this is separate from
            // the ListView's own single-choice checked state.
            titleView.Selected = selected;
            subTitleView.Selected = selected;

            return view;
        }
    }
}
