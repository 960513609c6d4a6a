/*
 * Lets the Android runtime turn Java class names in one package into managed types.
 * RegisterPackages pairs the package path with a lookup callback, and that callback builds a name
 * table on first use and resolves names through it.
 */
using System;

using XA = global::Android.Runtime;

namespace Java.Interop {

	internal class __TypeRegistrations {

		
/// <summary>
/// Stays null until the first package lookup fills it.
/// </summary>
static string[] package_fr_velsavo_android_smoothprogressbar_mappings;

		public static void RegisterPackages ()
		{

			// The two arrays are matched by index: the package at index 0 is served by the
			// converter at index 0.
			TypeManager.RegisterPackages (
					new string [] {
						
						"fr/velsavo/android/smoothprogressbar",
					},
					new Converter<string, Type> [] {
						
						lookup_fr_velsavo_android_smoothprogressbar_package,
					}
			);
			
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			// When no table entry matches, this returns null without calling Type.GetType.
			return managedType == null ? null : Type.GetType (managedType);
		}
		
	static Type lookup_fr_velsavo_android_smoothprogressbar_package (string klass)
	{

		// Each entry reads "javaName:managedName". The table is built only once and reused on
		// later lookups.
		if (package_fr_velsavo_android_smoothprogressbar_mappings == null)
			package_fr_velsavo_android_smoothprogressbar_mappings = new string[] {
				"fr/velsavo/android/smoothprogressbar/ColorsShape:Velsavo.SmoothProgressBar.ColorsShape",
				"fr/velsavo/android/smoothprogressbar/ContentLoadingSmoothProgressBar:Velsavo.SmoothProgressBar.ContentLoadingSmoothProgressBar",
				"fr/velsavo/android/smoothprogressbar/SmoothProgressBar:Velsavo.SmoothProgressBar.SmoothProgressBar",
				"fr/velsavo/android/smoothprogressbar/SmoothProgressBarUtils:Velsavo.SmoothProgressBar.SmoothProgressBarUtils",
				"fr/velsavo/android/smoothprogressbar/SmoothProgressDrawable:Velsavo.SmoothProgressBar.SmoothProgressDrawable",
				"fr/velsavo/android/smoothprogressbar/SmoothProgressDrawable$Builder:Velsavo.SmoothProgressBar.SmoothProgressDrawable/Builder",
			};

		return Lookup (package_fr_velsavo_android_smoothprogressbar_mappings, klass);
	}
		
	}
}
