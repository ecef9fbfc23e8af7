/*
 * Holds a named map set, its quarter-year, and a version dictionary that the constructor creates
 * empty.
 */
using System.Collections.Generic;

namespace ELTADOR.CoPilot.Central.Business {

	public class CoPilotMapSet {
		public string Name;
		public string QuarterYear;
		public Dictionary<string, string> Versions;

		public CoPilotMapSet(string name) {
			Name = name;
            Versions = new Dictionary<string, string>();
        }
	}

}
