/*
 * Holds build metadata as string constants and derives version strings from them, with BuildName
 * joined at compile time and the properties formatted at runtime; warning 1591 (missing XML
 * comments) is suppressed for these public members.
 */
#pragma warning disable 1591
namespace Tobii.Internal.BuildInfo
{
	using System;
	using System.Globalization;

	internal static class VersionInfo
	{
		// The assembly version.
		public const String Major = "1";
		public const String Minor = "0";
		public const String Release = "4";
		public const String Build = "1008";
		public const String Prefix = "";
		public const String Postfix = "";
		public const String BuildDate = "2017-10-09";
		public const String BuildTime = "14:55";
		public const String RevisionNumber = "72ce96c3ba29a3e43ea511858ba8071158cd449b";
		public const String ChangeList = "72ce96c3ba29a3e43ea511858ba8071158cd449b";
		public const String Platform = "x86";
		public const String Configuration = "Release";
		public const String DeveloperBuildRevision = "65534";
		/// <summary>
		/// A constant expression, so it is folded at compile time: with the current values it is
		/// 1.0.4.1008.
		/// </summary>
		public const String BuildName = Major + "." + Minor + "." + Release + "." + Build;
		/// <summary>
		/// Invariant culture keeps the formatting independent of the user's locale; with the
		/// current values this yields 1.0.4.
		/// </summary>
		public static String BuildNumber { get { return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, Release); } }
		public static String AssemblyVersion { get { return BuildNumber; } }
		/// <summary>
		/// Appends Build to BuildNumber, giving the same text as BuildName.
		/// </summary>
		public static String FullBuildNumber { get { return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", BuildNumber, Build); } }
		/// <summary>
		/// Ordinal string comparison, which is false with the current values.
		/// </summary>
		public static Boolean IsDeveloperBuild { get { return Build.Equals(DeveloperBuildRevision); } }
		public static String Version { get { return BuildNumber; } }
	}

	internal static class CompanyInfo
	{
		public const String Company = "Tobii AB";
		public const String CopyrightRange = "2016-2017";
		public static String Copyright { get { return string.Format(CultureInfo.InvariantCulture, "Copyright {0} {1}", Company, CopyrightRange); } }
		
	}
}
#pragma warning restore 1591
