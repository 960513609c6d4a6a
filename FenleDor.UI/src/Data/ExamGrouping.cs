/*
 * Groups exams under a date key with a display name, kind and colour, and decides which bucket an
 * exam belongs to. For picks the bucket from the exam's date relative to today. AddItem keeps each
 * grouping's exams ordered by date: ascending when the added exam is current, descending
 * otherwise.
 */
using System;
using System.Drawing;
using System.Linq;
using FenleDor.Data;
using FenleDor.Data.Filters;
using FenleDor.Data.UI;
using FenleDor.ObjectModel;

namespace FenleDor.UI.Data
{
    public class ExamGrouping : Grouping<DateTime, Exam>, IUIGrouping
    {
        public long Id { get; }
        public ExamGroupingKind Kind { get; }
        public Color Color { get; }

        public ExamGrouping(DateTime key, string name) : this(key, name, ExamGroupingKind.DatePeriod) {}

        public ExamGrouping(DateTime key, string name, ExamGroupingKind kind) : base(key)
        {
            this.Key = key;
            this.Name = name;
            this.Kind = kind;

            this.Color = kind == ExamGroupingKind.Today || kind == ExamGroupingKind.Days3
                ? UserColors.Attention
                : kind == ExamGroupingKind.Days7
                    ? UserColors.Warning
                    : UserColors.Todo;

            // Masking with int.MaxValue clears the sign bit so the Id is never negative; a hash of
            // -5 becomes 2147483643. Equal names give equal Ids.
            this.Id = name.GetHashCode() & int.MaxValue;
        }

        public override void AddItem(Exam item)
        {
            Check.NotNull(item, "item");

            // The direction comes from the item being added, not from the grouping, and the
            // insertion index is found by sorting a copy that includes the item.
            var order = ExamFilter.FilterCurrentPredicate(item) ? SortOrder.Ascending : SortOrder.Descending;
            var items = this.Items.ToList();
            items.Add(item);
            items.Sort((x, y) =>
            {
                var result = x.Date.CompareTo(y.Date);
                if (order == SortOrder.Descending) result *= -1;
                return result;
            });

            var index = items.IndexOf(item);
            this.InsertItem(index, item);
        }

        public static ExamGrouping For(Exam exam)
        {
            // Checks run nearest first, so an exam 2 days away lands in the 3-day bucket and one
            // 10 days away in the 14-day bucket; exams in the same bucket get the same key.
            var now = DateTimeEx.Today;

            if (ExamFilter.FilterCurrentPredicate(exam))
            {
                if (exam.Date.Range(now).CalendarDays <= 3)
                {
                    return new ExamGrouping(now.AddDays(3), "In The Next 3 Days", ExamGroupingKind.Days3);
                }
                if (exam.Date.Range(now).CalendarDays <= 7)
                {
                    return new ExamGrouping(now.AddDays(7), "In The Next 7 Days", ExamGroupingKind.Days7);
                }

                if (exam.Date.Range(now).CalendarDays <= 14)
                {
                    return new ExamGrouping(now.AddDays(14), "In The Next 14 Days");
                }

                if (exam.Date.IsSame(now, DateTimeComparison.Month))
                {
                    return new ExamGrouping(now.EndOfMonth(), "Later This Month");
                }
            }

            // Exams that are not current, or current but outside the earlier buckets and this
            // month, are keyed by the first day of their own month.
            return new ExamGrouping(exam.Date.StartOfMonth(), exam.Date.ToString("MMMM yyyy"));
        }

        #region IUIGrouping Members

        string IUIGrouping.Name { get { return base.Name; } }

        #endregion
    }
}
