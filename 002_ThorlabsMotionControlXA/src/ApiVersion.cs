using System;

namespace Thorlabs.MotionControl.XA
{
	/// <summary>
	/// A helper class to parse the native C structure representing version info
	/// </summary>
	public class ApiVersion 
	{
		/// <summary>
		/// The version parts are fixed values set here, not read from the native library, so every
		/// instance reports the same version.
		/// </summary>
		readonly int _major = 1;
		readonly int _minor = 5;
		readonly int _patch = 2;
		readonly long _build = 26681;
		readonly string _prereleaseLabel = "";

		internal ApiVersion() 
		{
		}

		/// <value>Represents major version</value>
		public int Major
		{
			get { return _major; }
		}

		/// <value>Represents minor version</value>
		public int Minor
		{
			get { return _minor; }
		}

		/// <value>Represents patch version</value>
		public int Patch
		{
			get { return _patch; }
		}

		/// <value>Represents build version</value>
		public long Build
		{
			get { return _build; }
		}

		/// <value>Represents prerelease label</value>
		public string PrereleaseLabel
		{
			get { return _prereleaseLabel; }
		}

		/// <summary>
		/// Overrides object.ToString.
		/// </summary>
		public override string ToString()
		{
			// With the values above this gives "1.5.2+26681"; a non-empty label would make it
			// "1.5.2+26681-label".
			string version = string.Format("{0}.{1}.{2}+{3}", Major, Minor, Patch, Build);

			// The prerelease label, if any, is appended as a suffix.
			if (!String.IsNullOrEmpty(PrereleaseLabel))
			{
				version = version + "-" + PrereleaseLabel;
			}

			return version;
		}
	}
}
