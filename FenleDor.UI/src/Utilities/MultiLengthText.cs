using System;

namespace FenleDor.UI.Utilities
{
    /// <summary>
    /// A text with shorter forms for narrow views, longest first; a view that lacks the room
    /// calls the shorter forms in turn (null entries are skipped).
    /// </summary>
    public class MultiLengthText
    {
        public MultiLengthText(string full, params Func<string>[] shorter)
        {
            Full = full;
            Shorter = shorter;
        }

        public string Full { get; }

        public Func<string>[] Shorter { get; }

        public override string ToString() => Full;
    }
}
