/*
 * Resolves Java class names from one Android package to managed types. RegisterPackages hands
 * TypeManager a lookup delegate for that package. On its first call, the delegate fills a table of
 * name pairs, then resolves through TypeManager.LookupTypeMapping and Type.GetType.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		static string[] package_org_adw_library_widgets_discreteseekbar_mappings;

		public static void RegisterPackages ()
		{
			string[] packages = new string[]{"org/adw/library/widgets/discreteseekbar"};
			TypeManager.RegisterPackages (packages, new System.Converter<string, Type>[] {
				lookup_org_adw_library_widgets_discreteseekbar_package});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			// A Java name with no entry in the table returns null, not an exception.
			if (t == null)
				return null;
			return Type.GetType (t);
		}

		static Type lookup_org_adw_library_widgets_discreteseekbar_package (string klass)
		{
			// The table is built on the first lookup and then reused from the static field.
			if (package_org_adw_library_widgets_discreteseekbar_mappings == null) {
				// Each entry pairs a Java name before the colon, with '$' for nested classes, with
				// a managed name after it.
				package_org_adw_library_widgets_discreteseekbar_mappings = new string[]{
					"org/adw/library/widgets/discreteseekbar/BuildConfig:MiroVo.DiscreteSeekBar.BuildConfig",
					"org/adw/library/widgets/discreteseekbar/DiscreteSeekBar:MiroVo.DiscreteSeekBar.DiscreteSeekBar",
					"org/adw/library/widgets/discreteseekbar/DiscreteSeekBar$CustomState:MiroVo.DiscreteSeekBar.DiscreteSeekBar/CustomState",
					"org/adw/library/widgets/discreteseekbar/DiscreteSeekBar$DefaultNumericTransformer:MiroVo.DiscreteSeekBar.DiscreteSeekBar/DefaultNumericTransformer",
					"org/adw/library/widgets/discreteseekbar/DiscreteSeekBar$NumericTransformer:MiroVo.DiscreteSeekBar.DiscreteSeekBar/NumericTransformer",
				};
			}
			return Lookup (package_org_adw_library_widgets_discreteseekbar_mappings, klass);
		}
	}
}
