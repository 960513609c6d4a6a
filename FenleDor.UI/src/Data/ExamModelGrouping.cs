/*
 * Mirrors ExamGrouping for ExamModel items. A model's grouping is built from the ExamGrouping of
 * its underlying exam and copies its key, Id, kind, colour and name, so models and their exams
 * fall into the same buckets.
 */
using System;
using System.Linq;
using FenleDor.Data;
using FenleDor.Data.Filters;
using FenleDor.ObjectModel;
using FenleDor.UI.Models;

namespace FenleDor.UI.Data
{
    public class ExamModelGrouping : Grouping<DateTime, ExamModel>, IUIGrouping
    {
        public long Id { get; }
        public ExamGroupingKind Kind { get; }
        public System.Drawing.Color Color { get; }

        public ExamModelGrouping(ExamGrouping grouping) : base(grouping.Key)
        {
            this.Id = grouping.Id;
            this.Kind = grouping.Kind;
            this.Color = grouping.Color;
            this.Name = grouping.Name;
        }

        public override void AddItem(ExamModel item)
        {
            Check.NotNull(item, "item");

            // Whether the item is current is judged on the underlying exam, matching how
            // ExamGrouping orders the same exams, while the dates compared are the model's.
            var order = ExamFilter.FilterCurrentPredicate(item.Base) ? SortOrder.Ascending : SortOrder.Descending;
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

        public static ExamModelGrouping For(ExamModel model)
        {
            return new ExamModelGrouping(ExamGrouping.For(model.Base));
        }

        #region IUIGrouping Members

        string IUIGrouping.Name { get { return base.Name; } }

        #endregion
    }
}
