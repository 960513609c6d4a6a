// Stands in for Android.Content.ActivityFlags (Mono.Android).
using System;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        ClearTop = 0x04000000,
        ReorderToFront = 0x00020000,
        NoAnimation = 0x00010000,
        ClearTask = 0x00008000,
        ClearWhenTaskReset = 0x00080000,
        IncludeStoppedPackages = 0x00000020
    }
}
