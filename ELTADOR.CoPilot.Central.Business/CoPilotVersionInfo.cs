/*
 * Builds a four-part version from a comma-separated string, leaving missing parts at zero, and
 * reports whether any part is non-zero.
 */
using System;
using ELTADOR.Business;
using ELTADOR.Security;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;
using ELTADOR.CoPilot.Central.Business;

namespace ELTADOR.CoPilot.Central.Business
{
	public class CoPilotVersionInfo : VersionType
	{

		public CoPilotVersionInfo(string strVersion) : base("0.0.0.0", true)
		{
			// Parts are trimmed, so "9, 1, 2" gives 9.1.2.0. A part that is not a number makes
			// Convert.ToInt32 throw, and null or empty input keeps 0.0.0.0.
			if (!string.IsNullOrEmpty(strVersion))
			{
				string[] versionParts = strVersion.Split(',');

				if (versionParts != null && versionParts.Length > 0)
				{
					int partCount = versionParts.Length;

					//this is CoPilot generic. Versions are expected to be in the format of X,X,X,X
					if (partCount >= 1)
						Major = Convert.ToInt32(versionParts[0].Trim());
					if (partCount >= 2)
						Minor = Convert.ToInt32(versionParts[1].Trim());
					if (partCount >= 3)
						Build = Convert.ToInt32(versionParts[2].Trim());
					if (partCount >= 4)
						Revision = Convert.ToInt32(versionParts[3].Trim());
				}
			}
		}

		public CoPilotVersionInfo()
		{
		}

		public bool HasVersionInfo
		{
			get
			{
				if ((Major == 0) && (Minor == 0) && (Revision == 0) && (Build == 0))
					return false;
				else
					return true;
			}
		}
	}
}
