namespace Tobii.Internal.BuildInfo
{
    using System;
    using System.Globalization;

    internal static class VersionInfo
    {
        public const string Major = "1";
        public const string Minor = "0";
        public const string Release = "4";
        public const string Build = "1008";
        public const string Prefix = "";
        public const string Postfix = "";
        public const string BuildDate = "2017-10-09";
        public const string BuildTime = "14:55";
        public const string RevisionNumber = "72ce96c3ba29a3e43ea511858ba8071158cd449b";
        public const string ChangeList = "72ce96c3ba29a3e43ea511858ba8071158cd449b";
        public const string Platform = "x86";
        public const string Configuration = "Release";
        public const string DeveloperBuildRevision = "65534";
        /// <summary>
        /// A compile-time join of all four parts, the same text as FullBuildNumber: 1.0.4.1008 with
        /// the values shown.
        /// </summary>
        public const string BuildName = Major + "." + Minor + "." + Release + "." + Build;

        public static string BuildNumber
        {
            get
            {
                // Three parts only, 1.0.4 here; AssemblyVersion and Version return this same
                // string.
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, Release);
            }
        }

        public static string AssemblyVersion
        {
            get
            {
                return BuildNumber;
            }
        }

        public static string FullBuildNumber
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", BuildNumber, Build);
            }
        }

        public static bool IsDeveloperBuild
        {
            get
            {
                // A string comparison of Build with DeveloperBuildRevision, which is false with
                // the values shown.
                return Build.Equals(DeveloperBuildRevision);
            }
        }

        public static string Version
        {
            get
            {
                return BuildNumber;
            }
        }
    }

    internal static class CompanyInfo
    {
        public const string Company = "Tobii AB";
        public const string CopyrightRange = "2016-2017";

        public static string Copyright
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", "Copyright", Company, CopyrightRange);
            }
        }
    }
}
