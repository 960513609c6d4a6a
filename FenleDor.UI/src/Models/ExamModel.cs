/*
 * Wraps an exam for the dashboard with a fixed colour and a list of tasks; Guid, Date and Subject
 * read straight through to the exam, and PopulateTasks replaces the task list as a whole.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using FenleDor.Data;
using FenleDor.ObjectModel;
using Task = FenleDor.Data.Task;

namespace FenleDor.UI.Models
{
    /// <summary>
    /// An exam on the dashboard with its subject colour and the revision tasks set for it.
    /// </summary>
    public class ExamModel : BindableBase, IModel
    {
        private IList<Task> _tasks = new List<Task>();

        public ExamModel(Exam exam, Color color)
        {
            Base = exam;
            Color = color;
        }

        public Exam Base { get; }

        object IModel.Base => Base;

        public Color Color { get; }

        public Guid Guid => Base.Guid;

        public DateTime Date => Base.Date;

        public Subject Subject => Base.Subject;

        public IList<Task> Tasks
        {
            get { return _tasks; }
            private set
            {
                _tasks = value;
                RaisePropertyChanged(() => Tasks);
            }
        }

        /// <summary>
        /// Copies the tasks into a new list and raises the change of Tasks so bound views refresh;
        /// the passed sequence is read only once.
        /// </summary>
        public void PopulateTasks(IEnumerable<Task> tasks)
        {
            Tasks = tasks.ToList();
        }
    }
}
