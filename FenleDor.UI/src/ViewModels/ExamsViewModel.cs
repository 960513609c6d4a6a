/*
 * Presents the Items of its base list through two lazily built views, a flat CollectionViewSource
 * and a GroupedCollectionViewSource keyed by ExamGrouping.For, both using the filter and sort
 * chosen by Filter. ToggleFilterCommand switches Filter, which pushes the new predicate and order
 * into whichever views exist. GetGrouping fills a cache of the flat view's groups on demand,
 * emptied whenever that view or the filter changes. Sync results either reload everything or merge
 * only the changed exams.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Commands;
using FenleDor.Data;
using FenleDor.Data.Filters;
using FenleDor.Sync;
using FenleDor.UI.Data;
using FenleDor.UI.ViewModels.Base;
using FenleDor.Utility;

namespace FenleDor.UI.ViewModels
{
    /// <summary>
    /// The exam list: upcoming exams soonest first, or all exams including past ones newest
    /// first, flat or grouped by how soon they are.
    /// </summary>
    public class ExamsViewModel : BaseEntitiesViewModel<Exam>
    {
        /// <summary>
        /// Group of each flat-view position from 0 up to the highest asked for so far; it matches
        /// only the current view order.
        /// </summary>
        private readonly List<ExamGrouping> _groupings = new List<ExamGrouping>();
        private CollectionViewSource<Exam> _viewSource;
        private GroupedCollectionViewSource<DateTime, Exam> _groupedViewSource;
        private ExamFilterOption _filter = ExamFilterOption.Upcoming;
        private MvxCommand _toggleFilterCommand;

        public ExamsViewModel(
            IFeatureService featureService,
            ISubjectDependentRepository<Exam> examRepository,
            ISubjectRepository subjectRepository,
            IAcademicYearRepository academicYearRepository) : base(
                pluralType: "exams",
                featureService: featureService,
                subjectRepository: subjectRepository,
                academicYearRepository: academicYearRepository,
                repository: examRepository)
        {
        }

        public override CollectionViewSource<Exam> ViewSource
        {
            get
            {
                if (_viewSource == null)
                {
                    // Built on first access with the current Filter; later Filter changes reach it
                    // through SetFilterAndSort.
                    _viewSource = new CollectionViewSource<Exam>(this.Items, GetFilterPredicate(this.Filter), GetSortDescription(this.Filter))
                    {
                        EqualityComparer = new EntityEqualityComparer()
                    };

                    // When the flat view raises ViewChanged, positions may shift, so cached groups
                    // are dropped and rebuilt by GetGrouping.
                    _viewSource.ViewChanged += (s, e) => _groupings.Clear();
                }

                return _viewSource;
            }
        }

        public GroupedCollectionViewSource<DateTime, Exam> GroupedViewSource
        {
            get
            {
                // Same predicate as the flat view and only the Order of its sort description,
                // built on first access.
                return _groupedViewSource ?? (_groupedViewSource =
                    new GroupedCollectionViewSource<DateTime, Exam>(
                        this.Items,
                        ExamGrouping.For,
                        GetFilterPredicate(this.Filter),
                        GetSortDescription(this.Filter).Order)
                    {
                        EqualityComparer = new EntityEqualityComparer()
                    });
            }
        }

        public ExamFilterOption Filter
        {
            get { return _filter; }
            private set
            {
                if (_filter == value) return;

                _filter = value;
                // Groups are cleared because positions shift; views not yet built need nothing, as
                // they read Filter when created.
                _groupings.Clear();
                _viewSource?.SetFilterAndSort(GetFilterPredicate(value), GetSortDescription(value));
                _groupedViewSource?.SetFilterAndSort(GetFilterPredicate(value), GetSortDescription(value).Order);
                RaisePropertyChanged(() => Filter);
            }
        }

        public IMvxCommand ToggleFilterCommand => _toggleFilterCommand ?? (_toggleFilterCommand = new MvxCommand(this.ToggleFilter));

        private void ToggleFilter()
        {
            // Any value other than Upcoming becomes Upcoming, so the toggle alternates between the
            // two.
            this.Filter = this.Filter == ExamFilterOption.Upcoming ? ExamFilterOption.All : ExamFilterOption.Upcoming;
        }

        /// <summary>
        /// The group of the exam at a position of the flat view, or null past its end.
        /// </summary>
        public ExamGrouping GetGrouping(int position)
        {
            var view = this.ViewSource;

            if (view.Count <= position) return null;

            // Extends the cache from its current length up to position, so each group is computed
            // once; a cache of 3 and position 5 adds positions 3, 4 and 5.
            for (var i = _groupings.Count; i <= position; i++)
            {
                _groupings.Add(ExamGrouping.For(view.View[i]));
            }

            return _groupings[position];
        }

        private static Predicate<Exam> GetFilterPredicate(ExamFilterOption filter)
        {
            // Upcoming uses ExamFilter.FilterCurrentPredicate; every other option keeps all exams.
            if (filter == ExamFilterOption.Upcoming)
            {
                return ExamFilter.FilterCurrentPredicate;
            }

            return e => true;
        }

        private static SortDescription<Exam> GetSortDescription(ExamFilterOption filter)
        {
            // Upcoming exams soonest first; with past exams included, the newest first.
            return new SortDescription<Exam>(x => x.Date, filter == ExamFilterOption.Upcoming ? SortOrder.Ascending : SortOrder.Descending);
        }

        protected override void OnItemsChanged()
        {
            // Sources already built would keep the old collection otherwise.
            if (_viewSource != null)
            {
                _viewSource.Source = this.Items;
            }

            if (_groupedViewSource != null)
            {
                _groupedViewSource.Source = this.Items;
            }
        }

        /// <summary>
        /// The method is async void, so the caller does not wait for Invalidate to finish.
        /// </summary>
        protected override async void OnSyncCompleted(SyncCompletedEventArgs e)
        {
            // Subject changes can change names and colours shown with every exam.
            if (e.SubjectsModified)
            {
                await this.Invalidate();
            }
            else if (e.ExamsModified)
            {
                // Exam changes are merged in place only when subjects did not change; otherwise
                // the full reload above covers them.
                this.MergeModified(e.ModifiedExams);
            }
        }
    }
}
