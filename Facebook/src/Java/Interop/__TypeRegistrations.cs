/*
 * Registers a Java package prefix with the Android type manager and supplies the lookup that maps
 * Java class names in that package to managed types. RegisterPackages pairs the prefix with
 * lookup_com_facebook_shimmer_package, which builds its mapping table and passes it to Lookup,
 * where the matching managed type name is loaded by name.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
				new string[]{"com/facebook/shimmer"},
				new global::System.Converter<string, Type> []{lookup_com_facebook_shimmer_package}
			);
		}

		[System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage ("Trimming", "IL2057")]
		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			// No entry for the Java name yields null here, because Type.GetType would throw if
			// given null.
			if (managedType == null)
				return null;
			return Type.GetType (managedType);
		}

		static global::System.Type lookup_com_facebook_shimmer_package (string klass)
		{
			// The table is built on the first lookup and reused by later calls.
			if (package_com_facebook_shimmer_mappings == null)
				package_com_facebook_shimmer_mappings = new string [] {
					"com/facebook/shimmer/BuildConfig:Facebook.Shimmer.BuildConfig",
					"com/facebook/shimmer/Shimmer:Facebook.Shimmer.Shimmer",
					"com/facebook/shimmer/Shimmer$AlphaHighlightBuilder:Facebook.Shimmer.Shimmer/AlphaHighlightBuilder",
					"com/facebook/shimmer/Shimmer$Builder:Facebook.Shimmer.Shimmer/Builder",
					"com/facebook/shimmer/Shimmer$ColorHighlightBuilder:Facebook.Shimmer.Shimmer/ColorHighlightBuilder",
					"com/facebook/shimmer/ShimmerDrawable:Facebook.Shimmer.ShimmerDrawable",
					"com/facebook/shimmer/ShimmerFrameLayout:Facebook.Shimmer.ShimmerFrameLayout",
				};
			return Lookup (package_com_facebook_shimmer_mappings, klass);
		}

		static string[] package_com_facebook_shimmer_mappings;
	}
}
