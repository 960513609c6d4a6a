using System;
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;

namespace FenleDor.Data
{
    /// <summary>
    /// An entity that belongs to a subject; setting <see cref="Subject"/> also sets its Guid.
    /// </summary>
    public abstract class SubjectDependentEntity : BaseUserEntity
    {
        private Guid _subjectGuid;

        [JsonProperty("subject_guid"), ForeignKey(typeof(Subject))]
        public Guid SubjectGuid
        {
            get => _subjectGuid;
            set => SetProperty(ref _subjectGuid, value);
        }

        private Subject _subject;

        /// <summary>
        /// Read from JSON (the API nests it in school classes) but never written, as the subject
        /// syncs on its own.
        /// </summary>
        [JsonProperty("subject"), ManyToOne]
        public Subject Subject
        {
            get => _subject;
            set
            {
                if (Equals(_subject, value)) return;

                _subject = value;

                if (value != null) SubjectGuid = value.Guid;

                OnSubjectChanged(value);
            }
        }

        public bool ShouldSerializeSubject() => false;

        protected virtual void OnSubjectChanged(Subject subject)
        {
            RaisePropertyChanged(() => Subject);
        }
    }
}
