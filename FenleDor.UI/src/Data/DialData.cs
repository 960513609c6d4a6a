using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace FenleDor.UI.Data
{
    /// <summary>
    /// An <see cref="IEnumerable{DialDataset}"/> class for use with ProgressDial.
    /// </summary>
    public class DialData : IEnumerable<DialDataset>, INotifyPropertyChanged
    {
        /// <summary>
        /// Kept as passed in, not copied, so enumerating it later sees whatever the sequence yields
        /// at that time.
        /// </summary>
        private readonly IEnumerable<DialDataset> _datasets;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Total of Count over all datasets, computed once in the constructor; it stays zero for
        /// the empty constructor. For counts 2, 3 and 1 the Sum is 6.
        /// </summary>
        public int Sum { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DialData" /> class.
        /// </summary>
        public DialData()
        {
            this._datasets = Enumerable.Empty<DialDataset>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DialData" /> class.
        /// </summary>
        public DialData(IEnumerable<DialDataset> datasets)
        {
            // The sequence is enumerated once here for Sum and again on every GetEnumerator.
            Check.NotNull(datasets, "datasets");

            this._datasets = datasets;
            this.Sum = datasets.Sum(x => x.Count);
        }

        #endregion

        public IEnumerator<DialDataset> GetEnumerator()
        {
            return this._datasets.GetEnumerator();
        }

        #region IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// The data class for an ProgressDial dataset.
    /// </summary>
    public class DialDataset
    {
        public int Value { get; }
        /// <summary>
        /// The single-value constructor sets this to 1, so each such dataset adds 1 to
        /// DialData.Sum.
        /// </summary>
        public int Count { get; }
        public Color Color { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DialDataset"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="color"></param>
        public DialDataset(int value, Color color) : this(value, 1, color)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DialDataset"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <param name="color"></param>
        public DialDataset(int value, int count, Color color)
        {
            this.Value = value;
            this.Count = count;
            this.Color = color;
        }
    }
}
