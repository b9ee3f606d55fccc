using System.Globalization;

namespace Tobii.Internal.BuildInfo
{
    internal static class VersionInfo
    {
        /// <summary>
        /// Major version number
        /// </summary>
        public const string Major = "1";

        /// <summary>
        /// Minor version number
        /// </summary>
        public const string Minor = "0";

        /// <summary>
        /// Release number
        /// </summary>
        public const string Release = "0";

        /// <summary>
        /// Build number
        /// </summary>
        public const string Build = "6";

        /// <summary>
        /// Optional Prefix to the version number. 
        /// </summary>
        public const string Prefix = "";

        /// <summary>
        /// Optional Postfix to the version number. 
        /// </summary>
        public const string Postfix = "";

        /// <summary>
        /// The date for the build
        /// </summary>
        public const string BuildDate = "2016-06-10";

        /// <summary>
        /// The time for the build
        /// </summary>
        public const string BuildTime = "11:42";

        /// <summary>
        /// The revision number from which the build was created
        /// </summary>
        public const string RevisionNumber = "4ae66b99b3f576aec1196853ae003385042e111c";

        /// <summary>
        /// Changelist from which the build was created
        /// </summary>
        public const string ChangeList = "4ae66b99b3f576aec1196853ae003385042e111c";

        /// <summary>
        /// Platform used during the compilation
        /// </summary>
        public const string Platform = "x86";

        /// <summary>
        /// Configuration used during the compilation
        /// </summary>
        public const string Configuration = "Release";

        /// <summary>
        /// This version number is from a developer build
        /// </summary>
        public const string DeveloperBuildRevision = "65534";

        /// <summary>
        /// The name of the build
        /// </summary>
        public const string BuildName = "1.0.0.6";

        /// <summary>
        /// Build number: Major.Minor.Release
        /// </summary>
        public static string BuildNumber
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, Release);
            }
        }

        /// <summary>
        /// Assembly version number
        /// </summary>
        public static string AssemblyVersion
        {
            get
            {
                return VersionInfo.BuildNumber;
            }
        }

        /// <summary>
        /// Build number: Major.Minor.Release.Build
        /// </summary>
        public static string FullBuildNumber
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", BuildNumber, Build);
            }
        }

        /// <summary>
        /// True if the build is a developer build
        /// </summary>
        public static bool IsDeveloperBuild
        {
            get
            {
                return DeveloperBuildRevision.Equals(Build);
            }
        }

        /// <summary>
        /// Version number string: Major.Minor.Release
        /// </summary>
        public static string Version
        {
            get
            {
                return VersionInfo.BuildNumber;
            }
        }
    }

    /// <summary>
    /// Company information
    /// </summary>
    internal static class CompanyInfo
    {
        /// <summary>
        /// Company officially using the IP
        /// </summary>
        public const string Company = "Tobii AB";

        /// <summary>
        /// Copyright date range
        /// </summary>
        public const string CopyrightRange = "2011-2012";

        /// <summary>
        /// Copyright string: Copyright {Company} {CopyrightRange}
        /// </summary>
        public static string Copyright
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "Copyright {0} {1}", Company, CopyrightRange);
            }
        }
    }
}
