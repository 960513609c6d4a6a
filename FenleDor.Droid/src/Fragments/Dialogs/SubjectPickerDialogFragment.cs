using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using GarlaTix.MaterialDialogs;
using MvvmCross;
using FenleDor.Data;
using FenleDor.Droid.Common;
using FenleDor.UI;
using FenleDor.UI.ViewModels.Input;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace FenleDor.Droid.Fragments.Dialogs
{
    /// <summary>
    /// Lets the user pick one of the subjects, optionally "none" as the first row and a button to
    /// add a new subject.
    /// </summary>
    public class SubjectPickerDialogFragment : DialogFragment
    {
        public interface IOnSubjectSetListener
        {
            void OnSubjectSet(Subject subject);
        }

        private readonly IOnSubjectSetListener _listener;
        private readonly IList<Subject> _subjects;
        private readonly Subject _selectedSubject;

        public SubjectPickerDialogFragment()
        {
            // Android recreates the fragment through this constructor without listener or
            // subjects, so that copy goes away as soon as it is created.
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (_subjects == null)
            {
                ShowsDialog = false;
                DismissAllowingStateLoss();
            }
        }

        public SubjectPickerDialogFragment(Context context, IOnSubjectSetListener listener, IList<Subject> subjects, Subject selectedSubject)
        {
            _listener = listener;
            _subjects = subjects ?? new List<Subject>();
            _selectedSubject = selectedSubject;

            // Retained so the listener and subjects survive configuration changes.
            RetainInstance = true;
        }

        public int TitleResId { get; set; }

        /// <summary>
        /// Offers a button that opens the new-subject editor.
        /// </summary>
        public bool ShowNew { get; set; }

        /// <summary>
        /// Offers "none" as the first choice; picking it reports null.
        /// </summary>
        public bool ShowNone { get; set; }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var offset = ShowNone ? 1 : 0;
            var names = _subjects.Select(s => s.Name);

            if (ShowNone)
            {
                names = new[] { GetString(Resource.String.none) }.Concat(names);
            }

            // Subjects match by Guid, so another instance of the chosen subject is still ticked.
            var selectedIndex = _selectedSubject == null
                ? (ShowNone ? 0 : -1)
                : _subjects.ToList().FindIndex(s => s.Guid == _selectedSubject.Guid) + offset;

            var builder = new MaterialDialog.Builder(Activity)
                .Title(TitleResId)
                .Items(names.ToArray())
                .ItemsCallbackSingleChoice(selectedIndex, (dialog, view, which, text) =>
                {
                    _listener.OnSubjectSet(which < offset ? null : _subjects[which - offset]);
                    return true;
                });

            if (ShowNew)
            {
                builder.PositiveText(Resource.String.add_button_title)
                    .Callback(new DialogHelper.ButtonCallbackShim(
                        positive: () => Mvx.IoCProvider.Resolve<INavigationService>().Navigate<SubjectInputViewModel>()));
            }

            return builder.Build();
        }
    }
}
