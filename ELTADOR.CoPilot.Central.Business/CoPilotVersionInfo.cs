using System;
using ELTADOR.Business;
using ELTADOR.Security;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;
using ELTADOR.CoPilot.Central.Business;

namespace ELTADOR.CoPilot.Central.Business
{
	/// <summary>
	/// Parses a comma-separated version such as "9, 1, 0, 12" into Major 9, Minor 1, Build 0,
	/// Revision 12; missing parts stay 0.
	/// </summary>
	public class CoPilotVersionInfo : VersionType
	{

		public CoPilotVersionInfo(string strVersion) : base("0.0.0.0", true)
		{
			if (!string.IsNullOrEmpty(strVersion))
			{
				string[] versionChars = strVersion.Split(',');

				if (versionChars != null && versionChars.Length > 0)
				{
					int numberOfVersionChars = versionChars.Length;

					//this is CoPilot generic. Versions are expected to be in the format of X,X,X,X
					if (numberOfVersionChars >= 1)
						Major = Convert.ToInt32(versionChars[0].Trim());
					// Any part that is not an integer throws a FormatException from Convert.
					if (numberOfVersionChars >= 2)
						Minor = Convert.ToInt32(versionChars[1].Trim());
					if (numberOfVersionChars >= 3)
						Build = Convert.ToInt32(versionChars[2].Trim());
					if (numberOfVersionChars >= 4)
						Revision = Convert.ToInt32(versionChars[3].Trim());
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
