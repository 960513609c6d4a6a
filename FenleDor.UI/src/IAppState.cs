using System;
using FenleDor.Data;

namespace FenleDor.UI
{
    /// <summary>
    /// State shared by every screen: the signed-in user and a few remembered choices.
    /// </summary>
    public interface IAppState
    {
        User User { get; }

        void SetUser(User user);

        bool NoSchedulesPromptIgnored { get; set; }

        Guid? CurrentScheduleGuid { get; set; }
    }
}
